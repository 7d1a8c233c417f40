/*
 * Shake settings: a curve easing from 1 down to 0, plus speed, magnitude, distance force and
 * rotation damping.
 */
using UnityEngine;

namespace Framework
{
    public class ShakeCameraConfig : ScriptableObject
    {
        public AnimationCurve ShakeCurve =  AnimationCurve.EaseInOut(0.0f, 1.0f, 1.0f, 0.0f);
        public float Speed = 22.0f;
        public float Magnitude = 1.0f;
        public float DistanceForce = 100.0f;
        public float RotationDamper = 2.0f;
    }
}
