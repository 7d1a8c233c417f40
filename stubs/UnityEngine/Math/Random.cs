// Stand-in for UnityEngine.Random (Unity engine): a real seeded xorshift128 generator with a capturable state.
using System;

namespace UnityEngine
{
    public static class Random
    {
        [Serializable]
        public struct State
        {
            private int s0;
            private int s1;
            private int s2;
            private int s3;

            internal State(uint a, uint b, uint c, uint d)
            {
                s0 = (int)a;
                s1 = (int)b;
                s2 = (int)c;
                s3 = (int)d;
            }

            internal uint A { get { return (uint)s0; } }
            internal uint B { get { return (uint)s1; } }
            internal uint C { get { return (uint)s2; } }
            internal uint D { get { return (uint)s3; } }
        }

        private static uint s_X;
        private static uint s_Y;
        private static uint s_Z;
        private static uint s_W;
        private static readonly object s_Lock = new object();

        static Random()
        {
            InitState(Environment.TickCount);
        }

        public static void InitState(int seed)
        {
            lock (s_Lock)
            {
                unchecked
                {
                    uint s = (uint)seed;
                    s_X = s;
                    s_Y = s_X * 1812433253u + 1u;
                    s_Z = s_Y * 1812433253u + 1u;
                    s_W = s_Z * 1812433253u + 1u;
                    if ((s_X | s_Y | s_Z | s_W) == 0u)
                    {
                        s_W = 1u;
                    }
                }
            }
        }

        public static State state
        {
            get
            {
                lock (s_Lock)
                {
                    return new State(s_X, s_Y, s_Z, s_W);
                }
            }
            set
            {
                lock (s_Lock)
                {
                    s_X = value.A;
                    s_Y = value.B;
                    s_Z = value.C;
                    s_W = value.D;
                }
            }
        }

        private static uint NextUInt()
        {
            lock (s_Lock)
            {
                uint t = s_X ^ (s_X << 11);
                s_X = s_Y;
                s_Y = s_Z;
                s_Z = s_W;
                s_W = s_W ^ (s_W >> 19) ^ (t ^ (t >> 8));
                return s_W;
            }
        }

        public static float value
        {
            get { return (NextUInt() & 0x7FFFFFu) / 8388607f; }
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive)
            {
                return minInclusive;
            }
            if (minInclusive < maxExclusive)
            {
                long span = (long)maxExclusive - minInclusive;
                return (int)(minInclusive + (long)(NextUInt() % (ulong)span));
            }
            long back = (long)minInclusive - maxExclusive;
            return (int)(minInclusive - (long)(NextUInt() % (ulong)back));
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                while (true)
                {
                    Vector2 p = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
                    if (p.sqrMagnitude <= 1f)
                    {
                        return p;
                    }
                }
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (p.sqrMagnitude <= 1f)
                    {
                        return p;
                    }
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = insideUnitSphere;
                    if (p.sqrMagnitude > 1e-6f)
                    {
                        return p.normalized;
                    }
                }
            }
        }

        public static Quaternion rotation
        {
            get
            {
                double u1 = value, u2 = value * 2.0 * Math.PI, u3 = value * 2.0 * Math.PI;
                double a = Math.Sqrt(1.0 - u1), b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
            }
        }

        public static Quaternion rotationUniform
        {
            get { return rotation; }
        }
    }
}
