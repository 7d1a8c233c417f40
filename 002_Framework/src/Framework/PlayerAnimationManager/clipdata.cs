/*
 * Plain value struct pairing an AnimationClip with two float blend values, an autodelete flag and
 * an int priority.
 */
using UnityEngine;

namespace Framework.PlayerAnimationManager
{
    public struct clipdata{
        public AnimationClip clip;
        public float blendin;
        public float blendout;
        public bool autodelete;
        public int priority;
    }
}
