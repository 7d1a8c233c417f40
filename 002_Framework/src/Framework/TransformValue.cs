/*
 * Serializable snapshot of a position and a rotation.
 */
using UnityEngine;

namespace Framework
{
    [System.Serializable]
    public struct TransformValue
    {
        public Vector3 Position;
        public Quaternion Rotation;
    }
}
