/*
 * Implements ICameraProcessor with a replaceable camera pose and a priority fixed by the
 * constructor. The CameraPriority setter discards any value.
 */
using UnityEngine;
namespace Framework.Take
{
    public class SnailCameraProcessor : ICameraProcessor
    {
        private readonly int _priority;
        public SnailCameraProcessor(int priority, CameraInfo info)
        {
            _priority = priority;
            CameraInfo = info;
        }
        public CameraInfo CameraInfo { get; set; }
        public int CameraPriority
        {
            get
            {
                return _priority;
            }
            set { }
        }

    }
}
