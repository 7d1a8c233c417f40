/*
 * Tests the low-level Bundle loader, a priority queue, and the Enumy helpers that map enum values
 * to indexes. The bundle tests open a path, start the bundle's load coroutine on Main, and pump
 * engine frames until it has either a loaded AssetBundle or an error. The shared-stream test then
 * drops every reference and advances simulated time to show the bundle is unloaded only after a
 * delay, in two rounds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Norribex;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BaseBundleTests
    {
        public BaseBundleTests()
        {
            TestEnvironment.Start();
            Main.Startup();
        }

        /// <summary>
        /// Not inlined, so the Bundle and its locals leave scope when this returns and GC.Collect
        /// in the caller can reclaim them; only the AssetBundle escapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AssetBundle OpenAndLoad(string path)
        {
            var bundle = Bundle.Open(path);
            Assert.Same(bundle, Bundle.Open(path));   // one shared stream per path
            Main.StartCoroutine(bundle.YieldLoad());
            // Polls at most 200 times with a 5 ms sleep, about one second, running a frame on each
            // pass so the coroutine can advance.
            for (var i = 0; i < 200 && bundle.LoadedBundle == null; ++i)
            {
                Thread.Sleep(5);
                EngineLoop.Frame();
            }
            Assert.NotNull(bundle.LoadedBundle);
            return bundle.LoadedBundle;
        }

        [Fact]
        public void Open_SharesStream_UnloadsAfterCollection()
        {
            // The file on disk carries the asset extension, while Open is given the path without
            // it.
            var path = Path.Combine(Directory.CreateDirectory(Path.Combine(TestEnvironment.Root, "bundles")).FullName, "take");
            File.WriteAllBytes(path + Bundle.ASSET_EXT, new byte[] { 1, 2, 3 });
            // Twice: the cleanup coroutine ends once nothing is left, and must start again.
            for (var round = 0; round < 2; ++round)
            {
                var loaded = OpenAndLoad(path);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // After collection, 8 frames of 0.25 s (2 s) are too soon to unload; 80 more
                // frames (20 s) must be enough.
                EngineLoop.RunFrames(8, 0.25f);
                Assert.Contains(loaded, AssetBundle.GetAllLoadedAssetBundles());   // kept for a while
                EngineLoop.RunFrames(80, 0.25f);
                Assert.DoesNotContain(loaded, AssetBundle.GetAllLoadedAssetBundles());
            }
        }

        [Fact]
        public void Open_MissingFile_Logged_MarkerPaths()
        {
            // A !Stream: prefix is replaced with the streaming assets path, and a bare name is
            // prefixed with Bundle.StreamingPath.
            Assert.Equal(Application.streamingAssetsPath + "/a.unity3d", Bundle.RefineStreamingPath("!Stream:a.unity3d"));
            Assert.Equal(Bundle.StreamingPath + "c", Bundle.RefineStreamingPath("c"));

            // A random name guarantees that no such file exists.
            var name = "no-such-" + Guid.NewGuid().ToString("N");
            var errors = BaseLog.Errors(() =>
            {
                var bundle = Bundle.Open("!Stream:" + name);
                if (bundle == null) return;   // the failed read already ended inside Open
                Main.StartCoroutine(bundle.YieldLoad());
                for (var i = 0; i < 200 && bundle.Error == null; ++i)
                {
                    Thread.Sleep(5);
                    EngineLoop.Frame();
                }
                // One more frame after the error appears, before the bundle's state is checked.
                EngineLoop.Frame();
                Assert.Contains(Bundle.StreamingPath + name, bundle.Error);
                Assert.Null(bundle.LoadedBundle);
            });
            // The logged message carries the [Bundle] prefix and the full path with extension;
            // bundle.Error only has to contain the path without it.
            Assert.Contains(errors, e => e.StartsWith("[Bundle] ") && e.Contains(Bundle.StreamingPath + name + Bundle.ASSET_EXT));
        }

        /// <summary>
        /// Values are declared out of numeric order (9, 1, 5). The Enumy test expects indexes by
        /// ascending value: A=0, B=1, C=2.
        /// </summary>
        enum Spaced { C = 9, A = 1, B = 5 }

        [Fact]
        public void PriorityQueue_DequeuesInOrder()
        {
            var queue = new PriorityQueue<int>();
            // The duplicate 1 checks that equal items both come out.
            foreach (var v in new[] { 5, 1, 4, 2, 3, 1 }) queue.Enqueue(v);
            Assert.True(queue.IsConsistent());
            var order = new List<int>();
            while (queue.Count() > 0) order.Add(queue.Dequeue());
            Assert.Equal(new[] { 1, 1, 2, 3, 4, 5 }, order);
            // Dequeue on an empty queue throws instead of returning a default.
            Assert.Throws<ArgumentOutOfRangeException>(() => queue.Dequeue());
        }

        [Fact]
        public void Enumy_IndexesFollowTheValueOrder()
        {
            // B is index 1; 7 is not a declared value and gives -1.
            Assert.Equal((1, -1), (Enumy.ValueToIndex(Spaced.B), Enumy.ValueToIndex((Spaced)7)));
            var value = Spaced.A;
            // Index 2 maps to C and is written to value. Index 3 is out of range, returns false
            // and leaves value as C.
            Assert.True(Enumy.IndexToValue(2, ref value));
            Assert.False(Enumy.IndexToValue(3, ref value));
            Assert.Equal(Spaced.C, value);
        }
    }
}
