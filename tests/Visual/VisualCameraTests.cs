/*
 * Tests camera components built under one root GameObject. Dispose destroys that root and also
 * resets the static simulated mouse. EngineLoop advances time frame by frame so time-based
 * behaviour is repeatable. CameraOrbit scrubs a 10 s animation while the mouse drags, then slides
 * and settles. CameraMove tweens a camera to a target and back, raising its end events, and
 * CameraFacingBillboard turns a label to face the way the camera faces.
 */
using System;
using System.Reflection;
using Framework;
using SyvoTra;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests;

public class VisualCameraTests : IDisposable
{
    readonly GameObject _root = new GameObject("camera rig");

    public VisualCameraTests() { TestEnvironment.Start(); }

    public void Dispose()
    {
        // Input is static, so the mouse is released and returned to the origin before the next
        // test.
        Input.SetMouseButton(0, false);
        Input.mousePosition = Vector3.zero;
        UnityEngine.Object.DestroyImmediate(_root);
    }

    GameObject Child(string name, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(_root.transform);
        return go;
    }

    [Fact]
    public void CameraOrbit_DragScrubsTheSlideAnimation_ThenSlidesAndSettles()
    {
        Child("event system", typeof(EventSystem));
        var clip = new AnimationClip();
        // A new AnimationClip has no length, so the private m_Length is set to 10 s for the orbit
        // to scrub over.
        typeof(AnimationClip).GetField("m_Length", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(clip, 10f);   // the asset's length
        var go = Child("main city camera", typeof(Camera), typeof(TouchInputController), typeof(Animation));
        // Kept inactive until the clip and camera_animation are in place, so enabling it sees
        // them; right after, the state's time is 4 s.
        go.SetActive(false);
        var animation = go.GetComponent<Animation>();
        animation.AddClip(clip, "zhuchenganimation");
        var orbit = go.AddComponent<CameraOrbit>();
        orbit.camera_animation = animation;
        go.SetActive(true);
        var state = animation["zhuchenganimation"];
        Assert.Equal(4f, state.time);

        var stops = 0;
        CameraOrbit.DragStopDelegate on_stop = () => stops++;
        CameraOrbit.DragStopEvent += on_stop;
        // One frame with the button up, a press at (500, 300), then a quarter-screen move to the
        // left held over two frames.
        EngineLoop.Frame(0.05f);
        Input.mousePosition = new Vector3(500f, 300f, 0f);
        Input.SetMouseButton(0, true);
        EngineLoop.Frame(0.05f);
        Input.mousePosition = new Vector3(500f - Screen.width / 4f, 300f, 0f);
        EngineLoop.RunFrames(2, 0.05f);
        Assert.Equal(6f, state.time, 3);                 // a quarter screen left, Darg_Factor 8: 2 s on
        Input.SetMouseButton(0, false);
        EngineLoop.RunFrames(60, 0.05f);
        CameraOrbit.DragStopEvent -= on_stop;
        Assert.Equal(1, stops);                          // after the slide and the elastic settle
        // The settled time lies at least ElasticTime inside both ends of the 10 s clip.
        Assert.InRange(state.time, orbit.ElasticTime, 10f - orbit.ElasticTime);
    }

    [Fact]
    public void CameraMove_TweensThereAndBack()
    {
        var camera = Child("zhucheng camera", typeof(Camera));
        camera.transform.position = new Vector3(0f, 10f, -10f);
        var mover = Child("camera move").AddComponent<CameraMove>();
        mover.zhuchengCamera = camera;
        mover.completeObject = mover.gameObject;
        var pub = Child("pub");
        pub.transform.SetPositionAndRotation(new Vector3(5f, 3f, 2f), Quaternion.Euler(0f, 90f, 0f));
        int moved = 0, reset = 0;
        CameraMove.MoveCameraEndDelegate on_moved = () => moved++;
        CameraMove.ResetCameraPositionDelegate on_reset = () => reset++;
        CameraMove.MoveCameraEndEvent += on_moved;
        CameraMove.ResetPositionEvent += on_reset;
        // The position saved here, (0, 10, -10), is where ResetCameraPosition brings the camera
        // back to.
        mover.SaveCameraPosition();
        mover.SwitchCameraPosition(pub.transform, 1f, 0.5f);
        // Twelve frames of 0.1 s each give 1.2 s of game time per tween, and the assertions expect
        // each tween complete by then.
        EngineLoop.RunFrames(12, 0.1f);
        var there = camera.transform.position;
        var turned = camera.transform.eulerAngles.y;
        mover.ResetCameraPosition(1f, 1f);
        EngineLoop.RunFrames(12, 0.1f);
        CameraMove.MoveCameraEndEvent -= on_moved;
        CameraMove.ResetPositionEvent -= on_reset;
        Assert.Equal(pub.transform.position, there);
        Assert.Equal(90f, turned, 3);
        // Each end event fires exactly once.
        Assert.Equal(new[] { 1, 1 }, new[] { moved, reset });
        Assert.Equal(new Vector3(0f, 10f, -10f), camera.transform.position);
    }

    [Fact]
    public void CameraFacingBillboard_FollowsTheCamera()
    {
        var camera = Child("zhucheng camera", typeof(Camera));
        var label = Child("name label").AddComponent<CameraFacingBillboard>();
        label.m_Camera = camera.GetComponent<Camera>();
        camera.transform.eulerAngles = new Vector3(30f, 45f, 0f);
        EngineLoop.Frame(0.1f);
        // After a single frame the label's forward matches the camera's within 0.01 degrees.
        Assert.True(Vector3.Angle(camera.transform.forward, label.transform.forward) < 0.01f);
    }
}
