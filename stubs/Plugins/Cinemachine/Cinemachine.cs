// Stand-in for Cinemachine (Unity package): virtual cameras keep their targets; no camera is driven.
using UnityEngine;

namespace Cinemachine
{
    public sealed class CinemachineCore
    {
        public static void InitializeModule()
        {
        }
    }

    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public abstract Transform LookAt { get; set; }

        public abstract Transform Follow { get; set; }
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public Transform m_LookAt;
        public Transform m_Follow;

        public override Transform LookAt
        {
            get { return m_LookAt; }
            set { m_LookAt = value; }
        }

        public override Transform Follow
        {
            get { return m_Follow; }
            set { m_Follow = value; }
        }
    }
}
