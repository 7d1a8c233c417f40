/*
 * Event point that reports the area it blocks to static add and remove callbacks and builds its
 * click collider from table data. AddConnection reports a block and remembers its type and radius,
 * so that disabling the component reports the matching removal.
 */
using System;
using UnityEngine;

namespace Framework
{
    public class TriggerEventPoint : BaseEventPoint
    {
        public static Action<Vector3, bool, int> OnAddBlocksCallBack;
        public static Action<Vector3, bool, int> OnRemoveBlocksCallBack;

        public Quaternion begin_quaternion;

        /// <summary>
        /// OnDisable reports these defaults, false and 1, if AddConnection never ran.
        /// </summary>
        private bool is_trigger_type;
        private int radius = 1;

        private void OnDisable()
        {
            _resumeConnection();
        }

        private void _resumeConnection()
        {
            // Uses the position at disable time, so moving the object after AddConnection reports
            // a different point from the one that was added.
            OnRemoveBlocksCallBack?.Invoke(transform.position, is_trigger_type, radius);
        }
        
        // 连接阻塞
        public void AddConnection(bool istriggertype, int radius_s)
        {
            OnAddBlocksCallBack?.Invoke(transform.position, istriggertype, radius_s);

            radius = radius_s;
            is_trigger_type = istriggertype;
        }

        public override void CheckCollider(GameObject obj, OuterCityBaseItem item,
            OuterCityChanceData table_data, bool is_trigger_type)
        {
            var colliders = GetComponents<SphereCollider>();
            if (colliders != null && colliders.Length > 0)
            {
                click_collider = colliders[0];
            }

            if (click_collider == null)
            {
                click_collider = AddSphereCollider(gameObject);
            }

            //附近的事件点，需要用事件点触发  OUTER_CITY_MODEL_BOSS
            click_collider.isTrigger = is_trigger_type; // true 触发器, false碰撞器
            //事件点的触发半径大小  OUTER_CITY_MODEL_BOSS
            click_collider.radius = table_data.HexRadius / (Mathf.Approximately(table_data.Scale, 0)
                ? 1 : table_data.Scale / 10000.0f);
        }

        protected SphereCollider AddSphereCollider(GameObject obj)
        {
            // Returns null for a null object; the new collider is centred one unit up in local
            // space.
            if (obj == null)
            {
                return null;
            }
            
            var collider = obj.AddComponent<SphereCollider>();
            collider.center = Vector3.up;
            return collider;
        }
    }
}
