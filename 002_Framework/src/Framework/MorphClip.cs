using UnityEngine;

namespace Framework {
    /// <summary>
    /// Frames lists sample times in seconds, ascending and within the clip length.
    /// </summary>
    public class MorphClip : ScriptableObject {
        public AnimationClip Clip;
        public float[] Frames;
    }
}
