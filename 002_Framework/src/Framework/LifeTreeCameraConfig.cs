/*
 * Editor-set camera data for one area: view offsets, four regions given by corners, four points
 * marking the tree's range, a target name, distance, move and turn speeds, and facing vectors.
 */
using UnityEngine;

namespace Framework
{
    public class LifeTreeCameraConfig : ScriptableObject
    {
        [Header("相机视野范围左右偏置")]
        public Vector2 HorizonOffset;

        [Header("相机视野范围上下偏置")]
        public Vector2 VerticalOffset;

        /// <summary>
        /// Each region is a pair of min and max corners. Only regions 1 and 3 have their own facing
        /// vector.
        /// </summary>
        [Header("区域1")]
        public Vector3 Rect1_Min;
        public Vector3 Rect1_Max;

        [Header("区域2")]
        public Vector3 Rect2_Min;
        public Vector3 Rect2_Max;

        [Header("区域3")]
        public Vector3 Rect3_Min;
        public Vector3 Rect3_Max;

        [Header("区域4")]
        public Vector3 Rect4_Min;
        public Vector3 Rect4_Max;

        [Header("生命之树范围")]
        public Vector3  V1;
        public Vector3 V2;
        public Vector3 V3;
        public Vector3 V4;

        [Header("目标名称")]
        public string TargetName = string.Empty;

        [Header("相机距离")]
        public float Distance = 10.0f;

        [Header("相机移动速度")]
        public float Velocity = 6.0f;

        [Header("相机旋转速度")]
        public float AngleVelocity = 30.0f;

        [Header("区域1相机方向")]
        public Vector3 CameraForward1 = Vector3.zero;

        [Header("区域3相机方向")]
        public Vector3 CameraForward3 = Vector3.zero;

        [Header("区域方向")]
        public Vector3 RegionDirection = Vector3.zero;
    }
}
