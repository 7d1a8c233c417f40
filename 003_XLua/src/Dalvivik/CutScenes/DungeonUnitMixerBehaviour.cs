/*
 * Binds a live dungeon unit fetched from Lua to every track of the enclosing group while one of
 * its clips plays at full weight. Each frame, ProcessFrame checks that the track sits in a group
 * and adopts the track's own binding if it has one. Otherwise the first full-weight input picks a
 * unit by type, may unload its mount, moves its entity to the CutscenesUnit layer and chooses the
 * part to bind. The entity and its first-seen layer are kept in fields so that OnGraphStop can put
 * that layer back.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using XLua;

namespace Dalvivik.CutScenes
{
        public class DungeonUnitMixerBehaviour : UnityEngine.Playables.PlayableBehaviour
        {
                /// <summary>
                /// Set by DungeonUnitTrack.CreateTrackMixer. Its parent group supplies the sibling
                /// tracks that get rebound.
                /// </summary>
                public TrackAsset track;
                /// <summary>
                /// Director on the graph's owner, set by the track and used for SetGenericBinding.
                /// </summary>
                public UnityEngine.Playables.PlayableDirector director;
                /// <summary>
                /// Once this holds a live object the Lua lookup below never runs, so a track with
                /// its own binding skips it entirely. Objects found through Lua are not stored
                /// here, so the lookup repeats on every full-weight frame.
                /// </summary>
                public GameObject unitBinding;
                /// <summary>
                /// -1 means no layer has been saved yet, and OnGraphStop checks for this.
                /// </summary>
                private int _backupLayer = -1;
                private GameObject _backupUnit;

                public override void ProcessFrame(UnityEngine.Playables.Playable playable, UnityEngine.Playables.FrameData info, object playerData)
                {

                        // A group is required because the chosen object is bound to the group's
                        // child tracks.
                        if (null == track.GetGroup())
                        {
                                Debug.LogError("LifetimeTrack needs to be inside a GroupTrack!");
                                return;
                        }
                        var trackBinding = playerData as GameObject;
                        if (!unitBinding && null != trackBinding)
                        {
                                unitBinding = trackBinding;
                        }

                        for (int i = 0, count = playable.GetInputCount(); i < count; i++)
                        {
                                var weight = playable.GetInputWeight(i);
                                // The cast holds because the track accepts only
                                // DungeonUnitPlayableAsset clips, whose playables carry
                                // DungeonUnitPlayableBehaviour.
                                var inputPlayable = (ScriptPlayable<DungeonUnitPlayableBehaviour>)playable.GetInput(i);
                                var unitBehaviour = inputPlayable.GetBehaviour();
                                // Weight must be exactly 1, so nothing is bound while clips blend
                                // or ease in.
                                if (weight == 1 && !unitBinding)
                                {
                                        // Outside play mode no Lua lookup happens, and the frame
                                        // ends here.
                                        if (!Application.isPlaying)
                                                break;

                                        LuaTable unit = null;
                                        //针对指定类型查找unit
                                        switch (unitBehaviour.unitType)
                                        {
                                                case DungeonUnitPlayableBehaviour.UnitType.Mine:
                                                        unit = XLuaExtensions.CallLua<LuaTable>("G_DungeonRaidModule", "GetControlPlayer");
                                                        break;
                                                case DungeonUnitPlayableBehaviour.UnitType.TeamMember:
                                                        unit = XLuaExtensions.CallLua<LuaTable>("Game.Modules.Cutscenes.CutscenesHelper", "GetTeamMemberByIndex", unitBehaviour.unitLabelId);
                                                        break;
                                                case DungeonUnitPlayableBehaviour.UnitType.Unit:
                                                        unit = XLuaExtensions.CallLua<LuaTable>("Game.Modules.Cutscenes.CutscenesHelper", "GetUnitByLableID", unitBehaviour.unitLabelId);
                                                        break;
                                        }
                                        // Return and break both end the frame, since nothing
                                        // follows the loop. TeamMember differs only in skipping
                                        // the error log, and it is tried again next frame.
                                        if (null == unit)
                                        {
                                                //造型切换期间unit可能暂时性为null， 再等等
                                                if (unitBehaviour.unitType == DungeonUnitPlayableBehaviour.UnitType.TeamMember)
                                                        return;
                                                Develop.LogError(string.Format("DungeonUnit is null! lableId = {0}", unitBehaviour.unitLabelId));
                                                break;
                                        }

                                        // Runs on every frame that the lookup runs, not once per
                                        // clip.
                                        if (unitBehaviour.HideMount)
                                                unit.CallLuaInstance("UnLoadMount");

                                        var entity = unit.CallLuaInstance<GameObject>("GetEntity");
                                        if (null == entity)
                                        {
                                                Develop.LogError(string.Format("DungeonUnit.Entity is null! lableId = {0}", unitBehaviour.unitLabelId));
                                                break;
                                        }
                                        // Example: the entity starts on layer 8. The first frame
                                        // saves 8 and moves the entity to CutscenesUnit, and later
                                        // frames see the same entity and keep 8. A different
                                        // entity replaces the saved pair, so only the last one is
                                        // restored.
                                        if (_backupUnit != entity)
                                        {
                                                _backupUnit = entity;
                                                _backupLayer = entity.layer;
                                        }
                                        entity.transform.UpdateAllLayer(LayerMask.NameToLayer("CutscenesUnit"));

                                        var unitController = entity.GetComponent<Framework.DungeonUnitController>();
                                        if (null == unitController)
                                        {
                                                Develop.LogError(string.Format("DungeonUnit.Entity.DungeonUnitController is null! lableId = {0}", unitBehaviour.unitLabelId));
                                                break;
                                        }
                                        GameObject binding = null;
                                        // Entity, the default, binds the controller's own
                                        // GameObject. Prefab asks the Lua unit for its prefab
                                        // instead.
                                        switch (unitBehaviour.unitPart)
                                        {
                                                case DungeonUnitPlayableBehaviour.UnitPartType.Head:
                                                        binding = unitController.HeadAnchor.gameObject;
                                                        break;
                                                case DungeonUnitPlayableBehaviour.UnitPartType.Chest:
                                                        binding = unitController.ChestAnchor.gameObject;
                                                        break;
                                                case DungeonUnitPlayableBehaviour.UnitPartType.Prefab:
                                                        binding = unit.CallLuaInstance<GameObject>("GetPrefab");
                                                        break;
                                                default:
                                                        binding = unitController.gameObject;
                                                        break;
                                        }
                                        // A missing part ends the frame silently, and the lookup
                                        // is tried again next frame.
                                        if (binding == null)
                                        {
                                                return;
                                        }
                                        // Every child track of the group, this track included, is
                                        // bound to the chosen object.
                                        foreach (TrackAsset child in track.GetGroup().GetChildTracks())
                                        {
                                                if (child is UnityEngine.Timeline.AnimationTrack)
                                                {
                                                        var animator = binding.GetComponent<Animator>();
                                                        // An Animator is added only when none exists, and
                                                        // the clip's finish callback destroys it on graph
                                                        // stop, so an Animator that was already there is
                                                        // left in place.
                                                        if (animator == null)
                                                        {
                                                                animator = binding.AddComponent<Animator>();
                                                                unitBehaviour.OnBehaviourFinish += () =>
                                                                {
                                                                        // Unity's overloaded null check also skips a
                                                                        // destroyed object.
                                                                        if (null != binding)
                                                                        {
                                                                                var tmp_animator = binding.GetComponent<Animator>();
                                                                                if (tmp_animator)
                                                                                        GameObject.Destroy(tmp_animator);
                                                                        }
                                                                };
                                                        }
                                                        animator.enabled = true;
                                                }

                                                director.SetGenericBinding(child, binding);
                                        }
                                        // Only the first full-weight clip is applied each frame.
                                        return;
                                }
                        }
                }
                public override void OnGraphStop(Playable playable)
                {
                        base.OnGraphStop(playable);

                        // Restores only the saved entity, and only if it still exists and a layer
                        // was saved.
                        if (null != _backupUnit && _backupLayer >= 0)
                        {
                                _backupUnit.transform.UpdateAllLayer(_backupLayer);
                        }
                }
        }
}
