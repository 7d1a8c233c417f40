// Stand-in for UnityEngine physics (Unity engine): colliders keep their shapes; ray, sphere and overlap queries are computed over the enabled colliders of the loaded scenes; nothing is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Collide = 2
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0
    }

    public struct RaycastHit
    {
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;
        internal int m_TriangleIndex;

        public Vector3 point
        {
            get { return m_Point; }
            set { m_Point = value; }
        }

        public Collider collider
        {
            get { return m_Collider; }
        }

        public Transform transform
        {
            get { return m_Collider == null ? null : m_Collider.transform; }
        }

        // A mesh collider's hit gives the nearest triangle the ray crosses; other colliders give -1.
        public int triangleIndex
        {
            get { return m_Collider is MeshCollider ? m_TriangleIndex : -1; }
        }
    }

    public class Collision
    {
        internal Collider m_Collider;

        public GameObject gameObject { get { return m_Collider == null ? null : m_Collider.gameObject; } }
    }

    public class Collider : Component
    {
        private bool m_Enabled = true;

        public bool isTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        internal virtual Bounds ComputeBounds()
        {
            return new Bounds(transform.position, Vector3.zero);
        }

        internal static Bounds TransformBounds(Transform t, Vector3 center, Vector3 size)
        {
            var half = size * 0.5f;
            var result = new Bounds(t.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                var corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                result.Encapsulate(t.TransformPoint(center + corner));
            }
            return result;
        }

        internal static float MaxAbs(Vector3 v)
        {
            return Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z)));
        }

        // Distance along a normalized world direction to the first surface hit from outside, or false.
        internal virtual bool IntersectRay(Vector3 origin, Vector3 direction, float inflate, out float distance, out Vector3 normal)
        {
            // Colliders with no override of this method, such as capsules, character controllers
            // and mesh colliders, are hit on this world-axis-aligned box around them, so a ray can
            // hit the empty corners of a capsule; Unity tests the collider's real shape.
            var b = ComputeBounds();
            return IntersectBox(origin, direction, b.center, b.extents + Vector3.one * inflate, out distance, out normal);
        }

        internal virtual Vector3 ClosestPointInternal(Vector3 position)
        {
            // The same box serves the overlap test for those colliders, so OverlapSphere can
            // report a capsule or mesh it does not really touch, unlike Unity.
            var b = ComputeBounds();
            return ClampToBox(position, b.center, b.extents);
        }

        internal static Vector3 ClampToBox(Vector3 p, Vector3 center, Vector3 extents)
        {
            var min = center - extents;
            var max = center + extents;
            return new Vector3(Math.Min(Math.Max(p.x, min.x), max.x), Math.Min(Math.Max(p.y, min.y), max.y), Math.Min(Math.Max(p.z, min.z), max.z));
        }

        internal static bool IntersectBox(Vector3 origin, Vector3 direction, Vector3 center, Vector3 extents, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            float tNear = float.NegativeInfinity;
            float tFar = float.PositiveInfinity;
            int axisNear = -1;
            float signNear = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = origin[axis];
                float d = direction[axis];
                float lo = center[axis] - extents[axis];
                float hi = center[axis] + extents[axis];
                if (Math.Abs(d) < 1e-8f)
                {
                    if (o < lo || o > hi)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo - o) / d;
                float t2 = (hi - o) / d;
                float sign = -1f;
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                    sign = 1f;
                }
                if (t1 > tNear)
                {
                    tNear = t1;
                    axisNear = axis;
                    signNear = sign;
                }
                tFar = Math.Min(tFar, t2);
                if (tNear > tFar)
                {
                    return false;
                }
            }
            if (axisNear < 0 || tNear < 0f)
            {
                return false;
            }
            distance = tNear;
            var n = Vector3.zero;
            n[axisNear] = signNear;
            normal = n;
            return true;
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            var b = ComputeBounds();
            return ClampToBox(position, b.center, b.extents);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        private float WorldRadius
        {
            get { return Math.Abs(radius) * MaxAbs(transform.lossyScale); }
        }

        internal override Bounds ComputeBounds()
        {
            float r = WorldRadius;
            return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2f);
        }

        internal override bool IntersectRay(Vector3 origin, Vector3 direction, float inflate, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            var c = transform.TransformPoint(center);
            float r = WorldRadius + inflate;
            var m = origin - c;
            float b = Vector3.Dot(m, direction);
            float cc = Vector3.Dot(m, m) - r * r;
            if (cc <= 0f)
            {
                return false;
            }
            if (b > 0f)
            {
                return false;
            }
            float disc = b * b - cc;
            if (disc < 0f)
            {
                return false;
            }
            distance = -b - (float)Math.Sqrt(disc);
            normal = (origin + direction * distance - c).normalized;
            return true;
        }

        internal override Vector3 ClosestPointInternal(Vector3 position)
        {
            var c = transform.TransformPoint(center);
            var offset = position - c;
            float r = WorldRadius;
            return offset.magnitude <= r ? position : c + offset.normalized * r;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Bounds ComputeBounds()
        {
            return TransformBounds(transform, center, size);
        }

        internal override bool IntersectRay(Vector3 origin, Vector3 direction, float inflate, out float distance, out Vector3 normal)
        {
            var t = transform;
            var localOrigin = t.InverseTransformPoint(origin);
            var localDirection = t.InverseTransformPoint(origin + direction) - localOrigin;
            var scale = t.lossyScale;
            var half = size * 0.5f;
            if (inflate > 0f)
            {
                half += new Vector3(inflate / Math.Max(Math.Abs(scale.x), 1e-6f), inflate / Math.Max(Math.Abs(scale.y), 1e-6f), inflate / Math.Max(Math.Abs(scale.z), 1e-6f));
            }
            Vector3 localNormal;
            normal = Vector3.zero;
            if (!IntersectBox(localOrigin, localDirection, center, half, out distance, out localNormal))
            {
                return false;
            }
            normal = (t.rotation * localNormal).normalized;
            return true;
        }

        internal override Vector3 ClosestPointInternal(Vector3 position)
        {
            var t = transform;
            var local = t.InverseTransformPoint(position);
            return t.TransformPoint(ClampToBox(local, center, size * 0.5f));
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;

        internal override Bounds ComputeBounds()
        {
            var size = new Vector3(radius * 2f, radius * 2f, radius * 2f);
            size[Math.Min(Math.Max(direction, 0), 2)] = Math.Max(height, radius * 2f);
            return TransformBounds(transform, center, size);
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        internal override Bounds ComputeBounds()
        {
            if (sharedMesh == null)
            {
                return new Bounds(transform.position, Vector3.zero);
            }
            var local = sharedMesh.bounds;
            return TransformBounds(transform, local.center, local.size);
        }

        // The nearest triangle the ray crosses (Moller-Trumbore in world space), or -1.
        internal int TriangleHit(Vector3 origin, Vector3 dir)
        {
            // The hit itself comes from the bounds box, so a ray that passes the box but misses
            // every triangle still hits here, with -1 as its triangle, where Unity would report no
            // hit.
            int best = -1;
            float nearest = float.PositiveInfinity;
            var tris = sharedMesh == null ? new int[0] : sharedMesh.triangles;
            var verts = sharedMesh == null ? new Vector3[0] : sharedMesh.vertices;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                Vector3 a = transform.TransformPoint(verts[tris[i]]);
                Vector3 e1 = transform.TransformPoint(verts[tris[i + 1]]) - a, e2 = transform.TransformPoint(verts[tris[i + 2]]) - a;
                Vector3 p = Vector3.Cross(dir, e2);
                float det = Vector3.Dot(e1, p);
                if (Mathf.Abs(det) < 1e-8f)
                    continue;
                Vector3 t = origin - a;
                float u = Vector3.Dot(t, p) / det;
                Vector3 q = Vector3.Cross(t, e1);
                float v = Vector3.Dot(dir, q) / det, d = Vector3.Dot(e2, q) / det;
                if (u >= 0f && v >= 0f && u + v <= 1f && d >= 0f && d < nearest)
                {
                    nearest = d;
                    best = i / 3;
                }
            }
            return best;
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        private Vector3 m_Velocity;

        /// <summary>
        /// Always true here, while Unity reports whether the controller touched the ground during
        /// its last Move.
        /// </summary>
        public bool isGrounded
        {
            get { return true; }
        }

        internal override Bounds ComputeBounds()
        {
            return TransformBounds(transform, center, new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f));
        }

        /// <summary>
        /// The full motion is applied with no collision or sliding, and no flags come back; Unity's
        /// Move stops or slides at colliders and reports the sides it touched.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            float dt = Time.deltaTime;
            m_Velocity = dt > 0f ? motion / dt : Vector3.zero;
            return CollisionFlags.None;
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        public static bool queriesHitTriggers = true;

        private static List<Collider> Candidates(int layerMask, QueryTriggerInteraction query)
        {
            bool triggers = query == QueryTriggerInteraction.Collide || (query == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            var list = new List<Collider>();
            foreach (var collider in Object.FindObjectsOfType<Collider>())
            {
                if (collider == null || !collider.enabled || !collider.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if ((layerMask & (1 << collider.gameObject.layer)) == 0)
                {
                    continue;
                }
                if (collider.isTrigger && !triggers)
                {
                    continue;
                }
                list.Add(collider);
            }
            return list;
        }

        private static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float radius, float maxDistance, int layerMask, QueryTriggerInteraction query)
        {
            var hits = new List<RaycastHit>();
            if (direction.sqrMagnitude <= 0f)
            {
                return hits;
            }
            var dir = direction.normalized;
            foreach (var collider in Candidates(layerMask, query))
            {
                float distance;
                Vector3 normal;
                if (collider.IntersectRay(origin, dir, radius, out distance, out normal) && distance <= maxDistance)
                {
                    var hit = new RaycastHit();
                    hit.m_Distance = distance;
                    hit.m_Normal = normal;
                    hit.m_Point = origin + dir * distance - normal * radius;
                    hit.m_Collider = collider;
                    hit.m_TriangleIndex = collider is MeshCollider ? ((MeshCollider)collider).TriangleHit(origin, dir) : -1;
                    hits.Add(hit);
                }
            }
            hits.Sort((a, b) => a.m_Distance.CompareTo(b.m_Distance));
            return hits;
        }

        private static bool First(List<RaycastHit> hits, out RaycastHit hitInfo)
        {
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }

        private static int Fill(List<RaycastHit> hits, RaycastHit[] results)
        {
            int count = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < count; i++)
            {
                results[i] = hits[i];
            }
            return count;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return First(Cast(origin, direction, 0f, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        /// <summary>
        /// Results come nearest first here because Cast sorts them; Unity's RaycastNonAlloc fills
        /// them in no set order.
        /// </summary>
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Fill(Cast(ray.origin, ray.direction, 0f, maxDistance, layerMask, queryTriggerInteraction), results);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var list = new List<Collider>();
            foreach (var collider in Candidates(layerMask, queryTriggerInteraction))
            {
                if ((collider.ClosestPointInternal(position) - position).sqrMagnitude <= radius * radius)
                {
                    list.Add(collider);
                }
            }
            return list.ToArray();
        }
    }

    public struct RaycastHit2D
    {
    }
}
