/*
 * Clip data that selects a camera shot by index and creates a CameraMotionPlayClip. New instances
 * get a two-second length through Reset, which the base constructor calls.
 */
using System;
using UnityEngine;

namespace Framework.Take
{
    [Serializable]
    public class CameraMotionClipData : BaseClipData
    {
        [HideInInspector]
        public int CameraShotIndex = 0;

        public CameraMotionClipData()
        {
        }

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            return new CameraMotionPlayClip(play, track, this);
        }

        protected override void Reset()
        {
            base.Reset();
            this.Length = 2.0f;
        }
    }
}
