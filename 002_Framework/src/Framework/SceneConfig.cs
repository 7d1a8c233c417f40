/*
 * Defines the camera parameters a scene carries for one mode. Also defines a component, placed in
 * the scene, that points to the SceneConfigData asset SceneConfigManager reads.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Framework
{
    [System.Serializable]
    public class SceneCameraConfig
    {
        public int TouchPriority;                       // 手指移动产生的位移的优先级
        public Vector3 CameraFocusPosition;             // 场景中心点世界坐标
        public Vector3 RadioOf16V9CameraPosition;       // 16:9 屏幕 与Range Value 结合，定义摄像机的可移动区域
        public Vector3 RadioOf4V3CameraPosition;        // 4 : 3 屏幕 与Range Value 结合，定义摄像机的可移动区域

        // 当上面设置不好时，可以手动设置摄像机位置
        public Vector2 HorizontalAngleRange;            // 摄像机在移动过程中，在X Z 平面与X轴形成的夹角范围
        [Tooltip("range (0 - 180)")]
        public Vector2 VerticalAngleRange;              // 摄像机在移动过程中，在Y Z 平面与X轴形成的夹角范围
        public Vector2 DistanceRange;                   // 摄像机在移动过程中，与目标点的距离范围

        public int SnailMovePriority = 1000;
        public Vector2 EllipseRadius = new Vector2(1.5f, 1f);

        public float angular_speed = 2f;
        /// <summary>
        /// Defaults to an array filled with 1.
        /// </summary>
        public float[] archor = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };

        // Field of View
        public float FOVOf16V9Camera = 30;
        /// <summary>
        /// Both aspect ratios default to a field of view of 30.
        /// </summary>
        public float FOVOf4V3Camera = 30;
    }

    public class SceneConfig : MonoBehaviour
    {
        /// <summary>
        /// The asset SceneConfigManager hands out after it finds this component.
        /// </summary>
        public SceneConfigData Config;
    }
}
