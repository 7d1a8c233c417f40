/*
 * Base component for a clickable map point. Its virtual hooks forward to public callback fields
 * that other code assigns, so behaviour can be supplied from outside without subclassing. It also
 * places the object on the ground plane from integer coordinates and caches lookups of named child
 * transforms. Subclasses override CheckCollider to build their colliders in the protected collider
 * fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public class BaseEventPoint : MonoBehaviour
    {
        /// <summary>
        /// Not serialized by Unity, so these values exist only at runtime and start at their
        /// defaults on each instance.
        /// </summary>
        [NonSerialized]
        public bool IsNet = false;
        [NonSerialized]
        public object Data = null;

        public delegate bool TriggerClickEventDelegate();

        #region 回调

        public TriggerClickEventDelegate OnTriggerClickEventCallBack;
        public System.Action OnToastUICallBack;
        public System.Action OnOnHideToastUICallBack;
        public System.Action<int, int> OnSetPositionCallBack;
        public System.Action<ulong> OnSetUidCallBack;

        #endregion

        protected SphereCollider click_collider;
        protected SphereCollider trigger_collider;
        
        public static string UNIT_NAME_PATH = "DungeonResource/Resource/DungeonUnitName.prefab";
        
        private Vector3 _pos_c;

        private Dictionary<int, Transform> _dic_points = new Dictionary<int, Transform>();

        protected virtual void OnEnable()
        {

        }

        public void CreateAttach()
        {
            
        }

        public void SetName(string node_name)
        {
            
        }

        public virtual bool TriggerClickEvent()
        {
            // With no click callback assigned the result is false; otherwise the callback's result
            // decides.
            return OnTriggerClickEventCallBack?.Invoke() ?? false;
        }

        public virtual void OnToastUI()
        {
            OnToastUICallBack?.Invoke();
        }

        public virtual void OnHideToastUI()
        {
            OnOnHideToastUICallBack?.Invoke();
        }


        /// <summary>
        /// A cache hit counts only for a non-null entry, so a null result is searched again on the
        /// next call. A destroyed Unity object also compares equal to null, so it is searched again
        /// too. Only point 4 has a lookup, the child named Blood-P; any other number is cached as
        /// null and returns null.
        /// </summary>
        public Transform GetPoint(int point = 4, bool can_null = false)
        {
            Transform tmp = null;
            if (_dic_points.TryGetValue(point, out tmp) == true)
            {
                if (tmp != null)
                    return _dic_points[point];
            }

            switch (point)
            {
                case 4:
                    tmp = transform.Find("Blood-P");
                    break;
            }
            _dic_points[point] = tmp;
            return tmp;
        }


        //设置3d左标位置
        public virtual void SetPostion(int x, int y)
        {
            OnSetPositionCallBack?.Invoke(x, y);

            // Coordinates are hundredths of a world unit on the XZ plane at height zero, e.g.
            // (250, -100) becomes (2.5, 0, -1). The callback runs before the transform moves.
            _pos_c = Vector3.zero;
            _pos_c.x = x / 100.0f;
            _pos_c.z = y / 100.0f;
            transform.position = _pos_c;
        }

        public virtual void OnSetUid(ulong uid)
        {
            OnSetUidCallBack?.Invoke(uid);
        }

        /// <summary>
        /// 添加触发器
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="item"></param>
        /// <param name="table_data"></param>
        /// <param name="is_trigger_type">是否是光圈类型</param>
        public virtual void CheckCollider(GameObject obj, OuterCityBaseItem item,
            OuterCityChanceData table_data, bool is_trigger_type)
        {
            
        }
    }
}
