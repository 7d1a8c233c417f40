/*
 * Tests outdoor movement controllers. The constructor sets OutLandManager up with a callback that
 * records each send, true for stand and false for move, and marks loading done and networked.
 * Dispose resets every static hook and singleton it or the tests touched. The PlayController tests
 * drive joystick input and tapped routes frame by frame and check that sends stay at most once per
 * second. The ThirdPersonController test feeds queued moves and turns and checks they play back in
 * order.
 */
using System;
using System.Collections.Generic;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests;

public class VisualOutlandTests : IDisposable
{
    readonly List<bool> _sent = new List<bool>();
    readonly GameObject _root = new GameObject("outland");

    public VisualOutlandTests()
    {
        TestEnvironment.Start();
        OutLandManager.Initialize(1, 2, is_stand => _sent.Add(is_stand));   // as Lua sets it up
        OutLandManager.Set_isEndLoad(true);
        OutLandManager.Set_isNet(true);
    }

    public void Dispose()
    {
        // EasyTouchInput, the trigger manager and the path-finder hook are static, so clearing
        // them keeps one test's input or callbacks from leaking into the next.
        EasyTouchInput.Instance.Clear();
        TriggerEventManager_Temp.Clear();
        BasePersonController.OnFindPathCall = null;
        OutLandManager.Initialize(0, 0, null);
        OutLandManager.Set_isEndLoad(false);
        OutLandManager.Set_isNet(false);
        UnityEngine.Object.DestroyImmediate(_root);
    }

    T Add<T>(string name, params Type[] components) where T : Component
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(_root.transform);
        return go.AddComponent<T>();
    }

    [Fact]
    public void PlayController_Joystick_AndTappedRoute_SendStandAndMoveAtMostOncePerSecond()
    {
        var controller = Add<PlayController>("player", typeof(CharacterController));
        var player = controller.transform;
        var model = new GameObject("model", typeof(Animator));
        model.transform.SetParent(player);
        controller.Init(model.transform);
        EngineLoop.RunFrames(12, 0.1f);
        // Twelve idle frames send nothing: without input there is no stand or move.
        Assert.Empty(_sent);

        var stops = 0;
        TriggerEventManager_Temp.OnCallStopOperation = () => stops++;
        EasyTouchInput.Instance.Input = new Vector2(0f, 1f);   // the stick stops automatic actions
        EngineLoop.RunFrames(5, 0.1f);
        Assert.Equal(1, stops);
        Assert.Equal(new[] { false }, _sent);
        Assert.Equal(1f, player.position.z, 3);          // runFixSpeed 2 for 0.5 s
        Assert.True(model.GetComponent<Animator>().GetBool("IsMoving"));
        EngineLoop.RunFrames(8, 0.1f);
        // The first move went out with the first input frame; 1.3 s in, it has been re-sent once.
        Assert.Equal(new[] { false, false }, _sent);     // moving is re-sent once a second

        EasyTouchInput.Instance.Clear();
        EngineLoop.RunFrames(2, 0.1f);
        // 0.2 s after release the stand has not gone out yet; it appears within the next second.
        Assert.Equal(2, _sent.Count);                    // the stop waits for the interval
        EngineLoop.RunFrames(10, 0.1f);
        Assert.Equal(new[] { false, false, true }, _sent);

        BasePersonController.OnFindPathCall = (from, to, path, found) =>   // Lua's path finder
        {
            // Stands in for Lua's finder with a corner route (from.x, 0, to.z) then the target,
            // and reports success at once.
            path.Add(new Vector3(from.x, 0f, to.z));
            path.Add(to);
            found();
        };
        // 1.1 s clears the send interval before the route is tapped.
        EngineLoop.RunFrames(11, 0.1f);
        var arrived = false;
        controller.GoTo(new Vector3(3f, 5f, 4f), () => arrived = true);
        EngineLoop.RunFrames(40, 0.1f);
        Assert.True(arrived);
        Assert.False(controller.is_click_move);
        // The target's y is 5 but the check is against y 0, within 0.05.
        Assert.True(Vector3.Distance(new Vector3(3f, 0f, 4f), player.position) < 0.05f);
        // The tapped route adds one move when it starts and one stand when it arrives.
        Assert.Equal(new[] { false, false, true, false, true }, _sent);
    }

    [Fact]
    public void PlayController_WithoutCharacterController_StaysPutWithoutInput()
    {
        var controller = Add<PlayController>("player");
        var model = new GameObject("model", typeof(Animator));
        model.transform.SetParent(controller.transform);
        controller.Init(model.transform);
        EngineLoop.RunFrames(10, 0.1f);
        // With no CharacterController, a second of frames leaves the player at the origin.
        Assert.Equal(Vector3.zero, controller.transform.position);
    }

    [Fact]
    public void PlayController_RouteTappedRightAfterAStop_StillSendsMove()
    {
        var controller = Add<PlayController>("player", typeof(CharacterController));
        var model = new GameObject("model", typeof(Animator));
        model.transform.SetParent(controller.transform);
        controller.Init(model.transform);
        EngineLoop.RunFrames(12, 0.1f);
        EasyTouchInput.Instance.Input = new Vector2(0f, 1f);
        EngineLoop.RunFrames(2, 0.1f);
        EasyTouchInput.Instance.Clear();
        // 0.2 s of stick then release; after 1.2 s both the move and the stand have been sent.
        EngineLoop.RunFrames(12, 0.1f);
        Assert.Equal(new[] { false, true }, _sent);

        controller.Moveto(new List<Vector3> { new Vector3(0f, 0f, 5f) });   // within a second of the stop
        EngineLoop.RunFrames(30, 0.1f);
        Assert.False(controller.is_click_move);
        // The new route still adds its move and stand, so the stop sent just before does not hold
        // the move back.
        Assert.Equal(new[] { false, true, false, true }, _sent);
    }

    [Fact]
    public void ThirdPersonController_ReplaysQueuedMovesAndTurns_InOrder()
    {
        var remote = Add<ThirdPersonController>("remote");
        var t = remote.transform;
        remote.Moveto(new MoveData { pos = new Vector3(0f, 0f, 2f), dir = 90, mod = OutLandManager.MoveMod_Target });
        remote.Moveto(new MoveData { pos = new Vector3(2f, 0f, 2f), dir = 180, mod = OutLandManager.MoveMod_Stand });
        // The Target move comes first. After 0.7 s the remote is at (0, 0, 2) facing 90, and after
        // 0.8 s more the Stand move has it at (2, 0, 2) facing 180.
        EngineLoop.RunFrames(7, 0.1f);
        Assert.Equal(new Vector3(0f, 0f, 2f), t.position);
        Assert.Equal(90f, t.eulerAngles.y, 2);
        EngineLoop.RunFrames(8, 0.1f);
        Assert.Equal(new Vector3(2f, 0f, 2f), t.position);
        Assert.Equal(180f, t.eulerAngles.y, 2);

        remote.Dirto(Quaternion.Euler(0f, 90f, 0f));
        remote.Dirto(Quaternion.Euler(0f, 270f, 0f));    // arrives mid-turn: queued
        EngineLoop.RunFrames(7, 0.1f);
        Assert.Equal(90f, t.eulerAngles.y, 2);
        EngineLoop.RunFrames(8, 0.1f);
        Assert.Equal(270f, t.eulerAngles.y, 2);
    }
}
