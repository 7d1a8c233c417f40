/*
 * Drives runtime components under AnimKit's root by stepping EngineLoop frames, then reads back
 * transforms, animator flags, shader globals, mesh colours or render settings. Unity callbacks
 * that a frame does not deliver here are invoked through reflection with Call. Tests save any
 * global state they change first: GlobalClient's sound system, input, resolution, battery status,
 * fog and shader globals. They put it back before the asserts or in a finally block, so a failure
 * does not leak into other tests.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

namespace Tests;

public class AnimRuntimeTests : AnimKit
{
    /// <summary>
    /// Hidden covers non-public instance and static methods; Invoke wraps anything the method
    /// throws in a TargetInvocationException.
    /// </summary>
    static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, Hidden).Invoke(target, args);

    [Fact]
    public void Movie_PreparedPlayerPlaysInFront_StopDropsView()
    {
        var view = Prefab("UI_prefab/VideoView");
        // The guard skips filling a template that already has its children.
        if (view.transform.childCount == 0)
            foreach (var name in new[] { "MainCamera", "Quad", "QuadPrepare" })
                new GameObject(name, typeof(VideoPlayer)).transform.SetParent(view.transform, false);
        var called = 0;
        MoviePlayerControl.Instance.PlayForPrepared("intro.mp4", () => called++);
        var shown = GameObject.Find("VideoView(Clone)");
        var quad = shown.transform.Find("Quad").GetComponent<VideoPlayer>();
        // One frame lets the prepared player start and the callback run once.
        EngineLoop.Frame(0.02f);
        Assert.Equal(1, called);
        Assert.True(quad.isPlaying);
        // The playing quad is moved to z 2.2 while the preparing one is parked at z -100.
        Assert.Equal(2.2f, quad.transform.localPosition.z);
        Assert.Equal(-100f, shown.transform.Find("QuadPrepare").localPosition.z);
        MoviePlayerControl.Instance.SetLoop(true);
        // SetLoop reaches the player before Stop destroys the view, and the looping flag stays on
        // the stopped player; Unity's bool conversion then reports the destroyed view as false.
        MoviePlayerControl.Instance.Stop();
        Assert.True(quad.isLooping);
        Assert.False(shown);   // destroyed
        Assert.False(quad.isPlaying);
    }

    [Fact]
    public void RenderTexturePool_ReusesAPutTextureBySizeOnly()
    {
        var t = RenderTexturePool.GetTexture(64, 32);
        RenderTexturePool.PutTexture(t);
        // A 32×32 request does not take the pooled 64×32 texture, which stays available for the
        // next call.
        Assert.NotSame(t, RenderTexturePool.GetTexture(32, 32));
        Assert.Same(t, RenderTexturePool.GetTexture(64, 32, 0, RenderTextureFormat.RFloat));   // only the size counts
    }

    [Fact]
    public void Tasks_RunOnePerUpdate_NullNeverQueued()
    {
        var tasks = new Tasks();
        // A string makes += append, so the order the tasks ran in shows up as digits.
        var ran = "";
        tasks.AddTask(() => ran += 1);
        tasks.AddTask(null);
        tasks.AddTask(() => ran += 2);
        tasks.Update();
        Assert.Equal("1", ran);
        tasks.Update();
        tasks.Update();
        Assert.Equal("12", ran);   // one per Update, null never queued
    }

    [Fact]
    public void MobilePhoneSignalInfo_FromLua_NetworkAndBatteryStates()
    {
        // Instance is touched first so the script system exists before DoString runs.
        Assert.NotNull(ScriptSystem.Instance);
        var saved = SystemInfo.batteryStatus;
        SystemInfo.batteryStatus = UnityEngine.BatteryStatus.Charging;
        // Both values the chunk returns come back as one object array, compared element by element
        // with the expected enum values.
        var r = XLua.LuaEngine.DoString("local i = CS.Framework.MobilePhoneSignalInfo return i.GetNetworkState(), i.GetBatteryStatus()");
        // Restored before asserting, so a failed check does not leave the battery status changed.
        SystemInfo.batteryStatus = saved;
        Assert.Equal(new object[] { NetworkWorkSituation.ReachableViaLoaclAreaNetwork, Framework.BatteryStatus.Charging }, r);
    }

    [Fact]
    public void SceneLoad_EmptySceneNeverLoads()
    {
        // A Single-mode load would drop the shared scene: only the empty name runs here.
        var called = false;
        // The coroutine loader and LevelLoad both get the empty name; three frames give either of
        // them time to call back.
        var loading = Norribex.Main.StartCoroutine(SceneLoader.LoadAsync("", () => called = true));
        LevelLoad.Instance.Load("", () => called = true);
        EngineLoop.RunFrames(3);
        // Stopping the coroutine keeps it from running on into later tests.
        Norribex.Main.StopCoroutine(loading);
        Assert.False(called);
    }

    [Fact]
    public void CameraEffect_FliesToTarget_MovesBack_ShakeSwingsHalfAmplitude()
    {
        // GlobalClient's static sound system is swapped for one whose listener is a test object,
        // so the camera's moves can be read off the listener; the finally block restores it.
        var field = typeof(GlobalClient).GetField("soundSystem", Hidden);
        var saved = field.GetValue(null);
        var sound = new SoundSystem();
        var listener = Add<Transform>("listener");
        typeof(SoundSystem).GetProperty("PlayerAudioListener").SetValue(sound, listener.gameObject);   // as Initialize sets it
        field.SetValue(null, sound);
        try
        {
            var target = Add<Transform>("target");
            target.position = new Vector3(0, 0, 10);
            var effect = new GameObject("cam", typeof(Camera), typeof(Animator)) { transform = { parent = _root.transform } }.AddComponent<CameraEffecct>();
            var animator = effect.GetComponent<Animator>();
            // With Distance 4 and instant, the camera lands 4 units short of the target at z 10,
            // which puts it at z 6 after one frame.
            effect.CameraMoveEffect = new[] { new CameraEffecct.ECamearMoveEffect { Distance = 4, IsInstant = true } };
            effect.CamearShakeEffects = new[] { new CameraEffecct.CamearShakeEffect { ShakeAmpltude = Vector3.up, Frequency = 2, FadeInTime = 0.1f, FadeOutTime = 0.1f, SustainTime = 0.05f, MaxCount = 1, Accelerate = 1 } };
            effect.MoveToTarget(target, 0);
            // The animator is off while the camera is moved and back on once the state is Normal.
            Assert.False(animator.enabled);
            EngineLoop.Frame(0.05f);
            Assert.Equal(new Vector3(0, 0, 6), effect.transform.position);
            Assert.Equal(effect.transform.position, listener.position);
            Assert.Equal(CameraEffecct.EState.Normal, effect.State);
            Assert.True(animator.enabled);

            effect.MoveBack();
            // 30 frames of 0.05 s give 1.5 s to fly back to the origin.
            EngineLoop.RunFrames(30, 0.05f);
            Assert.Equal(CameraEffecct.EState.Normal, effect.State);
            Assert.Equal(Vector3.zero, effect.transform.position);

            effect.PlayShakeEffect(0);   // half the amplitude out, a full swing, home
            float low = 0, high = 0;
            // The loop's iterator reads y after each frame, so low and high, starting at 0, end as
            // the extremes over 2 s.
            for (int i = 0; i < 40; i++, low = Mathf.Min(low, effect.transform.position.y), high = Mathf.Max(high, effect.transform.position.y))
                EngineLoop.Frame(0.05f);
            Assert.Equal(0.5f, high, 1e-3f);
            Assert.Equal(-0.5f, low, 1e-3f);
            Assert.Equal(Vector3.zero, effect.transform.position);
        }
        finally { field.SetValue(null, saved); }
    }

    [Fact]
    public void CameraEffect_ShakeDuringShake_EndsAtTheFirstPose()
    {
        var field = typeof(GlobalClient).GetField("soundSystem", Hidden);
        var saved = field.GetValue(null);
        var sound = new SoundSystem();
        // Same sound-system swap as the previous test, restored in finally.
        typeof(SoundSystem).GetProperty("PlayerAudioListener").SetValue(sound, Add<Transform>("listener").gameObject);
        field.SetValue(null, sound);
        try
        {
            var effect = new GameObject("cam", typeof(Camera)) { transform = { parent = _root.transform } }.AddComponent<CameraEffecct>();
            effect.CamearShakeEffects = new[] { new CameraEffecct.CamearShakeEffect { ShakeAmpltude = Vector3.up, Frequency = 2, FadeInTime = 0.1f, FadeOutTime = 0.1f, SustainTime = 0.05f, MaxCount = 1, Accelerate = 1 } };
            effect.PlayShakeEffect(0);
            EngineLoop.RunFrames(2, 0.05f);
            // After two frames the first shake has moved the camera off its pose.
            Assert.NotEqual(Vector3.zero, effect.transform.position);
            effect.PlayShakeEffect(0);   // while the first one is out
            // Had the second shake taken the shifted position as its home, the camera would end
            // there; 40 frames later it must be back at zero.
            EngineLoop.RunFrames(40, 0.05f);
            Assert.Equal(Vector3.zero, effect.transform.position);
        }
        finally { field.SetValue(null, saved); }
    }

    [Fact]
    public void DrawModel_HeldMouseColoursTheTriangleUnderIt()
    {
        var cam = Add<Camera>("paint camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        // Two triangles: vertices 0 to 2 lie far off at (10, 10), and vertices 3 to 5 lie around
        // the origin, which the centre-screen ray from the camera at z -10 passes through.
        var mesh = new Mesh { vertices = new[] { new Vector3(10, 10), new Vector3(11, 10), new Vector3(10, 11), new Vector3(-1, -1), new Vector3(-1, 1), Vector3.right }, triangles = new[] { 0, 1, 2, 3, 4, 5 } };
        Add<DrawModelNoTexture>("model").CurColor = Color.red;
        _root.transform.Find("model").gameObject.AddComponent<MeshCollider>().sharedMesh = mesh;
        // The button is held for one frame only, and the finally block resets button and mouse so
        // other tests see no input.
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Input.SetMouseButton(0, true);
        try { EngineLoop.Frame(0.02f); }
        finally
        {
            Input.SetMouseButton(0, false);
            Input.mousePosition = Vector3.zero;
        }
        // Red has green 0, so the zeros mark vertices 3 to 5; the others keep green 1.
        Assert.Equal(new[] { 1f, 1f, 1f, 0f, 0f, 0f }, Array.ConvertAll(mesh.colors, c => c.g));   // the triangle under the mouse
    }

    [Fact]
    public void DrawModel_PaintsASecondMeshWithMoreVertices()
    {
        var cam = Add<Camera>("paint camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        var first = new Mesh { vertices = new[] { new Vector3(-1, -1), new Vector3(-1, 1), Vector3.right }, triangles = new[] { 0, 1, 2 } };
        var second = new Mesh { vertices = new[] { new Vector3(10, 10), new Vector3(11, 10), new Vector3(10, 11), new Vector3(-1, -1), new Vector3(-1, 1), Vector3.right }, triangles = new[] { 0, 1, 2, 3, 4, 5 } };
        Add<DrawModelNoTexture>("model").CurColor = Color.red;
        var collider = _root.transform.Find("model").gameObject.AddComponent<MeshCollider>();
        collider.sharedMesh = first;
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Input.SetMouseButton(0, true);
        try
        {
            EngineLoop.Frame(0.02f);
            collider.sharedMesh = second;
            // The collider's mesh is swapped between frames for one with six vertices instead of
            // three.
            EngineLoop.Frame(0.02f);
        }
        finally
        {
            Input.SetMouseButton(0, false);
            Input.mousePosition = Vector3.zero;
        }
        // All three vertices of the first mesh were painted in the first frame.
        Assert.Equal(new[] { 0f, 0f, 0f }, Array.ConvertAll(first.colors, c => c.g));
        // The far triangle of the second mesh keeps green 1.
        Assert.Equal(new[] { 1f, 1f, 1f, 0f, 0f, 0f }, Array.ConvertAll(second.colors, c => c.g));   // its own triangle under the mouse
    }

    [Fact]
    public void CameraScale_WidensTheFieldOfViewOnTallerScreens()
    {
        int width = Screen.width, height = Screen.height;
        // The screen is 1024×768 only while the component is added, and the old size is back
        // before the assert, so the scaling must happen at add time.
        Screen.SetResolution(1024, 768, true);
        var cam = Add<Camera>("scaled");
        cam.fieldOfView = 60;
        cam.gameObject.AddComponent<CameraScale>();
        Screen.SetResolution(width, height, true);
        // The third argument rounds both values to 3 decimal places before comparing.
        Assert.Equal(80f, cam.fieldOfView, 3);   // 1334 / 1024 * 768 = 1000.5 rounds to 1000
    }

    [Fact]
    public void Rotate_SpinsAboutY_KeepingTheOtherAngles()
    {
        _root.transform.eulerAngles = new Vector3(10, 0, 0);
        _root.AddComponent<Rotate>();
        // A 0.1 s frame adds 10° about Y while X stays at 10.
        EngineLoop.Frame(0.1f);
        Assert.True((new Vector3(10, 10, 0) - _root.transform.eulerAngles).magnitude < 1e-3f);
    }

    [Fact]
    public void WindGlobalDynamicTree_SetsTheGlobalLeafWindPower()
    {
        float wind = Shader.GetGlobalFloat(WindGlobalDynamicTree._LeafWindPower);
        _root.AddComponent<WindGlobalDynamicTree>().windPower = 0.6f;
        // One frame lets the component write its wind power to the global.
        EngineLoop.Frame(0.1f);
        var set = Shader.GetGlobalFloat(WindGlobalDynamicTree._LeafWindPower);
        Shader.SetGlobalFloat(WindGlobalDynamicTree._LeafWindPower, wind);
        Assert.Equal(0.6f, set);
    }

    [Fact]
    public void CameraFog_TurnsFogOffForItsRenderOnly()
    {
        bool fog = RenderSettings.fog;
        RenderSettings.fog = true;
        var camera_fog = _root.AddComponent<CameraFog>();
        EngineLoop.Frame(0.1f);
        // The two render callbacks are called by hand around the point where the camera would
        // draw.
        Call(camera_fog, "OnPreRender");   // the renderer's part
        var during = RenderSettings.fog;
        Call(camera_fog, "OnPostRender");
        var after = RenderSettings.fog;
        RenderSettings.fog = fog;
        Assert.False(during);
        Assert.True(after);
    }

    [Fact]
    public void PointLightMultiplier_BakesTheIntensityIntoAVertexPointLight()
    {
        var light = Add<Light>("lamp");
        var multiplier = light.gameObject.AddComponent<PointLightMultiplier>();
        multiplier.intensity = 2;
        // Turning the component off and on runs its enable handling again now that intensity is 2.
        multiplier.enabled = false;
        multiplier.enabled = true;
        Assert.Equal(LightType.Point, light.type);
        Assert.Equal(LightRenderMode.ForceVertex, light.renderMode);
        Assert.Equal(1f, light.intensity);
        // The intensity of 2 is folded into the colour: the light keeps intensity 1 and its colour
        // becomes (2, 2, 2).
        Assert.Equal(new Color(2, 2, 2), light.color);
    }

    [Fact]
    public void SceneBlur_WidensTheBlurPerPass()
    {
        var blur = Add<Camera>("blur").gameObject.AddComponent<SceneBlur>();
        // A 128×128 source goes into a 64×64 target; the material is read back through its private
        // _blur field.
        Call(blur, "OnRenderImage", new RenderTexture(128, 128, 24), new RenderTexture(64, 64, 0));
        Assert.Equal(2.2f, ((Material)typeof(SceneBlur).GetField("_blur", Hidden).GetValue(blur)).GetFloat("_BlurSize"), 4);   // the widest pass
    }

    [Fact]
    public void BetterOutline_PutsEightCopiesInFrontOfTheGlyph()
    {
        var vh = new VertexHelper();
        var verts = new List<UIVertex>();
        // Six vertices along x form two triangles.
        for (int i = 0; i < 6; i++) verts.Add(new UIVertex { position = new Vector3(i, 0, 0) });
        vh.AddUIVertexTriangleStream(verts);
        Add<Text>("label").gameObject.AddComponent<BetterOutline>().ModifyMesh(vh);
        vh.GetUIVertexStream(verts);
        // 54 = 9 × 6: eight shifted copies plus the original six vertices.
        Assert.Equal(54, verts.Count);
        // The copies come first, and the first copy's first vertex, at x 0, is shifted by (-0.707,
        // 0.707).
        Assert.Equal(new Vector3(-0.707f, 0.707f, 0), verts[0].position);
        // The original glyph comes last, so it is drawn over its copies; its sixth vertex is still
        // at (5, 0, 0).
        Assert.Equal(new Vector3(5, 0, 0), verts[53].position);
    }
}
