// Stand-in for UnityEngine.Random (Unity engine): a real seeded xorshift128 generator.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Random.State carries the generator's four seed words so a sequence can be saved and
    /// restored, but this stub's State has no fields and holds nothing.
    /// </summary>
    public static class Random
    {
        [Serializable]
        public struct State
        {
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
    }
}
