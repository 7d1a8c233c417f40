/*
 * Serialized settings for a move clip on a take track, passed to the MovePlayClip that CreatePlay
 * builds. Source and destination each carry a matching set of settings: range and self flags, a
 * BattleTargetType, a BattleTargetSide, a position string, and Vector3 values for position offset,
 * rotation offset and random position. Per-axis position curves and a speed curve are stored as
 * AnimatedData_Float, so HasValue can tell an unkeyed curve from a keyed one. Reset gives new
 * instances a one-second length.
 */
using System;
using Framework.Battle;
using UnityEngine;

namespace Framework.Take
{
    [Serializable]
    public class MoveClipData : BaseClipData
    {
        [HideInInspector]
        public bool Attach;
        [HideInInspector]
        public bool IsNeedOffsetMovePoint;
        [HideInInspector]
        public bool Move;
        [HideInInspector]
        public bool SourceIgnoreRange = false;
        [HideInInspector]
        public bool DestinationIgnoreRange = false;
        /// <summary>
        /// Both OnlySelf flags default to true and both IgnoreRange flags default to false, so a
        /// new clip starts with the same flag values on both ends.
        /// </summary>
        [HideInInspector]
        public bool SourceOnlySelf = true;
        [HideInInspector]
        public bool DestinationOnlySelf = true;

        /// <summary>
        /// Source group; the Destination group below mirrors it field for field.
        /// </summary>
        [HideInInspector]
        public BattleTargetType SourceType;
        [HideInInspector]
        public BattleTargetSide SourceSide;
        [HideInInspector]
        public string SourcePosString;
        [HideInInspector]
        public Vector3 SourcePositionOffset;
        [HideInInspector]
        public Vector3 SourceRotationOffset;
        [HideInInspector]
        public Vector3 SourcePositionRandom;

        [HideInInspector]
        public BattleTargetType DestinationType;
        [HideInInspector]
        public BattleTargetSide DestinationSide;
        [HideInInspector]
        public string DestinationPosString;
        [HideInInspector]
        public Vector3 DestinationPositionOffset;
        [HideInInspector]
        public Vector3 DestinationRotationOffset;
        [HideInInspector]
        public Vector3 DestinationPositionRandom;

        [HideInInspector]
        public bool ApplyToAllTargets;

        [HideInInspector]
        public bool HoldInMove;

        [HideInInspector]
        public GameObject Asset;
        /// <summary>
        /// Each axis has its own curve, and each is evaluated separately through GetEvalValue.
        /// </summary>
        [HideInInspector]
        public AnimatedData_Float PositionXCurve;
        [HideInInspector]
        public AnimatedData_Float PositionYCurve;
        [HideInInspector]
        public AnimatedData_Float PositionZCurve;

        [HideInInspector]
        public AnimatedData_Float SpeedCurve;

        [HideInInspector]
        public bool ForBalckScreen; //黑幕演出

        public MoveClipData()
        {
        }

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            MovePlayClip clip = new MovePlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();
            this.Length = 1.0f;
        }
    }
}
