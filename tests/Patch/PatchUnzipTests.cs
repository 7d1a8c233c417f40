/*
 * Checks patch unzipping in two places: Uncompress.Unzip called directly on a folder, and
 * SimplePatch driven from Lua, which downloads a zip from the local server and unpacks it under
 * Deploy.ExternDir. Both must keep entries with .. paths inside the target folder. The direct test
 * also pins the overwrite flag and the error for an unreadable archive.
 */
using System.IO;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PatchUnzipTests
    {
        public PatchUnzipTests() { TestEnvironment.Start(); }

        static string Status() => (string)XLua.LuaEngine.DoString("return CS.SimplePatch.GetPatchStatus()")[0];

        /// <summary>
        /// The folder sits one level below a unique parent, so a ../ entry that escaped would
        /// appear in that parent, where the test looks for it.
        /// </summary>
        static string NewDir() => Path.Combine(TestEnvironment.Root, "unzip-" + System.Guid.NewGuid().ToString("N"), "out");

        [Fact]
        public void Uncompress_Unzip_Rules()
        {
            var dir = NewDir();
            var zip = PatchServer.Zip(("../escaped.txt", "out"), ("sub/del", "x"), ("a.txt", "new"), ("sub/b.txt", "B"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.txt"), "old");
            // A null result means success. With overwrite false, the existing a.txt keeps "old"
            // while new files are still written.
            Assert.Null(Uncompress.Unzip(zip, dir, false));
            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(dir, "sub", "b.txt")));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(dir), "escaped.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "sub", "del")));
            // With overwrite true, the same zip replaces a.txt.
            Assert.Null(Uncompress.Unzip(zip, dir, true));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "a.txt")));
            // A seven-byte archive cannot be read, so the result is not null.
            Assert.NotNull(Uncompress.Unzip(new byte[] { 0x50, 0x4b, 0x03, 0x04, 1, 2, 3 }, dir, true));
        }

        [Fact]
        public void SimplePatch_FromLua_UnzipsIntoPatchDir()
        {
            Assert.NotNull(ScriptSystem.Instance);
            using (new PatchContent())
            using (var server = new PatchServer(r => r.Url.AbsolutePath == "/p.zip"
                ? (200, PatchServer.Zip(("Sound/s.txt", "S"), ("../../escaped.txt", "out"))) : (404, PatchServer.Text("gone"))))
            {
                System.Func<string, string> patch = url =>
                {
                    XLua.LuaEngine.DoString("CS.SimplePatch.BeginPatch('" + url + "')");
                    // Pumps frames until the status text starts with the prefix that ends in None,
                    // so each BeginPatch has finished before its status is read.
                    PatchServer.Frames(() => Status().StartsWith("当前状态:None"));
                    return Status();
                };
                Assert.DoesNotContain("error", patch(server.Url + "p.zip"));
                Assert.Equal("S", File.ReadAllText(Deploy.ExternDir + "Sound/s.txt"));   // persistent/Patch
                Assert.False(File.Exists(Path.Combine(TestEnvironment.Root, "escaped.txt")));
                // A missing zip leaves error:404 in the status.
                Assert.Contains("error:404", patch(server.Url + "missing.zip"));
            }
            // Removes the downloaded archive at persistentDataPath/patch.zip so it does not carry
            // over into later tests.
            File.Delete(Path.Combine(Application.persistentDataPath, "patch.zip"));
        }
    }
}
