/*
 * Each frame points this object the way m_Camera looks, with the camera's up, keeping it
 * screen-aligned.
 */
using UnityEngine;
namespace Framework
{
    public class CameraFacingBillboard : MonoBehaviour {
        public Camera m_Camera;
        void Update() {
            transform.LookAt(transform.position + m_Camera.transform.rotation *
               Vector3.forward, m_Camera.transform.rotation * Vector3.up);
        }
    }
}
