/*
 * Drives a city camera object and UI objects with iTween. SwitchCameraPosition tweens the camera
 * to a target transform's world position and angles, and SaveCameraPosition captures the current
 * pose so ResetCameraPosition can tween back to it. MoveInnerCityUI tweens a UI object in local
 * space. Each of these three methods names a private handler as its iTween completion callback,
 * sent to completeObject, and those handlers raise the matching static events, so one subscriber
 * hears every instance's completions. SaveCameraPosition must run before ResetCameraPosition, or
 * the reset aims at the zero vector.
 */
using System.Collections;
using UnityEngine;

namespace Framework
{
    /*主城镜头移动以及拥镜头做*，不做规定移动幅度*/
    public class CameraMove : MonoBehaviour
    {

        /*建筑物相对位置*/
        public Transform goldBank;
        public Transform alchemyWorkShop;
        public Transform expeditionary;
        public Transform mainBuilding;
        public Transform warCollege;
        public Transform pub;
        public Transform supplyCenter;
        public Transform stable;
        public Transform cityWall;
        public Transform warWorkShop;
        public Transform innerLuckySpring;
        public Transform shop;
        /*移动对象*/
        public GameObject zhuchengCamera;

        /// <summary>
        /// World position captured by SaveCameraPosition and used as the target of
        /// ResetCameraPosition; it stays at the zero vector until the first save.
        /// </summary>
        private Vector3 startPosition;

        private Vector3 startRotation;

        /// <summary>
        /// Easing shared by the move and the rotation in SwitchCameraPosition, so both tweens
        /// follow the same curve.
        /// </summary>
        public iTween.EaseType objMoveType = iTween.EaseType.easeInCubic;

        public iTween.EaseType uiMoveType = iTween.EaseType.easeInOutCirc;

        /// <summary>
        /// Object that iTween calls back by method name when a tween finishes; the events fire only
        /// if it carries a component answering CameraMoveComplete, OnComplete or MoveUIOnComplete,
        /// as this class does.
        /// </summary>
        public GameObject completeObject;

        public delegate void MoveCameraEndDelegate();

        public delegate void MoveUIEndDelegate();

        public delegate void ResetCameraPositionDelegate();

    /// <summary>
    /// 还原镜头回调
    /// </summary>
    public static event ResetCameraPositionDelegate ResetPositionEvent;

        /// <summary>
        /// 移动镜头回调
        /// </summary>
        public static event MoveCameraEndDelegate MoveCameraEndEvent;


        /// <summary>
        /// 移动UI回调
        /// </summary>
        public static event MoveUIEndDelegate MoveUIEndEvent;

        void Update()
        {
        }

        /// <summary>
        /// 移动摄像机
        /// </summary>
        /// <param name="tr">位置</param>
        /// <param name="moveTime">移动需要的时间</param>
        /// <param name="rotateTime">转到需要的时间</param>
        public void SwitchCameraPosition(Transform tr, float moveTime, float rotateTime)
        {
            if (zhuchengCamera != null && tr != null)
            {
                //移动位置
                Hashtable ht = new Hashtable();
                ht.Add("time", moveTime);
                ht.Add("position", tr.position);
                // Only the move tween carries the completion callback, so when rotateTime is
                // longer than moveTime, MoveCameraEndEvent fires while the camera is still
                // turning.
                ht.Add("oncomplete", "CameraMoveComplete");
                ht.Add("onCompleteTarget", completeObject);
                ht.Add("easetype", objMoveType);
                iTween.MoveTo(zhuchengCamera, ht);

                //旋转镜头
                Hashtable ht1 = new Hashtable();
                ht1.Add("islocal", false);
                ht1.Add("rotation", tr.eulerAngles);
                ht1.Add("time", rotateTime);
                ht1.Add("easetype", objMoveType);
                iTween.RotateTo(zhuchengCamera, ht1);
            }
        }

        public void SaveCameraPosition()
        {
            // Reads zhuchengCamera directly, so it must be assigned before this call; each call
            // overwrites the saved pose.
            startPosition = zhuchengCamera.transform.position;
            startRotation = zhuchengCamera.transform.eulerAngles;
        }
        /// <summary>
        //还原镜头位置
        /// </summary>
        public void ResetCameraPosition(float moveTime, float rotateTime)
        {
            if (zhuchengCamera != null)
            {
                //移动位置
                Hashtable ht = new Hashtable();
                ht.Add("time", moveTime);
                ht.Add("position", startPosition);
                // Completion goes to OnComplete, which raises ResetPositionEvent instead of
                // MoveCameraEndEvent, so listeners can tell a return from a forward move.
                ht.Add("oncomplete", "OnComplete");
                ht.Add("onCompleteTarget", completeObject);
                iTween.MoveTo(zhuchengCamera, ht);

                //旋转镜头
                Hashtable ht1 = new Hashtable();
                ht1.Add("islocal", false);
                ht1.Add("rotation", startRotation);
                ht1.Add("time", rotateTime);
                iTween.RotateTo(zhuchengCamera, ht1);
            }
        }

        private void OnComplete()
        {
            if (ResetPositionEvent != null)
            {
                ResetPositionEvent();
            }
        }

        private void CameraMoveComplete()
        {
            if (MoveCameraEndEvent != null)
            {
                MoveCameraEndEvent();
            }
        }

        IEnumerator TestUI(GameObject UIObj, Vector3 position, float moveTime, float dalyTime)
        {
            // Starts the tween only after the current frame ends; this variant sets no easing and
            // no completion callback, so it raises no event.
            yield return new WaitForEndOfFrame();
            if (UIObj != null)
            {
                //移动位置
                Hashtable ht = new Hashtable();
                ht.Add("time", moveTime);
                ht.Add("delay", dalyTime);
                ht.Add("position", position);
                ht.Add("islocal", true);
                iTween.MoveTo(UIObj, ht);
            }
        }
        /// <summary>
        /// 用itween移动UI
        /// </summary>
        /// <param name="UIObj">移动对象</param>
        /// <param name="position">位置</param>
        /// <param name="moveTime">移动时间</param>
        /// <param name="dalyTime">停留</param>
        public void MoveInnerCityUI(GameObject UIObj, Vector3 position, float moveTime, float dalyTime)
        {
            if (UIObj != null)
            {
                //移动位置
                Hashtable ht = new Hashtable();
                ht.Add("time", moveTime);
                ht.Add("delay", dalyTime);
                ht.Add("position", position);
                // Position is local, so it is relative to the UI object's parent; dalyTime delays
                // the start of the tween rather than holding the object at the end.
                ht.Add("islocal", true);
                ht.Add("easetype", uiMoveType);
                ht.Add("oncomplete", "MoveUIOnComplete");
                ht.Add("onCompleteTarget", completeObject);
                iTween.MoveTo(UIObj, ht);
            }
        }

        private void MoveUIOnComplete()
        {
            if (MoveUIEndEvent != null)
            {
                MoveUIEndEvent();
            }
        }
    }
}
