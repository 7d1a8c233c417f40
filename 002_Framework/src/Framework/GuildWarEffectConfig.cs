/*
 * Holds three turret timings: turn time, interval between launches and shell flight time.
 */
using UnityEngine;

namespace Framework
{
    public class GuildWarEffectConfig : ScriptableObject
    {
        [Header("炮台旋转时间")]
        public float TurnTime = 1.5f;

        [Header("炮台发射间隔时间")]
        public float LaunchDeltaTime = 3.0f;

        [Header("炮弹飞行时间")]
        public float ShellMoveTime = 2.0f;
    }
}
