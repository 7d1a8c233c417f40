/*
 * Tests TakePlay using the helpers inherited from TakeKit, which build take data, actors, scripts
 * and plays and record a Log and Errors. They cover how a take's groups and clips are built from
 * its data and how slow motion maps take times to real times, and how PlayTake from Lua ranks
 * takes by their priority number. They also cover per-frame events and pausing, scrubbing with
 * Sample, stopping and interrupting, and how the actor's take manager keeps its list and blends
 * rotation. TakeClocks counts Timekeeper's private clock dictionary through reflection, so tests
 * can check that clocks are released.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Framework.Take;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;

namespace Tests;

public class TakePlayTests : TakeKit
{
    /// <summary>
    /// xUnit builds an instance for each test, so the environment is started before every test.
    /// </summary>
    public TakePlayTests() { TestEnvironment.Start(); }

    static int TakeClocks()
    {
        // Reads the count of Timekeeper's private _take_clocks dictionary; the call fails if that
        // field is renamed or is not an IDictionary.
        return ((IDictionary)typeof(Timekeeper).GetField("_take_clocks", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Timekeeper.instance)).Count;
    }

    [Fact]
    public void Asset_GroupsFromCameraEventsAndEachActorGroup_RealTimesThroughSlowMotion()
    {
        // A Focus camera event at 0.2 s whose float parameter is set on the next line.
        var focus = Trigger(TakeEventType.Camera, 0.2f, (int)CameraTemplate.Focus);
        focus.FloatParams = new[] { 0.3f };
        // Length 2 s; the 10 passed here is read back below as CameraPriority.
        var data = Take(2f, 10, focus, Trigger(TakeEventType.Camera, 0.5f, (int)CameraTemplate.PARALLEL), Trigger(TakeEventType.Hit, 0.4f),
            Trigger(TakeEventType.Hit, 0.6f), Trigger(TakeEventType.Camera, 0.8f, (int)CameraTemplate.RESTORE), Trigger(TakeEventType.Camera, 0.85f, 7),
            Trigger(TakeEventType.TakeEnd, 0.9f));
        // The second actor group comes from a separate one-group take, so the play builds one
        // ActorPlayGroup per actor group after the director group.
        data.ActorGroupData = new[] { data.ActorGroupData[0], Take(1f, 1, Trigger(TakeEventType.Hit, 1.5f)).ActorGroupData[0] };
        // Half speed over [0, 1], ramping back to full speed over its last 0.5s.
        data.ActorGroupData[0].TimeControlTrackDatas = new[] { new TimeControlTrackData { TimeControlClipDatas = new[] {
            new TimeControlClipData { StartTime = 0, Length = 1, TimeScale = 0.5f, BlendOut = 0.5f } } } };
        var actor = NewActor("asset_actor");
        var play = TakePlay.Play(data, actor, new Actor[0], new Actor[0], new WeakReference(null));
        // Destroyed at once; only the structure built by Play is inspected.
        play.OnDestroy();
        Assert.Equal(new[] { typeof(DirectorPlayGroup), typeof(ActorPlayGroup), typeof(ActorPlayGroup) }, play._groups.Select(g => g.GetType()));
        var director = (DirectorPlayGroup)play._groups[0];
        var shots = director.CameraShotTracks.Single().ActionClips;
        // The camera event with template value 7 adds no clip, since only three shot clips are
        // expected.
        Assert.Equal(new[] { typeof(CameraFocusPlayClip), typeof(CameraParallelPlayClip), typeof(CameraRestorePlayClip) }, shots.Select(c => c.GetType()));
        Assert.Equal(new[] { 0.2f, 0.5f, 0.8f }, shots.Select(c => c.StartTime));
        Assert.Equal(data.Length, director.MotionTrack.ActionClips.Single().Length);
        Assert.Equal(10, play.CameraPriority); // the director group made for the events gives the camera a priority

        // In the blend-out: 1s at half speed, then 0.5 -> 0.9 over 0.4s (ln 1.8) or 0.5 -> 0.6 over 0.1s (ln 1.2).
        Assert.Equal(1f + (float)Math.Log(1.8), data.LogicEndTakeTime(), 3);
        // Matches take time 0.6, the later hit of the first group: 1 + ln(0.6/0.5).
        Assert.Equal(1f + (float)Math.Log(1.2), data.GetCombineHitTime(), 3);
        data.ActorGroupData[0].TimeControlTrackDatas = null;
        // With no time control, real and take time agree, so the logic end is the TakeEnd time
        // itself.
        Assert.Equal(0.9f, data.LogicEndTakeTime(), 5);
    }

    [Fact]
    public void Lua_PlayTake_StartsTake_HigherNumberRefused_LowerOrEqualBecomesHead()
    {
        var actor = NewActor("take_start");
        Script(actor, false);
        XLua.LuaEngine.Set(XLua.LuaEngine.GetGlobalLuaTable("take"), "data10", Take(1f, 10));
        XLua.LuaEngine.Set(XLua.LuaEngine.GetGlobalLuaTable("take"), "data20", Take(1f, 20));
        // Baseline so the check below counts only clocks this test adds.
        var clocks = TakeClocks();
        var r = Lua(@"local TakeType = CS.Framework.Take.TakeType
            local first = take.actor:PlayTake(take.data10, {}, {}, TakeType.Atk)
            local refused = take.actor:PlayTake(take.data20, {}, {}, TakeType.Atk, false)
            local equal = take.actor:PlayTake(take.data10, {}, {}, TakeType.Show, false, false)
            return first, refused, equal, take.actor.CurrentTake");
        var first = (TakePlay)r[0];
        Assert.Null(r[1]);
        // The first and the equal take each hold a clock; the refused priority-20 take adds none.
        Assert.Equal(clocks + 2, TakeClocks()); // the refused take let its clock go
        Assert.Same(first, r[3]); // Show does not replace CurrentTake
        Assert.Same(first, ((TakePlay)r[2]).Next); // the equal priority became the head
        Assert.Empty(Errors);
    }

    [Fact]
    public void Lua_PerFrame_EventsReachReceiver_WaitPausesTillResumed_EndsAtLength()
    {
        var actor = NewActor("take_events");
        actor.gameObject.AddComponent<Animator>();
        Script(actor);
        // A hit at 0.05 s carrying 1 and "head"; with "2;5" as the second string parameter the log
        // records hit:head:2.
        var hit = Trigger(TakeEventType.Hit, 0.05f, 1, "head");
        hit.StringParams[1] = "2;5";
        var stun = Trigger(TakeEventType.StunFrame, 0.25f);   // side 0: the actor's own take
        stun.FloatParams = new[] { 0.1f };
        var data = Take(1f, 10, hit, stun, Trigger(TakeEventType.Blood, 0.1f), Trigger(TakeEventType.HeroSpiritButtonUI, 0.15f, 0, null, true),
            Trigger(TakeEventType.ChangeToSpirit, 0.15f), Trigger(TakeEventType.TriggerSpiritPlayTake, 0.15f, 0, null, true),
            Trigger(TakeEventType.Wait, 0.2f), Trigger(TakeEventType.QteBegin, 0.3f), Trigger(TakeEventType.TakeEnd, 0.4f));
        data.ActorGroupData[0].AnimatorTrackDatas = new[] { new AnimatorTrackData { AnimatorClipDatas = new[] { new AnimatorClipData { AnimationClip = new AnimationClip() } } } };
        var play = Play(actor, data);
        // Re-read on every call, since the graph's source playable is inspected at two points of
        // the take.
        var mixer = new Func<Playable>(() => actor.ActorAnimatorWrap.PlayableGraph.GetOutput(0).GetSourcePlayable());
        // Two frames of 0.05 s advance the take to 0.1 s.
        EngineLoop.RunFrames(2, 0.05f);
        Assert.Equal(0.1f, play.CurrentTime, 4);
        Assert.Equal(1, mixer().GetInputCount()); // the animator clip on the actor's graph
        // By now the Wait at 0.2 s has paused the take; the stun at 0.25 s has not yet been
        // reached.
        EngineLoop.RunFrames(8, 0.05f);
        Assert.Equal("hit:head:2,blood,spiritui:true,spirit:false,skill:true,wait", Log);
        var paused_at = play.CurrentTime;
        EngineLoop.RunFrames(3, 0.05f);
        // While paused, frames do not advance CurrentTime.
        Assert.Equal(paused_at, play.CurrentTime);
        Lua("take.actor.CurrentTake:Resume()");
        EngineLoop.RunFrames(4, 0.05f);
        Assert.Equal(paused_at + 0.1f, play.CurrentTime, 4);   // 0.2 s run, 0.1 s of it held by the stun
        EngineLoop.RunFrames(16, 0.05f);
        Assert.Equal("hit:head:2,blood,spiritui:true,spirit:false,skill:true,wait,logicend,finish", Log);
        // Ends exactly at the 1 s length rather than overshooting by a frame.
        Assert.Equal(1f, play.CurrentTime);
        // Ending the take removes its animator clip from the actor's graph.
        Assert.Equal(0, mixer().GetInputCount());
        Assert.False(actor.ActorTakePlayManager.Exist(play));
        Assert.False(Timekeeper.instance.HasTakeClock(play));
        Assert.True(actor.TakePlayFinished(true)); // CurrentTake ended its logic
        Assert.Empty(Errors);
    }

    [Fact]
    public void Scrub_SampleReplaysToAnyTime_PauseResume_InterruptEndsTake()
    {
        var actor = NewActor("take_scrub");
        Script(actor);
        var play = Play(actor, Take(1f, 10, Trigger(TakeEventType.Hit, 0.2f, 0, "a"), Trigger(TakeEventType.Blood, 0.6f)));
        play.Pause();
        EngineLoop.RunFrames(3, 0.05f);
        // Paused before any frame ran, so time stays at 0.
        Assert.Equal(0f, play.CurrentTime);
        play.CurrentTime = 0.7f;
        play.Sample();
        // Jumping from 0 to 0.7 fires both events in between: the hit at 0.2 and the blood at 0.6.
        Assert.Equal("hit:a:0,blood", Log);
        play.CurrentTime = 0.3f; // back: only the blood is armed again
        play.Sample();
        // With PreviousTime at 0.3, the forced sample to 0.7 crosses only the blood event, which
        // fires a second time.
        play.PreviousTime = 0.3f;
        play.CurrentTime = 0.7f;
        play.Sample(true);
        Assert.Equal("hit:a:0,blood,blood", Log);
        play.Resume();
        EngineLoop.RunFrames(2, 0.05f);
        // Two frames of 0.05 s from 0.7 give 0.8.
        Assert.Equal(0.8f, play.CurrentTime, 4);
        play.Interrupt();
        // Interrupt logs logicend and finish at once, within the same call.
        Assert.Equal("hit:a:0,blood,blood,logicend,finish", Log);
        Assert.False(Timekeeper.instance.HasTakeClock(play));
        EngineLoop.RunFrames(1, 0.05f); // the stopped take is unlinked and no longer heads the list
        Assert.False(actor.ActorTakePlayManager.Exist(play));
        // A priority-20 take is accepted now that the 10 take is gone, where the PlayTake test
        // shows it refused while a 10 take heads the list.
        Assert.NotNull(Play(actor, Take(1f, 20)));
        Assert.Empty(Errors);
    }

    [Fact]
    public void Scrub_SampleAtLengthEndsOutsideEditor_StopTwice_EarlyInterrupt()
    {
        var actor = NewActor("take_scrub_edges");
        Script(actor, false);
        var editor = Play(actor, Take(1f, 10, Trigger(TakeEventType.Hit, 0.9f)), TakeType.Show);
        editor.IsEditor = true;
        editor.CurrentTime = 1.5f;
        // In editor mode, sampling past the length runs the hit at 0.9 but leaves the take
        // Playing.
        editor.Sample();
        Assert.Equal(TakePlay.EState.Playing, editor.State);
        var play = Play(actor, Take(1f, 10, Trigger(TakeEventType.Hit, 0.9f)));
        play.CurrentTime = 1.5f;
        play.Sample();
        Assert.Equal(TakePlay.EState.Finished, play.State);
        // The 1.5 s request is clamped to the 1 s length when the take finishes.
        Assert.Equal(1f, play.CurrentTime); // clamped to the length
        Assert.False(actor.ActorTakePlayManager.Exist(play));
        play.Stop();
        // Stop on the already finished take is allowed; the expected log holds two hits and two
        // finish entries against one logicend.
        Assert.Equal("hit:nil:0,hit:nil:0,logicend,finish,finish", Log);

        // Stopped before its time-scale clip entered: the stop still completes.
        var data = Take(2f, 5);
        // A time-scale clip starting at 1 s, so an interrupt at time 0 comes before it is entered.
        data.ActorGroupData[0].CommonTrackDatas = new[] { new CommonTrackData { ClipDatas = new BaseClipData[] { new TimeScaleClipData { StartTime = 1f } } } };
        var early = Play(actor, data);
        early.Interrupt();
        Assert.Equal(TakePlay.EState.Finished, early.State);
        Assert.False(Timekeeper.instance.HasTakeClock(early));
        Assert.Empty(Errors);
    }

    [Fact]
    public void Manager_TakePlayedAgainDropsItsOldSuccessor_RotationsBlendTheShortWay()
    {
        var actor = NewActor("take_list");
        Script(actor);
        var manager = actor.ActorTakePlayManager;
        var first = Play(actor, Take(1f, 10));
        var second = Play(actor, Take(1f, 10), TakeType.Show);
        // The Show take with equal priority becomes the head, with the first take as its Next.
        Assert.Same(first, second.Next);
        manager.RemoveTake(second);
        manager.RemoveTake(first);
        // Replaying the removed take succeeds and does not bring back its old successor.
        Assert.True(manager.PlayTake(second));
        Assert.False(manager.Exist(first));

        // Half of 200° about Y blended with the actor's 0° is 280°, not 100° the long way round.
        second.ActorMoveInfo.Valid = true;
        second.ActorMoveInfo.Weight = 0.5f;
        second.ActorMoveInfo.MoveInfo.Rotation = Quaternion.Euler(0, 200, 0);
        // One frame applies the move info to the actor's transform.
        EngineLoop.RunFrames(1, 0.05f);
        // Allows 0.1° of rounding in the blended rotation.
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 280, 0), actor.transform.rotation) < 0.1f);
        Assert.Empty(Errors);
    }
}
