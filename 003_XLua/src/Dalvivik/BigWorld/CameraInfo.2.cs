/*
 * Plain data holder for camera settings: an integer faction and four float camera values, with no
 * behavior of its own.
 */
using ProtoBuf;
using Dalvivik.BigWorld;

namespace Dalvivik.BigWorld
{
    public class CameraInfo
    {
        public int Faction;
        public float HAngle;
        public float VAngle;
        public float Distance;
        public float FOV;
    }
}
