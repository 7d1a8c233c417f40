/*
 * Holds editor-set values for a camera focus: restore type, fade times with a curve that defaults
 * to linear 0 to 1, a middle duration, target choice, transform name, distance and angle.
 */
using UnityEngine;

namespace Framework
{
    public class CameraFocusConfig : ScriptableObject
    {
        public Take.CameraRestoreType RestoreType;
        public float BlendOut;
 
        public AnimationCurve Curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        public float BlendIn = 0.8f;

        [Header("淡入淡出以外，中间部分的持续时间")] public float MiddleTime = 5f;
        public Battle.BattleTargetType TargetType;
        public Battle.BattleTargetSide TargetSide;
        public bool OnlySelf;
        public string TransformName = "Chest-P";
        public float HorizontalDistance = 8.5f;
        public float FocusAngle = 15.6f;
    }
}
