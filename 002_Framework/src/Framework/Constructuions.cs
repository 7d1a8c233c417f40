/*
 * Turns taps on the 3D scene into building-click events and keeps the sound system's audio
 * listener on the camera. While enabled with a camera assigned, Update copies the camera's
 * position and rotation to PlayerAudioListener every frame. A click must press and release at
 * exactly the same screen point, away from any UI. The code then raycasts through physics from the
 * camera, raises BuildingClickEvent with the hit GameObject's name, and locks out further clicks
 * for 0.5 s. ConstructionModel only carries level and type integers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Framework
{
    public class Constructuions : MonoBehaviour
    {
        public static event ClickBuilding BuildingClickEvent;
        public delegate void ClickBuilding(string name);

        public  GameObject Gold_Bank;
        public  GameObject AlchemyWorkShop;
        public  GameObject Expeditionary;
        public  GameObject MainBuilding;
        public  GameObject WarCollege;
        public  GameObject Pub;
        public  GameObject Supply_Center;
        public  GameObject Stable;
        public  GameObject City_Wall;
        public  GameObject War_Workshop;
        public  GameObject Inner_Lucky_Spring;
        public GameObject Shop;
        public Camera zhuchengCamera;

        private Vector3 mousepositon;
        /// <summary>
        /// Set only when the component is enabled with a camera assigned, so a missing camera
        /// leaves the listener alone.
        /// </summary>
        private bool updateAudioListener;
        private bool canClick = true;

        void OnEnable()
        {
            // Resets the lockout in case the 0.5 s coroutine did not finish before the component
            // was last disabled.
            canClick = true;
            if (zhuchengCamera != null)
            {
                updateAudioListener = true;
            }
        }

        void OnDisable()
        {
            updateAudioListener = false;
        }

        void Update()
        {
            if (updateAudioListener)
            {
                if (GlobalClient.SoundSystem != null)
                {
                    GlobalClient.SoundSystem.PlayerAudioListener.transform.position = 
                        this.zhuchengCamera.transform.position;
                    GlobalClient.SoundSystem.PlayerAudioListener.transform.rotation = 
                        this.zhuchengCamera.transform.rotation;
                }
                else
                {
                    Debug.LogWarning("Wwise: 无法获取GlobalClient.SoundSystem!");
                }
            }
            // During the lockout, presses are not recorded either.
            if (!canClick) return;
            if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
            {
                mousepositon = Input.mousePosition;
            }
            // Exact equality means any pointer movement between press and release, such as a
            // camera drag, cancels the click; the UI check uses the press position.
            if (Input.GetMouseButtonUp(0))
            {
                if (IsPointerOverGameObject(mousepositon))
                {
                    return;
                }
                Vector3 mouseup = Input.mousePosition;

                if (mouseup == mousepositon)
                {
                    if (zhuchengCamera != null)
                    {
                        Ray ray = zhuchengCamera.ScreenPointToRay(Input.mousePosition);
                        RaycastHit m_RaycastHit;
                        if (Physics.Raycast(ray, out m_RaycastHit))
                        {
                            if (BuildingClickEvent != null)
                                BuildingClickEvent(m_RaycastHit.collider.gameObject.name);
                        }
                    }
                    // The lockout starts after every stationary click, whether or not the raycast
                    // hit anything.
                    StartCoroutine(wait(0.5f));
                }
            }
        }


        public bool IsPointerOverGameObject(Vector2 screenPosition)
        {
            //实例化点击事件
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            //将点击位置的屏幕坐标赋值给点击事件
            eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);

            List<RaycastResult> results = new List<RaycastResult>();
            //向点击处发射射线
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

            bool iscollider = results.Count > 0;

            return iscollider;
        }


        IEnumerator wait(float s)
        {
            canClick = false;
            yield return new WaitForSeconds(s);
            canClick = true;
        }
    }

    public class ConstructionModel : MonoBehaviour
    {
        public int level = 0;
        public int type = 0;
    }
}
