/*
 * Drives one or more transforms from source points toward destination points, or pins them to a
 * source point, over the clip's length. The index pairs tie each entity to one source and one
 * destination entry. The lists start empty, so updates do nothing until they are filled. OnUpdate
 * samples the path at PlayTime / Length, and OnExit recomputes the pose at the path's end and
 * applies it once more. The take's own actor is never moved directly: its pose goes into
 * take_play.ActorMoveInfo, which OnExit marks invalid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 基础位移剪辑
    /// </summary>
    public abstract class BaseMovePlayClip : TakePlayClip
    {
        /// <summary>
        /// Links one moved transform to an index in source_point_infos and one in
        /// destination_point_infos. When moving, IsActor replaces the path-facing rotation with a
        /// slerp between the two points' rotations.
        /// </summary>
        public struct IndexPaire
        {
            public Transform Entity;
            public bool IsActor;
            public readonly int SourceIndex;
            public readonly int DestinationIndex;
            public IndexPaire(Transform entity,bool is_actor, int si, int di)
            {
                Entity = entity;
                IsActor = is_actor;
                SourceIndex = si;
                DestinationIndex = di;
            }
        }

        /// <summary>
        /// The indexes stored in IndexPaire point into these lists. A pair whose index lies past
        /// the end of a list is skipped rather than throwing.
        /// </summary>
        protected List<MoveClipPointInfo> source_point_infos = new List<MoveClipPointInfo>();
        protected List<MoveClipPointInfo> destination_point_infos = new List<MoveClipPointInfo>();
        protected List<IndexPaire> move_index_paires = new List<IndexPaire>();

        public abstract MoveConfig MoveConfig { get; }

        protected BaseMovePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data):base(take_play,track,data) {
        }

        public override float Length { get { return MoveConfig.Length; } }

        public override float StartTime { get { return ClipData.StartTime; } }

        public bool IsInstance
        {
            // A zero-length move is treated as instant: every interpolation below uses 1 instead
            // of the computed progress, so the entity lands on the destination at once.
            get { return Mathf.Approximately(Length, 0); }
        }

        protected override void OnUpdate()
        {
            for (int i = 0; i < move_index_paires.Count; i++)
            {
                if (move_index_paires[i].Entity == null)
                    continue;

                IndexPaire paire = move_index_paires[i];
                if(source_point_infos.Count <= paire.SourceIndex || destination_point_infos.Count <= paire.DestinationIndex)
                    continue;
                MoveClipPointInfo source_mvoe_info = source_point_infos[paire.SourceIndex];
                MoveClipPointInfo destination_move_info = destination_point_infos[paire.DestinationIndex];
                MovePointInfo source_point_info = source_mvoe_info.MovePoint;
                // Each pair starts from the entity's current pose. Any component the branches
                // below do not set, such as scale while moving, keeps its current value.
                Vector3 position = move_index_paires[i].Entity.position;
                Quaternion rotation = move_index_paires[i].Entity.rotation;
                Vector3 scale = move_index_paires[i].Entity.localScale;

                if (MoveConfig.Move)
                {
                    // The destination is the destination point with the config's offsets applied.
                    // If the destination carries an actor, that actor adjusts the point relative
                    // to the source. Otherwise, unless UseSpotDirection is set, the destination
                    // rotation is turned to look along the line from source to destination.
                    MovePointInfo destination_point_info = TakeUtility.ApplyMoveInfoOffset(destination_move_info, MoveConfig.DestinationPositionOffset,
                        MoveConfig.DestinationRotationOffset, destination_move_info.RealPositionOffset);

                    if (destination_move_info.Actor != null)
                        destination_point_info = destination_move_info.Actor.GetDestinationMovePoint(
                            source_point_info, destination_point_info, MoveConfig.IsNeedOffsetMovePoint);
                    else if (!MoveConfig.UseSpotDirection)
                        destination_point_info.Rotation = Quaternion.LookRotation(destination_point_info.Position - source_point_info.Position, Vector3.up);

                    // Both values start as PlayTime / Length. destination_time may be reshaped by
                    // the speed curve, while move_time stays linear and only drives the actor
                    // slerp. Example: Length 2 and PlayTime 0.5 give 0.25 for both before the
                    // curve.
                    float destination_time = PlayTime / Length, move_time = PlayTime / Length;

                    // HoldInMove pins the path at time 0, so the entity stays on the source
                    // position. Otherwise a speed curve with at least two keys remaps the
                    // progress.
                    if (MoveConfig.HoldInMove)
                        destination_time = 0;
                    else if (MoveConfig.SpeedCurve.keys != null && MoveConfig.SpeedCurve.keys.Length > 1)// speed_curve它已经有默认两个点了
                        destination_time = MoveConfig.SpeedCurve.Evaluate(destination_time);

                    // Clamping keeps curve outputs outside 0..1 from overshooting the ends of the
                    // path.
                    destination_time = Mathf.Clamp01(destination_time);

                    switch (MoveConfig.MoveType)
                    {
                        // Linear does a straight lerp and faces the fixed source-to-destination
                        // direction. Quadratic and Cubic follow Bezier curves through control
                        // points built from the config and both endpoints, and face along the
                        // curve's tangent at the sampled time.
                        case EMoveType.Linear:
                            position = Vector3.Lerp(source_point_info.Position, destination_point_info.Position, IsInstance ? 1 : destination_time);
                            rotation = Quaternion.LookRotation(destination_point_info.Position - source_point_info.Position);
                            break;
                        case EMoveType.Quadratic:
                            Vector3 ctrl_point0 = TakeUtility.GetControlPoint(MoveConfig.CtrlPoint0, source_point_info.Position, destination_point_info.Position);
                            position = TakeUtility.GetQuadraticPoint(source_point_info.Position, ctrl_point0, destination_point_info.Position, IsInstance ? 1 : destination_time);
                            rotation = Quaternion.LookRotation(TakeUtility.GetQuadraticeDirection(source_point_info.Position, ctrl_point0, destination_point_info.Position, IsInstance ? 1 : destination_time).normalized);
                            break;
                        case EMoveType.Cubic:
                            Vector3 start_ctrl_point0 = TakeUtility.GetControlPoint(MoveConfig.CtrlPoint0, source_point_info.Position, destination_point_info.Position);
                            Vector3 end_ctrl_point1 = TakeUtility.GetControlPoint(MoveConfig.CtrlPoint1, source_point_info.Position, destination_point_info.Position);
                            position = TakeUtility.GetCubicPoint(source_point_info.Position, start_ctrl_point0, end_ctrl_point1, destination_point_info.Position, IsInstance ? 1 : destination_time);
                            rotation = Quaternion.LookRotation(TakeUtility.GetCubicDirection(source_point_info.Position, start_ctrl_point0, end_ctrl_point1, destination_point_info.Position, IsInstance ? 1 : destination_time).normalized);
                            break;
                    }
                    // For actor pairs, the path-facing rotation is replaced by a slerp from the
                    // source rotation to the destination rotation at linear progress.
                    if (paire.IsActor)
                        rotation = Quaternion.Slerp(source_mvoe_info.GetRotation(), destination_point_info.Rotation, IsInstance ? 1 : move_time);
                }
                else if (MoveConfig.Attach && MoveConfig.Follow)
                {
                    // Attach with Follow, when Move is off, snaps the entity to the offset source
                    // point on every update and takes the source's world scale unless IngnoreScale
                    // is set. Attach without Follow changes nothing here.
                    MovePointInfo destination_point_info = TakeUtility.ApplyMoveInfoOffset(source_mvoe_info, MoveConfig.SourcePositionOffset,
                                MoveConfig.SourceRotationOffset, source_mvoe_info.RealPositionOffset);
                    position = destination_point_info.Position;
                    rotation = destination_point_info.Rotation;
                    if (MoveConfig.IngnoreScale == false)
                    {
                        scale = source_mvoe_info.Transforms.lossyScale;
                    }
                }

                // The take actor's pose is handed to ActorMoveInfo with the clip's weight and
                // marked valid, instead of being written to the transform. Other entities get
                // their world position, rotation and local scale set directly.
                if (paire.Entity == take_play.Actor.transform)
                {
                    take_play.ActorMoveInfo.Weight = GetClipWeight(PlayTime);
                    take_play.ActorMoveInfo.MoveInfo.Position = position;
                    take_play.ActorMoveInfo.MoveInfo.Rotation = rotation;
                    take_play.ActorMoveInfo.MoveInfo.Scale = scale;
                    take_play.ActorMoveInfo.Valid = true;
                }
                else
                {
                    paire.Entity.position = position;
                    paire.Entity.rotation = rotation;
                    paire.Entity.localScale = scale;
                }
            }
        }

        /// <summary>
        /// Repeats the OnUpdate computation with progress fixed at 1, so each entity is left on the
        /// final pose of the path regardless of the last sampled PlayTime.
        /// </summary>
        public override void OnExit()
        {
            base.OnExit();
            for (int i = 0; i < move_index_paires.Count; i++)
            {
                if (move_index_paires[i].Entity == null)
                    continue;

                IndexPaire paire = move_index_paires[i];
                if(source_point_infos.Count <= paire.SourceIndex || destination_point_infos.Count <= paire.DestinationIndex)
                    continue;

                MoveClipPointInfo source_mvoe_info = source_point_infos[paire.SourceIndex];
                MoveClipPointInfo destination_move_info = destination_point_infos[paire.DestinationIndex];
                MovePointInfo source_point_info = source_mvoe_info.MovePoint;
                Vector3 position = move_index_paires[i].Entity.position; 
                Quaternion rotation = move_index_paires[i].Entity.rotation;
                Vector3 scale = move_index_paires[i].Entity.localScale;

                if (MoveConfig.Move)
                {
                    MovePointInfo destination_point_info = TakeUtility.ApplyMoveInfoOffset(destination_move_info, MoveConfig.DestinationPositionOffset,
                        MoveConfig.DestinationRotationOffset, destination_move_info.RealPositionOffset);

                    if (destination_move_info.Actor != null)
                        destination_point_info = destination_move_info.Actor.GetDestinationMovePoint(
                            source_point_info, destination_point_info, MoveConfig.IsNeedOffsetMovePoint);
                    else if (!MoveConfig.UseSpotDirection)
                        destination_point_info.Rotation = Quaternion.LookRotation(destination_point_info.Position - source_point_info.Position, Vector3.up);

                    // This is the end of the path: the speed curve is evaluated at 1, and
                    // HoldInMove still forces 0, so a held move leaves the entity on the source.
                    float destination_time = 1, move_time = 1;

                    if (MoveConfig.HoldInMove)
                        destination_time = 0;
                    else if (MoveConfig.SpeedCurve.keys != null && MoveConfig.SpeedCurve.keys.Length > 1)// speed_curve它已经有默认两个点了
                        destination_time = MoveConfig.SpeedCurve.Evaluate(destination_time);

                    destination_time = Mathf.Clamp01(destination_time);

                    switch (MoveConfig.MoveType)
                    {
                        case EMoveType.Linear:
                            position = Vector3.Lerp(source_point_info.Position, destination_point_info.Position, IsInstance ? 1 : destination_time);
                            rotation = Quaternion.LookRotation(destination_point_info.Position - source_point_info.Position);
                            break;
                        case EMoveType.Quadratic:
                            Vector3 ctrl_point0 = TakeUtility.GetControlPoint(MoveConfig.CtrlPoint0, source_point_info.Position, destination_point_info.Position);
                            position = TakeUtility.GetQuadraticPoint(source_point_info.Position, ctrl_point0, destination_point_info.Position, IsInstance ? 1 : destination_time);
                            rotation = Quaternion.LookRotation(TakeUtility.GetQuadraticeDirection(source_point_info.Position, ctrl_point0, destination_point_info.Position, IsInstance ? 1 : destination_time).normalized);
                            break;
                        case EMoveType.Cubic:
                            Vector3 start_ctrl_point0 = TakeUtility.GetControlPoint(MoveConfig.CtrlPoint0, source_point_info.Position, destination_point_info.Position);
                            Vector3 end_ctrl_point1 = TakeUtility.GetControlPoint(MoveConfig.CtrlPoint1, source_point_info.Position, destination_point_info.Position);
                            position = TakeUtility.GetCubicPoint(source_point_info.Position, start_ctrl_point0, end_ctrl_point1, destination_point_info.Position, IsInstance ? 1 : destination_time);
                            rotation = Quaternion.LookRotation(TakeUtility.GetCubicDirection(source_point_info.Position, start_ctrl_point0, end_ctrl_point1, destination_point_info.Position, IsInstance ? 1 : destination_time).normalized);
                            break;
                    }
                    if (paire.IsActor)
                        rotation = Quaternion.Slerp(source_mvoe_info.GetRotation(), destination_point_info.Rotation, IsInstance ? 1 : move_time);
                }
                else if (MoveConfig.Attach && MoveConfig.Follow)
                {
                    MovePointInfo destination_point_info = TakeUtility.ApplyMoveInfoOffset(source_mvoe_info, MoveConfig.SourcePositionOffset,
                                MoveConfig.SourceRotationOffset, source_mvoe_info.RealPositionOffset);
                    position = destination_point_info.Position;
                    rotation = destination_point_info.Rotation;
                    if (MoveConfig.IngnoreScale == false)
                    {
                        scale = source_mvoe_info.Transforms.lossyScale;
                    }
                }

                // For the take actor only Valid is cleared, so the final pose computed above is
                // not written anywhere for it. Other entities receive that pose directly.
                if (paire.Entity == take_play.Actor.transform)
                    take_play.ActorMoveInfo.Valid = false;
                else
                {
                    paire.Entity.position = position;
                    paire.Entity.rotation = rotation;
                    paire.Entity.localScale = scale;
                }
            }
        }

        /// <summary>
        /// Checks that the lists the config needs are present. Attach needs at least one source
        /// point and Move needs at least one destination point. A missing list logs an error and
        /// returns false, and a config with neither flag always passes.
        /// </summary>
        protected bool _IsPointValid()
        {
            if (MoveConfig.Attach)
            {
                if (source_point_infos == null || source_point_infos.Count == 0)
                {
                    Debug.LogError("Attach but no attach point!");
                    return false;
                }
            }

            if (MoveConfig.Move)
            {
                if (destination_point_infos == null || destination_point_infos.Count == 0)
                {
                    Debug.LogError("Move but no Move point!");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// These are abstract setup steps for subclasses, and nothing in this class calls them.
        /// OnUpdate and OnExit only read the lists they work with.
        /// </summary>
        protected abstract void _InitMovePointInfo();

        protected abstract void _InitialEntity();
    }
}
