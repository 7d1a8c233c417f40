/*
 * Drives a template camera shot. On enter it snapshots the track's current camera as the
 * from-state and derives a to-state. Each update then eases from the from-state to the to-state
 * over BlendIn, holds the to-state, and in the last blend_out seconds eases toward the restore
 * target picked by RestoreType. Subclasses change only the to-state, by overriding ResetToState,
 * and can find actor spots through GetBattleTargetTransform. A static counter shared by all
 * template clips lets only the most recently entered one write its pose to the track.
 */
using DG.Tweening;
using Framework;
using Framework.Battle;
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 模板相机所有模板特写镜头基类
    /// </summary>
    public abstract class AbstractCameraTemplatePlayClip : CameraBasePlayClip
    {
        protected CameraInfo _fromCameraInfo = new CameraInfo();
        protected CameraInfo _toCameraInfo = new CameraInfo();

        protected AbstractCameraTemplatePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        private BaseCameraTemplateClipData _data => (BaseCameraTemplateClipData) ClipData;

        protected override CameraRestoreType restore_type => _data.RestoreType;

        public Vector3 GetEndPos()
        {
            return _toCameraInfo.Position;
        }

        public Quaternion GetEndRoation()
        {
            return _toCameraInfo.Rotation;
        }

        /// <summary>
        /// Shared by all template clips; each OnEnter bumps it, so it holds the id of the most
        /// recently entered clip.
        /// </summary>
        private static int _activeID = 0;
        private int _id;
        private static int Count;

        public override void OnEnter()
        {
            base.OnEnter();
            ResetFromState();
            ResetToState();
            // Runs after both resets; any older template clip still running now fails the id check
            // in OnUpdate and stops writing the camera.
            _id = _activeID+=1;
        }

        protected override void OnUpdate()
        {
            if (_id != _activeID) return;
            base.OnUpdate();
            float blendIn = _data.BlendIn;
            CameraInfo tmpToCamInfo = _toCameraInfo;
            CameraInfo tmpFromCamInfo = _fromCameraInfo;

            // A BlendIn of 0 never enters this branch, so the division cannot be by zero. Example:
            // BlendIn 0.5 and PlayTime 0.25 give 0.5 before the speed curve.
            if (PlayTime < blendIn)
            {
                float source_percent = PlayTime / blendIn;
                source_percent = ApplySpeedCurve(source_percent);
                _camera_position = Vector3.Lerp(tmpFromCamInfo.Position, tmpToCamInfo.Position, source_percent);
                _camera_rotation = Quaternion.Slerp(tmpFromCamInfo.Rotation, tmpToCamInfo.Rotation, source_percent);
                _camera_fov = Mathf.Lerp(tmpFromCamInfo.FOV, tmpToCamInfo.FOV, source_percent);
            }
            else if (blend_out > 0 && PlayTime > Length - blend_out)
            {
                // Example: Length 3, blend_out 1 and PlayTime 2.5 give (2.5 - 2) / 1 = 0.5.
                float source_percent = (PlayTime - (Length - blend_out)) / blend_out;
                source_percent = ApplySpeedCurve(source_percent);
                CameraInfo endCamInfo;
                if (_data.RestoreType == CameraRestoreType.RestoreDefault)
                {
                    endCamInfo = TakeCameraManager.GetDefaultInfo();
                }
                else if (_data.RestoreType == CameraRestoreType.RestoreCustom)
                {
                    endCamInfo = TakeCameraManager.GetCustomInfo();
                }
                else
                {
                    // Any other restore type blends to the to-state itself, so the camera holds
                    // still through the blend-out.
                    endCamInfo = tmpToCamInfo;
                }

                _camera_position = Vector3.Lerp(tmpToCamInfo.Position, endCamInfo.Position, source_percent);
                _camera_rotation = Quaternion.Slerp(tmpToCamInfo.Rotation, endCamInfo.Rotation, source_percent);
                _camera_fov = Mathf.Lerp(tmpToCamInfo.FOV, endCamInfo.FOV, source_percent);
            }
            else
            {
                _camera_position = tmpToCamInfo.Position;
                _camera_rotation = tmpToCamInfo.Rotation;
                _camera_fov = tmpToCamInfo.FOV;
            }

            _track.UpdateTrackCamera(_camera_position, _camera_rotation, _camera_fov);
        }

        /// <summary>
        /// Remaps linear progress through SpeedCurve. A curve with fewer than two keys is ignored,
        /// and clamping keeps an overshooting curve from pushing the lerps past their endpoints.
        /// </summary>
        private float ApplySpeedCurve(float sourcePercent)
        {
            AnimationCurve curve = _data.SpeedCurve;
            float resultPercent = sourcePercent;

            if (curve.keys != null && curve.keys.Length > 1)
            {
                resultPercent = curve.Evaluate(sourcePercent);
            }

            resultPercent = Mathf.Clamp01(resultPercent);
            return resultPercent;
        }

        /// <summary>
        /// Takes the first spot that the actor spot lookup fills in for this side and slot, or logs
        /// an error and returns null when none match.
        /// </summary>
        protected Transform GetBattleTargetTransform(BattleTargetType type, BattleTargetSide side, string slot_name,
            bool onlySelf = false)
        {
            List<Actor> actors = take_play.GetActorList(side, onlySelf);
            List<MoveClipPointInfo> actor_positions = new List<MoveClipPointInfo>();
            take_play.Actor.GetSpot(type, side, actors, slot_name, false, actor_positions);
            if (actor_positions.Count == 0)
            {
                Develop.LogError("invalid actor!");
                return null;
            }

            return actor_positions[0].Transforms;
        }

        protected virtual void ResetFromState()
        {
            _fromCameraInfo = _track.CameraInfo;
        }

        protected virtual void ResetToState()
        {
            // Without an override the to-state equals the from-state, so the clip produces no
            // camera motion.
            _toCameraInfo = _fromCameraInfo;
        }
    }
}
