// Stand-in for UnityEngine.Ray, Ray2D and Plane (Unity engine): real ray and plane maths.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Ray
    {
        private Vector3 m_Origin;
        private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

        public override string ToString()
        {
            return string.Format("Origin: {0}, Dir: {1}", m_Origin, m_Direction);
        }
    }

    /// <summary>
    /// Unity's Ray2D holds an origin and a normalized direction, while this stub's Ray2D has no
    /// members.
    /// </summary>
    [Serializable]
    public struct Ray2D
    {
    }

    [Serializable]
    public struct Plane
    {
        private Vector3 m_Normal;
        private float m_Distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = inNormal.normalized;
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        public override string ToString()
        {
            return string.Format("(normal:{0}, distance:{1})", m_Normal, m_Distance.ToString("F1", System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
