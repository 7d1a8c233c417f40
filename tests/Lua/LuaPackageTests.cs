/*
 * Packs a temporary LuaScripts tree into LuaScripts.zip, unpacks it through the
 * CheckAndUnCompressZip coroutine, and checks that require finds modules that exist only in the
 * package. It also checks that unpacking happens again only when the version stored in the
 * unpacked file changes. RunToEnd drives each coroutine through Norribex.Main and the frame loop
 * until it finishes. Environment variables point the data and streaming paths at the test folder,
 * and the finally block puts back every path, file and loaded module.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LuaPackageTests
    {
        public LuaPackageTests() { TestEnvironment.Start(); }

        /// <summary>Drives a coroutine through Norribex.Main and the engine's frame loop until it ends.</summary>
        internal static void RunToEnd(IEnumerator routine, int max_frames = 3000)
        {
            bool done = false;
            // Wraps the routine so that done is set only after its last step. The loop then pumps
            // at most max_frames frames, sleeping 1 ms after each, and the assert fails if the
            // routine has not finished by then.
            global::Norribex.Main.StartCoroutine(Then(routine, () => done = true));
            for (var i = 0; i < max_frames && !done; ++i)
            {
                EngineLoop.Frame();
                Thread.Sleep(1);
            }
            Assert.True(done);
        }

        static IEnumerator Then(IEnumerator routine, Action after)
        {
            while (routine.MoveNext()) yield return routine.Current;
            after();
        }

        [Fact]
        public void Compress_ThenCheckAndUnCompressZip_RequireFindsModuleOnlyInPackage_UnpacksOnlyOnNewVersion()
        {
            Assert.NotNull(ScriptSystem.Instance);   // the VM and LuaEngine's search roots exist before the paths change
            var data = Path.Combine(TestEnvironment.Root, "PackageData");
            Directory.CreateDirectory(Path.Combine(data, "LuaScripts", "Pkg"));
            File.WriteAllText(Path.Combine(data, "LuaScripts", "Pkg", "OnlyInPackage.lua"), "return { value = 'from package' }");
            File.WriteAllText(Path.Combine(data, "LuaScripts", "top.lua"), "return 'top'");
            var old_data = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
            var old_streaming = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH");
            // The packer reads its sources from UNITY_DATA_PATH, so these variables must be set
            // before Compress is called.
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data);
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", Path.Combine(data, "StreamingAssets"));
            var zip = Deploy.InternalDir + "LuaScripts.zip";   // cached once: build the package where it points
            var created = Path.GetFullPath(Deploy.InternalDir).TrimEnd('/');   // the highest folder the packer will create
            while (!Directory.Exists(Path.GetDirectoryName(created))) created = Path.GetDirectoryName(created);
            bool created_by_test = !Directory.Exists(created);
            var src = Path.Combine(global::Norribex.SystemPath.PersistentDataPath, "Src", "LuaScripts.src");
            try
            {
                XLua.LuaFileOperate.Compress(zip);
                // The data path is put back before unpacking, so the temporary LuaScripts folder
                // can no longer be searched. From here on, require can find Pkg.OnlyInPackage only
                // through the unpacked package.
                Environment.SetEnvironmentVariable("UNITY_DATA_PATH", old_data);
                RunToEnd(LuaScriptSystem.CheckAndUnCompressZip());
                Assert.True(File.Exists(src));
                Assert.Equal("from package", XLua.LuaEngine.DoString("return require('Pkg.OnlyInPackage').value")[0]);
                Assert.Equal("top", XLua.LuaEngine.DoString("return require('top')")[0]);

                // Same version: the unpacked file stays as it is.
                var stamp = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                File.SetLastWriteTimeUtc(src, stamp);
                RunToEnd(XLua.LuaEngine.CheckAndUnCompressZip());
                Assert.Equal(stamp, File.GetLastWriteTimeUtc(src));

                // Another version in the unpacked file: unpacked again, trailing version back to the package's.
                var bytes = File.ReadAllBytes(src);
                // The version is an Int32 in the last four bytes of the unpacked file. Writing
                // version - 1 there makes the next check see a different version, so it unpacks
                // the file again.
                int version = BitConverter.ToInt32(bytes, bytes.Length - 4);
                BitConverter.GetBytes(version - 1).CopyTo(bytes, bytes.Length - 4);
                File.WriteAllBytes(src, bytes);
                RunToEnd(XLua.LuaEngine.CheckAndUnCompressZip());
                bytes = File.ReadAllBytes(src);
                Assert.Equal(version, BitConverter.ToInt32(bytes, bytes.Length - 4));
                // The module is removed from package.loaded so that require reads the newly
                // unpacked file instead of returning the cached table.
                Assert.Equal("from package", XLua.LuaEngine.DoString("package.loaded['Pkg.OnlyInPackage'] = nil return require('Pkg.OnlyInPackage').value")[0]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_DATA_PATH", old_data);
                Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", old_streaming);
                File.Delete(zip);
                // The folder is deleted only when this test created it, so existing directories on
                // the machine are left alone.
                if (created_by_test && Directory.Exists(created)) Directory.Delete(created, true);
                File.Delete(src);
                // With the zip and the unpacked file both gone, a new check leaves no packaged
                // modules. The pcall after the finally block expects require to fail.
                RunToEnd(XLua.LuaEngine.CheckAndUnCompressZip());   // no package: the index is emptied
                XLua.LuaEngine.DoString("package.loaded['Pkg.OnlyInPackage'] = nil package.loaded['top'] = nil");
            }
            Assert.Equal(false, XLua.LuaEngine.DoString("return (pcall(require, 'Pkg.OnlyInPackage'))")[0]);
        }
    }
}
