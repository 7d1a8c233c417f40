using UnityEngine;

namespace Framework
{
    /// <summary>
    /// World-input drags for EnhanceScrollView: a press on an object in the mask, seen from the
    /// target camera, starts a drag; the mouse moves and the release are sent to that object's
    /// DragEnhanceView.
    /// </summary>
    public class EnhanceScrollViewDragController : MonoBehaviour
    {
        private Camera _target_camera;
        private int _layer_mask;
        private GameObject _drag_target;
        private Vector3 _last_position;

        public void SetTargetCameraAndMask(Camera camera, int mask)
        {
            _target_camera = camera;
            _layer_mask = mask;
        }

        void Update()
        {
            if (_target_camera == null)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;
                Ray ray = _target_camera.ScreenPointToRay(Input.mousePosition);
                _drag_target = Physics.Raycast(ray, out hit, Mathf.Infinity, _layer_mask) ? hit.collider.gameObject : null;
                _last_position = Input.mousePosition;
            }
            else if (_drag_target != null && Input.GetMouseButton(0))
            {
                Vector3 delta = Input.mousePosition - _last_position;
                _last_position = Input.mousePosition;
                _drag_target.SendMessage("_OnEnhanceViewDrag", new Vector2(delta.x, delta.y), SendMessageOptions.DontRequireReceiver);
            }
            else if (_drag_target != null && Input.GetMouseButtonUp(0))
            {
                _drag_target.SendMessage("_OnEnhaneViewDragEnd", SendMessageOptions.DontRequireReceiver);
                _drag_target = null;
            }
        }
    }
}
