/*
 * Base for every clip type stored on a take track: it holds the timing that all clips share.
 * Subclasses override CreatePlay to build their runtime clip and override Reset to change the
 * default timing.
 */
using System;
using UnityEngine;

namespace Framework.Take
{
    [Serializable]
    public class BaseClipData
    {
        /// <summary>
        /// These fields are public, so Unity still serializes them; HideInInspector only keeps them
        /// out of the default Inspector.
        /// </summary>
        [HideInInspector]
        public string ClipName;
        [HideInInspector]
        public float StartTime;
        [HideInInspector]
        public float BlendIn;
        [HideInInspector]
        public float BlendOut;
        
        [HideInInspector]
        public float Length = 1f;
        [HideInInspector]
        public float TimeScale = 1f;

        public BaseClipData()
        {
            // Reset is virtual, so a subclass override runs here, after field initializers; this
            // is how a subclass replaces the Length of 1 set above.
            Reset();
        }

        public virtual TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            Develop.LogError("no concret Constructor!");
            return null;
        }

        protected virtual void Reset()
        {
            
        }
    }
}
