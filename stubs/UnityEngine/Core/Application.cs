// Stand-in for UnityEngine.Application (Unity engine): a desktop player whose paths come from settings (environment variables).
using System;
using System.Collections.Concurrent;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
        WSAPlayerX86 = 18,
        WSAPlayerX64 = 19,
        WSAPlayerARM = 20,
        PS4 = 25,
        XboxOne = 27,
        tvOS = 31,
        Switch = 32
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
        Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
        Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22,
        Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29,
        Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
        Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public delegate void LowMemoryCallback();

        public static event LogCallback logMessageReceived;

        public static event LogCallback logMessageReceivedThreaded;

        public static event LowMemoryCallback lowMemory;

        static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        static string Here(string folder)
        {
            return Path.Combine(Directory.GetCurrentDirectory(), folder).Replace('\\', '/');
        }

        public static string dataPath
        {
            get { return Setting("UNITY_DATA_PATH", Here("Assets")); }
        }

        public static string streamingAssetsPath
        {
            get { return Setting("UNITY_STREAMING_ASSETS_PATH", dataPath + "/StreamingAssets"); }
        }

        public static string persistentDataPath
        {
            get
            {
                var path = Setting("UNITY_PERSISTENT_DATA_PATH", Here("PersistentData"));
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                var path = Setting("UNITY_TEMPORARY_CACHE_PATH", Here("TemporaryCache"));
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isMobilePlatform
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isFocused { get; internal set; } = true;

        public static string version { get; set; } = "1.0";

        public static string unityVersion { get; set; } = "2018.4.0f1";

        public static string identifier { get; set; } = "com.DefaultCompany.Client";

        public static string productName { get; set; } = "Client";

        public static string companyName { get; set; } = "DefaultCompany";

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage lang;
                var value = Environment.GetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE");
                return value != null && Enum.TryParse(value, true, out lang) ? lang : SystemLanguage.English;
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            Quit(0);
        }

        public static void Quit(int exitCode)
        {
            EngineLoop.SendApplicationQuit();
        }

        static readonly ConcurrentQueue<Tuple<string, string, LogType>> s_OtherThreadLogs = new ConcurrentQueue<Tuple<string, string, LogType>>();

        // logMessageReceivedThreaded is raised on the logging thread; logMessageReceived only on
        // the thread that runs the frame loop (messages from other threads wait for the next frame).
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var threaded = logMessageReceivedThreaded;
            if (threaded != null)
                threaded(condition, stackTrace, type);
            if (!EngineLoop.IsMainThread)
            {
                s_OtherThreadLogs.Enqueue(Tuple.Create(condition, stackTrace, type));
                return;
            }
            var handler = logMessageReceived;
            if (handler != null)
                handler(condition, stackTrace, type);
        }

        internal static void DeliverOtherThreadLogs()
        {
            Tuple<string, string, LogType> item;
            while (s_OtherThreadLogs.TryDequeue(out item))
            {
                var handler = logMessageReceived;
                if (handler != null)
                    handler(item.Item1, item.Item2, item.Item3);
            }
        }

        internal static void RaiseLowMemory()
        {
            var handler = lowMemory;
            if (handler != null)
                handler();
        }
    }
}
