/*
 * Clip data for an AnimationClip on a take track. CreatePlay turns it into an AnimatorPlayClip,
 * and Reset gives new instances a one-second length with 0.1 blend in and blend out.
 */
using System;
using Framework.Battle;
using UnityEngine;

namespace Framework.Take
{
    [Serializable]
    public class AnimatorClipData : BaseClipData
    {
        [Required]
        public AnimationClip AnimationClip;
        public int Priority = 30;
        
        public AnimatorClipData()
        {
        }

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            AnimatorPlayClip clip = new AnimatorPlayClip(play, track, this);
            return clip;
        }

        protected override void Reset()
        {
            base.Reset();
            this.Length = 1.0f;
            this.BlendIn = 0.1f;
            this.BlendOut = 0.1f;
        }
    }
}
