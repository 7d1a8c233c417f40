/*
 * Checks the path helpers. SystemPath as seen from Lua matches Unity's persistent and streaming
 * paths. FileUtility copies a directory tree and opens text writers. BasePath reduces the paths
 * added to it to their common directory.
 */
using System;
using System.IO;
using System.Text;
using Framework;
using Norribex;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BasePathTests
    {
        public BasePathTests() { TestEnvironment.Start(); }

        [Fact]
        public void SystemPath_FromLua()
        {
            Assert.NotNull(ScriptSystem.Instance);
            var paths = XLua.LuaEngine.DoString("return CS.Norribex.SystemPath.PersistentDataPath, CS.Norribex.SystemPath.StreamingAssetPath");
            Assert.Equal(new object[] { Application.persistentDataPath, Application.streamingAssetsPath }, paths);
            // The external deploy directory must lie inside the test persistent path.
            Assert.StartsWith(TestEnvironment.PersistentPath + "/", Deploy.ExternDir);
        }

        [Fact]
        public void FileUtility_CopyAndText()
        {
            var root = Path.Combine(TestEnvironment.Root, "copy-" + Guid.NewGuid().ToString("N"));
            var source = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            using (var writer = FileUtility.OpenText(Path.Combine(source, "a.txt"), FileMode.Create, new UTF8Encoding(false)))
                writer.Write("one");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");

            var dest = Path.Combine(root, "dest", "deep");
            // Copies into a two-level destination that does not exist yet, including the sub
            // folder.
            FileUtility.DirectoryCopy(source, dest, true);
            Assert.Equal("one b", File.ReadAllText(Path.Combine(dest, "a.txt")) + " " + File.ReadAllText(Path.Combine(dest, "sub", "b.txt")));

            // With false as the third argument, copying onto the existing destination throws
            // IOException; a missing source throws DirectoryNotFoundException.
            Assert.Throws<IOException>(() => FileUtility.DirectoryCopy(source, dest, false));
            Assert.Throws<DirectoryNotFoundException>(() => FileUtility.DirectoryCopy(Path.Combine(root, "none"), dest, true));
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Feeds each path, in order, to one BasePath and returns the common path it ends with.
        /// </summary>
        static string Base(params string[] paths)
        {
            var base_path = new BasePath();
            foreach (var path in paths) base_path.AddPath(path);
            return base_path.Path;
        }

        [Fact]
        public void BasePath_CommonDirectory()
        {
            // The prefix is cut only at whole directory names, so a/bc and a/bd give a, not a/b. A
            // parent path is kept in either order, a null entry is skipped, and null alone gives
            // null.
            Assert.Equal("a/b", Base("a/b/c", "a/b/d"));
            Assert.Equal("a", Base("a/bc", "a/bd"));
            Assert.Equal("a/b", Base("a/b", "a/b/c"));
            Assert.Equal("a/b", Base("a/b/c", "a/b"));
            Assert.Equal("a", Base("a/b", "a/c/d", null));
            Assert.Null(Base((string)null));
        }
    }
}
