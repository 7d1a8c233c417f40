// Stand-in for UnityEngine.AI navigation (Unity engine): paths are straight lines from start to end; agents keep their settings and move only when warped or moved.
using System;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2
    }

    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
        LowQualityObstacleAvoidance = 1,
        MedQualityObstacleAvoidance = 2,
        GoodQualityObstacleAvoidance = 3,
        HighQualityObstacleAvoidance = 4
    }

    public enum NavMeshObstacleShape
    {
        Capsule = 0,
        Box = 1
    }

    public struct NavMeshHit
    {
        internal Vector3 m_Position;
        internal Vector3 m_Normal;
        internal float m_Distance;
        internal int m_Mask;
        internal bool m_Hit;

        public Vector3 position { get { return m_Position; } set { m_Position = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public float distance { get { return m_Distance; } set { m_Distance = value; } }
        public int mask { get { return m_Mask; } set { m_Mask = value; } }
        public bool hit { get { return m_Hit; } set { m_Hit = value; } }
    }

    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];
        internal NavMeshPathStatus m_Status = NavMeshPathStatus.PathInvalid;

        public Vector3[] corners
        {
            get { return (Vector3[])m_Corners.Clone(); }
        }

        public NavMeshPathStatus status
        {
            get { return m_Status; }
        }

        public int GetCornersNonAlloc(Vector3[] results)
        {
            int count = Math.Min(results.Length, m_Corners.Length);
            Array.Copy(m_Corners, results, count);
            return count;
        }

        public void ClearCorners()
        {
            m_Corners = new Vector3[0];
            m_Status = NavMeshPathStatus.PathInvalid;
        }

        internal void SetStraight(Vector3 start, Vector3 end)
        {
            m_Corners = new[] { start, end };
            m_Status = NavMeshPathStatus.PathComplete;
        }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static float avoidancePredictionTime = 2f;
        public static int pathfindingIterationsPerFrame = 100;

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.SetStraight(sourcePosition, targetPosition);
            return true;
        }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { m_Position = sourcePosition, m_Normal = Vector3.up, m_Distance = 0f, m_Mask = 1, m_Hit = true };
            return true;
        }

        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { m_Position = targetPosition, m_Normal = Vector3.zero, m_Distance = Vector3.Distance(sourcePosition, targetPosition), m_Mask = 1, m_Hit = false };
            return false;
        }

        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { m_Position = sourcePosition, m_Normal = Vector3.up, m_Distance = 0f, m_Mask = 1, m_Hit = false };
            return false;
        }

        public static int GetAreaFromName(string areaName)
        {
            return areaName == "Walkable" ? 0 : areaName == "Not Walkable" ? 1 : areaName == "Jump" ? 2 : -1;
        }
    }

    public sealed class NavMeshAgent : Behaviour
    {
        private NavMeshPath m_Path = new NavMeshPath();
        private Vector3 m_Destination;
        private bool m_HasPath;

        public float speed = 3.5f;
        public float angularSpeed = 120f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public bool autoBraking = true;
        public bool autoRepath = true;
        public bool autoTraverseOffMeshLink = true;
        public float radius = 0.5f;
        public float height = 2f;
        public float baseOffset;
        public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public int avoidancePriority = 50;
        public int areaMask = NavMesh.AllAreas;
        public int agentTypeID;
        public bool isStopped;
        public bool updatePosition = true;
        public bool updateRotation = true;
        public bool updateUpAxis = true;
        public Vector3 velocity;

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            m_Path = new NavMeshPath();
            m_HasPath = false;
        }

        public Vector3 destination
        {
            get { return m_Destination; }
            set { SetDestination(value); }
        }

        public NavMeshPath path
        {
            get { return m_Path; }
            set { SetPath(value); }
        }

        public bool hasPath { get { return m_HasPath; } }
        public bool pathPending { get { return false; } }
        public bool isPathStale { get { return false; } }
        public bool isOnNavMesh { get { return true; } }
        public bool isOnOffMeshLink { get { return false; } }
        public NavMeshPathStatus pathStatus { get { return m_Path.status; } }
        public Vector3 desiredVelocity { get { return Vector3.zero; } }
        public Vector3 steeringTarget { get { return m_HasPath ? m_Destination : transform.position; } }

        public Vector3 nextPosition
        {
            get { return transform.position; }
            set
            {
                if (updatePosition)
                {
                    transform.position = value;
                }
            }
        }

        public float remainingDistance
        {
            get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_Path.SetStraight(transform.position, target);
            m_HasPath = true;
            return true;
        }

        public bool SetPath(NavMeshPath path)
        {
            if (path == null || path.m_Corners.Length == 0)
            {
                return false;
            }
            m_Path = new NavMeshPath { m_Corners = (Vector3[])path.m_Corners.Clone(), m_Status = path.m_Status };
            m_Destination = path.m_Corners[path.m_Corners.Length - 1];
            m_HasPath = true;
            return true;
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            return NavMesh.CalculatePath(transform.position, targetPosition, areaMask, path);
        }

        public void ResetPath()
        {
            m_Path.ClearCorners();
            m_HasPath = false;
        }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            ResetPath();
            return true;
        }

        public void Move(Vector3 offset)
        {
            transform.position = transform.position + offset;
        }

        public void Stop()
        {
            isStopped = true;
        }

        public void Resume()
        {
            isStopped = false;
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        public NavMeshObstacleShape shape = NavMeshObstacleShape.Capsule;
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public float radius = 0.5f;
        public float height = 1f;
        public bool carving;
        public bool carveOnlyStationary = true;
        public float carvingMoveThreshold = 0.1f;
        public float carvingTimeToStationary = 0.5f;
        public Vector3 velocity;
    }
}
