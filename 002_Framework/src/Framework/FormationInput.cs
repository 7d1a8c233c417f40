/*
 * Turns touch input from a TouchInputController, which Init attaches to the camera object, into
 * formation events. Taps and finger-downs are raycast against layers 8 and 12 and reported with
 * the hit object's FormationItemBehave, and drags become points on the ground plane. A drag is
 * tracked only when the finger went down on a layer-8 object: OnFingerDown sets _finger_down_role
 * and records the hit point, OnDragUpdate and OnDragStop read them, and finger-up or drag-stop
 * clears the flag. Init must run first, since every handler relies on _camera.
 */
using System;
using SyvoTra;
using UnityEngine;

namespace Framework
{
    public class FormationInput : MonoBehaviour
    {
        /// <summary>
        /// The int is 1 for a layer-8 hit, 2 for layer 12 and 3 for no hit with a null item; the
        /// item is also null when the hit object lacks FormationItemBehave.
        /// </summary>
        public Action<int, FormationItemBehave> OnInputClickEvent;
        public Action<FormationItemBehave> OnFingerDownEvent;
        public Action<Vector3, Vector3> OnDragUpdateEvent;
        public Action<Vector3> OnDragStartEvent;
        public Action<Vector3> OnDragStopEvent;
        private TouchInputController touch_input_controller;
        private Camera _camera;
        private bool _finger_down_role;
        private Vector3 _click_pos = Vector3.zero;

        public void Init(GameObject camera_gameobject)
        {
            if (camera_gameobject == null)
            {
                return;
            }

            _camera = camera_gameobject.GetComponent<Camera>();

            touch_input_controller = camera_gameobject.AddComponent<TouchInputController>();
            touch_input_controller.IgnoreUI = true;
            touch_input_controller.OnInputClick += OnInputClick;
            touch_input_controller.OnFingerDown += OnFingerDown;
            touch_input_controller.OnFingerUp += OnFingerUp;
            touch_input_controller.OnDragStart += OnDragStart;
            touch_input_controller.OnDragUpdate += OnDragUpdate;
            touch_input_controller.OnDragStop += OnDragStop;
        }

        private void OnInputClick(Vector3 clickPosition, bool isDoubleClick)
        {
            RaycastHit hit;

            // Rescales screen coordinates into the camera's scaled pixel space; with a
            // 1920-pixel-wide screen and a 960-pixel scaled camera, x = 1000 becomes 500.
            float x = clickPosition.x * (_camera.scaledPixelWidth / (float)Screen.width);
            float y = clickPosition.y * (_camera.scaledPixelHeight / (float)Screen.height);

            clickPosition = new Vector3(x, y);

            // Layer 8 is tested first, so an object on layer 8 wins over one on layer 12 along the
            // same ray; both rays reach 1000 units.
            if (_camera != null && Physics.Raycast(_camera.ScreenPointToRay(clickPosition), out hit, 1000, 1 << 8))
            {
                Debug.DrawLine(_camera.ScreenToWorldPoint(clickPosition), _camera.ScreenPointToRay(clickPosition).direction * 1000, Color.red);

                if (OnInputClickEvent != null)
                {
                    OnInputClickEvent(1, hit.collider.gameObject.GetComponent<FormationItemBehave>());
                }
            }
            else if (Physics.Raycast(_camera.ScreenPointToRay(clickPosition), out hit, 1000, 1 << 12))
            {
                if (OnInputClickEvent != null)
                {
                    OnInputClickEvent(2, hit.collider.gameObject.GetComponent<FormationItemBehave>());
                }
            }
            else
            {
                if (OnInputClickEvent != null)
                {
                    OnInputClickEvent(3, null);
                }
            }
        }

        private void OnFingerDown(Vector3 pos)
        {
            RaycastHit hit;
            float x = pos.x * (_camera.scaledPixelWidth / (float)Screen.width);
            float y = pos.y * (_camera.scaledPixelHeight / (float)Screen.height);
            pos = new Vector3(x, y);
            Debug.DrawLine(_camera.ScreenToWorldPoint(pos), _camera.ScreenPointToRay(pos).direction * 1000, Color.red);
            if (_camera != null && Physics.Raycast(_camera.ScreenPointToRay(pos), out hit, 1000, 1 << 8))
            {
                _finger_down_role = true;
                // This hit height becomes click_height in _FixPoint while dragging.
                _click_pos = hit.point;
                if (OnFingerDownEvent != null)
                {
                    OnFingerDownEvent(hit.collider.gameObject.GetComponent<FormationItemBehave>());
                }
            }
        }

