/*
 * Exposes a scene root and a camera, and reports its lifecycle through static callbacks. Awake
 * hands the instance to OnAwakeCallBack, and OnDestroy first deactivates the root and then fires
 * OnDestroyCallBack. OnActive and OnDeactive toggle the GameObject of root_parent and do nothing
 * while it is unassigned.
 */
using System;

using JetBrains.Annotations;

using UnityEngine;
using UnityEngine.UI;

using Random = System.Random;


namespace Framework
{
    public class OutLandDirector : MonoBehaviour
    {
        public GameObject AddCollierMeshs;
        /// <summary>
        /// Static, so one handler serves every director instance.
        /// </summary>
        public static Action<OutLandDirector> OnAwakeCallBack;
        public static Action OnDestroyCallBack;


        public Transform MRoot
        {
            get { return root_parent; }
        }
        
        public Transform MCamera
        {
            get { return Camera; }
        }

        [SerializeField] protected Transform root_parent;
        [SerializeField] protected Transform Camera;

        #region 初始化
        
        private void Awake()
        {
            if (OnAwakeCallBack != null)
            {
                OnAwakeCallBack(this);
            }
        }

        
        // Use this for initialization
        void Start()
        {
        
        }

        private void OnDestroy()
        {
            // Runs before the callback so a listener already sees the root inactive.
            OnDeactive();
            if (OnDestroyCallBack != null)
            {
                OnDestroyCallBack();
            }
        }

        #endregion

        #region 具体功能

        public void OnDeactive()
        {
            if (root_parent != null)
            {
                SetActive(root_parent.gameObject, false);
            }
        }


        public void OnActive()
        {
            if (root_parent != null)
            {
                SetActive(root_parent.gameObject, true);
            }
        }


        #endregion


        /// <summary>
        /// go must not be null. SetActive is called only when the object's own flag differs, and
        /// that check ignores whether its parents are active.
        /// </summary>
        public static void SetActive([NotNull] GameObject go, bool is_active)
        {
            if (go.activeSelf != is_active)
            {
                go.SetActive(is_active);
            }
        }
        
    }
}
