/*
 * Tracks the camera a take plays through and falls back to the scene's main camera when none was
 * set. Assigning one also records its parent as CameraRoot, which stays null until then.
 */
using UnityEngine;

namespace Framework.Take
{
    public class TakePlayCamera
    {
        // 播放时的相机位置
        private Camera _take_camera;

        public Transform CameraRoot { get; private set; }

        public Camera TakeCamera
        {
            get
            {
                if (_take_camera == null)
                {
                    _take_camera = Camera.main;
                }
                return _take_camera;
            }
            set
            {
                _take_camera = value;
                CameraRoot = _take_camera.transform.parent;
            }
        }
    }
}