        private void OnFingerUp()
        {
            _finger_down_role = false;
        }

        private void OnDragStart(Vector3 pos)
        {
            if (OnDragStartEvent != null)
            {
                // Passes the raw position, unscaled and whether or not the finger went down on an
                // object.
                OnDragStartEvent(pos);
            }
        }

        private void OnDragUpdate(Vector3 dragPosStart, Vector3 dragPosCurrent, Vector3 correctionOffset)
        {
            if (_finger_down_role)
            {
                float x = dragPosCurrent.x * (_camera.scaledPixelWidth / (float)Screen.width);
                float y = dragPosCurrent.y * (_camera.scaledPixelHeight / (float)Screen.height);
                dragPosCurrent = new Vector3(x, y);
                float camera_height = _camera.gameObject.transform.position.y;
                Vector3 camera_pos = _camera.gameObject.transform.position;
                Vector3 ray_direction = _camera.ScreenPointToRay(dragPosCurrent).direction.normalized;
                // Intersects the camera ray with the plane y = 0, using the point below the camera
                // as the plane's point.
                Vector3 camera_plan_ray_point = _CalPoint(Vector3.down, new Vector3(camera_pos.x, 0, camera_pos.z), ray_direction, camera_pos);
                if (OnDragUpdateEvent != null)
                {
                    OnDragUpdateEvent(dragPosCurrent, _FixPoint(camera_plan_ray_point, new Vector3(camera_pos.x, 0, camera_pos.z), _click_pos.y, camera_height));
                }
            }
        }

        private Vector3 _FixPoint(Vector3 pos, Vector3 camera_paln_pos, float click_height, float camera_height)
        {
            // Slides the ground hit toward the point below the camera by
            // click_height/camera_height, landing where the ray crosses the grabbed object's
            // height, dropped to y = 0; camera at (0,10,0), ground hit (4,0,0) and click height 2
            // give x = 4 - 0.2 * 4 = 3.2.
            float x = pos.x - (click_height / camera_height) * (pos.x - camera_paln_pos.x);
            float z = pos.z - (click_height / camera_height) * (pos.z - camera_paln_pos.z);
            return new Vector3(x, 0, z);
        }

        private Vector3 _CalPoint(
        Vector3 plan_normal,
 Vector3 plan_point,
  Vector3 ray_direction,
   Vector3 ray_point)
        {
            Vector3 inter_point = Vector3.zero;

            float A = plan_normal.x;
            float B = plan_normal.y;
            float C = plan_normal.z;
            //点在平面上的任意坐标（大概中心点）
            float x1 = plan_point.x;
            float y1 = plan_point.y;
            float z1 = plan_point.z;
            //射线的向量
            float x2 = ray_direction.x;
            float y2 = ray_direction.y;
            float z2 = ray_direction.z;
            //射线的点
            float x0 = ray_point.x;
            float y0 = ray_point.y;
            float z0 = ray_point.z;

            float t;
            // m is the dot product of plane normal and ray direction; when it is zero the ray runs
            // parallel to the plane and the method returns Vector3.zero.
            float m = x2 * A + y2 * B + z2 * C;
            if (m != 0)
            {
                // With normal (0,-1,0), plane point (0,0,0) and a ray from (0,10,0) along
                // (0.6,-0.8,0), m = 0.8, t = 10 / 0.8 = 12.5 and the point is (7.5,0,0); a
                // negative t puts the point behind the ray's start.
                t = ((x1 - x0) * A + (y1 - y0) * B + (z1 - z0) * C) / m;
                inter_point = new Vector3(x0 + x2 * t, y0 + y2 * t, z0 + z2 * t);
            }
            return inter_point;
        }

            private void OnDragStop(Vector3 dragStopPos, Vector3 dragFinalMomentum)
        {
            if (_finger_down_role && OnDragStopEvent != null)
            {
                // Stop is reported only for drags that began on a layer-8 object, and the flag is
                // cleared either way.
                OnDragStopEvent(dragStopPos);
            }
            _finger_down_role = false;
        }
    }
}
