/*
 * Holds a scene's camera settings for three camera modes and picks one by mode. Each
 * SceneCameraConfig groups a prefab name with field of view, angle and distance values for a
 * follow view and a free view, and GetConfig maps PVX, Boss and Siege to their matching fields.
 */
using System;
using Cs2Lua;

namespace Framework
{
    public enum CameraCfgType
    {
        None,
        Default,
        PVX,
        Boss,
		Siege,
    }

    [Serializable]
    public class SceneCameraConfig
    {
        public string CameraPrefab;
        public float Follow_FOV;
        public float Follow_Angle;
        public float Follow_CameraDis;
        public float Free_FOV;
        public float Free_Angle;
        public float Free_CameraDis;
    }

    [Serializable]
    public class SceneConfigData
    {
        public SceneCameraConfig PvxCameraConfig; 
        public SceneCameraConfig BossCameraConfig;
		public SceneCameraConfig SiegeCameraConfig;


        /// <summary>
        /// Default, None and any value outside the enum all return null, so callers must check the
        /// result before reading its fields.
        /// </summary>
        public SceneCameraConfig GetConfig(CameraCfgType camerType)
        {
            switch (camerType)
            {
                case CameraCfgType.Default:
                {
                    return null;
                }
                case CameraCfgType.PVX:
                {
                    return PvxCameraConfig;
                }
                case CameraCfgType.Boss:
                {
                    return BossCameraConfig;
                }
                case CameraCfgType.Siege:
                {
                    return SiegeCameraConfig;
                }
                default:
                {
                    return null;
                }
            }
        }

    }
}
