/*
 * Editor-set limits and speeds for camera zoom and for turning to a close-up view.
 */
using UnityEngine;

namespace Framework
{
    public class CameraTranslateConfig : ScriptableObject
    {
        [Header("最小缩放距离")]
        public float MinDistance = 1.5f;
        [Header("最大缩放距离")]
        public float MaxDistance = 15.0f;
        /// <summary>
        /// x defaults to 7 and y to 2, the larger first, in the same max-then-min order as the
        /// header.
        /// </summary>
        [Header("特写镜头下的最大最小缩放距离")]
        public Vector2 FrontViewDistance = new Vector2(7.0f, 2.0f);
        [Header("缩放速度")]
        public float ScaleSpeed = 2.5f;
        [Header("切换到特写镜头的旋转角速度")]
        public float RotSpeed = 80.0f;
        [Header("特写镜头相机角度参数")]
        public Vector3 FrontViewVector = Vector3.zero;
    }

}
