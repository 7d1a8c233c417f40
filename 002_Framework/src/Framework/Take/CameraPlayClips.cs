/*
 * Holds camera clips that compute their own pose on every update. CameraAnimatePlayClip plays
 * position, rotation and FOV curves, optionally relative to a pivot transform, and
 * CameraAttachPlayClip follows an actor transform. Both blend in from the take's
 * CameraOriginalInfo, hold their live pose, then blend out toward the target picked by the restore
 * type, and push each result with UpdateTrackCamera. CameraBasePlayClip holds the shared pose
 * fields and, on exit or interrupt, snaps the track to the restore target unless the type is Stay.
 */
using DG.Tweening;
using Framework;
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    public class CameraAnimatePlayClip : CameraBasePlayClip
    {
        public CameraAnimatePlayClip(TakePlay take_play, TakePlayTrack track, CameraAnimateClipData data) : base(take_play, track, data)
        {
        }

        private CameraAnimateClipData _data => (CameraAnimateClipData)ClipData;

        public override float Length => _data.Length;

        private Vector3 _animate_position;
        private Quaternion _animate_rotation;
        private float _animate_fov;
        /// <summary>
        /// Transform the curves are relative to; null means the curves are in world space.
        /// </summary>
        private Transform _move_pivot;
        /// <summary>
        /// Look-at point for a target camera, computed once on enter and not refreshed while the
        /// clip plays.
        /// </summary>
        private Vector3 _camera_focus = Vector3.zero;
        protected override float blend_in => _data.BlendIn;
        protected override float blend_out => _data.BlendOut;
        public override float StartTime => _data.StartTime;
        protected override CameraRestoreType restore_type => _data.RestoreType;

        public override void OnEnter()
        {
            base.OnEnter();
            // The focus point is captured here because _UpdateAnimation reads it on every update.
            _move_pivot = _GetPivot();
            _camera_focus = _GetCameraTargetPosition();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // _GetPivot returns the cached pivot when there is one, so this only retries the
            // lookup while the pivot is still null.
            _move_pivot = _GetPivot();
            // The animated pose is computed first because all three branches below read it.
            _UpdateAnimation(PlayTime);

            // With blend_in 0 this branch is never taken, so there is no division by zero.
            // Example: blend_in 1 and PlayTime 0.25 put the camera a quarter of the way from the
            // original pose to the animated one.
            if (PlayTime < blend_in)
            {
                float source_percent = PlayTime / blend_in;
                _camera_position = Vector3.Lerp(take_play.CameraOriginalInfo.Position, _animate_position, source_percent);
                _camera_rotation = Quaternion.Slerp(take_play.CameraOriginalInfo.Rotation, _animate_rotation, source_percent);
                _camera_fov = Mathf.Lerp(take_play.CameraOriginalInfo.FOV, _animate_fov, source_percent);
            }
            else if (PlayTime >= blend_in && PlayTime <= Length - blend_out)
            {
                // Both bounds of the hold range are inclusive, so the pose is held exactly at the
                // blend boundaries.
                _camera_position = _animate_position;
                _camera_rotation = _animate_rotation;
                _camera_fov = _animate_fov;
            }
            else
            {
                // Example: Length 4, blend_out 1 and PlayTime 3.5 give 0.5, halfway from the
                // animated pose to the restore target.
                float source_percent = (PlayTime - (Length - blend_out)) / blend_out;
                // For Stay the end view is the animated pose itself, so the blend-out holds
                // the last pose.
                var endCamInfo = new CameraInfo { Position = _animate_position, Rotation = _animate_rotation, FOV = _animate_fov };
                if (_data.RestoreType == CameraRestoreType.RestoreDefault)
                {
                    endCamInfo = TakeCameraManager.GetDefaultInfo();
                }
                else if (_data.RestoreType == CameraRestoreType.RestoreCustom)
                {
                    endCamInfo = TakeCameraManager.GetCustomInfo();
                }
                _camera_position = Vector3.Lerp(_animate_position, endCamInfo.Position, source_percent);
                _camera_rotation = Quaternion.Slerp(_animate_rotation, endCamInfo.Rotation, source_percent);
                _camera_fov = Mathf.Lerp(_animate_fov, endCamInfo.FOV, source_percent);
            }

            _track.UpdateTrackCamera(_camera_position, _camera_rotation, _camera_fov);
        }

        /// <summary>
        /// The checks run in order: WorldSpace comes first, then a cached pivot, then the camera
        /// root, and last a battle actor spot lookup, which logs and returns null if nothing
        /// matches.
        /// </summary>
        private Transform _GetPivot()
        {
            if(_data.WorldSpace)
            {
                return null;
            }
            if (_move_pivot != null)
            {
                return _move_pivot;
            }
            if (_data.CameraRoot)
            {
                return take_play.CameraRoot;
            }
            List<Actor> actors = take_play.GetActorList(_data.TargetSide, _data.OnlySelf);
            List<MoveClipPointInfo> actor_positions = new List<MoveClipPointInfo>();
            take_play.Actor.GetSpot(_data.TargetType, _data.TargetSide, actors, _data.TransformName, false, actor_positions);
            if (actor_positions.Count == 0)
            {
                Develop.LogError("invalid actor!");
                return null;
            }

            return actor_positions[0].Transforms;
        }

        /// <summary>
        /// Only a target camera has a look-at point; any other camera type, and any target that
        /// cannot be resolved, yields Vector3.zero.
        /// </summary>
        private Vector3 _GetCameraTargetPosition()
        {
            if (_data.CameraType == TakeCameraType.TargetCamera)
            {
                if (_data.CameraTargetData.CameraTargetType == CameraTargetType.ForBattleActor)
                {
                    List<Actor> actors = take_play.GetActorList(_data.CameraTargetData.TargetSide, _data.CameraTargetData.OnlySelf);
                    List<MoveClipPointInfo> actor_positions = new List<MoveClipPointInfo>();
                    take_play.Actor.GetSpot(_data.CameraTargetData.TargetType, _data.CameraTargetData.TargetSide, actors,
                        _data.CameraTargetData.BattleActorTransformName, false, actor_positions);
                    if (actor_positions.Count == 0) 
                    {
                        Develop.LogError("invalid actor!");
                        return Vector3.zero;
                    }
                    return actor_positions[0].Transforms.position;
                }
                else if (_data.CameraTargetData.CameraTargetType == CameraTargetType.ForPlotActor)
                {
                    // An out-of-range plot actor index or a group without an actor falls through
                    // to the final Vector3.zero without logging.
                    if (take_play.PlotActorGroups != null && _data.CameraTargetData.PlotActorIndex >= 0 && _data.CameraTargetData.PlotActorIndex < take_play.PlotActorGroups.Count)
                    {
                        PlotActorPlayGroup group = take_play.PlotActorGroups[_data.CameraTargetData.PlotActorIndex];
                        if (group.Actor != null)
                        {
                            Transform trans = TakeUtility.FindInChild(group.Actor.transform, _data.CameraTargetData.PlotActorTransformName);
                            if (trans == null)
                            {
                                Develop.LogError("invalid transform name");
                                return Vector3.zero;
                            }
                            return trans.position;
                        }
                    }
                }
                else if (_data.CameraTargetData.CameraTargetType == CameraTargetType.Focus)
                {
                    // Uses the configured camera focus of the scene whenever a scene config is
                    // loaded.
                    if (SceneConfigManager.SceneConfig != null)
                    {
                        return SceneConfigManager.SceneConfig.PvxCameraConfig.CameraFocusPosition;
                    }
                    else
                    {
                        return Vector3.zero;
                    }
                }
                else if(_data.CameraTargetData.CameraTargetType == CameraTargetType.World)
                {
                    return _data.CameraTargetData.TargetPosition;
                }
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Evaluates the three curves at the given time; a missing or empty curve falls back to the
        /// matching value in CameraOriginalInfo.
        /// </summary>
        private void _UpdateAnimation(float time)
        {
            if (_data.PositionCurve != null && _data.PositionCurve.HasValue())
            {
                Vector3 pos = _data.PositionCurve.GetEvalValue(time);
                if (_move_pivot != null)
                {
                    // With a pivot the curve value is a local point, so the pivot's position,
                    // rotation and scale all apply to it.
                    pos = _move_pivot.localToWorldMatrix.MultiplyPoint(_data.PositionCurve.GetEvalValue(time));
                }
                _animate_position = pos;
            }
            else
            {
                _animate_position = take_play.CameraOriginalInfo.Position;
            }

            if (_data.CameraType == TakeCameraType.FreeCamera)
            {
                if (_data.RotationCurve != null && _data.RotationCurve.HasValue())
                {
                    Quaternion rotation = Quaternion.Euler(_data.RotationCurve.GetEvalValue(time));
                    if (_move_pivot != null)
                    {
                        // The curve rotation is applied in the pivot's frame by multiplying it
                        // after the pivot rotation.
                        rotation = _move_pivot.rotation * rotation;
                    }
                    _animate_rotation = rotation;
                }
                else
                {
                    _animate_rotation = take_play.CameraOriginalInfo.Rotation;
                }
            }
            else // Target 目标摄像机让其朝向某个对象
            {
                // Uses the position computed just above, so position has to be evaluated before
                // rotation.
                _animate_rotation = Quaternion.LookRotation(_camera_focus - _animate_position, Vector3.up);
            }

            if (_data.FOVCurve != null && _data.FOVCurve.HasValue())
            {
                _animate_fov = _data.FOVCurve.GetEvalValue(time);
            }
            else
            {
                _animate_fov = take_play.CameraOriginalInfo.FOV;
            }
        }
    }

    /// <summary>
    /// Locks the camera to an actor transform found by name on enter, taking that transform's
    /// position and rotation with a fixed FOV from AttachData.
    /// </summary>
    public class CameraAttachPlayClip : CameraBasePlayClip
    {
        public CameraAttachPlayClip(TakePlay take_play, TakePlayTrack track, AttachCameraClipData data) : base(take_play, track, data)
        {
        }

        [NotNull]
        private AttachCameraClipData _data => (AttachCameraClipData)ClipData;

        public override float Length => _data.Length;
        public override float StartTime => _data.StartTime;
        protected override float blend_in => _data.BlendIn;
        protected override float blend_out => _data.BlendOut;
        protected override CameraRestoreType restore_type => _data.AttachData.RestoreType;

        private Transform _attach_parent;

        public override void OnEnter()
        {
            base.OnEnter();
            _attach_parent = take_play.Actor.GetTransform(_data.AttachData.SourcePosString);
        }

        protected override void OnUpdate()
        {
            // Without an attach transform the whole update, base update included, is skipped, so
            // the track keeps its previous pose.
            if (_attach_parent == null)
            {
                return;
            }

            base.OnUpdate();

            if (PlayTime < blend_in)
            {
                float source_percent = PlayTime / blend_in;
                _camera_position = Vector3.Lerp(take_play.CameraOriginalInfo.Position, _attach_parent.position, source_percent);
                _camera_rotation = Quaternion.Slerp(take_play.CameraOriginalInfo.Rotation, _attach_parent.rotation, source_percent);
                _camera_fov = Mathf.Lerp(take_play.CameraOriginalInfo.FOV, _data.AttachData.FOV, source_percent);
            }
            else if (PlayTime >= blend_in && PlayTime <= Length - blend_out)
            {
                _camera_position = _attach_parent.position;
                // Gives the same rotation as _attach_parent.rotation, built from its Euler angles.
                _camera_rotation = Quaternion.Euler(_attach_parent.eulerAngles);
                _camera_fov = _data.AttachData.FOV;
            }
            else
            {
                float source_percent = (PlayTime - (Length - blend_out)) / blend_out;
                // For Stay the end pose is the live attach pose, so the blend-out keeps following
                // the transform.
                var endCamInfo = new CameraInfo { Position = _attach_parent.position, Rotation = _attach_parent.rotation, FOV = _data.AttachData.FOV };
                if (_data.AttachData.RestoreType == CameraRestoreType.RestoreDefault)
                {
                    endCamInfo = TakeCameraManager.GetDefaultInfo();
                }
                else if (_data.AttachData.RestoreType == CameraRestoreType.RestoreCustom)
                {
                    endCamInfo = TakeCameraManager.GetCustomInfo();
                }
                _camera_position = Vector3.Lerp(_attach_parent.position, endCamInfo.Position, source_percent);
                _camera_rotation = Quaternion.Slerp(_attach_parent.rotation, endCamInfo.Rotation, source_percent);
                _camera_fov = Mathf.Lerp(_data.AttachData.FOV, endCamInfo.FOV, source_percent);
            }

            _track.UpdateTrackCamera(_camera_position, _camera_rotation, _camera_fov);
        }

        public enum BlendInEffectType
        {
            None,
            FadeIn,
            CrossDissolve,
            EaseIn
        }

        public enum BlendOutEffectType
        {
            None,
            FadeOut
        }
    }

    /// <summary>
    /// Base for clips that write a camera pose to a CameraPlayTrack; subclasses fill the three pose
    /// fields and choose the restore type.
    /// </summary>
    public abstract class CameraBasePlayClip : TakePlayClip
    {
        /// <summary>
        /// Last pose computed for the track; _RestoreCamera pushes it unchanged for any restore
        /// type other than Stay, RestoreDefault and RestoreCustom.
        /// </summary>
        protected Vector3 _camera_position;
        protected Quaternion _camera_rotation;
        protected float _camera_fov;

        protected abstract CameraRestoreType restore_type { get; }

        protected CameraBasePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        /// <summary>
        /// Requires the clip's parent to be a CameraPlayTrack; any other parent makes this cast
        /// throw.
        /// </summary>
        protected CameraPlayTrack _track => (CameraPlayTrack)parent;

        protected void _RestoreCamera()
        {
            // Stay leaves the track as the last update set it; no extra update is pushed.
            if (restore_type == CameraRestoreType.Stay)
            {
                return;
            }
            // Default and custom targets are read from TakeCameraManager at the moment of restore.
            if (restore_type == CameraRestoreType.RestoreDefault)
            {
                CameraInfo info = TakeCameraManager.GetDefaultInfo();
                _camera_position = info.Position;
                _camera_rotation = info.Rotation;
                _camera_fov = info.FOV;
            }
            else if (restore_type == CameraRestoreType.RestoreCustom)
            {
                CameraInfo info = TakeCameraManager.GetCustomInfo();
                _camera_position = info.Position;
                _camera_rotation = info.Rotation;
                _camera_fov = info.FOV;
            }
            _track.UpdateTrackCamera(_camera_position, _camera_rotation, _camera_fov);
        }

        public override void OnExit()
        {
            _RestoreCamera();
            base.OnExit();
        }

        /// <summary>
        /// Interrupt restores the same way as exit, so a clip that is cut short still leaves the
        /// camera at its restore target.
        /// </summary>
        public override void OnInterrupt()
        {
            _RestoreCamera();
            base.OnInterrupt();
        }
    }
}
