/*
 * Checks single UI widgets built on fresh GameObjects. They are driven through fixed-length
 * frames, direct calls or Lua chunks, and the tests assert on the meshes, materials, transforms
 * and colours they produce. Objects made through New are recorded and destroyed in Dispose, and
 * children parented under them go with them. Tests that touch static state (the font cache, the
 * Lua raycast hooks, the screen resolution, the last match value, injected touches, the blur
 * registry) reset it in finally blocks so nothing carries into the next test. Private fields are
 * set with Store, and Probe exposes the mesh of the latest Graphic rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dalvivik;
using Framework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests;

/// <summary>UI widgets on GameObjects, driven through frames and Lua.</summary>
public class WidgetTests : IDisposable
{
    /// <summary>
    /// Only objects made by New are listed; objects made with new GameObject are parented under one
    /// of these so they are destroyed with it.
    /// </summary>
    readonly List<GameObject> _made = new List<GameObject>();

    public WidgetTests()
    {
        TestEnvironment.Start();
        Assert.NotNull(ScriptSystem.Instance);
    }

    /// <summary>
    /// The null check uses Unity's overloaded equality, so objects a test already destroyed, such
    /// as the click-area overlay, are skipped.
    /// </summary>
    public void Dispose() { foreach (var go in _made) if (go != null) Object.DestroyImmediate(go); }

    GameObject New(string name, params Type[] types)
    {
        var go = new GameObject(name, types);
        _made.Add(go);
        return go;
    }

    /// <summary>
    /// The arguments reach the chunk as its varargs, which the chunks read with `...`.
    /// </summary>
    static object[] Lua(string chunk, params object[] args) => UIFixtureTests.Lua(chunk, args);

    /// <summary>
    /// Looks up public or non-public instance fields; an unknown field name gives a null FieldInfo
    /// and the SetValue call throws.
    /// </summary>
    static void Store(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    /// <summary>The mesh the last Graphic rebuild filled.</summary>
    class Probe : Graphic { public static Mesh Last => workerMesh; }

    [Fact]
    public void FloatingText_FromLua_BuildsAQuadPerKnownGlyph_AndPlacesTheCritBadge()
    {
        // Two top-level objects by name; the crit assertion checks where the second, ImgCrit, ends
        // up.
        var badges = new[] { New("ImgBlock"), New("ImgCrit") };
        var root = New("FloatRoot");
        // Kept inactive while the label gets its font sheet, material and text, so the components
        // enable with them in place.
        root.SetActive(false);
        var go = new GameObject("Text", typeof(MeshFilter), typeof(MeshRenderer), typeof(Animation));
        go.transform.SetParent(root.transform);
        var label = go.AddComponent<Label3DText>();
        // A two-glyph sheet on a 200 x 100 page: id 49 is '1' at x 0, and id 50 is '2' at x 40
        // with a 10-pixel y offset.
        Store(label, "font_asset", new TextAsset("info\ncommon scaleW=200 scaleH=100 \nchars count=2\n" +
            "char id=49 x=0 y=0 width=40 height=50 xoffset=0 yoffset=0 xadvance=40 \n" +
            "char id=50 x=40 y=0 width=40 height=50 xoffset=0 yoffset=10 xadvance=40 \n"));
        Store(label, "font_material", new Material(Shader.Find("Unlit/Text")));
        Store(label, "text", "");
        var ft = go.AddComponent<FloatingText>();
        // Six textures indexed by EFloatingTextType; the renderer is expected to show the one at
        // the Crit index.
        ft.TextTextures = Enumerable.Range(0, 6).Select(i => (Texture)new Texture2D(1, 1)).ToArray();
        root.SetActive(true);
        var target = New("Target").transform;
        target.position = new Vector3(3, 4, 5);
        var text_cam = New("TextCam", typeof(Camera)).GetComponent<Camera>();
        // The text camera sits under a second camera, the arrangement Initialize is given.
        text_cam.transform.SetParent(New("MainCam", typeof(Camera)).transform);
        try
        {
            Lua(@"local ft, target, cam = ...
                ft:Initialize(cam)
                ft:Show('1?2', target, 0, 1, CS.Framework.EFloatingTextType.Crit)
                ft:OnUpdate(0.1)", ft, target, text_cam);
            var mesh = go.GetComponent<MeshFilter>().mesh;
            // '?' has no glyph: two quads, the second indexed from vertex 4. Size 20 of 100 scales by 0.2.
            Assert.Equal(new[] { 0, 1, 3, 1, 2, 3, 4, 5, 7, 5, 6, 7 }, mesh.triangles);
            // uv[4] is the first vertex of the '2' quad: x 40/200 = 0.2 and y 50/100 = 0.5.
            Assert.Equal(new Vector2(0.2f, 0.5f), mesh.uv[4]);
            Assert.Equal(12f, label.HeightInScene, 3); // from -12 (yoffset 10, height 10) up to 0
            // The crit badge is expected at an offset of (0.75, 0.15, 0) from the target at (3, 4,
            // 5).
            Assert.True(Vector3.Distance(new Vector3(3.75f, 4.15f, 5), badges[1].transform.position) < 1e-3f);
            Assert.Same(ft.TextTextures[(int)EFloatingTextType.Crit], go.GetComponent<MeshRenderer>().material.mainTexture);
        }
        finally { TextFontDataManager.FontDataTable.Clear(); }
    }

    [Fact]
    public void FontSheet_GlyphQuadHangsDownFromItsYOffset()
    {
        var sheet = new TextAsset("info\ncommon scaleW=200 scaleH=100 \nchars count=1\n" +
            "char id=50 x=40 y=0 width=40 height=50 xoffset=0 yoffset=10 xadvance=40 \n");
        try
        {
            // At size 100 on a 100-high page the scale is 1: the top sits at -yoffset = -10 and
            // the bottom at -10 - 50 = -60.
            var glyph = TextFontDataManager.GetCharacterData(sheet, '2', 100);
            Assert.Equal(new[] { -60f, -10f }, new[] { glyph.Starty, glyph.Endy }); // bottom, top
        }
        finally { TextFontDataManager.FontDataTable.Clear(); }
    }

    [Fact]
    public void PropWidget_AnimatesFromZeroToTheStats_AsAFanOfFiveTriangles()
    {
        var chart = New("Props", typeof(RectTransform)).AddComponent<UIPropWidget>();
        // Five stats give five spokes; the last is 0, so its vertex stays at the centre.
        chart.Show(new List<float> { 100, 100, 100, 50, 0 }, true);
        EngineLoop.RunFrames(4, 0.15f); // summed times reach 1 at 0.6 s
        chart.Rebuild(CanvasUpdate.PreRender);
        // Vertex 3 (the stat of 50) taken at 0.6 s; the final value is read two frames later,
        // after a second rebuild.
        float mid = Probe.Last.vertices[3].y;
        EngineLoop.RunFrames(2, 0.15f);
        chart.Rebuild(CanvasUpdate.PreRender);
        var v = Probe.Last.vertices;
        Assert.InRange(mid, 50f, 55f);
        Assert.Equal(61f, v[3].y, 3);
        // The zero stat places vertex 4 at the origin.
        Assert.Equal(Vector3.zero, v[4]);
        // Vertex 5 is the centre; each triangle is (5, i, i + 1), and the last wraps from 4 back
        // to 0.
        Assert.Equal(new[] { 5, 0, 1, 5, 1, 2, 5, 2, 3, 5, 3, 4, 5, 4, 0 }, Probe.Last.triangles);
    }

    [Fact]
    public void OuterGlow_AddsAScaledTransparentCopy_AndOwnsTheMaterialWhileEnabled()
    {
        var go = New("Glow", typeof(RectTransform));
        var image = go.AddComponent<Image>();
        ((RectTransform)go.transform).sizeDelta = new Vector2(100, 40);
        var glow = go.AddComponent<OuterGlow>();
        // VertScale 2 doubles the copy: the 100 x 40 rect's corner at (-50, -20) becomes (-100,
        // -40).
        glow.VertScale = 2;
        glow.effectColor = Color.red;
        image.Rebuild(CanvasUpdate.PreRender);
        var v = Probe.Last.vertices;
        // Six glow vertices (two triangles) come first, so the original quad starts at v[6].
        Assert.Equal(new[] { new Vector3(-100, -40), new Vector3(-50, -20) }, new[] { v[0], v[6] });
        var glow_mat = image.material;
        Assert.Equal(Color.red, glow_mat.GetColor("_GlowColor"));
        glow.enabled = false;
        // Disabling the glow is expected to take its material off the image again.
        Assert.NotSame(glow_mat, image.material);
    }

    [Fact]
    public void OuterGlowHQ_BlursTheSpriteAlphaAtFrameEnd_IntoTheMaterial()
    {
        var tex = new Texture2D(5, 5, TextureFormat.RGBA32, false);
        var pixels = new Color[25];
        // Index 12 of a 5 x 5 grid is pixel (2, 2), the centre; every other pixel is transparent.
        pixels[12] = Color.white;
        tex.SetPixels(pixels);
        var go = New("GlowHQ", typeof(RectTransform));
        go.SetActive(false);
        var image = go.AddComponent<Image>();
        image.sprite = Sprite.Create(tex, new Rect(0, 0, 5, 5), Vector2.zero);
        go.AddComponent<OuterGlowHQ>().Strength = 1;
        go.SetActive(true);
        // One frame lets the blur run at frame end and fill _AlphaTex.
        EngineLoop.Frame();
        var blurred = (Texture2D)image.material.GetTexture("_AlphaTex");
        // The single opaque pixel spreads to its neighbours, so the centre keeps only part of its
        // alpha.
        Assert.Equal(0.147761f, blurred.GetPixel(2, 2).a, 4);
    }

    [Fact]
    public void AlphaMaskItemSetting_PutsItsMaterialOnRenderersAndGraphicsWhenEnabled()
    {
        var root = New("Masked");
        // The material is stored and the child added while inactive; activating the root is what
        // applies it.
        root.SetActive(false);
        var mat = new Material(Shader.Find("UI/AlphaMask"));
        Store(root.AddComponent<AlphaMaskItemSetting>(), "_item_material", mat);
        var child = new GameObject("Child", typeof(RectTransform), typeof(MeshRenderer), typeof(Image));
        child.transform.SetParent(root.transform);
        root.SetActive(true);
        Assert.Equal(mat, child.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Equal(mat, child.GetComponent<Image>().material);
    }

    [Fact]
    public void RaycastFilters_PassOnlyWhatTheLuaChecksAccept()
    {
        var go = New("Filtered", typeof(RectTransform));
        var image = go.AddComponent<Image>();
        go.AddComponent<UINoviceTouchIgnore>();
        go.AddComponent<UITipLayerRaycastCtrl>();
        try
        {
            // The Lua hooks replace static delegates; an image raycast passes only when both
            // accept the point.
            Lua(@"CS.Framework.UINoviceTouchIgnore.IsNoviceRaycastValid = function(p) return p.x < 100 end
                  CS.Framework.UITipLayerRaycastCtrl.OnClickTopLayerRaycastController = function(p) return p.y < 100 end");
            Assert.True(image.Raycast(new Vector2(50, 50), null));
            // (150, 50) fails the x < 100 hook and (50, 150) fails the y < 100 hook.
            Assert.False(image.Raycast(new Vector2(150, 50), null));
            Assert.False(image.Raycast(new Vector2(50, 150), null));
        }
        finally
        {
            // Cleared so later tests' raycasts run without these filters.
            UINoviceTouchIgnore.IsNoviceRaycastValid = null;
            UITipLayerRaycastCtrl.OnClickTopLayerRaycastController = null;
        }
    }

    [Fact]
    public void UISetting_MatchesWidthOnNarrowScreens_AndHeightOnWideOnes()
    {
        int w = Screen.width, h = Screen.height;
        // Private static last match value, saved and written back in finally.
        var last = typeof(UISetting).GetField("_lastmatch", BindingFlags.Static | BindingFlags.NonPublic);
        object saved = last.GetValue(null);
        var scaler = New("Canvas", typeof(CanvasScaler), typeof(UISetting)).GetComponent<CanvasScaler>();
        try
        {
            // 1024 x 768 is about 1.33 wide per unit of height and is expected to match width (0).
            Screen.SetResolution(1024, 768, true);
            EngineLoop.Frame();
            Assert.Equal(0f, scaler.matchWidthOrHeight);
            // 2436 x 1125 is about 2.17 and is expected to match height (1).
            Screen.SetResolution(2436, 1125, true);
            EngineLoop.Frame();
            Assert.Equal(1f, UISetting.GetLastMatch());
        }
        finally
        {
            Screen.SetResolution(w, h, Screen.fullScreen);
            last.SetValue(null, saved);
        }
    }

    [Fact]
    public void ToggleExt_ShowsTheEnableEntityWhileOn_AndTheDisableEntityWhileOff()
    {
        var go = New("Toggle");
        go.SetActive(false);
        var toggle = go.AddComponent<Toggle>();
        toggle.isOn = true;
        var ext = go.AddComponent<UIToggleExtExt>();
        ext.EnableEntity = New("On");
        ext.DisableEntity = New("Off");
        go.SetActive(true);
        Assert.True(ext.EnableEntity.activeSelf);
        Assert.False(ext.DisableEntity.activeSelf);
        toggle.isOn = false;
        Assert.False(ext.EnableEntity.activeSelf);
        Assert.True(ext.DisableEntity.activeSelf);
    }

    [Fact]
    public void UnityUtility_FromLua_SetActiveAndSetBehaviorActive()
    {
        var image = New("Util", typeof(RectTransform)).AddComponent<Image>();
        // Both values come back as a two-element result array.
        var r = Lua(@"local image = ...
            local U = CS.Framework.UnityUtility
            U.SetActive(image.gameObject, false)
            local active = image.gameObject.activeSelf
            U.SetActive(image.gameObject, true)
            U.SetBehaviorActive(image, false)
            return active, image.enabled", image);
        Assert.Equal(new object[] { false, false }, r);
    }

    [Fact]
    public void UnityUtility_FromLua_ProcessImageHidesASpritelessImage()
    {
        var image = New("Util", typeof(RectTransform)).AddComponent<Image>();
        image.color = new Color(1, 0, 0, 0.5f);
        // With no sprite the image keeps its RGB but its alpha is set to 0.
        Lua("CS.Framework.UnityUtility.ProcessImage(...)", image);
        Assert.Equal(new Color(1, 0, 0, 0), image.color);
    }

    [Fact]
    public void UnityUtility_FromLua_GetSpaceCountCountsNonChinese()
    {
        // 'ab中文c' holds three non-Chinese characters: a, b and c. The Lua integer comes back as a
        // long.
        Assert.Equal(3L, Lua("return CS.Framework.UnityUtility.GetSpaceCount('ab中文c')")[0]);
    }

    [Fact]
    public void Vibration_ShakesThenRestoresThePoseAndAnimator()
    {
        var go = New("Shaker", typeof(Animator));
        go.transform.localPosition = new Vector3(1, 2, 3);
        var shaker = go.AddComponent<Vibration>();
        // One effect: a shake along x at speed 60 that halves each time, repeated twice.
        shaker.CamearShakeEffects = new[] { new Vibration.CamearShakeEffect { StartingShakeDistance = Vector3.right, ShakeSpeed = 60, DecreaseMultiplier = 0.5f, NumberOfShakes = 2 } };
        Lua("local v = ... v:StartShaking(0)", shaker);
        EngineLoop.Frame(0.02f);
        Assert.False(go.GetComponent<Animator>().enabled);
        // After 0.02 s the offset is sin(0.02 * 60) = sin(1.2) on top of the start x of 1.
        Assert.Equal(1 + Mathf.Sin(0.02f * 60), go.transform.localPosition.x, 3);
        // 0.4 s later the shake is over; the exact start pose and the animator are back.
        EngineLoop.RunFrames(20, 0.02f);
        Assert.Equal(new Vector3(1, 2, 3), go.transform.localPosition);
        Assert.True(go.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void Vibration_RestartedMidShake_StillRestoresTheOriginalPose()
    {
        var go = New("Shaker");
        go.transform.localPosition = new Vector3(1, 2, 3);
        var shaker = go.AddComponent<Vibration>();
        shaker.CamearShakeEffects = new[] { new Vibration.CamearShakeEffect { StartingShakeDistance = Vector3.right, ShakeSpeed = 60, DecreaseMultiplier = 0.5f, NumberOfShakes = 2 } };
        shaker.StartShaking(0);
        EngineLoop.Frame(0.02f);
        shaker.StartShaking(0);                          // a second hit while the first still shakes
        EngineLoop.RunFrames(20, 0.02f);
        // The second start must not capture the mid-shake pose as its home position.
        Assert.Equal(new Vector3(1, 2, 3), go.transform.localPosition);
    }

    [Fact]
    public void HeroSlide_TurnsTheModelByTheDrag_ThenCoastsWithInertia()
    {
        var model = New("Hero", typeof(BoxCollider));
        model.layer = 8;
        model.transform.position = new Vector3(0, 0, 10);
        var slide = New("Slide").AddComponent<UIHeroSlide>();
        slide.Camera = New("SlideCam", typeof(Camera)).GetComponent<Camera>();
        slide.TargetItem = model;
        // An inertia of 0.5 halves the coasting speed each step.
        Store(slide, "_inertia", 0.5f);
        float cx = Screen.width / 2f, cy = Screen.height / 2f;
        try
        {
            // Touch down, a still move, a 20 px move, then release 40 px to the right; each phase
            // gets its own 0.02 s frame.
            foreach (var (x, phase) in new[] { (cx, TouchPhase.Began), (cx, TouchPhase.Moved), (cx + 20, TouchPhase.Moved), (cx + 40, TouchPhase.Ended) })
            {
                Input.SetTouches(new Touch { position = new Vector2(x, cy), phase = phase });
                EngineLoop.Frame(0.02f);
            }
            Input.SetTouches();
            // 40 frames of coasting; the drag and the inertia add to 20 degrees the other way, so
            // the y angle reads 360 - 20 = 340.
            EngineLoop.RunFrames(40, 0.02f);
            // Drag 20 px * 0.5, then release speed 20 halving per step: 10 + 5 + ...
            Assert.Equal(340f, model.transform.localEulerAngles.y, 1);
        }
        finally { Input.SetTouches(); }
    }

    [Fact]
    public void UIRole_OnEnterBattle_PlaysTheLoginAnimation()
    {
        var role_go = New("Role", typeof(Animator));
        role_go.AddComponent<UIRole>().OnEnterBattle(1);
        Assert.True(role_go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("login02"));
    }

    [Fact]
    public void ContentSizeFitterExt_FitsThePreferredWidth_UpToItsLimit()
    {
        var go = New("Fit", typeof(RectTransform));
        var element = go.AddComponent<LayoutElement>();
        var fitter = go.AddComponent<Dalvivik.UI.ContentSizeFitterExt>();
        fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        // Set by reflection to turn the width limit on; the test expects widths above 100 to clamp
        // there.
        Store(fitter, "m_LimitWidth", true);
        element.preferredWidth = 60;
        fitter.SetLayoutHorizontal();
        Assert.Equal(60f, ((RectTransform)go.transform).rect.width);
        element.preferredWidth = 150;
        fitter.SetLayoutHorizontal();
        Assert.Equal(100f, ((RectTransform)go.transform).rect.width);
    }

    [Fact]
    public void DebugDrawClickArea_OutlinesButtons_AndRemovesTheLinesWhenDestroyed()
    {
        var button = New("Btn", typeof(RectTransform));
        ((RectTransform)button.transform).sizeDelta = new Vector2(100, 40);
        button.AddComponent<Button>().targetGraphic = button.AddComponent<Image>();
        var overlay = New("ClickArea", typeof(UIDebugDrawClickArea));
        // 45 frames of 0.05 s (2.25 s) before the outlines are checked.
        EngineLoop.RunFrames(45, 0.05f);
        // Half of 100 x 40 gives the top-left corner at (-50, 20).
        Assert.Equal(new Vector3(-50, 20, 0), button.GetComponent<LineRenderer>().GetPosition(1)); // top-left
        Object.DestroyImmediate(overlay);
        EngineLoop.Frame();
        // Compared with == null because Unity reports a destroyed component as equal to null.
        Assert.True(button.GetComponent<LineRenderer>() == null);
    }

    [Fact]
    public void StageItems_ArePlacedByTheEnhanceView_ButKeepNoSelectedFlag()
    {
        var go = New("Stages");
        go.SetActive(false);
        var node = new GameObject("offset").transform;
        node.SetParent(go.transform);
        var view = go.AddComponent<EnhanceScrollView>();
        // With a cell width of 2, one step right moves the middle slot to stage 1.
        view.CellWidth = 2f;
        view.BaseOffsetNode = node;
        view.ListEnhanceItems = Enumerable.Range(0, 3).Select(i => (EnhanceItem)new GameObject("stage" + i).AddComponent<UISingleBattleStageItem>()).ToList();
        view.ListEnhanceItems.ForEach(it => it.transform.SetParent(node));
        go.SetActive(true);
        EngineLoop.Frame(0.02f);
        view.OnButtonRightClick();
        // 12 frames of 0.02 s, 0.24 s, for the move to finish.
        EngineLoop.RunFrames(12, 0.02f);
        Assert.Equal(3f, view.ListEnhanceItems[1].transform.localPosition.x, 3); // stage 1 now in the middle
        Assert.DoesNotContain(view.ListEnhanceItems, it => it.IsSelectedState);
    }

    [Fact]
    public void UIBlur_FromLua_PutsOneBlurBehindTheLatestMenu()
    {
        var menus = new[] { New("Menu1"), New("Menu2") };
        new GameObject("Content").transform.SetParent(menus[1].transform);
        try
        {
            // A temporary data path in which an empty prefab file stands for the blur prefab.
            using (new UIDataPath())
            {
                UIDataPath.Write("UI_prefab/UIGrabBlur.prefab", "");
                Lua(@"local m1, m2 = ...
                    CS.Framework.UIBlur.AddBlur(m1)
                    CS.Framework.UIBlur.AddBlur(m2)", menus[0], menus[1]);
            }
            EngineLoop.Frame();
            // Only the latest menu keeps a blur; the first menu's was removed.
            Assert.Equal(0, menus[0].transform.childCount);
            Assert.StartsWith("UIGrabBlur", menus[1].transform.GetChild(0).name);
            UIBlur.ClearBlur();
            EngineLoop.Frame();
            // After ClearBlur the menu's first child is its own content again.
            Assert.Equal("Content", menus[1].transform.GetChild(0).name);
        }
        finally { UIBlur.ClearBlur(); }
    }
}
