// Stand-in for XftWeapon's Spline (Xft weapon trail): a Catmull-Rom spline through control points, sampled by arc length.
using System.Collections.Generic;
using UnityEngine;

namespace XftWeapon
{
    public class SplineControlPoint
    {
        public Vector3 Position;
        public Vector3 Normal;
        public int ControlPointIndex = -1;
        public int SegmentIndex = -1;
        public float Dist;
    }

    public class Spline
    {
        readonly List<SplineControlPoint> _points = new List<SplineControlPoint>();
        readonly List<SplineControlPoint> _segments = new List<SplineControlPoint>();

        public int Granularity = 20;

        public List<SplineControlPoint> ControlPoints
        {
            get { return _points; }
        }

        public SplineControlPoint AddControlPoint(Vector3 pos, Vector3 up)
        {
            SplineControlPoint cp = new SplineControlPoint();
            cp.Position = pos;
            cp.Normal = up;
            cp.ControlPointIndex = _points.Count;
            _points.Add(cp);
            return cp;
        }

        public void Clear()
        {
            _points.Clear();
            _segments.Clear();
        }

        public void RefreshSpline()
        {
            _segments.Clear();
            float dist = 0f;
            for (int i = 0; i < _points.Count; i++)
            {
                SplineControlPoint cp = _points[i];
                if (i > 0)
                {
                    dist += Vector3.Distance(_points[i - 1].Position, cp.Position);
                }
                cp.ControlPointIndex = i;
                cp.Dist = dist;
                if (i < _points.Count - 1)
                {
                    cp.SegmentIndex = _segments.Count;
                    _segments.Add(cp);
                }
                else
                {
                    cp.SegmentIndex = -1;
                }
            }
        }

        public Vector3 InterpolateByLen(float tl)
        {
            float local;
            int i = Locate(tl, out local);
            if (i < 0)
            {
                return _points.Count > 0 ? _points[0].Position : Vector3.zero;
            }
            return CatmullRom(Point(i - 1).Position, Point(i).Position, Point(i + 1).Position, Point(i + 2).Position, local);
        }

        public Vector3 InterpolateNormalByLen(float tl)
        {
            float local;
            int i = Locate(tl, out local);
            if (i < 0)
            {
                return _points.Count > 0 ? _points[0].Normal : Vector3.up;
            }
            return CatmullRom(Point(i - 1).Normal, Point(i).Normal, Point(i + 1).Normal, Point(i + 2).Normal, local);
        }

        int Locate(float tl, out float local)
        {
            local = 0f;
            if (_segments.Count == 0)
            {
                return -1;
            }
            float total = _points[_points.Count - 1].Dist;
            float length = Mathf.Clamp01(tl) * total;
            for (int i = 0; i < _segments.Count; i++)
            {
                float end = _points[i + 1].Dist;
                if (length <= end || i == _segments.Count - 1)
                {
                    float seg = end - _points[i].Dist;
                    local = seg <= 0f ? 0f : Mathf.Clamp01((length - _points[i].Dist) / seg);
                    return i;
                }
            }
            return _segments.Count - 1;
        }

        SplineControlPoint Point(int i)
        {
            return _points[Mathf.Clamp(i, 0, _points.Count - 1)];
        }

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            float t2 = t * t;
            float t3 = t2 * t;
            return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
        }
    }
}
