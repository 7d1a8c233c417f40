/*
 * Keeps global camera state in static fields and writes it to the main Unity camera. SetCamera or
 * SetCameraConfig place the camera from a scene config according to screen aspect, and store that
 * pose as the default. Camera processors compete through SetProcessor. Each UpdateCamera copies
 * the winning processor's pose into a logical pose, adds any shake offset and applies the sum to
 * the camera. Init must run first: it creates the touch handler that SetCamera and SetCameraConfig
 * call into, and hooks UpdateCamera into LateUpdate. SnailCameraMove reads the config and poses
 * kept here.
 */
using Norribex;
using Cinemachine;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Framework;
namespace Framework.Take
{
    public static class TakeCameraManager
    {
        /// <summary>
        /// OriginalInfo is the default pose, CustomInfo the pose SnailCameraMove builds its path
        /// around, and CurrentInfo the last pose pushed to the camera, shake included.
        /// </summary>
        private static CameraInfo OriginalInfo = new CameraInfo() { FOV = 45.0f };
        private static CameraInfo CustomInfo;
        private static CameraInfo CurrentInfo;


        public static Camera MainCamera { get; private set; }
        private static SceneCameraConfig _CameraConfig;

        private static CameraTouchHandler _touch_handler;
        /// <summary>
        /// The cached size starts at 1334 × 750, matching the starting _ratio; _standard_ratio
        /// equals 16 / 9 and splits the 16:9 and 4:3 placements.
        /// </summary>
        private static float _lastwidth = 1334;
        private static float _lastheight = 750;
        private static float _ratio = 1.7786666f;
        private static float _standard_ratio = 1.7777778f;
        public static void SetCamera(Camera cam, CameraCfgType type = CameraCfgType.Pvx)
        {
            MainCamera = cam;
            // The camera is stored before the null check, so a null argument still clears
            // MainCamera.
            if (MainCamera == null)
            {
                Develop.LogError("you cant set null to main camera");
                return;
            }
            _lastwidth = Screen.width;
            _lastheight = Screen.height;
            _ratio = _lastwidth / _lastheight;
            // Without a scene config the previous camera config is kept; with no config at all,
            // the camera is left where it is.
            if (SceneConfigManager.SceneConfig != null)
            {
                _CameraConfig = SceneConfigManager.SceneConfig.GetConfig(type);
            }

            if (_CameraConfig == null)
            {
                return;
            }

            // A 1334×750 screen gives 1.7787 ≥ 1.7778 and takes the 16:9 placement; 1024×768 gives
            // 1.333 and takes the 4:3 one. The parent is moved and the camera zeroed inside it, so
            // the camera ends at the configured position.
            if (_ratio >= _standard_ratio)
            {
                MainCamera.transform.parent.position = _CameraConfig.RadioOf16V9CameraPosition;
                MainCamera.fieldOfView = _CameraConfig.FOVOf16V9Camera;
            }
            else
            {
                MainCamera.transform.parent.position = _CameraConfig.RadioOf4V3CameraPosition;
                MainCamera.fieldOfView = _CameraConfig.FOVOf4V3Camera;
            }
            MainCamera.transform.localPosition = Vector3.zero;
            CameraInfo localCamera = new CameraInfo()
            {
                Position = MainCamera.transform.position,
                Rotation = Quaternion.LookRotation(_CameraConfig.CameraFocusPosition - MainCamera.transform.position, Vector3.up),
                FOV = MainCamera.fieldOfView
            };
            SetDefaultInfo(localCamera);
            // ExecuteSnailCamera runs after the default pose is stored, so it sees the new config
            // and poses.
            _touch_handler.ExecuteSnailCamera();


        }

        public static void SetCameraConfig(SceneCameraConfig config)
        {
            // The ratio is recomputed only if the screen size differs from the cached size;
            // otherwise the cached ratio decides the placement.
            if (_lastwidth != Screen.width || _lastheight != Screen.height)
            {
                _lastwidth = Screen.width;
                _lastheight = Screen.height;
                _ratio = _lastwidth / _lastheight;
            }
            if (_ratio >= _standard_ratio)
            {
                MainCamera.transform.parent.position = config.RadioOf16V9CameraPosition;
                MainCamera.fieldOfView = config.FOVOf16V9Camera;
            }
            else
            {
                MainCamera.transform.parent.position = config.RadioOf4V3CameraPosition;
                MainCamera.fieldOfView = config.FOVOf4V3Camera;
            }
            MainCamera.transform.localPosition = Vector3.zero;
            CameraInfo localCamera = new CameraInfo()
            {
                Position = MainCamera.transform.position,
                Rotation = MainCamera.transform.rotation,
                FOV = MainCamera.fieldOfView
            };
            // The config is stored before the rotation is computed, so the camera faces the new
            // config's focus.
            _CameraConfig = config;
            localCamera.Rotation = UnityEngine.Quaternion.LookRotation(_CameraConfig.CameraFocusPosition - localCamera.Position, UnityEngine.Vector3.up);
            SetDefaultInfo(localCamera);
            _touch_handler.ExecuteSnailCamera();

        }

        /// <summary>
        /// Sets the default, current, custom and logical poses to one value and applies it at once
        /// through UpdateCamera.
        /// </summary>
        public static void SetDefaultInfo(CameraInfo info)
        {
            OriginalInfo = info;
            CurrentInfo = info;
            SetCustomInfo(OriginalInfo);
            _logic_info = info;
            UpdateCamera();
        }

        public static CameraInfo GetDefaultInfo()
        {
            return OriginalInfo;
        }
        public static void SetCustomInfo(CameraInfo info)
        {
            CustomInfo = info;
        }

