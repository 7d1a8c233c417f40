/*
 * Plays an animation clip on the actor through the Chronos time bridge. OnEnter hands the bridge a
 * ClipData carrying the clip, the actor's animator wrapper and the priority. After that, OnUpdate
 * rewrites only that data's Weight each frame, using GetClipWeight at the current PlayTime.
 * Through IMoveTo, movers can also read and set the actor's local position.
 */
using Chronos;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 动画控制剪辑
    /// </summary>
    public class AnimatorPlayClip : TakePlayClip, IMoveTo
    {
        private Actor _actor;
        private AnimationClipWrapper _wrapper;

        public AnimatorPlayClip(TakePlay take_play, TakePlayTrack track, AnimatorClipData data)
            : base(take_play, track, data) { }


        [NotNull]
        private AnimatorClipData _data { get { return (AnimatorClipData)ClipData; } }
        public override float StartTime { get { return _data.StartTime; } }
        public override float Length { get { return _data.Length; } }

        /// <summary>
        /// Supplies the data's blend-in and blend-out times to the base class in place of its own
        /// values.
        /// </summary>
        protected override float blend_in { get { return _data.BlendIn; } }
        protected override float blend_out { get { return _data.BlendOut; } }

        public AnimationClip AnimationClip { get { return _data.AnimationClip; } }


        public override void OnEnter()
        {
            var animator = Actor.GetComponent<Animator>();
            _actor = Actor.GetComponent<Actor>();
            // Weight starts at 1 and stays there until the first OnUpdate replaces it.
            time_bridge.LocalClock.BridgeData = new Chronos.ClipData {
                AnimationClip = _data.AnimationClip,
                Weight = 1f,
                ActorAnimator = _actor.ActorAnimatorWrap,
                Priority = _data.Priority
            };
            AddComponent(animator);
            base.OnEnter();
        }

        /// <summary>
        /// The cast relies on OnEnter having stored a Chronos.ClipData in BridgeData, so an update
        /// before entry would fail here.
        /// </summary>
        protected override void OnUpdate()
        {
            ((Chronos.ClipData)time_bridge.LocalClock.BridgeData).Weight = GetClipWeight(PlayTime);
        }

        public Vector3 Position()
        {
            return Actor.transform.localPosition;
        }

        public void MoveTo(Vector3 pos)
        {
            Actor.transform.transform.localPosition = pos;
        }
    }
}
