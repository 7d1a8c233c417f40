/*
 * TakeData is the ScriptableObject for one take: director, actor, plot actor and plot UI groups,
 * plus length and priority. GetGroups builds play groups in that order after temporarily rewriting
 * the first director group's camera and shake tracks. LogicEndTakeTime and GetCombineHitTime read
 * event times from the first actor group's triggers and pass them through GetRealTime, which
 * accounts for that group's first time control track. Each group and track class enumerates its
 * non-null track or clip data and creates its matching play object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Linq;

namespace Framework.Take
{
    [Serializable]
    public class TakeData : ScriptableObject
    {
        /// <summary>
        /// Static, so one loaded shake config is shared by every TakeData.
        /// </summary>
        private static ShakeCameraConfig _shakeCameraConfig;

        /// <summary>
        /// Loads the config on first access. A null result is retried on the next access, and
        /// GetGroups reads it once per copied shake clip.
        /// </summary>
        public static ShakeCameraConfig shakeCameraConfig
        {
            get
            {
                if (_shakeCameraConfig == null)
                {
                    _shakeCameraConfig =
                        (ShakeCameraConfig)AssetManager.LoadSync(
                            "DungeonResource/SceneConfigs/TemplateCamera/ShakeCameraConfig.asset",
                            typeof(ShakeCameraConfig), false, true);
                }

                return _shakeCameraConfig;
            }
        }

        public DirectorGroupData[] DirectorGroupDatas;
        public ActorGroupData[] ActorGroupData;
        public PlotActorGroupData[] PlotActorGroupDatas;
        public PlotUIGroupData[] PlotUIGroupDatas;
        /// <summary>
        /// Default length of five, which LogicEndTakeTime returns when no end event is found.
        /// </summary>
        public float Length = 5;
        public int Priority = 10;

        /// <summary>
        /// Private and not marked for serialization, so Unity does not save it with the asset. It
        /// holds run time state that only GetGroups reads.
        /// </summary>
        private bool _cameraEnabled = true;
        public void SetCameraEnabled(bool v)
        {
            _cameraEnabled = v;
        }

        /// <summary>
        /// Run time flag, like _cameraEnabled, that makes GetGroups swap in config-driven shake
        /// clips.
        /// </summary>
        private bool _bigShake = false;
        public void SetBigShake(bool v)
        {
            _bigShake = v;
        }

        /// <summary>
        /// Builds a throwaway camera track from the actor trigger events and reports whether it
        /// holds any template clip. The asset itself is not changed.
        /// </summary>
        public bool GetHasCameraEvent()
        {
            CameraTrackData cameraTrack = ParseCameraEvent(ActorGroupData);
            return !cameraTrack.GetIsEmpty();
        }
        
        /// <summary>
        /// Builds one play group per director, actor, plot actor and plot UI group, in that order.
        /// Camera and shake tracks of the first director group are swapped in temporarily and put
        /// back before returning; a director group, camera track or motion track that camera
        /// events need and the asset lacks is added to the asset.
        /// </summary>
        public TakePlayGroup[] GetGroups(TakePlay play)
        {
            var directorGroup = this.DirectorGroupDatas;
            var actorGroup = this.ActorGroupData;
            var plotActorGroup = this.PlotActorGroupDatas;

            bool needCreateCameraTrack = _cameraEnabled;
            CameraTrackData cameraTrackData = ParseCameraEvent(actorGroup);
            // Stays null unless a camera track is swapped out below; the restore step near the end
            // relies on that.
            CameraTrackData olderCameraTrackData = null;

            // With the camera disabled, the first director group's first camera track is replaced
            // by an empty one for this build, and parsed trigger camera events are ignored.
            // Nothing is swapped when there is no such track.
            if (!needCreateCameraTrack)
            {
                if (directorGroup != null && directorGroup.Length > 0)
                {
                    if (directorGroup[0].CameraTrackDatas != null && directorGroup[0].CameraTrackDatas.Length > 0)
                    {
                        olderCameraTrackData = directorGroup[0].CameraTrackDatas[0];
                        directorGroup[0].CameraTrackDatas[0] = new CameraTrackData();
                    }
                }
            }
            else if (!cameraTrackData.GetIsEmpty())
            {
                // A newly created director group is stored in the asset, as the tracks below are,
                // so TakePlay reads its camera priority.
                if (directorGroup == null || directorGroup.Length == 0)
                {
                    directorGroup = DirectorGroupDatas = new DirectorGroupData[1];
                    directorGroup[0] = new DirectorGroupData();
                    directorGroup[0].CameraTrackDatas = new CameraTrackData[1];
                    directorGroup[0].CameraTrackDatas[0] = new CameraTrackData();
                }
                else if (directorGroup[0].CameraTrackDatas == null || directorGroup[0].CameraTrackDatas.Length == 0)
                {
                    directorGroup[0].CameraTrackDatas = new CameraTrackData[1];
                    directorGroup[0].CameraTrackDatas[0] = new CameraTrackData();
                }
                
                // CameraMotionTrackData.CreatePlay returns a track even when it has no clips, so
                // adding an empty one guarantees a camera motion play track in the director group.
                if (directorGroup[0].CameraMotionTrackDatas == null ||
                    directorGroup[0].CameraMotionTrackDatas.Length == 0)
                {
                    directorGroup[0].CameraMotionTrackDatas = new CameraMotionTrackData[1];
                    directorGroup[0].CameraMotionTrackDatas[0] = new CameraMotionTrackData();
                }

                // The original track is saved before the generated track takes its slot. The
                // restore step at the end needs it, and the generated track is then handed the
                // original through Absorb.
                olderCameraTrackData = directorGroup[0].CameraTrackDatas[0];
                directorGroup[0].CameraTrackDatas[0] = cameraTrackData;
                cameraTrackData.Absorb(olderCameraTrackData);
            }

            //大招震屏值特殊处理
            bool needProcessBigShake = _bigShake;
            RFX4_CameraShakeTrackData olderCameraShakeTrackData = null;
            // Big shake changes nothing unless the first director group already has a shake track.
            // When it does, each original clip is copied into a new track, and the original track
            // object is kept aside unmodified.
            if (needProcessBigShake)
            {
                if (directorGroup != null && directorGroup.Length > 0)
                {
                    if (directorGroup[0].CameraShakeTrackDatas != null &&
                        directorGroup[0].CameraShakeTrackDatas.Length > 0)
                    {
                        olderCameraShakeTrackData = directorGroup[0].CameraShakeTrackDatas[0];

                        RFX4_CameraShakeTrackData bigShakeTrackData = new RFX4_CameraShakeTrackData();
                        directorGroup[0].CameraShakeTrackDatas[0] = bigShakeTrackData;

                        var bigClips = new List<RFX4_CameraShakeClipData>();
                        foreach (var oldClip in olderCameraShakeTrackData.RFX4_CameraShakeClipDatas)
                        {
                            // A copy keeps the original clip's start time, length and duration;
                            // everything else comes from the config.
                            var newClip = new RFX4_CameraShakeClipData();
                            bigClips.Add(newClip);
                            newClip.StartTime = oldClip.StartTime;
                            newClip.Length = oldClip.Length;
                            newClip.Duration = oldClip.Duration;

                            var shakeCameraConfig = TakeData.shakeCameraConfig;
                            // Without the config the new clips keep only start time, length and
                            // duration, with default shake values.
                            if (shakeCameraConfig != null)
                            {
                                newClip.ShakeCurve = shakeCameraConfig.ShakeCurve;
                                newClip.Speed = shakeCameraConfig.Speed;
                                newClip.Magnitude = shakeCameraConfig.Magnitude;
                                newClip.DistanceForce = shakeCameraConfig.DistanceForce;
                                newClip.RotationDamper = shakeCameraConfig.RotationDamper;
                            }
                        }

                        bigShakeTrackData.RFX4_CameraShakeClipDatas = bigClips.ToArray();
                    }
                }
            }

            // The array is sized to the exact sum of all group array lengths, so the four fill
            // loops below must cover the same arrays in the same way.
            int groupCount = 0;
            if (directorGroup != null)
            {
                groupCount += directorGroup.Length;
            }

            if (actorGroup != null && actorGroup.Length > 0)
            {
                groupCount += actorGroup.Length;
            }

            if (plotActorGroup != null)
            {
                groupCount += plotActorGroup.Length;
            }

            if (this.PlotUIGroupDatas != null)
            {
                groupCount += this.PlotUIGroupDatas.Length;
            }

            TakePlayGroup[] groups = new TakePlayGroup[groupCount];
            int index = 0;
            // Play groups come out as director, then actor, then plot actor, then plot UI groups.
            if (directorGroup != null)
            {
                foreach (var it in directorGroup)
                {
                    groups[index++] = it.CreatePlayGroup(play);
                }
            }

            if (actorGroup != null)
            {
                foreach (var it in actorGroup)
                {
                    groups[index++] = it.CreatePlayGroup(play);
                }
            }

            if (plotActorGroup != null)
            {
                foreach (var it in plotActorGroup)
                {
                    groups[index++] = it.CreatePlayGroup(play);
                }
            }

            if (this.PlotUIGroupDatas != null)
            {
                foreach (var it in this.PlotUIGroupDatas)
                {
                    groups[index++] = it.CreatePlayGroup(play);
                }
            }

            // Undoes the camera swap. Director groups and motion tracks created above stay in the
            // asset. For example, an asset with no director group ends with one group holding an
            // empty camera track and an empty motion track.
            if (olderCameraTrackData != null)
            {
                directorGroup[0].CameraTrackDatas[0] = olderCameraTrackData;
            }

            // Puts the original shake track back, so the config-driven copies live only in the
            // play groups built during this call.
            if (olderCameraShakeTrackData != null)
            {
                directorGroup[0].CameraShakeTrackDatas[0] = olderCameraShakeTrackData;
            }

            return groups;
        }

        /// <summary>
        /// Walks every trigger clip of every actor group and turns camera events into template
        /// clips. Int parameter 0 selects the template, StartTime is copied, and a positive float
        /// parameter 0 is passed to SetDuration. For example, a focus event at 1.2 with parameter
        /// 0.4 gives a focus clip starting at 1.2 with BlendIn 0.4.
        /// </summary>
        private CameraTrackData ParseCameraEvent(ActorGroupData[] actorGroupData)
        {
            CameraTrackData result = new CameraTrackData();
            // With no actor groups the result is a new, empty camera track.
            if (actorGroupData == null || actorGroupData.Length == 0)
            {
                return result;
            }

            List<CameraFocusClipData> focusClips = new List<CameraFocusClipData>();
            List<CameraParallelClipData> parallelClips = new List<CameraParallelClipData>();
            List<CameraRestoreClipData> restoreClips = new List<CameraRestoreClipData>();
            foreach (var actorGroup in actorGroupData)
            {
                foreach (var trigger in actorGroup.TriggerTrackDatas)
                {
                    foreach (var clip in trigger.TriggerClipDatas)
                    {
                        if (clip.EventType == TakeEventType.Camera)
                        {
                            BaseCameraTemplateClipData camera = null;
                            // Template values other than Focus, PARALLEL and RESTORE leave camera
                            // null, so that event is skipped.
                            switch ((CameraTemplate) clip.GetIntParam(0))
                            {
                                case CameraTemplate.Focus:
                                    focusClips.Add(new CameraFocusClipData());
                                    camera = focusClips[focusClips.Count - 1];
                                    break;
                                case CameraTemplate.PARALLEL:
                                    parallelClips.Add(new CameraParallelClipData());
                                    camera = parallelClips[parallelClips.Count - 1];
                                    break;
                                case CameraTemplate.RESTORE:
                                    restoreClips.Add(new CameraRestoreClipData());
                                    camera = restoreClips[restoreClips.Count - 1];
                                    break;
                                default:
                                    break;
                            }

                            if (camera != null)
                            {
                                camera.StartTime = clip.StartTime;
                                float blend = clip.GetFloatParam(0);
                                if (blend > 0)
                                {
                                    camera.SetDuration(blend);
                                }
                            }
                        }
                    }
                }
            }

            // The clip arrays are assigned only when at least one template was found; otherwise
            // the track keeps what its constructor gave it.
            if (focusClips.Count > 0 || parallelClips.Count > 0 || restoreClips.Count > 0)
            {
                result.CameraFocusClipDatas = focusClips.ToArray();
                result.CameraParallelClipDatas = parallelClips.ToArray();
                result.CameraRestoreClipDatas = restoreClips.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Only the first trigger track of the first actor group is searched. Because the loop
        /// keeps overwriting end_time, the last TakeEnd clip in array order wins. The early returns
        /// give Length without passing it through GetRealTime.
        /// </summary>
        public float LogicEndTakeTime()
        {
            if (ActorGroupData == null || ActorGroupData.Length == 0)
            {
                return Length;
            }

            if (ActorGroupData[0].TriggerTrackDatas == null || ActorGroupData[0].TriggerTrackDatas.Length == 0)
            {
                return Length;
            }

            if (ActorGroupData[0].TriggerTrackDatas[0].TriggerClipDatas == null)
            {
                return Length;
            }

            float end_time = Length;
            for (int i = 0; i < ActorGroupData[0].TriggerTrackDatas[0].TriggerClipDatas.Length; i++)
            {
                var trigger_clip = ActorGroupData[0].TriggerTrackDatas[0].TriggerClipDatas[i];
                if (trigger_clip.EventType == TakeEventType.TakeEnd)
                {
                    end_time = trigger_clip.StartTime;
                }
            }

            return GetRealTime(end_time);
        }

        /// <summary>
        /// Searches every trigger track of the first actor group for clips whose EventType equals
        /// zero, and the last one found wins. With no match it returns GetRealTime(0), which is 0
        /// as long as time control clips start at or after zero.
        /// </summary>
        public float GetCombineHitTime()
        {
            if (ActorGroupData == null || ActorGroupData.Length == 0)
            {
                return 0;
            }

            if (ActorGroupData[0].TriggerTrackDatas == null || ActorGroupData[0].TriggerTrackDatas.Length == 0)
            {
                return 0;
            }

            if (ActorGroupData[0].TriggerTrackDatas[0].TriggerClipDatas == null)
            {
                return 0;
            }

            float end_time = 0;
            for (int i = 0; i < ActorGroupData[0].TriggerTrackDatas.Length; i++)
            {
                for (int j = 0; j < ActorGroupData[0].TriggerTrackDatas[i].TriggerClipDatas.Length; j++)
                {
                    var trigger_clip = ActorGroupData[0].TriggerTrackDatas[i].TriggerClipDatas[j];
                    if (trigger_clip.EventType == 0)
                    {
                        end_time = trigger_clip.StartTime;
                    }
                }
            }

            return GetRealTime(end_time);
        }

        /// <summary>
        /// Turns a timeline time into real time by adding, for each time control clip before
        /// logic_time, the integrated time of its spans minus the timeline time they cover. Callers
        /// must have checked that ActorGroupData has a first element. Clips are taken in array
        /// order, and the walk stops at the first clip starting at or after logic_time.
        /// </summary>
        protected float GetRealTime(float logic_time)
        {
            if (ActorGroupData[0].TimeControlTrackDatas == null || ActorGroupData[0].TimeControlTrackDatas.Length == 0)
            {
                return logic_time;
            }

            if (ActorGroupData[0].TimeControlTrackDatas[0].TimeControlClipDatas == null)
            {
                return logic_time;
            }

            float real_end_time = 0;

            for (int i = 0; i < ActorGroupData[0].TimeControlTrackDatas[0].TimeControlClipDatas.Length; i++)
            {
                var control_clip = ActorGroupData[0].TimeControlTrackDatas[0].TimeControlClipDatas[i];
                // A clip ending exactly at logic_time falls through to the partial branch. There,
                // now_time equals Length, and a positive BlendOut makes the blend-out lerp factor
                // 1, so the result matches a completed clip.
                if (control_clip.StartTime + control_clip.Length < logic_time)
                {
                    // Each GetIntegralTime call covers one span with its starting scale, ending
                    // scale and duration: blend in from 1 to the clip scale, the hold at that
                    // scale, and blend out back to 1.
                    real_end_time += TakeUtility.GetIntegralTime(1, control_clip.TimeScale, control_clip.BlendIn);

                    real_end_time += TakeUtility.GetIntegralTime(control_clip.TimeScale,
                        control_clip.TimeScale,
                        (control_clip.Length - control_clip.BlendIn - control_clip.BlendOut)
                    );

                    real_end_time += TakeUtility.GetIntegralTime(control_clip.TimeScale, 1, control_clip.BlendOut);

                    real_end_time -= control_clip.Length; //不该参与这个计算部分消耗的时间
                }
                else if (control_clip.StartTime < logic_time)
                {
                    // For example, StartTime 1, Length 2, BlendIn 0.5, BlendOut 0.5 and logic_time
                    // 2 give now_time 1. That lands in the hold branch, which adds a 0.5 blend-in
                    // span and a 0.5 hold span before subtracting 1.
                    float now_time = logic_time - control_clip.StartTime;

                    // Part way through the blend in, the end scale is interpolated to where the
                    // blend has reached. Since now_time is positive here, a zero BlendIn never
                    // enters this branch.
                    if (control_clip.BlendIn > now_time)
                    {
                        float blend_timescale = Mathf.Lerp(1, control_clip.TimeScale, now_time / control_clip.BlendIn);
                        real_end_time += TakeUtility.GetIntegralTime(1, blend_timescale, now_time);
                    }

                    // Both bounds are inclusive, so a now_time exactly at the end of the blend in
                    // or the start of the blend out is handled here.
                    if (control_clip.BlendIn <= now_time && now_time <= (control_clip.Length - control_clip.BlendOut))
                    {
                        real_end_time += TakeUtility.GetIntegralTime(1, control_clip.TimeScale, control_clip.BlendIn);
                        real_end_time += TakeUtility.GetIntegralTime(control_clip.TimeScale, control_clip.TimeScale,
                            now_time - control_clip.BlendIn);
                    }

                    if (now_time > (control_clip.Length - control_clip.BlendOut))
                    {
                        real_end_time += TakeUtility.GetIntegralTime(1, control_clip.TimeScale, control_clip.BlendIn);

                        real_end_time += TakeUtility.GetIntegralTime(control_clip.TimeScale, control_clip.TimeScale,
                            control_clip.Length - control_clip.BlendIn - control_clip.BlendOut);

                        // The lerp factor runs from 0 at the start of the blend out to 1 at the
                        // clip end. For example, Length 2, BlendOut 0.5 and now_time 1.75 give
                        // 0.5.
                        float blend_timescale = Mathf.Lerp(
                            control_clip.TimeScale,
                            1,
                            1 - (control_clip.Length - now_time) / control_clip.BlendOut
                        );

                        real_end_time += TakeUtility.GetIntegralTime(control_clip.TimeScale, blend_timescale,
                            now_time - (control_clip.Length - control_clip.BlendOut));
                    }

                    real_end_time -= now_time; //不该参与这个计算部分消耗的时间
                }
                else
                {
                    // Stops at the first clip that has not started by logic_time, so any later
                    // clips in the array are not counted.
                    return logic_time + real_end_time;
                }
            }

            return logic_time + real_end_time;
        }
    }

    /// <summary>
    /// Base of all group data. It has a name, a factory for the play group, and an enumerator over
    /// its track data.
    /// </summary>
    [Serializable]
    public abstract class TakeGroupData
    {
        public string GroupName;
        public abstract TakePlayGroup CreatePlayGroup(TakePlay play);
        public abstract IEnumerator<TakeTrackData> GetTrackData();
    }

    /// <summary>
    /// Director group holding the camera, camera motion, shake, behaviour state and scene tracks.
    /// CameraPriority defaults to 10.
    /// </summary>
    [Serializable]
    public class DirectorGroupData : TakeGroupData
    {
        public int CameraPriority = 10;
        [HideInInspector] public CameraMotionTrackData[] CameraMotionTrackDatas;
        [HideInInspector] public CameraTrackData[] CameraTrackDatas;
        [HideInInspector] public RFX4_CameraShakeTrackData[] CameraShakeTrackDatas;
        [HideInInspector] public BehaviourStateTrackData[] BehaviourStateTrackDatas;
        [HideInInspector] public SceneTrackData[] SceneTrackDatas;

        public override TakePlayGroup CreatePlayGroup(TakePlay play)
        {
            DirectorPlayGroup group = new DirectorPlayGroup(play, this);
            return group;
        }

        /// <summary>
        /// Yields scene, camera, shake, camera motion and behaviour state tracks in that order,
        /// skipping null arrays and null entries.
        /// </summary>
        public override IEnumerator<TakeTrackData> GetTrackData()
        {
            if (SceneTrackDatas != null)
            {
                foreach (var scene_data in SceneTrackDatas)
                {
                    if (scene_data != null)
                    {
                        yield return scene_data;
                    }
                }
            }

            if (CameraTrackDatas != null)
            {
                foreach (var camera_track_data in CameraTrackDatas)
                {
                    if (camera_track_data != null)
                    {
                        yield return camera_track_data;
                    }
                }
            }

            if (CameraShakeTrackDatas != null)
            {
                foreach (var camera_shake_data in CameraShakeTrackDatas)
                {
                    if (camera_shake_data != null)
                    {
                        yield return camera_shake_data;
                    }
                }
            }

            if (CameraMotionTrackDatas != null)
            {
                foreach (var camera_motion_data in CameraMotionTrackDatas)
                {
                    if (camera_motion_data != null)
                    {
                        yield return camera_motion_data;
                    }
                }
            }

            if (BehaviourStateTrackDatas != null)
            {
                foreach (var data in BehaviourStateTrackDatas)
                {
                    if (data != null)
                    {
                        yield return data;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Actor group with animator, move, trigger, activation, time control, trail, audio, movement,
    /// target and black screen tracks. TakeData reads the trigger and time control tracks of the
    /// first of these groups.
    /// </summary>
    [Serializable]
    public class ActorGroupData : TakeGroupData
    {
        [HideInInspector] public AnimatorTrackData[] AnimatorTrackDatas;
        [HideInInspector] public MoveTrackData[] MoveTrackDatas;
        [HideInInspector] public TriggerTrackData[] TriggerTrackDatas;
        [HideInInspector] public ActiveTrackData[] ActiveTrackDatas;
        [HideInInspector] public TimeControlTrackData[] TimeControlTrackDatas;
        [HideInInspector] public TrailTrackData[] TrailTrackDatas;
        [HideInInspector] public AudioWwiseTrackData[] WwiseTrackDatas;
        [HideInInspector] public FancyMoveTrackData[] FancyMoveTrackDatas;
        [HideInInspector] public WalkTrackData[] WalkTrackDatas;
        [HideInInspector] public TargetBehaviourStateTrackData[] TargetBehaviourStateTrackDatas;
        [HideInInspector] public TargetModifyLayerTrackData[] TargetModifyLayerTrackDatas;
        [HideInInspector] public BlackScreenTrackData[] BlackScreenTrackDatas;
        [HideInInspector] public CommonTrackData[] CommonTrackDatas;

        public override TakePlayGroup CreatePlayGroup(TakePlay play)
        {
            ActorPlayGroup actor_group = new ActorPlayGroup(play, this);
            return actor_group;
        }

        /// <summary>
        /// Yields the tracks in field order, skipping null arrays and null entries.
        /// </summary>
        public override IEnumerator<TakeTrackData> GetTrackData()
        {
            if (AnimatorTrackDatas != null)
            {
                foreach (var track_data in AnimatorTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (MoveTrackDatas != null)
            {
                foreach (var track_data in MoveTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (TriggerTrackDatas != null)
            {
                foreach (var track_data in TriggerTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (ActiveTrackDatas != null)
            {
                foreach (var track_data in ActiveTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (TimeControlTrackDatas != null)
            {
                foreach (var track_data in TimeControlTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (TrailTrackDatas != null)
            {
                foreach (var track_data in TrailTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (WwiseTrackDatas != null)
            {
                foreach (var track_data in WwiseTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (FancyMoveTrackDatas != null)
            {
                foreach (var track_data in FancyMoveTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (WalkTrackDatas != null)
            {
                foreach (var track_data in WalkTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (TargetBehaviourStateTrackDatas != null)
            {
                foreach (var track_data in TargetBehaviourStateTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (TargetModifyLayerTrackDatas != null)
            {
                foreach (var track_data in TargetModifyLayerTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (BlackScreenTrackDatas != null)
            {
                foreach (var track_data in BlackScreenTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (CommonTrackDatas != null)
            {
                foreach (var track_data in CommonTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plot actor group: an actor asset and name, a spawn pose, an optional start animation, and
    /// its animator, move, audio, behaviour state and layer tracks.
    /// </summary>
    [Serializable]
    public class PlotActorGroupData : TakeGroupData
    {
        [HideInInspector] public bool MainActor;
        [HideInInspector] public GameObject ActorAsset;
        [HideInInspector] public string ActorName;
        [HideInInspector] public Vector3 BornPosition;
        [HideInInspector] public Vector3 BornRotation;
        public AnimationClip StartClip;

        [HideInInspector] public AnimatorTrackData[] AnimatorTrackDatas;
        [HideInInspector] public PlotActorMoveTrackData[] PlotActorMoveTrackDatas;
        [HideInInspector] public AudioWwiseTrackData[] WwiseTrackDatas;
        [HideInInspector] public BehaviourStateTrackData[] BehaviourStateTrackDatas;
        [HideInInspector] public PlotActorModifyLayerTrackData[] PlotActorModifyLayerTrackDatas;

        public override TakePlayGroup CreatePlayGroup(TakePlay play)
        {
            PlotActorPlayGroup group = new PlotActorPlayGroup(play, this);
            return group;
        }

        /// <summary>
        /// Yields animator, move, audio, behaviour state and layer tracks in that order, skipping
        /// nulls.
        /// </summary>
        public override IEnumerator<TakeTrackData> GetTrackData()
        {
            if (AnimatorTrackDatas != null)
            {
                foreach (var track_data in AnimatorTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (PlotActorMoveTrackDatas != null)
            {
                foreach (var track_data in PlotActorMoveTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (WwiseTrackDatas != null)
            {
                foreach (var track_data in WwiseTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (BehaviourStateTrackDatas != null)
            {
                foreach (var track_data in BehaviourStateTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (PlotActorModifyLayerTrackDatas != null)
            {
                foreach (var track_data in PlotActorModifyLayerTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plot UI group holding fade and clipper tracks.
    /// </summary>
    [Serializable]
    public class PlotUIGroupData : TakeGroupData
    {
        [HideInInspector] public PlotFadeTrackData[] PlotFadeTrackDatas;
        [HideInInspector] public PlotClipperTrackData[] PlotClipperTrackDatas;

        public override TakePlayGroup CreatePlayGroup(TakePlay play)
        {
            return new PlotUIPlayGroup(play, this);
        }

        /// <summary>
        /// Yields fade tracks, then clipper tracks, skipping nulls.
        /// </summary>
        public override IEnumerator<TakeTrackData> GetTrackData()
        {
            if (PlotFadeTrackDatas != null)
            {
                foreach (var track_data in PlotFadeTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }

            if (PlotClipperTrackDatas != null)
            {
                foreach (var track_data in PlotClipperTrackDatas)
                {
                    if (track_data != null)
                    {
                        yield return track_data;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Base of all track data. The default CreatePlay returns null, meaning no play track is built
    /// for this data.
    /// </summary>
    [Serializable]
    public abstract class TakeTrackData
    {
        [HideInInspector] public string TrackName;
        public abstract IEnumerator<BaseClipData> GetClipDatas();

        public virtual TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            return null;
        }
    }

    /// <summary>
    /// Animator track that builds a play track only when it has at least one clip.
    /// </summary>
    [Serializable]
    public class AnimatorTrackData : TakeTrackData
    {
        [HideInInspector] public AnimatorClipData[] AnimatorClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            if (AnimatorClipDatas == null || AnimatorClipDatas.Length <= 0)
            {
                return null;
            }

            AnimatorPlayTrack track = new AnimatorPlayTrack(play, group, this);
            return track;
        }

        /// <summary>
        /// Yields the clip array as stored, with no null filtering.
        /// </summary>
        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            foreach (var clip_data in AnimatorClipDatas)
            {
                yield return clip_data;
            }
        }
    }

    /// <summary>
    /// Shares the animator clip array but always returns null from CreatePlay, so it never produces
    /// a play track.
    /// </summary>
    [Serializable]
    public class AnimTrackData : TakeTrackData
    {
        [HideInInspector] public AnimatorClipData[] AnimatorClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            return null;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            foreach (var clip_data in AnimatorClipDatas)
            {
                yield return clip_data;
            }
        }
    }

    /// <summary>
    /// Move track that builds a play track only when it has at least one clip.
    /// </summary>
    [Serializable]
    public class MoveTrackData : TakeTrackData
    {
        [HideInInspector] public MoveClipData[] MoveClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            if (MoveClipDatas == null || MoveClipDatas.Length <= 0)
            {
                return null;
            }

            MovePlayTrack track = new MovePlayTrack(play, group, this);
            return track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            foreach (var clip_data in MoveClipDatas)
            {
                yield return clip_data;
            }
        }
    }
    
    /// <summary>
    /// Unlike the animator and move tracks, this one builds a play track even with no clips.
    /// </summary>
    [Serializable]
    public class CameraMotionTrackData : TakeTrackData
    {
        [HideInInspector] public CameraMotionClipData[] CameraMotionClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            var track = new CameraMotionPlayTrack(play, group, this);
            return track;
        }

        /// <summary>
        /// A null clip array yields nothing instead of being iterated.
        /// </summary>
        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            if (CameraMotionClipDatas == null)
                yield break;

            foreach (var clip_data in CameraMotionClipDatas)
            {
                yield return clip_data;
            }
        }
    }
}
