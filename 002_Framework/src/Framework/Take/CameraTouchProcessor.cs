/*
 * Holds a fixed priority and camera info, reports full blend weight, and links a next processor.
 */
using Norribex;

namespace Framework.Take
{
    public class CameraTouchProcessor : ICameraProcessor
    {
        private readonly int _priority;
        public CameraTouchProcessor(int priority, CameraInfo info)
        {
            _priority = priority;
            CameraInfo = info;
        }

        /// <summary>
        /// The setter discards its value, so priority stays as constructed.
        /// </summary>
        public int CameraPriority { get { return _priority; } set {} }
        public CameraInfo CameraInfo { get; set; }

        public float BlendValue { get { return 1; } }

        public ICameraProcessor Next { get; set; }
    }
}
