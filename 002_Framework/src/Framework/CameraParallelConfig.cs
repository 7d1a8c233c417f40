/*
 * Defines two settings assets. The first picks a start target and an end target by type, side and
 * transform name, with fade times and an ease-in-out curve. The second holds only fades, a curve
 * and a restore type, which defaults to RestoreDefault.
 */
using UnityEngine;

namespace Framework
{
    public class CameraParallelConfig : ScriptableObject
    {
        public Take.CameraRestoreType RestoreType;
        public float BlendOut;

        public Battle.BattleTargetType FromTargetType;
        public Battle.BattleTargetSide FromTargetSide;
        public Battle.BattleTargetType ToTargetType;

        public AnimationCurve Curve = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f);
        public float BlendIn = 0.5f;

        /// <summary>
        /// The start side defaults to only-self, while ToOnlySelf defaults to false.
        /// </summary>
        public bool FromOnlySelf = true;
        public string FromTransformName = "Foot-P";
        public Battle.BattleTargetSide ToTargetSide = Battle.BattleTargetSide.Hostile;
        public bool ToOnlySelf;
        public string ToTransformName = "Foot-P";
    }

    public class CameraRestoreConfig : ScriptableObject
    {
        public float BlendIn;
        public AnimationCurve Curve = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f);
        public float BlendOut = 0.3f;
        public Take.CameraRestoreType RestoreType = Take.CameraRestoreType.RestoreDefault;
    }
}
