/*
 * Plays one Timeline asset through a PlayableDirector against stub Lua modules, and checks what
 * each custom track does to real scene objects while its clip runs and after it stops. The Lua
 * stubs stand in for the cutscene define table, helper, UI manager and player lookup, and record
 * each call in the game_cut list, which is joined at the end to check the order of side effects.
 * Frames go through EngineLoop, so clip times are fixed. At 0.25 s every clip is running. After
 * four more 0.3 s frames (1.45 s) the 1 s clips have ended, but the 2 s unit clip has not, so the
 * hero's layer and Animator are only checked after Stop. A second test covers a parent-find clip
 * that moves no camera.
 */
using Dalvivik.CutScenes;
using Framework;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Xunit;

namespace Tests
{
    public class GameCutsceneTests
    {
        public GameCutsceneTests() { TestEnvironment.Start(); }

        /// <summary>
        /// Creates a clip on the track at the given start and duration in seconds and returns its
        /// asset as T, so the caller can set the asset's fields in one expression.
        /// </summary>
        static T Clip<T>(TrackAsset track, double start, double duration) where T : PlayableAsset
        {
            var clip = track.CreateClip<T>();
            clip.start = start;
            clip.duration = duration;
            return (T)clip.asset;
        }

        [Fact]
        public void Cutscene_TracksDriveCamerasUnitsPrefabsParentsDialogs()
        {
            // Both cameras carry tags named in the Lua CameraTag list, with cam_a at index 0 and
            // cam_b at index 1; cam_a starts disabled so that the clip turning it on can be seen.
            var cam_a = new GameObject("GameCutCamA") { tag = "GameCutCamA" }.AddComponent<Camera>();
            var cam_b = new GameObject("GameCutCamB") { tag = "GameCutCamB" }.AddComponent<Camera>();
            cam_a.enabled = false;
            // Layer 4 is the value the hero must get back after Stop, once the unit clip has moved
            // it to the CutscenesUnit layer.
            var hero = new GameObject("GameHero") { layer = 4 };
            var controller = hero.AddComponent<DungeonUnitController>();
            // The unit clip targets the Head part, so the animation track in the same group is
            // bound to this anchor, which also carries an Animator while the clip runs.
            controller.HeadAnchor = new GameObject("Head").transform;
            controller.HeadAnchor.SetParent(hero.transform);
            controller.Unit = "hero-unit";
            var rig = new GameObject("GameCamRig");
            // npc and cam_b start under the rig, so finding them under the rig again after the
            // clips end shows that the parent-find clip restored both.
            var npc = new GameObject("GameNpc");
            npc.transform.SetParent(rig.transform);
            cam_b.transform.SetParent(rig.transform);
            var parent = new GameObject("GameCutParent");
            var prefab = new GameObject("GameBossPrefab");
            // ParentName names the GameCutParent object that parent-find clips move their targets
            // under; GetEntity finds the hero by name, which is how the Mine unit clip reaches the
            // hero's controller.
            GameLua.Run(@"game_cut = {}
                local function log(text) game_cut[#game_cut + 1] = text end
                Game = Game or {} Game.Modules = Game.Modules or {}
                Game.Modules.Cutscenes = {
                    CutscenesDefine = { CameraTag = { 'GameCutCamA', 'GameCutCamB' }, ParentName = 'GameCutParent' },
                    CutscenesHelper = { ExecuteActionByUnit = function(unit, id) log('act ' .. unit .. ' ' .. id) end },
                    CutscenesUIManager = { Instance = function() return {
                        Show = function(self, ui, key, id) log('show ' .. ui.name .. ' ' .. id) end,
                        Hide = function(self, ui, key) log('hide ' .. ui.name) end } end },
                    UI = { UICutscenesDialog = { UIInfo = { name = 'dialog' } } } }
                G_DungeonRaidModule = { GetControlPlayer = function() return { UnLoadMount = function(self) log('unmount') end,
                    GetEntity = function(self) return CS.UnityEngine.GameObject.Find('GameHero') end } end }");

            var timeline = ScriptableObject.CreateInstance<TimelineAsset>();
            // A Camera rather than a GameObject is bound to this track, and that mismatch produces
            // the one error expected after the first frame.
            var camera_find = timeline.CreateTrack<ParentFindTrack>(null, "CameraParentFind");   // bound to a component below
            Clip<ParentFindPlayableAsset>(camera_find, 0, 1);
            // When the camera clip ends its effect is undone: cam_a goes off and cam_b comes on
            // again.
            var camera = Clip<CameraPlayableAsset>(timeline.CreateTrack<PlayableTrack>(null, "Cameras"), 0, 1);
            camera.enableCameraTags = 1;    // tag 0 on, tag 1 off
            camera.disableCameraTags = 2;
            Clip<UIDialogPlayableAsset>(timeline.CreateTrack<PlayableTrack>(null, "Dialogs"), 0, 1).DialogId = 9;
            var parent_find = timeline.CreateTrack<ParentFindTrack>(null, "ParentFind");
            var find = Clip<ParentFindPlayableAsset>(parent_find, 0, 1);
            // The exposed name 'cam' resolves through the director's reference table to cam_b, so
            // with cameraType 1 and ResetParent the clip moves cam_b as well as the bound npc, and
            // puts both back under the rig when it ends.
            find.Track.exposedName = "cam";
            find.cameraType = 1;
            find.ResetParent = true;
            var boss = timeline.CreateTrack<GroupTrack>(null, "Boss");
            // The lifetime clip instantiates the prefab, binds the instance to the group's
            // animation track, and destroys it when the clip ends.
            Clip<LifetimePlayableAsset>(timeline.CreateTrack<LifetimeTrack>(boss, "Life"), 0, 1).template.prefab = prefab;
            var boss_anim = timeline.CreateTrack<AnimationTrack>(boss, "BossAnim");
            var group = timeline.CreateTrack<GroupTrack>(null, "Hero");
            Clip<DungeonUnitPlayableAsset>(timeline.CreateTrack<DungeonUnitTrack>(group, "Unit"), 0, 2).template =
                new DungeonUnitPlayableBehaviour { unitType = DungeonUnitPlayableBehaviour.UnitType.Mine, unitPart = DungeonUnitPlayableBehaviour.UnitPartType.Head };
            var anim = timeline.CreateTrack<AnimationTrack>(group, "Anim");
            // This clip starts at 0.5 s, after the first frame, so ActionID 7 reaches the Lua
            // helper only during the later frames.
            Clip<PlayerAnimPlayableAsset>(timeline.CreateTrack<PlayerAnimTrack>(group, "PlayerAnim"), 0.5, 1).template = new PlayerAnimPlayableBehaviour { ActionID = 7 };

            var director = new GameObject("GameCutscene").AddComponent<PlayableDirector>();
            try
            {
                director.SetReferenceValue("cam", cam_b.gameObject);
                director.SetGenericBinding(parent_find, npc);
                director.SetGenericBinding(camera_find, cam_a);
                director.Play(timeline);
                // BaseLog.Errors runs the frame and returns the error messages logged during it,
                // so any error other than the expected Camera-binding message fails the test.
                var errors = BaseLog.Errors(() => EngineLoop.Frame(0.25f));
                Assert.Equal(new[] { "当前binding object类型不是GameObject, type = UnityEngine.Camera" }, errors);
                Assert.True(cam_a.enabled);
                Assert.False(cam_b.enabled);
                Assert.Same(parent.transform, npc.transform.parent);
                Assert.Same(parent.transform, cam_b.transform.parent);
                var entity = GameObject.Find("Boss_0");   // group name and clip index
                Assert.Same(entity, director.GetGenericBinding(boss_anim));
                Assert.Same(controller.HeadAnchor.gameObject, director.GetGenericBinding(anim));
                Assert.NotNull(controller.HeadAnchor.GetComponent<Animator>());
                Assert.Equal(LayerMask.NameToLayer("CutscenesUnit"), hero.layer);
                // NameToLayer gives -1 for an unknown name, which the range check rules out.
                Assert.InRange(hero.layer, 0, 31);

                EngineLoop.RunFrames(4, 0.3f);   // the player's action has run, the first clips have ended
                Assert.False(cam_a.enabled);
                Assert.True(cam_b.enabled);
                Assert.Same(rig.transform, npc.transform.parent);
                Assert.Same(rig.transform, cam_b.transform.parent);
                // Unity's bool conversion treats a destroyed GameObject as false, so this shows
                // the lifetime clip destroyed its entity.
                Assert.False(entity);

                // Stop ends the unit clip early, and one more frame is enough for the hero's layer
                // and the head anchor's Animator to be back as they were.
                director.Stop();
                EngineLoop.Frame();
                Assert.Equal(4, hero.layer);
                Assert.Null(controller.HeadAnchor.GetComponent<Animator>());
                // The joined log fixes the order: the dialog shows first, the player unmounts
                // before action 7 runs, and the hide appears twice.
                Assert.Equal("show dialog 9|unmount|act hero-unit 7|hide dialog|hide dialog", GameLua.Run("return table.concat(game_cut, '|')")[0]);
            }
            finally
            {
                // Clearing the Lua globals keeps these stubs out of other tests that share the VM.
                GameLua.Run("game_cut = nil G_DungeonRaidModule = nil Game.Modules.Cutscenes = nil");
                // npc and cam_b are children of the rig and are destroyed with it.
                foreach (var go in new[] { director.gameObject, cam_a.gameObject, hero, rig, parent, prefab }) Object.DestroyImmediate(go);
            }
        }

        [Fact]
        public void ParentFind_ResetParent_ReturnsTheNpc_WhenTheCameraStays()
        {
            var rig = new GameObject("GameNpcRig");
            var npc = new GameObject("GameNpc");
            npc.transform.SetParent(rig.transform);
            var parent = new GameObject("GameCutParent");
            // Only ParentName is defined, which is all a clip that moves just its bound object
            // reads here.
            GameLua.Run("Game = Game or {} Game.Modules = Game.Modules or {} Game.Modules.Cutscenes = { CutscenesDefine = { ParentName = 'GameCutParent' } }");
            var timeline = ScriptableObject.CreateInstance<TimelineAsset>();
            var parent_find = timeline.CreateTrack<ParentFindTrack>(null, "ParentFind");
            Clip<ParentFindPlayableAsset>(parent_find, 0, 1).ResetParent = true;   // cameraType 0: no camera moves
            var director = new GameObject("GameCutscene").AddComponent<PlayableDirector>();
            try
            {
                director.SetGenericBinding(parent_find, npc);
                director.Play(timeline);
                EngineLoop.Frame(0.25f);
                Assert.Same(parent.transform, npc.transform.parent);
                EngineLoop.RunFrames(4, 0.3f);   // the clip has ended
                // Once the clip ends, the npc is back under the rig it started under.
                Assert.Same(rig.transform, npc.transform.parent);
            }
            finally
            {
                GameLua.Run("Game.Modules.Cutscenes = nil");
                foreach (var go in new[] { director.gameObject, rig, parent }) Object.DestroyImmediate(go);
            }
        }
    }
}
