using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    public static class BezierCurve
    {
        /// <summary>
        /// Samples per segment of the curve.
        /// </summary>
        private const int _SEGMENT_SAMPLES = 10;

        /// <summary>
        /// A closed curve through points, leaving point i along tangents[i]: each segment i to
        /// i+1 is a cubic Bezier whose handles are the tangents scaled by archor[2i] (out of i)
        /// and archor[2i+1] (into i+1), the anchors wrapping round when there are fewer.
        /// </summary>
        public static void CreateCurve2D(ref Vector2[] points, ref Vector2[] tangents, out List<Vector2> output, ref float[] archor)
        {
            output = new List<Vector2>();
            int count = points.Length;
            for (int i = 0; i < count; i++)
            {
                int next = (i + 1) % count;
                Vector2 p0 = points[i];
                Vector2 p1 = points[i] + tangents[i] * archor[(2 * i) % archor.Length];
                Vector2 p2 = points[next] - tangents[next] * archor[(2 * i + 1) % archor.Length];
                Vector2 p3 = points[next];
                for (int s = 0; s < _SEGMENT_SAMPLES; s++)
                {
                    float t = (float)s / _SEGMENT_SAMPLES;
                    float u = 1f - t;
                    output.Add(u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3);
                }
            }
        }
    }
}
