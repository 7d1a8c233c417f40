/*
 * Event point that only shows a toast: clicks are refused, entering its trigger range shows the
 * toast and leaving hides it.
 */
using UnityEngine;

namespace Framework
{
    public class ToastEventPoint : TriggerEventPoint
    {
        public override bool TriggerClickEvent()
        {
            // Always false, ignoring any assigned click callback.
            return false;
        }

        void OnTriggerEnter(Collider other)
        {
            OnToastUI();
        }
        
        void OnTriggerExit(Collider other)
        {
            OnHideToastUI();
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
            
            click_collider.isTrigger = is_trigger_type; // true 触发器, false碰撞器
            // Uses Distance rather than HexRadius with a single collider; e.g. Distance 3 with
            // Scale 5000 gives radius 6, and a zero Scale divides by 1.
            click_collider.radius = table_data.Distance / (Mathf.Approximately(table_data.Scale, 0)
                ? 1 : table_data.Scale / 10000.0f);
        }
    }
}
