// Stand-in for UnityEngine.AI navigation (Unity engine): a path holds its corners; agents and obstacles are plain components.
using System;

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType
    {
    }

    public enum NavMeshObstacleShape
    {
    }

    public struct NavMeshHit
    {
    }

    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        public int GetCornersNonAlloc(Vector3[] results)
        {
            int count = Math.Min(results.Length, m_Corners.Length);
            Array.Copy(m_Corners, results, count);
            return count;
        }
    }

    public static class NavMesh
    {
    }

    public sealed class NavMeshAgent : Behaviour
    {
    }

    public sealed class NavMeshObstacle : Behaviour
    {
    }
}
