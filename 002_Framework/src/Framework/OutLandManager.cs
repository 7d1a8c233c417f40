/*
 * Static holder for settings the out-land code reads globally: the big map file path under
 * StreamingAssets, the load and network flags, the two move-mode ids and a speed callback.
 * Initialize must run before the move modes or SendSpeed are read, since until then they are 0 and
 * null.
 */
using System;
using UnityEngine;

namespace Framework
{
    public static class OutLandManager
    {
        public static readonly string map_path =  $"{Application.streamingAssetsPath}/{"Maps/TestBigMap.hon"}";

        public static void Initialize(uint move_mode_stand, uint move_mode_target, System.Action<bool> send_speed)
        {
            MoveMod_Stand = move_mode_stand;
            MoveMod_Target = move_mode_target;
            SendSpeed = send_speed;
        }

        public static bool isEndLoad { get; private set; }
        public static bool isNet { get; private set; }

        public static void Set_isEndLoad(bool value)
        {
            isEndLoad = value;
        }

        public static void Set_isNet(bool value)
        {
            isNet = value;
        }

        public static uint MoveMod_Stand { get; private set; }
        public static uint MoveMod_Target { get; private set; }

        public static Action<bool> SendSpeed { get; private set; }
    }
}
