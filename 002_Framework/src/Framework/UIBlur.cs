/*
 * Keeps at most one instance of a blur prefab, loaded from Resources, parented under a given UI
 * object. AddBlur destroys any earlier instance before creating the new one, and ClearBlur removes
 * it.
 */
using System;
using UnityEngine;

namespace Framework{

    public static class UIBlur {

        /// <summary>
        /// Loaded once, when the class is first used.
        /// </summary>
        private static UnityEngine.Object uiGrabBlurPrefab = Resources.Load("UI_prefab/UIGrabBlur");
        private static UnityEngine.Object rawImagePrefab = Resources.Load("UI_prefab/RawImage");

        private static GameObject uiGrabBlur = null;
        private static GameObject rawImage;

        public static void ClearBlur()
        {
            if(uiGrabBlur != null)
            {
                UnityEngine.Object.Destroy(uiGrabBlur);
                uiGrabBlur = null;
            }
        }

        public static void AddBlur(GameObject ui,Action callback=null)
        {
            if(ui == null)
            {
                return;
            }

            UIBlur.ClearBlur();

            uiGrabBlur = UnityEngine.Object.Instantiate(uiGrabBlurPrefab,ui.gameObject.transform) as GameObject;
            // As the first sibling it is drawn before, and so behind, the UI object's other
            // children.
            uiGrabBlur.transform.SetAsFirstSibling();

            // The callback runs synchronously, after the blur object exists.
            if(callback !=null) callback();
        }
    }
}
