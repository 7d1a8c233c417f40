// Stand-in for UnityEngine.Time (Unity engine): frame time advanced by the stand-in frame loop, real time from a real clock.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static double s_FixedTime;
        internal static float s_DeltaTime;
        internal static float s_UnscaledDeltaTime;
        internal static int s_FrameCount;
        internal static bool s_InFixedStep;
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static float s_TimeScale = 1f;

        public static float time
        {
            get { return (float)(s_InFixedStep ? s_FixedTime : s_Time); }
        }

        public static float deltaTime
        {
            get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; }
        }

        public static float unscaledTime
        {
            get { return (float)s_UnscaledTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return s_UnscaledDeltaTime; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float maximumDeltaTime { get; set; } = 1f / 3f;

        public static float timeScale
        {
            get { return s_TimeScale; }
            set
            {
                if (value < 0f)
                    throw new ArgumentException("Time.timeScale is out of range. The value cannot be negative.");
                s_TimeScale = value;
            }
        }

        public static int frameCount
        {
            get { return s_FrameCount; }
        }

        /// <summary>
        /// The clock starts when this stub's type is first initialized, so realtimeSinceStartup
        /// counts from then, not from the game's start as in Unity.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get { return (float)s_Clock.Elapsed.TotalSeconds; }
        }

        internal static void BeginFrame(float dt)
        {
            if (dt < 0f)
                dt = 0f;
            s_FrameCount++;
            s_UnscaledDeltaTime = dt;
            s_UnscaledTime += dt;
            s_DeltaTime = Math.Min(dt, maximumDeltaTime) * s_TimeScale;
            s_Time += s_DeltaTime;
        }
    }
}
