using UnityEngine;

namespace Chronos
{
    /// <summary>
    /// What an animator clip of a take hands to its clock (LocalClock.BridgeData), for
    /// AnimatorWithClipTimeline: the clip, its current weight and where it is mixed.
    /// </summary>
    public class ClipData
    {
        public AnimationClip AnimationClip;
        public float Weight;
        public global::Take.TakePlay.ActorAnimatorWrap ActorAnimator;
        public int Priority;
    }
}
