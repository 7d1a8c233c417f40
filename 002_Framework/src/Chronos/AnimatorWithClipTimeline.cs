// The project's Chronos addition: plays the ClipData carried on a LocalClock through the actor's playable mixer at the clock's time.
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Playables;

namespace Chronos
{
    public class AnimatorWithClipTimeline : AnimatorTimeline
    {
        AnimationClipPlayable _playable;
        bool _added;

        public AnimatorWithClipTimeline(Clock clock, Animator component) : base(clock, component)
        {
        }

        /// <summary>
        /// Null unless the clock is a LocalClock whose BridgeData is a ClipData, so every override
        /// below checks it before touching the mixer.
        /// </summary>
        ClipData Data
        {
            get
            {
                LocalClock local = clock as LocalClock;
                return local == null ? null : local.BridgeData as ClipData;
            }
        }

        public override void OnStartOrReEnable()
        {
            base.OnStartOrReEnable();
            ClipData data = Data;
            // _added keeps a re-enable from adding a second playable for the same clip.
            if (_added || data == null || data.ActorAnimator == null || data.AnimationClip == null)
            {
                return;
            }
            _playable = data.ActorAnimator.AddClipPlayable(data.AnimationClip, data.Priority, data.Weight);
            _added = true;
        }

        public override void Update()
        {
            ClipData data = Data;
            if (!_added || data == null)
            {
                return;
            }
            // The clip is driven from the clock's time instead of playing by itself, and the
            // weight is pushed every frame so changes to data.Weight take effect.
            _playable.SetTime(clock.time);
            data.ActorAnimator.SetClipWeight(_playable, data.Weight);
            data.ActorAnimator.RefreshWeight(true);
        }

        public override void OnDisable()
        {
            base.OnDisable();
            ClipData data = Data;
            if (!_added || data == null)
            {
                return;
            }
            data.ActorAnimator.RemoveClipPlayable(_playable);
            data.ActorAnimator.RefreshWeight(true);
            // Clearing _added lets the next OnStartOrReEnable add a fresh playable.
            _added = false;
        }

        public override void Reset()
        {
            // Reset does not call the base, and it only rewinds the clip to 0 while a playable is
            // in the mixer.
            if (_added)
            {
                _playable.SetTime(0);
            }
        }
    }
}
