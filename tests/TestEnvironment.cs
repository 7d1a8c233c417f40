using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One process-wide engine: temporary persistent and data folders, and Norribex started once
    /// (Log.Initialize may run only once per process), as GameEnter.PreInitialize does.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "norribex-tests-" + Guid.NewGuid().ToString("N"));
        public static string PersistentPath => Path.Combine(Root, "Persistent");
        public static string PreviousLogText = "previous run\n";

        static bool _started;

        /// <summary>The Assets folder at the repository's root, which ships the boot's Lua scripts.</summary>
        static string RepositoryAssets([System.Runtime.CompilerServices.CallerFilePath] string this_file = null)
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(this_file)), "Assets");
        }

        public static void Start()
        {
            if (_started) return;
            _started = true;
            Directory.CreateDirectory(Path.Combine(PersistentPath, "log"));
            File.WriteAllText(Path.Combine(PersistentPath, "log", "log.txt"), PreviousLogText);
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", PersistentPath);
            Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(Root, "Cache"));
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", RepositoryAssets());
            global::Norribex.Main.Initialize(true);
            // LuaEngine fixes its script search roots from Application.dataPath once: fix them here,
            // before any test points the data path elsewhere for a while.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XLua.LuaEngine).TypeHandle);
        }

        /// <summary>A 127.0.0.1 port that was free a moment ago, for a server that takes its port as a number.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