        public static CameraInfo GetCustomInfo()
        {
            return CustomInfo;
        }
        public static SceneCameraConfig GetConfig()
        {
            return _CameraConfig;
        }
        /// <summary>
        /// Returns the logical pose, which excludes shake, and not CurrentInfo, which includes it.
        /// </summary>
        public static CameraInfo GetCurrentInfo()
        {
            return _logic_info;
        }
        public static void SetHandleScreenRect(Rect screen_rect)
        {
            Debug.Log("设置拖动相机视角的有效触发区域");
            if (_touch_handler != null)
            {
                Debug.Log("设置成功");

                _touch_handler.InitCameraTouchHandler(screen_rect);
            }
        }

        public static void SetHandleActive(bool active)
        {
            if (_touch_handler != null)
            {
                _touch_handler.SetTouchHandlerActive(active);
            }
        }
        /// <summary>
        /// Without a camera this only logs; otherwise it records the pose as CurrentInfo and writes
        /// transform and FOV.
        /// </summary>
        private static void _UpdateCamera(CameraInfo info)
        {
            if (MainCamera == null)
            {
                Develop.LogError("set camera before relocate!");
                return;
            }
            CurrentInfo = info;
            if (MainCamera != null)
            {
                MainCamera.transform.position = info.Position;
                MainCamera.transform.rotation = info.Rotation;
                MainCamera.fieldOfView = info.FOV;
            }
        }

        public static ICameraProcessor Current { get; private set; }
        /// <summary>
        /// A lower CameraPriority value wins, ties go to the newcomer, and negative values are
        /// ignored. With Current at 5, a processor at 3 takes over, and the old one becomes
        /// Previous with priority -1. A processor at 7 is itself set to -1, so its later calls
        /// return at once. Passing Current again changes nothing.
        /// </summary>
        public static void SetProcessor(ICameraProcessor processor)
        {
            if (processor.CameraPriority < 0)
            {
                return;
            }
            if (Current == null)
            {
                Current = processor;
            }
            else if (Current != processor)
            {
                if (processor.CameraPriority <= Current.CameraPriority)
                {
                    Previous = Current;
                    Current = processor;
                    Previous.CameraPriority = -1;
                }
                else
                {
                    processor.CameraPriority = -1;
                }
            }
        }
        /// <summary>
        /// The finishing processor's last pose is kept as the logical pose, so the camera holds
        /// still instead of jumping. Previous is cleared but never promoted to Current.
        /// </summary>
        public static void FinishProcessor(ICameraProcessor processor)
        {
            if (Current == processor)
            {
                _logic_info = Current.CameraInfo;
                Current = null;
            }
            if (Previous == processor)
            {
                Previous = null;
            }
        }

        public static bool Exist(ICameraProcessor processor)
        {
            return (Current == processor || Previous == processor);
        }
        static ICameraProcessor Previous;

        static CameraInfo _logic_info;
        static CameraInfo _show_info;
        public static void Init()
        {
            // The touch handler starts inactive until SetHandleActive turns it on.
            _touch_handler = new CameraTouchHandler();
            _touch_handler.SetTouchHandlerActive(false);
            // UpdateCamera is registered for LateUpdate only in play mode, matching the removal in
            // Release.
            if (Application.isPlaying)
                Main.Add_LateUpdate(UpdateCamera);
            CameraRestoreClipData.LoadCfg();
            CameraParallelClipData.LoadCfg();
            CameraFocusClipData.LoadCfg();
        }


        public static void SetShakeProcessor(ICameraShakeProcessor processor)
        {
            _current_shake_processor = processor;
        }

        /// <summary>
        /// A neutral offset: zero position, identity rotation and zero FOV leave the logical pose
        /// unchanged.
        /// </summary>
        public static CameraInfo DefaultShakeInfo = new CameraInfo
        {
            Position = Vector3.zero,
            Rotation = Quaternion.identity,
            FOV = 0
        };
        static ICameraShakeProcessor _current_shake_processor = null;

        /// <summary>
        /// Same as the parameterless UpdateCamera, except that closeSnail is passed on to the touch
        /// handler.
        /// </summary>
        public static void UpdateCamera(bool closeSnail)
        {
            if (_touch_handler != null) _touch_handler.OnUpdate(closeSnail);
            if (Current != null)
            {
                _logic_info = Current.CameraInfo;
            }
            CameraInfo shake_info = DefaultShakeInfo;
            if (_current_shake_processor != null)
            {
                shake_info = _current_shake_processor.ShakeOffset;
            }
            _show_info.Position = _logic_info.Position + shake_info.Position;
            _show_info.Rotation = _logic_info.Rotation * shake_info.Rotation;
            _show_info.FOV = _logic_info.FOV + shake_info.FOV;
            _UpdateCamera(_show_info);
        }
        public static void UpdateCamera()
        {
            // The touch handler runs before Current's pose is read in the same call.
            if (_touch_handler != null) _touch_handler.OnUpdate();
            if (Current != null)
            {
                _logic_info = Current.CameraInfo;
            }
            CameraInfo shake_info = DefaultShakeInfo;
            if (_current_shake_processor != null)
            {
                shake_info = _current_shake_processor.ShakeOffset;
            }
            // Positions add, the shake rotation is applied in the logical rotation's local frame,
            // and FOVs add, e.g. 45 + 2 = 47.
            _show_info.Position = _logic_info.Position + shake_info.Position;
            _show_info.Rotation = _logic_info.Rotation * shake_info.Rotation;
            _show_info.FOV = _logic_info.FOV + shake_info.FOV;
            _UpdateCamera(_show_info);
        }
        public static void Release()
        {
            if (Application.isPlaying)
                Main.Remove_LateUpdate(UpdateCamera);
        }
    }
}
