/*
 * Clip data for an event trigger. It stores a TakeEventType with separate int, float, string and
 * bool parameter arrays, and creates a TriggerPlayClip for playback. Reset sets its length and
 * both blends to zero.
 */
using System;
using UnityEngine;

namespace Framework.Take
{
    [Serializable]
    public class TriggerClipData : BaseClipData
    {
        [HideInInspector]
        public TakeEventType EventType;

        [HideInInspector]
        public int[] IntParams;
        [HideInInspector]
        public float[] FloatParams;
        [HideInInspector]
        public string[] StringParams;
        [HideInInspector]
        public bool[] BoolParams;
        
        public TriggerClipData()
        {
        }

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            TriggerPlayClip clip = new TriggerPlayClip(play, track, this);
            return clip;
        }

        public string GetStringParam(int index)
        {
            // A null array or an index at or past the end returns null instead of throwing; for
            // example, index 2 on a two-element array gives null. The int and float getters below
            // follow the same rule and return 0.
            if (StringParams == null || StringParams.Length <= index)
                return null;

            return StringParams[index];
        }

        public int GetIntParam(int index)
        {
            if (IntParams == null || IntParams.Length <= index)
                return 0;

            return IntParams[index];
        }

        public float GetFloatParam(int index)
        {
            if (FloatParams == null || FloatParams.Length <= index)
                return 0.0f;

            return FloatParams[index];
        }

        protected override void Reset()
        {
            base.Reset();
            this.Length = 0.0f;
            this.BlendIn = this.BlendOut = 0.0f;
        }
    }
}
