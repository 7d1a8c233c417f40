/*
 * Block point in the global namespace that shows its toast while a collider is inside its trigger
 * range and hides it on leaving. CheckCollider sets up two sphere colliders like the NPC object:
 * the first from HexRadius, as a trigger or solid, and the second always a trigger from Distance.
 */
using Framework;
using UnityEngine;

public class OutLandBlock : TriggerEventPoint
{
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

        //附近的事件点，需要用事件点触发  OUTER_CITY_MODEL_BOSS
        click_collider.isTrigger = is_trigger_type; // true 触发器, false碰撞器
        //事件点的触发半径大小  OUTER_CITY_MODEL_BOSS
        click_collider.radius = table_data.HexRadius / (Mathf.Approximately(table_data.Scale, 0)
            ? 1 : table_data.Scale / 10000.0f);

        if (colliders != null && colliders.Length > 1)
        {
            trigger_collider = colliders[1];
        }
            
        if (trigger_collider == null)
        {
            trigger_collider = AddSphereCollider(gameObject);
        }

        // Forced to a trigger, so entering the Distance range is reported through OnTriggerEnter
        // rather than as a collision.
        trigger_collider.isTrigger = true;
        trigger_collider.radius = table_data.Distance / (Mathf.Approximately(table_data.Scale, 0)
            ? 1 : table_data.Scale / 10000.0f);
    }
  
}
