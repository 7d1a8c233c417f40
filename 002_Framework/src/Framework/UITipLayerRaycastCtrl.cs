/*
 * Lets a globally assigned delegate decide, per screen point, whether this object's UI graphic
 * receives raycasts. With no delegate set, every point is rejected, so clicks pass through.
 */
using System;
using UnityEngine;

namespace Framework
{
    //层遮挡触发
    public class UITipLayerRaycastCtrl : MonoBehaviour, ICanvasRaycastFilter
    {
        //静态检测函数
        public static Func<Vector2, bool> OnClickTopLayerRaycastController = null;

        public bool IsRaycastLocationValid(Vector2 screen_point, Camera event_camera)
        {
            bool ret_value = false;
            //判断是否存在函数列表
            if (OnClickTopLayerRaycastController != null)
            {
                //触发检测
                ret_value = OnClickTopLayerRaycastController(screen_point);
            }
            return ret_value;
        }
    }

}
