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
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        English = 10, Japanese = 22, Korean = 23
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

        public static RuntimePlatform platform
        {
            // Always LinuxPlayer here, whatever the machine; Unity reports the platform actually
            // running.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static bool isPlaying
        {
            // Always true here; in Unity it is false in the editor outside play mode.
            get { return true; }
        }

        public static string identifier { get; set; } = "com.DefaultCompany.Client";

        public static int targetFrameRate { get; set; } = -1;

        public static NetworkReachability internetReachability
        {
            // A fixed value here; Unity reports the device's actual network state.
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
            // Only logs the URL; Unity opens it in the system browser.
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            Quit(0);
        }

        public static void Quit(int exitCode)
        {
            // exitCode is ignored here; Unity uses it as the process exit code.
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
    }
}
