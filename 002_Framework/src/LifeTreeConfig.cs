/*
 * Draws editor gizmos for a LifeTreeCameraConfig: four rectangles and one quadrilateral, each
 * rotated about a target's BoxCollider center so that +Z maps onto RegionDirection. The target is
 * looked up by name on every gizmo draw. The ContextMenu attribute also lets the method be run
 * from the component's menu.
 */
using Framework;
using UnityEngine;

public class LifeTreeConfig : MonoBehaviour
{
    public LifeTreeCameraConfig config;
    [ContextMenu("DrawRegion")]
    void OnDrawGizmos()
    {
        // Needs an active object named config.TargetName that has a BoxCollider. The collider
        // center, turned into world space, is the pivot.
        var target = GameObject.Find(config.TargetName).transform;
        Vector3 center = target.TransformPoint(target.GetComponent<BoxCollider>().center);
        Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, config.RegionDirection);
        Gizmos.color = Color.red;
        // This red guide starts at the unrotated Rect1_Min, and its length is 20 times the length
        // of RegionDirection.
        Gizmos.DrawLine(config.Rect1_Min, config.Rect1_Min + 20 * config.RegionDirection);
        // Min and max are treated as opposite corners after rotation about the pivot.
        Vector3 p0 = rotation * (config.Rect1_Min - center) + center; Vector3 p1 = rotation * (config.Rect1_Max - center) + center;
        Vector3 delta = p1 - p0;
        // Splits the diagonal along RegionDirection so that p2 and p3 are the other two corners,
        // with two sides running along the direction. Example: direction +Z, p0 (0,0,0) and p1
        // (4,0,3) give h 3, p2 (0,0,3) and p3 (4,0,0).
        float h = Vector3.Dot(config.RegionDirection.normalized, delta);
        Vector3 move = h * config.RegionDirection.normalized;
        Vector3 p2 = p0 + move, p3 = p1 - move;
        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(p0, p2); Gizmos.DrawLine(p2, p1); Gizmos.DrawLine(p1, p3); Gizmos.DrawLine(p3, p0);


        // Rect2 to Rect4 repeat the same construction in blue, green and gray.
        p0 = rotation * (config.Rect2_Min - center) + center; p1 = rotation * (config.Rect2_Max - center) + center;
        delta = p1 - p0;
        h = Vector3.Dot(config.RegionDirection.normalized, delta);
        move = h * config.RegionDirection.normalized;
        p2 = p0 + move; p3 = p1 - move;
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(p0, p2); Gizmos.DrawLine(p2, p1); Gizmos.DrawLine(p1, p3); Gizmos.DrawLine(p3, p0);

        p0 = rotation * (config.Rect3_Min - center) + center; p1 = rotation * (config.Rect3_Max - center) + center;
        delta = p1 - p0;
        h = Vector3.Dot(config.RegionDirection.normalized, delta);
        move = h * config.RegionDirection.normalized;
        p2 = p0 + move; p3 = p1 - move;
        Gizmos.color = Color.green;
        Gizmos.DrawLine(p0, p2); Gizmos.DrawLine(p2, p1); Gizmos.DrawLine(p1, p3); Gizmos.DrawLine(p3, p0);

        p0 = rotation * (config.Rect4_Min - center) + center; p1 = rotation * (config.Rect4_Max - center) + center;
        delta = p1 - p0;
        h = Vector3.Dot(config.RegionDirection.normalized, delta);
        move = h * config.RegionDirection.normalized;
        p2 = p0 + move; p3 = p1 - move;
        Gizmos.color = Color.gray;
        Gizmos.DrawLine(p0, p2); Gizmos.DrawLine(p2, p1); Gizmos.DrawLine(p1, p3); Gizmos.DrawLine(p3, p0);

        // V1 to V4 are drawn in their given order as a closed outline, with V4 joining back to V1.
        // Only the rotation is applied.
        p0 = rotation * (config.V1 - center) + center;
        p2 = rotation * (config.V2 - center) + center;
        p1 = rotation * (config.V3 - center) + center;
        p3 = rotation * (config.V4 - center) + center;
        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(p0, p2); Gizmos.DrawLine(p2, p1); Gizmos.DrawLine(p1, p3); Gizmos.DrawLine(p3, p0);
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
