// Stand-in for UnityEngine.Screen and SystemInfo (Unity engine): a plain desktop screen and machine; values keep what is set.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }

        public override string ToString()
        {
            return width + " x " + height + " @ " + refreshRate + "Hz";
        }
    }

    public enum ScreenOrientation
    {
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class Screen
    {
        private static int _width = 1280;
        private static int _height = 720;
        private static int _refreshRate = 60;
        private static bool _fullScreen;

        /// <summary>
        /// This stays 1280 until SetResolution changes it; Unity reports the real screen or window
        /// width.
        /// </summary>
        public static int width
        {
            get { return _width; }
        }

        public static int height
        {
            get { return _height; }
        }

        public static float dpi { get; set; } = 96f;

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static bool fullScreen
        {
            get { return _fullScreen; }
            set { _fullScreen = value; }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = _width, height = _height, refreshRate = _refreshRate }; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            SetResolution(width, height, fullscreen, 0);
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            _width = width;
            _height = height;
            _fullScreen = fullscreen;
            if (preferredRefreshRate > 0)
            {
                _refreshRate = preferredRefreshRate;
            }
        }
    }

    public enum DeviceType
    {
        Desktop = 3
    }

    public enum BatteryStatus
    {
        Unknown = 0,
        Charging = 1,
        Discharging = 2,
        NotCharging = 3,
        Full = 4
    }

    public enum NPOTSupport
    {
        Full = 2
    }

    public sealed class SystemInfo
    {
        private static string _deviceUniqueIdentifier;

        public static string deviceModel { get; set; } = "Linux PC";
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
        public static string operatingSystem { get; set; } = RuntimeInformation.OSDescription;
        public static string processorType { get; set; } = RuntimeInformation.ProcessArchitecture.ToString();
        public static int processorCount { get; set; } = Environment.ProcessorCount;
        public static int processorFrequency { get; set; }
        public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static int graphicsMemorySize { get; set; } = 1024;
        public static string graphicsDeviceName { get; set; } = "Stand-in";
        public static string graphicsDeviceVendor { get; set; } = "Stand-in";
        public static string graphicsDeviceVersion { get; set; } = "Stand-in";
        public static GraphicsDeviceType graphicsDeviceType { get; set; } = GraphicsDeviceType.Null;
        public static int graphicsShaderLevel { get; set; } = 50;
        public static bool graphicsMultiThreaded { get; set; }
        public static int maxTextureSize { get; set; } = 16384;
        public static NPOTSupport npotSupport { get; set; } = NPOTSupport.Full;
        public static int supportedRenderTargetCount { get; set; } = 8;
        public static bool supportsImageEffects { get; set; } = true;
        public static bool supportsRenderTextures { get; set; } = true;
        public static bool supportsRenderToCubemap { get; set; } = true;
        public static bool supportsComputeShaders { get; set; } = true;
        public static bool supportsInstancing { get; set; } = true;
        public static bool supports3DTextures { get; set; } = true;
        public static bool supportsSparseTextures { get; set; }
        public static bool supportsRawShadowDepthSampling { get; set; } = true;
        public static bool supportsAccelerometer { get; set; }
        public static bool supportsGyroscope { get; set; }
        public static bool supportsLocationService { get; set; }
        public static bool supportsVibration { get; set; }
        /// <summary>
        /// Unity gives -1 where the battery level is not available; this stub gives 1.
        /// </summary>
        public static float batteryLevel { get; set; } = 1f;
        public static BatteryStatus batteryStatus { get; set; } = BatteryStatus.Unknown;

        public static string deviceUniqueIdentifier
        {
            get
            {
                if (_deviceUniqueIdentifier == null)
                {
                    string seed = Environment.MachineName;
                    foreach (var path in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                    {
                        if (File.Exists(path))
                        {
                            seed = File.ReadAllText(path).Trim();
                            break;
                        }
                    }
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(seed));
                    _deviceUniqueIdentifier = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return _deviceUniqueIdentifier;
            }
        }

        /// <summary>
        /// This is true for every format here, while Unity asks the graphics device and gives false
        /// for formats it cannot render to.
        /// </summary>
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
        {
            return true;
        }

        public static bool SupportsTextureFormat(TextureFormat format)
        {
            return true;
        }
    }
}
