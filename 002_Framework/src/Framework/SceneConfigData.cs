/*
 * An asset holding one camera setup per mode; GetConfig picks the setup for a CameraCfgType.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Framework
{
    public class SceneConfigData:ScriptableObject
    {
        /// <summary>
        /// FormerlySerializedAs lets assets saved under the field name CameraConfig load into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("CameraConfig")] public SceneCameraConfig PvxCameraConfig;
        public SceneCameraConfig BossCameraConfig;
        public SceneCameraConfig SiegeCameraConfig;

        public SceneCameraConfig GetConfig(CameraCfgType type)
        {
            switch (type)
            {
                case CameraCfgType.Pvx:
                    return PvxCameraConfig;
                case CameraCfgType.Boss:
                    return BossCameraConfig;
                case CameraCfgType.Siege:
                    return SiegeCameraConfig;
            }

            // Any other value logs an error and returns null, so callers must handle null.
            Develop.LogErrorF("SceneConfigData not find {0}", type);
            
            return null;
        }
    }
}
