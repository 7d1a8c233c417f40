/*
 * Drives the scene-transition effect on a small rig: a scene camera, a UI camera and an overlay
 * with one capture child. It is checked both from Lua and from C#. The constructor starts the
 * shared test environment first, then points UIManager's UI camera at the rig. Dispose undoes this
 * in turn: it clears the effect state, destroys the rig, restores the saved camera and clears the
 * Lua global that the callback sets. Time moves in fixed 0.1 s frames, so elapsed seconds are the
 * frame count times 0.1.
 */
using System;
using System.Linq;
using Dalvivik.SceneTransition.Effect;
using Framework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests;

public class VisualSceneTransitionTests : IDisposable
{
    /// <summary>
    /// Camera held by UIManager before the test swaps in the rig's own; Dispose puts it back.
    /// </summary>
    readonly Camera _ui_camera_before;
    /// <summary>
    /// Every rig object is parented here, so one DestroyImmediate in Dispose removes them all.
    /// </summary>
    readonly GameObject _root = new GameObject("transition rig");
    readonly GameObject _ui_camera = new GameObject("ui camera", typeof(Camera));
    /// <summary>
    /// The name matters: the Lua chunk looks the overlay up with GameObject.Find('UITransition').
    /// </summary>
    readonly GameObject _overlay = new GameObject("UITransition", typeof(RectTransform));
    readonly RawImage _raw_image;
    readonly Image _image;

    public VisualSceneTransitionTests()
    {
        TestEnvironment.Start();   // first: touching UIManager fixes the Lua search roots from the data path
        _ui_camera_before = UIManager.MainCameraScript;
        Assert.NotNull(ScriptSystem.Instance);
        if (GlobalClient.CreateSoundSystemClass == null)   // registered before the first scene in the player
            GlobalClient.CreateSoundSystemClass = () => new SoundSystem();
        new GameObject("scene camera", typeof(Camera)) { tag = "MainCamera" }.transform.SetParent(_root.transform);
        _ui_camera.transform.SetParent(_root.transform);
        _overlay.transform.SetParent(_root.transform);
        // Set through reflection; the replaced value is restored in Dispose from
        // _ui_camera_before.
        typeof(UIManager).GetProperty("MainCameraScript").SetValue(null, _ui_camera.GetComponent<Camera>());   // as AutoInitialize sets it
        // One child carries both graphics: StartEffect is expected to put the screen capture into
        // the RawImage, and the fade calls drive the Image colour.
        var capture = new GameObject("capture", typeof(RectTransform));
        capture.transform.SetParent(_overlay.transform, false);
        _raw_image = capture.AddComponent<RawImage>();
        _image = capture.AddComponent<Image>();
    }

    public void Dispose()
    {
        // Clears the static effect state before the rig it refers to is destroyed.
        SceneTransitionEffect.OnDestroy();
        UnityEngine.Object.DestroyImmediate(_root);
        typeof(UIManager).GetProperty("MainCameraScript").SetValue(null, _ui_camera_before);
        // The callback writes a Lua global, so it is reset here or the next test would see it
        // already set.
        XLua.LuaEngine.DoString("transition_done = nil");
    }

    [Fact]
    public void StartEffect_FromLua_CapturesScreen_RunsEffect_CallsBack_AndEndEffectRestores()
    {
        // Only events posted after this count are searched, so sounds from earlier tests cannot
        // satisfy the check.
        var posted = AkSoundEngine.PostedEvents.Count;
        XLua.LuaEngine.DoString(@"
            local ui = CS.UnityEngine.GameObject.Find('UITransition')
            CS.Dalvivik.SceneTransition.Effect.SceneTransitionEffect.StartEffect(1, ui, function() transition_done = true end)");
        Assert.NotNull(_ui_camera.GetComponent<RaidBlur>());   // on the UI camera; the overlay shows the capture
        Assert.Same(SceneTransitionEffect.imageEffect, _raw_image.texture);
        Assert.Contains(AkSoundEngine.PostedEvents.Skip(posted), e => e.eventName == "UI_Enemy_Encounter_0");

        // 6 frames of 0.1 s is 0.6 s, mid-zoom, before the callback is due.
        EngineLoop.RunFrames(6, 0.1f);
        Assert.True(_raw_image.rectTransform.localScale.x > 1.5f);   // the capture zooms
        Assert.Null(XLua.LuaEngine.DoString("return transition_done")[0]);
        EngineLoop.RunFrames(9, 0.1f);                               // 0.6 + 0.6 + 0.1 s
        Assert.Equal(true, XLua.LuaEngine.DoString("return transition_done")[0]);

        XLua.LuaEngine.DoString("CS.Dalvivik.SceneTransition.Effect.SceneTransitionEffect.EndEffect()");
        // EndEffect's restore is checked after one more frame.
        EngineLoop.Frame(0.1f);
        Assert.Null(_ui_camera.GetComponent<RaidBlur>());
        Assert.Null(_raw_image.texture);
        Assert.Equal(Vector3.one, _raw_image.rectTransform.localScale);
    }

    [Fact]
    public void FadeIn_ThenFadeWhiteAndFadeAlpha_DriveTheOverlayColour()
    {
        var calls = 0;
        SceneTransitionEffect.FadeIn(_overlay, () => calls++);
        EngineLoop.RunFrames(2, 0.1f);
        Assert.Equal(1f, _image.color.r);                // black to white in 0.2 s
        EngineLoop.RunFrames(10, 0.1f);                  // hold 0.25 s, then alpha falls over 1.3 s
        Assert.InRange(_image.color.a, 0.01f, 0.99f);
        EngineLoop.RunFrames(8, 0.1f);
        // 20 frames is 2.0 s, past 0.2 + 0.25 + 1.3 = 1.75 s, so alpha is 0 and the callback has
        // run exactly once.
        Assert.Equal(new[] { 0f, 1f }, new[] { _image.color.a, calls });

        SceneTransitionEffect.FadeAlpha(_overlay, () => calls++);   // nothing to resume yet
        SceneTransitionEffect.FadeWhite(_overlay, () => calls++);
        EngineLoop.RunFrames(4, 0.1f);
        // 0.4 s later the overlay is opaque and the count is 2: only FadeWhite's callback ran, not
        // the earlier FadeAlpha's.
        Assert.Equal(new[] { 1f, 2f }, new[] { _image.color.a, calls });
        SceneTransitionEffect.FadeAlpha(_overlay, () => calls++);
        // 1.5 s of FadeAlpha brings alpha back to 0 and adds the third callback.
        EngineLoop.RunFrames(15, 0.1f);
        Assert.Equal(new[] { 0f, 3f }, new[] { _image.color.a, calls });
    }
}
