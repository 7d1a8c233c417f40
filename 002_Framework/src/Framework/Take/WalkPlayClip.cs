/*
 * Move clip that moves one or more transforms from source points to destination points. On
 * entering, it snapshots the actor's position, rotation and scale and builds source and
 * destination point lists from MoveConfig. It then builds the moved entities: either the actor
 * itself, or transforms supplied by another moveable clip, one per source and destination pair.
 * Reset and interrupt return the actor to the snapshot when the actor was the one moved.
 */
using System.Collections.Generic;
using Framework.Battle;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take {
    public class WalkPlayClip : BaseMovePlayClip {
        public WalkPlayClip(TakePlay take_play, TakePlayTrack track, WalkClipData data) : base(take_play, track, data) { }

        private MovePointInfo _original_point_info;

        public override MoveConfig MoveConfig {
            get { return _data.MoveConfig; }
        }

        [NotNull]
        protected WalkClipData _data { get { return (WalkClipData)ClipData; } }

        /// <summary>
        /// True when the data references no other take play, or one whose Length is 0; in that case
        /// the clip moves its own actor.
        /// </summary>
        private bool _isControllingActor {
            get {
                return _data.TakePlay == null || _data.TakePlay.Length == 0;
            }
        }

        protected override void _InitialEntity() {
            if (_isControllingActor) {
                // The actor's own transform becomes the single entity, paired with source 0 and
                // destination 0.
                move_index_paires.Add(new IndexPaire(Actor.transform, true, 0, 0));
                return;
            }

            var move_clip = take_play.FindTakePlay(_data.TakePlay);
            if (!(move_clip is IMoveableClip)) {
                //这个clip不一定是行走，反正是能移动的就行
                Debug.LogError("被控制的clip需实现IMoveableClip接口");
                return;
            }
            // The controlled clip must start no later than this clip; otherwise no entities are
            // created.
            if (move_clip.ClipData.StartTime > StartTime) {
                Debug.LogError("WalkClip不能在它控制的clip之前开始");
                return;
            }

            var moveable_clip = move_clip as IMoveableClip;
            // Creates one entity per source and destination combination, tagged with both indices;
            // 2 sources and 3 destinations give 6 pairs.
            for (var i = 0; i < source_point_infos.Count; i++ ) {
                for (var j = 0; j < destination_point_infos.Count; j++ ) {
                    var source = source_point_infos[i];
                    var destination = destination_point_infos[j];
                    var trans = moveable_clip.GetMovedTransfrom(source, destination);
                    move_index_paires.Add(new IndexPaire(trans, false, i, j));
                }
            }
        }

        protected override void _InitMovePointInfo() {
            source_point_infos.Clear();
            destination_point_infos.Clear();
            // With Attach, the sources are the spots found on the configured side's actors, each
            // rebuilt with its move point shifted by the configured position and rotation offsets.
            if (_data.MoveConfig.Attach) {
                var source_actors = take_play.GetActorList(_data.MoveConfig.SourceSide, _data.MoveConfig.SourceOnlySelf);
                take_play.Actor.GetSpot(_data.MoveConfig.SourceType, _data.MoveConfig.SourceSide, source_actors,
                    _data.MoveConfig.SourcePosString, !MoveConfig.SourceIgnoreRange, source_point_infos,this.MoveConfig.IsNeedOffsetMovePoint);
                for (int i = 0; i < source_point_infos.Count; i++)
                {
                    var temp = new MoveClipPointInfo();
                    temp.Transforms = source_point_infos[i].Transforms;
                    temp.Actor = source_point_infos[i].Actor;
                    temp.MovePoint = TakeUtility.ApplyMoveInfoOffset(source_point_infos[i],
                        _data.MoveConfig.SourcePositionOffset, _data.MoveConfig.SourceRotationOffset,
                        source_point_infos[i].RealPositionOffset);
                    source_point_infos[i] = temp;
                }
            } else {
                var temp = new MoveClipPointInfo();
                temp.Transforms = take_play.Actor.transform;
                temp.Actor = take_play.Actor;
                // Without Attach, the only source is the actor at the position and rotation
                // captured in OnEnter, with unit scale.
                temp.MovePoint = new MovePointInfo(_original_point_info.Position, _original_point_info.Rotation, Vector3.one);
                source_point_infos.Add(temp);
            }

            if (_data.MoveConfig.Move) {
                //Find destination
                var destination_actors = take_play.GetActorList(_data.MoveConfig.DestinationSide, _data.MoveConfig.DestinationOnlySelf);
                take_play.Actor.GetSpot(_data.MoveConfig.DestinationType, _data.MoveConfig.DestinationSide, destination_actors,
                    _data.MoveConfig.DestinationPosString, !MoveConfig.DestinationIgnoreRange, destination_point_infos,this.MoveConfig.IsNeedOffsetMovePoint);
            } else {
                // Without Move, the destinations are the source entries themselves.
                destination_point_infos.AddRange(source_point_infos);
            }
        }

        public override void OnEnter() {
            // The snapshot comes first because the non-attach source point reads it. The point
            // lists are built before the entities because _InitialEntity iterates them, and
            // base.OnEnter runs last, once both are ready.
            _original_point_info = new MovePointInfo(Actor.transform.position, Actor.transform.rotation, Actor.transform.localScale);
            _InitMovePointInfo();
            _InitialEntity();
            base.OnEnter();
        }

        protected override void OnUpdate() {
            base.OnUpdate();
        }

        //还原位置
        public override void OnReset() {
            base.OnReset();
            // Only restores when the clip moves its own actor. Scale is set to the local scale
            // captured in the snapshot.
            if (move_index_paires.Count > 0 && _isControllingActor) {
                var move_tran = move_index_paires[0].Entity;
                move_tran.position = _original_point_info.Position;
                move_tran.rotation = _original_point_info.Rotation;
                move_tran.localScale = _original_point_info.Scale;
            }
        }

        public override void OnInterrupt() {
            base.OnInterrupt();
            // Applies the same restoration as OnReset when the clip is interrupted.
            if (move_index_paires.Count > 0 && _isControllingActor) {
                var move_tran = move_index_paires[0].Entity;
                move_tran.position = _original_point_info.Position;
                move_tran.rotation = _original_point_info.Rotation;
                move_tran.localScale = _original_point_info.Scale;
            }
        }
    }
}
