/*
 * Plays takes end to end through TakeKit. Each test builds a TakeData holding one kind of track,
 * plays it on an actor scripted by Lua and advances the engine loop. It then checks the visible
 * result: actor positions, camera placement and culling mask, posted sound events, time scales,
 * loaded scenes or animation mixer weights. Most tests also require the error log collected by
 * TakeKit to stay empty. Tests that change process-wide state (the main camera, update hooks, time
 * controllers, scenes, the bundle manifest) undo it in finally blocks. Helpers step a take to a
 * time, write bundle lists, give blank clips a length and read mixer weights by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Framework;
using Framework.Battle;
using Framework.Take;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using XAsset;
using Xunit;

namespace Tests;

public class TakeClipTests : TakeKit
{
    public TakeClipTests() { TestEnvironment.Start(); }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // A tolerance of 0.05 units absorbs the error from stepping in whole frames.
        Assert.True((expected - actual).magnitude < 0.05f, expected + " != " + actual);
    }

    /// <summary>
    /// Adds a named child at a local offset on the actor. The move and walk clips name it in
    /// DestinationPosString, and the Lua GetSpot from TakeKit passes that name to GetTransform.
    /// </summary>
    static void Slot(Actor owner, string name, Vector3 local)
    {
        var slot = new GameObject(name).transform;
        slot.SetParent(owner.transform, false);
        slot.localPosition = local;
    }

    [Fact]
    public void Motion_WalkOnBezierToLuaSpot_ThenMoveClipLerpsBack()
    {
        var actor = NewActor("mover");
        var target = NewActor("target", new Vector3(10, 0, 0));
        Slot(target, "chest", new Vector3(0, 0, 4));
        Slot(target, "home", new Vector3(-10, 0, 0)); // the world origin, where the walk begins
        // Quadratic walk to the hostile target's "chest" slot. Its control point is in Percentage
        // space, half the walk distance straight up.
        var walk = new WalkClipData { MoveConfig = new MoveConfig { Move = true, MoveType = EMoveType.Quadratic, DestinationType = BattleTargetType.BattleScene,
            DestinationSide = BattleTargetSide.Hostile, DestinationPosString = "chest", CtrlPoint0 = new MoveCtlPoint { SpaceType = EMovePointSpaceType.Percentage, Position = new Vector3(0, 0.5f, 0) } } };
        var data = Take(2f, 10);
        data.ActorGroupData[0].WalkTrackDatas = new[] { new WalkTrackData { WalkClipDatas = new[] { walk } } };
        data.ActorGroupData[0].MoveTrackDatas = new[] { new MoveTrackData { MoveClipDatas = new[] { new MoveClipData { StartTime = 1.2f, Length = 0.5f,
            Move = true, DestinationType = BattleTargetType.BattleScene, DestinationSide = BattleTargetSide.Hostile, DestinationPosString = "home" } } } };
        Script(actor);
        Play(actor, data, TakeType.Atk, target);
        var end = new Vector3(10, 0, 4);
        // Traced: end = (10,0,4), |end| ≈ 10.77, so the control point is (0, 5.39, 0) and the
        // half-way point is about (2.5, 2.69, 1).
        EngineLoop.RunFrames(10, 0.05f); // half way: 0.25 p0 + 0.5 ctrl + 0.25 p2
        Near(0.5f * new Vector3(0, 0.5f * end.magnitude, 0) + 0.25f * end, actor.transform.position);
        // 22 frames of 0.05 s are 1.1 s in, and the walk has reached its end.
        EngineLoop.RunFrames(12, 0.05f);
        Near(end, actor.transform.position);
        EngineLoop.RunFrames(5, 0.05f); // the move clip entered in the frame reaching 1.2: 0.2s of 0.5s
        // The move clip heads back to "home", the origin, and is 0.4 of the way there, which
        // leaves 0.6 of the end vector.
        Near(0.6f * end, actor.transform.position);
        // GetSpot logs once per clip, in play order, with the slot it was asked for.
        Assert.Equal("spot:chest,spot:home", Log);
        Assert.Empty(Errors);
    }

    [Fact]
    public void Motion_BezierControlPointsPerSpace_CubicQuadratic_SlowMotionIntegral()
    {
        Vector3 p0 = Vector3.zero, p3 = new Vector3(10, 0, 0);
        Func<EMovePointSpaceType, Vector3, Vector3> ctrl = (space, pos) => TakeUtility.GetControlPoint(new MoveCtlPoint { SpaceType = space, Position = pos }, p0, p3);
        // Source space is relative to p0, so Vector3.up gives (0,1,0).
        var c0 = ctrl(EMovePointSpaceType.Source, Vector3.up);
        var c1 = ctrl(EMovePointSpaceType.Destination, new Vector3(0, 1, 2));
        Near(new Vector3(0, 1, 0), c0);
        Near(new Vector3(8, 1, 0), c1); // the destination frame faces back to the source
        // Percentage scales by the 10-unit span: (0, 0.5·10, 0.5·10) lands at x 5 (half way), y 5.
        Near(new Vector3(5, 5, 0), ctrl(EMovePointSpaceType.Percentage, new Vector3(0, 0.5f, 0.5f)));
        // Cubic at t 0.5 weighs the points 1/8, 3/8, 3/8, 1/8: 0.375·(0,1,0) + 0.375·(8,1,0) +
        // 0.125·(10,0,0) = (4.25, 0.75, 0).
        Near(new Vector3(4.25f, 0.75f, 0), TakeUtility.GetCubicPoint(p0, c0, c1, p3, 0.5f));
        // A t of 2 still gives p3, so t above 1 does not extrapolate past the end.
        Near(p3, TakeUtility.GetQuadraticPoint(p0, c0, p3, 2f));
        Assert.Equal(2 * Mathf.Log(2), TakeUtility.GetIntegralTime(1, 0.5f, 1), 4);
    }

    [Fact]
    public void Camera_SnailNearSceneConfig_TakeEventWins_ShakeOnTop_SnailResumes()
    {
        Vector3 focus = new Vector3(50, 0, 0), home = new Vector3(50, 10, -10);
        var config = Own(ScriptableObject.CreateInstance<SceneConfigData>());
        // Both aspect ratios share the position and FOV, so the result does not depend on the
        // screen's aspect.
        config.PvxCameraConfig = new SceneCameraConfig { CameraFocusPosition = focus, RadioOf16V9CameraPosition = home, RadioOf4V3CameraPosition = home,
                                                         FOVOf16V9Camera = 40, FOVOf4V3Camera = 40, angular_speed = 10 };
        Own(new GameObject("SceneConfig")).AddComponent<SceneConfig>().Config = config;
        var camera = new GameObject("MainCamera").AddComponent<Camera>();
        camera.transform.SetParent(Own(new GameObject("CameraRoot")).transform, false);
        // Init comes before the try, so Release in finally always pairs with it.
        TakeCameraManager.Init();
        try
        {
            SceneConfigManager.ReloadConfig();
            TakeCameraManager.SetCamera(camera, CameraCfgType.Pvx);
            Assert.Equal(home, camera.transform.position);
            // 60 frames of 1/30 s is two seconds of the idle camera loop.
            EngineLoop.RunFrames(60, 1f / 30); // the snail loop wanders round the configured spot, facing the focus
            Assert.True((camera.transform.position - home).magnitude < 3f, "snail camera at " + camera.transform.position);
            Assert.True(Vector3.Angle(camera.transform.forward, focus - camera.transform.position) < 1f);

            // A take with a focus camera event (aimed through the Lua side's spot) and a forced big shake.
            var actor = NewActor("camera_actor", new Vector3(20, 1, 5));
            var data = Take(2f, 10, Trigger(TakeEventType.Camera, 0f, (int)CameraTemplate.Focus));
            // The shake runs from 0.5 s to 1.0 s of the take.
            data.DirectorGroupDatas = new[] { new DirectorGroupData { CameraShakeTrackDatas = new[] { new RFX4_CameraShakeTrackData {
                RFX4_CameraShakeClipDatas = new[] { new RFX4_CameraShakeClipData { StartTime = 0.5f, Duration = 0.5f } } } } } };
            Script(actor);
            var play = actor.PlayTake(data, new Actor[0], new Actor[0], TakeType.Atk, true, false, true);
            // 12 frames is 0.4 s: the focus event at 0 s has fired and the shake has not started.
            EngineLoop.RunFrames(12, 1f / 30);
            Assert.IsType<CameraMotionPlayClip>(TakeCameraManager.Current); // priority 10 beats the snail's 1000
            Assert.Equal(actor.transform.position, camera.transform.position); // focus at distance 0 (no template config)
            // 18 frames is 0.6 s, inside the shake.
            EngineLoop.RunFrames(6, 1f / 30);
            Assert.NotEqual(Quaternion.identity, camera.transform.rotation); // the shake turns the camera
            // 36 frames is 1.2 s, past the shake's end at 1.0 s.
            EngineLoop.RunFrames(18, 1f / 30);
            Assert.Equal(Quaternion.identity, camera.transform.rotation); // over after the authored duration
            // 68 frames is about 2.27 s, beyond the take's 2 s length.
            EngineLoop.RunFrames(32, 1f / 30);
            Assert.Equal(TakePlay.EState.Finished, play.State);
            Assert.IsType<SnailCameraProcessor>(TakeCameraManager.Current);
            // Assert.All also passes on an empty list, so this rejects only errors that do not
            // mention TemplateCamera.
            Assert.All(Errors, e => Assert.Contains("TemplateCamera", e)); // Init's template configs ship in bundles only
        }
        finally
        {
            TakeCameraManager.Release();
        }
    }

    /// <summary>
    /// Steps 0.02 s frames until the take reaches time or finishes, capped at 200 frames (4 s), so
    /// a stalled take fails its assert instead of looping.
    /// </summary>
    static void RunUntil(TakePlay play, float time)
    {
        for (var i = 0; i < 200 && play.CurrentTime < time && play.State != TakePlay.EState.Finished; ++i) EngineLoop.Frame(0.02f);
    }

    Actor ScriptedActor()
    {
        var actor = NewActor("clip_actor");
        Script(actor);
        return actor;
    }

    [Fact]
    public void BlackScreen_FadeOutDrawsTheSceneAgain_ExitRestoresTheMask()
    {
        var camera = Own(new GameObject("BlackScreenCamera")).AddComponent<Camera>();
        // Swapped by reflection and restored in finally, so later tests see the previous main
        // camera.
        var main_camera = typeof(TakeCameraManager).GetProperty("MainCamera");
        var saved = main_camera.GetValue(null);
        main_camera.SetValue(null, camera);   // the take camera; SetCamera would also need a scene config
        try
        {
            var data = Take(2f, 10);
            // The clip covers 0.1–0.9 s: blend in to 0.3, full black to 0.6, blend out over the
            // last 0.3 s.
            data.ActorGroupData[0].BlackScreenTrackDatas = new[] { new BlackScreenTrackData { BlackScreenTrackClipDatas = new[] { new BlackScreenClipData {
                StartTime = 0.1f, Length = 0.8f, BlendIn = 0.2f, BlendOut = 0.3f, Material = new Material(Shader.Find("Take/BlackScreen")) } } } };
            var play = Play(ScriptedActor(), data);
            RunUntil(play, 0.5f);
            // At 0.5 s the clip is fully black.
            Assert.Equal(0, camera.cullingMask);   // black: the scene is not drawn
            RunUntil(play, 0.75f);
            // At 0.75 s the clip is in the blend-out.
            Assert.Equal(~(1 << LayerMask.NameToLayer("TmpPlane")), camera.cullingMask);   // fading out: the scene shows again, not the plane
            RunUntil(play, 1.2f);
            // At 1.2 s the clip has exited; −1 sets every bit, so all layers draw.
            Assert.Equal(-1, camera.cullingMask);
            Assert.Empty(Errors);
        }
        finally
        {
            main_camera.SetValue(null, saved);
        }
    }

    [Fact]
    public void Motion_MoveClipEffectTravelsToTheDestination()
    {
        var actor = ScriptedActor();
        var target = NewActor("effect_target", new Vector3(10, 0, 0));
        var data = Take(2f, 10);
        // The effect object is attached and moves over 1 s from the actor at the origin to the
        // hostile target at (10,0,0).
        data.ActorGroupData[0].MoveTrackDatas = new[] { new MoveTrackData { MoveClipDatas = new[] { new MoveClipData { ClipName = "effect_move", Length = 1f,
            Asset = Own(new GameObject("move_effect")), Attach = true, SourceSide = BattleTargetSide.Friendly,
            Move = true, DestinationType = BattleTargetType.BattleScene, DestinationSide = BattleTargetSide.Hostile } } } };
        var play = Play(actor, data, TakeType.Atk, target);
        RunUntil(play, 0.5f);
        var clip = (MovePlayClip)play.FindTakePlay("effect_move");
        // Linear travel over a 1 s clip puts the effect at x = 10 × PlayTime.
        Near(new Vector3(10 * clip.PlayTime, 0, 0), clip.Entities.Single().position); // on its way, not left at the source
        Assert.Empty(Errors);
    }

    [Fact]
    public void Motion_MoveToClipHoldsItsLastBezierPoint()
    {
        var actor = ScriptedActor();
        // The MoveTo clip is tied to the animator clip named "anim" through its TakePlay field, so
        // the actor needs an Animator.
        actor.gameObject.AddComponent<Animator>();
        var data = Take(2f, 10);
        data.ActorGroupData[0].AnimatorTrackDatas = new[] { new AnimatorTrackData { AnimatorClipDatas = new[] { new AnimatorClipData { ClipName = "anim", Length = 2f, AnimationClip = new AnimationClip() } } } };
        // Two global points: the origin at 0 s and (1,0,0) at 0.2 s. The clip runs 1 s and is
        // checked at 0.5 s, past the last point.
        data.ActorGroupData[0].CommonTrackDatas = new[] { new CommonTrackData { ClipDatas = new BaseClipData[] { new MoveToClipData { TakePlay = "anim", Length = 1f, MovePoints = new[] {
            new MoveToPointData { Time = 0, Position = MoveToPointData.PositionType.Global },
            new MoveToPointData { Time = 0.2f, Position = MoveToPointData.PositionType.Global, Offset = new Vector3(1, 0, 0), MoveType = MoveToPointData.InterpolationType.Bezier } } } } } };
        var play = Play(actor, data);
        RunUntil(play, 0.5f);
        Near(new Vector3(1, 0, 0), actor.transform.position); // past the last point it stays there
        Assert.Empty(Errors);
    }

    [Fact]
    public void Motion_WalkClipInterruptedKeepsTheActorsScale()
    {
        var actor = ScriptedActor();
        actor.transform.localScale = new Vector3(2, 2, 2);
        var data = Take(2f, 10);
        // A default MoveConfig is enough to start the walk; the check is that the actor's scale of
        // 2 survives Interrupt at 0.2 s.
        data.ActorGroupData[0].WalkTrackDatas = new[] { new WalkTrackData { WalkClipDatas = new[] { new WalkClipData { Length = 1f, MoveConfig = new MoveConfig() } } } };
        var play = Play(actor, data);
        RunUntil(play, 0.2f);
        play.Interrupt();
        Assert.Equal(new Vector3(2, 2, 2), actor.transform.localScale);
        Assert.Empty(Errors);
    }

    [Fact]
    public void Sound_WwiseClipPostsItsEvent()
    {
        var data = Take(2f, 10);
        data.ActorGroupData[0].WwiseTrackDatas = new[] { new AudioWwiseTrackData { PlayWwiseAudioDatas = new[] { new PlayWwiseAudioData { StartTime = 0.05f, EventName = "Play_Take_Whoosh" } } } };
        // Counting before play limits the check to events posted by this take, and Single requires
        // exactly one.
        var posted = AkSoundEngine.PostedEvents.Count;
        RunUntil(Play(ScriptedActor(), data), 0.2f);
        Assert.Equal("Play_Take_Whoosh", AkSoundEngine.PostedEvents.Skip(posted).Single().eventName);
        Assert.Empty(Errors);
    }

    [Fact]
    public void Time_TimeControlClipSlowsTheGameWhileItRuns()
    {
        var data = Take(2f, 10);
        // The clip slows the game to half speed from 0.1 s to 0.4 s.
        data.ActorGroupData[0].TimeControlTrackDatas = new[] { new TimeControlTrackData { TimeControlClipDatas = new[] { new TimeControlClipData { StartTime = 0.1f, Length = 0.3f, TimeScale = 0.5f } } } };
        Action slow_motion = () => TimeControllerManager.Update(Time.unscaledDeltaTime); // nothing in the code base drives it; the game's Lua would
        // Registered on the main update list with unscaled delta, so the controller advances even
        // while timeScale is reduced.
        Norribex.Main.Add_Update(slow_motion);
        try
        {
            var play = Play(ScriptedActor(), data);
            RunUntil(play, 0.2f);
            Assert.Equal(0.5f, Time.timeScale); // TimeControlPlayClip's controller
            RunUntil(play, 0.9f);
            // At 0.9 s the clip has exited and timeScale is back to 1.
            Assert.Equal(1f, Time.timeScale);
            Assert.Empty(Errors);
        }
        finally
        {
            Norribex.Main.Remove_Update(slow_motion);
            TimeControllerManager.StopAll();
        }
    }

    [Fact]
    public void Time_TimeScaleClipScalesTheTakeClock()
    {
        var data = Take(2f, 10);
        // Halves the take's own clock from 0.8 s to 1.2 s.
        data.ActorGroupData[0].CommonTrackDatas = new[] { new CommonTrackData { ClipDatas = new BaseClipData[] { new TimeScaleClipData { StartTime = 0.8f, Length = 0.4f, GlobalScale = 0.5f } } } };
        var play = Play(ScriptedActor(), data);
        RunUntil(play, 0.9f);
        Assert.Equal(0.5f, Timekeeper.instance.GetTakeClock(play).timeScale); // TimeScalePlayClip on the take's clock
        var before = play.CurrentTime;
        EngineLoop.Frame(0.02f);
        // A 0.02 s frame at scale 0.5 advances the take by 0.01 s.
        Assert.Equal(before + 0.01f, play.CurrentTime, 4); // half the frame's time
        RunUntil(play, 1.3f);
        Assert.Equal(1f, Timekeeper.instance.GetTakeClock(play).timeScale);
        Assert.Empty(Errors);
    }

    [Fact]
    public void Scene_SceneClipLoadsTheStage_UnloadsItOnExit()
    {
        var stage_index = SceneManager.sceneCountInBuildSettings; // the build index the stage gets when loaded
        var data = Take(2f, 10);
        data.DirectorGroupDatas = new[] { new DirectorGroupData { SceneTrackDatas = new[] { new SceneTrackData { SceneClipDatas = new[] {
            new SceneClipData { StartTime = 0.05f, Length = 0.5f, SceneName = "TakeStage", LoadMode = LoadSceneMode.Additive, SceneIndexInBuilding = stage_index } } } } } };
        try
        {
            var play = Play(ScriptedActor(), data);
            RunUntil(play, 0.2f);
            Assert.True(SceneManager.GetSceneByName("TakeStage").isLoaded);
            RunUntil(play, 0.9f);
            Assert.False(SceneManager.GetSceneByName("TakeStage").isLoaded); // unloaded on the clip's exit
            Assert.Empty(Errors);
        }
        finally
        {
            // Unloads the stage if an assert failed while it was loaded; the next frame lets the
            // asynchronous unload run.
            if (SceneManager.GetSceneByName("TakeStage").isLoaded) SceneManager.UnloadSceneAsync("TakeStage");
            EngineLoop.Frame(0.02f);
        }
    }

    // Stand-in bundles carry no data: the test writes the bundle files and the manifest's list.
    static void Bundle(params string[] assets)
    {
        // Writes one-byte files for the manifest bundle and for take_anim into the external bundle
        // folder.
        var dir = AssetManagerImp.ExterBundlePath;
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(dir + AssetManagerImp.ASSET_BUNDLES_CONFIG, new byte[] { 1 });
        File.WriteAllBytes(dir + "take_anim", new byte[] { 1 });
        // The URL override is added only for this load and removed right after, so later bundle
        // loads use the default location.
        Bundles.overrideBaseDownloadingURL += AssetManagerImp.GetBundlePath;
        var manifest = Bundles.Load(AssetManagerImp.ASSET_BUNDLES_CONFIG);
        Bundles.overrideBaseDownloadingURL -= AssetManagerImp.GetBundlePath;
        // Replaces the manifest's list with a single take_anim bundle holding the given asset
        // paths. With no arguments, as in the cleanup below, the bundle lists nothing.
        manifest.LoadAsset<pak.AssetManifest>("assets/assetbundlesconfig.asset").bundles = new[] { new BundleAssetList { BundleName = "take_anim", assets = assets } };
        // Re-runs AssetManager initialisation over three frames so it reads the new list; the
        // manifest is unloaded afterwards.
        Norribex.Main.StartCoroutine(AssetManager.Initialize());
        EngineLoop.RunFrames(3);
        Bundles.Unload(manifest);
    }

    // A blank clip gets the length and wrap mode its asset would hold.
    static void Shape(string path, float length, bool loop)
    {
        var clip = (AnimationClip)AssetManager.LoadSync(path, typeof(AnimationClip));
        // m_Length is non-public, so it is written through reflection.
        typeof(AnimationClip).GetField("m_Length", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(clip, length);
        clip.wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
    }

    static float[] Weights(AnimationManager manager)
    {
        // Reads the manager's private graph. Output 0's source playable is the mixer, and one
        // weight is returned per mixer input.
        var graph = (PlayableGraph)typeof(AnimationManager).GetField("_graph", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
        var mixer = graph.GetOutput(0).GetSourcePlayable();
        return Enumerable.Range(0, mixer.GetInputCount()).Select(i => mixer.GetInputWeight(i)).ToArray();
    }

    [Fact]
    public void Animation_LuaPlaysByPriority_OverLoopingBase_DropsEndedClip_PostsSound()
    {
        Bundle("model/hero/idle", "model/hero/attack", "model/hero/hurt", "model/hero/flash");
        // Idle loops over 1 s. Flash is nearly zero length, so it ends within the first frames.
        // Attack and Hurt are long enough to keep running for the whole test.
        Shape("Model/Hero/Idle", 1f, true);
        Shape("Model/Hero/Flash", 0.0001f, false);
        Shape("Model/Hero/Attack", 1000f, false);
        Shape("Model/Hero/Hurt", 1000f, false);
        // Hands the Animator to the chunk through the global take_anim; the chunk then reuses that
        // global as a table for its callback flags.
        XLua.LuaEngine.Set(XLua.LuaEngine.Global, "take_anim", Own(new GameObject("anim_hero")).AddComponent<Animator>());
        try
        {
            Lua(@"local actions, animator = CS.Framework.ObjectActionManager.Instance, take_anim
                take_anim = {}
                actions:InitAnimation(7001, animator, 'Model/Hero', function() take_anim.ready = true end)
                local manager = actions:GetAnimationManager(7001)
                manager:SetDefaultAction('/Idle')
                manager:PlayAction('/Attack', 0, 0, nil, true, true, 0)
                manager:PlayAction('/Hurt', 0, 0, nil, true, true, 5)
                manager:PlayAction('/Flash', 0, 0, function() take_anim.flash_done = true end, true, true, 3)
                manager:PlayAnimationSound(animator.gameObject, '/Attack')");
            var manager = ObjectActionManager.Instance.GetAnimationManager(7001L); // a Lua integer id arrives as a long
            // Idle as the default plus the three played actions.
            Assert.Equal(4, manager.GetNodeCount());
            EngineLoop.RunFrames(2); // the tick coroutine drops the ended flash
            // ready comes from InitAnimation's callback and flash_done from the flash action's end
            // callback.
            Assert.Equal(new object[] { true, true }, Lua("return take_anim.ready, take_anim.flash_done"));
            Assert.Equal(new[] { 1f, 0f, 0f }, Weights(manager)); // attack (0) takes all, then hurt (5), idle base last
            Lua("CS.Framework.ObjectActionManager.Instance:GetAnimationManager(7001):StopAction('/Attack')");
            EngineLoop.Frame();
            // With attack stopped, two inputs remain and the first takes all the weight.
            Assert.Equal(new[] { 1f, 0f }, Weights(manager));
            Assert.Equal("ANI_Hero_Attack", AkSoundEngine.PostedEvents.Last().eventName);
            Lua("CS.Framework.ObjectActionManager.Instance:Dispose(7001)");
            // Disposing id 7001 removes its manager from ObjectActionManager.
            Assert.Null(ObjectActionManager.Instance.GetAnimationManager(7001L));
        }
        finally
        {
            // Clears the Lua global, empties the bundle list and deletes the written files so
            // later tests start without these bundles.
            Lua("take_anim = nil");
            Bundle(); // an empty manifest again
            Directory.Delete(AssetManagerImp.ExterBundlePath, true);
        }
    }
}
