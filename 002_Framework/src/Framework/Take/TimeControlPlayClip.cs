/*
 * Starts a TimeController through TimeControllerManager when the clip enters, passing the clip's
 * time scale, length and blend lengths. It stops that controller on exit or interrupt.
 */
using Framework.Battle;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take
{
    public class TimeControlPlayClip : TakePlayClip
    {
        private TimeController _timer;

        [NotNull]
        private TimeControlClipData _data => (TimeControlClipData)ClipData;

        public TimeControlPlayClip(TakePlay take_play, TakePlayTrack track, TimeControlClipData data) : base(take_play, track, data)
        {
        }

        public override float Length => _data.Length;

        public override float StartTime => _data.StartTime;

        protected override float blend_in => _data.BlendIn;

        protected override float blend_out => _data.BlendOut;

        public override void OnEnter()
        {
            base.OnEnter();

            // The returned controller is kept so that OnExit and OnInterrupt stop this clip's
            // controller specifically.
            _timer = TimeControllerManager.Start(_data.TimeScale, Length, blend_in, blend_out);
        }

        public override void OnExit()
        {
            base.OnExit();
            TimeControllerManager.Stop(_timer);
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();
            TimeControllerManager.Stop(_timer);
        }
    }
}
