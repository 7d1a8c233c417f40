/*
 * Runs outland camera behaviour whose per-frame work comes from delegates that other code assigns.
 * Enabling the component fires OnResetCallBack. Each LateUpdate fires OnUpdateCallBack and then
 * asks OnCameraFollow for a follow position, so both run after every script's Update that frame.
 * The touch helpers read Unity's Input directly. ScaleCamera turns the change in spacing between
 * two fingers into a height clamped between minDistance and maxDistance. The index lookups return
 * sentinel values instead of failing when a touch is missing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using System;
using System.Collections.Generic;

using JetBrains.Annotations;

using DG.Tweening;




namespace Framework
{
    public class OutLandCameraController : MonoBehaviour
    {
        /// <summary>
        /// The field initializers below read this when an instance is created, so with 8 the range
        /// is 6.4 to 9.6, and later changes only reach controllers created afterwards.
        /// </summary>
        public static float DefaultHeight = 8;
        public Plane plane = new Plane(Vector3.up, Vector3.zero);

        // 摄像机可视高度
        public float maxDistance = DefaultHeight * 1.2F;
        // 摄像机最近距离
        public float minDistance = DefaultHeight * 0.8F;

        private float height = DefaultHeight;
        private Vector2 input;
        // 手指头数
        private bool m_IsSingleFinger = true;
        private float scaleFactor = 1;
        private Vector2 lastSingleTouchPosition;
        private Vector2 oldPosition1;
        private Vector2 oldPosition2;
        public bool useMouse = true;
        private Dictionary<int, bool> begin_touch_on_ui = new Dictionary<int, bool>();
        public object Data = new object();
        public Action OnInitializeCallBack;
        public Action OnUpdateCallBack;
        public Action OnResetCallBack;
        public Action<OutLandCameraController> OnSetControllerCallBack;
        public CameraFollowFunction OnCameraFollow;
        private static int _ray_cast_mask = 0;
        private static RaycastHit hitInfo;
        private static Vector3 last_hit_point = Vector3.zero;
        private static float _last_pathfind_time = 0.0f;
        private const float min_pathfind_time_gap = 0.5f;
        private const float min_pathfind_distance_gap = 0.5f;
        /// <summary>
        /// In radians, about 30 degrees.
        /// </summary>
        private float follow_angel = 0.5235988f;
        private Vector3 _temp_pos = Vector3.zero;

        private Vector2 chunk_size = new Vector2(0.0f, 0.0f);
        private Vector2 touch_pos;

        private bool CheckTouchPointer()
        {
            if (Input.touchCount > 0)
            {
                for (int i = 0; i < Input.touchCount; ++ i)
                {
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId))
                    {
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        {
                            
                        }
                    }
                }
            }

            return false;
        }

        private void OnEnable()
        {
            if (OnResetCallBack != null)
            {
                OnResetCallBack();   
            }            
        }

        /// <summary>
        /// CameraFollow passes its _temp_pos field as pos and checks the bool result to tell
        /// whether a position was written.
        /// </summary>
        public delegate bool CameraFollowFunction(out Vector3 pos);
        private void LateUpdate()
        {
            if (OnUpdateCallBack != null)
            {
                OnUpdateCallBack();
            }

            CameraFollow();
        }

        private void CameraFollow()
        {
            if (OnCameraFollow != null && OnCameraFollow(out _temp_pos))
            {

            }
        }


        /// <summary>
        /// Needs at least two touches, because GetTouch(1) fails otherwise, and compares against
        /// the positions stored by the previous call. Spreading the fingers lowers height: spacing
        /// going from 100 to 150 px, with scaleFactor 1 and deltaTime 0.02, lowers it by 1 before
        /// clamping.
        /// </summary>
        private void ScaleCamera()
        {
            Vector2 tempPosition1 = Input.GetTouch(0).position;
            Vector2 tempPosition2 = Input.GetTouch(1).position;
            var currentDistance = Vector3.Distance(tempPosition1, tempPosition2);
            var oldDistance = Vector3.Distance(oldPosition1, oldPosition2);
            height -= (currentDistance - oldDistance) * scaleFactor * Time.deltaTime;
            height = Mathf.Clamp(height, minDistance, maxDistance);

            oldPosition1 = tempPosition1;
            oldPosition2 = tempPosition2;
        }

        Vector2 GetTouchPos(int index)
        {
            // float.MaxValue in both axes marks an absent touch, since any real screen position is
            // smaller.
            touch_pos.x = float.MaxValue;
            touch_pos.y = float.MaxValue;

            if (Input.touchCount > index && index >= 0)
            {
                touch_pos = Input.touches[index].position;
            }

            return touch_pos;
        }
        
        // 拿到某一个触摸点的状态
        TouchPhase GetTouchPase(int index)
        {
            // An out-of-range index yields Canceled, so callers cannot tell a missing touch from a
            // genuinely cancelled one.
            if (Input.touchCount > index && index >= 0)
            {
                return Input.touches[index].phase;
            }
            return TouchPhase.Canceled;
        }
    }
}
