/*
 * Lets a UI graphic accept raycasts only where a static callback approves the screen point; with
 * no callback set it accepts none.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Framework
{
    /// <summary>
    /// 新手穿透的处理脚本
    /// </summary>
    public class UINoviceTouchIgnore : MonoBehaviour, ICanvasRaycastFilter
    {
        /// <summary>
        /// Shared by every instance; the camera is not passed to it.
        /// </summary>
        public static Func<Vector2, bool> IsNoviceRaycastValid;

        public bool IsRaycastLocationValid(Vector2 screen_point, Camera event_camera)
        {
            bool ret = false;
            if (IsNoviceRaycastValid != null)
            {
                ret = IsNoviceRaycastValid(screen_point);
            }
            return ret;
        }
    }
}
