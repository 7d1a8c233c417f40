/*
 * Exercises asset loading through the Lua bridge and directly from C#. Each test writes
 * placeholder bundle files and a manifest bundle into the external bundle directory, puts its own
 * bundle lists into the manifest's config asset, and runs AssetManager.Initialize as a coroutine
 * started from Lua. The tests then load assets, check which paths AssetManager reports as loaded,
 * and release them. Each ends with Reset, which deletes the directory and initializes again so the
 * next test starts with an empty bundle map. BaseLog.Errors captures error messages so that
 * expected failures can be asserted by their text.
 */
using System.Collections.Generic;
using System.IO;
using Framework;
using UnityEngine;
using XAsset;
using Xunit;
using LogType = UnityEngine.LogType;
using Object = UnityEngine.Object;

namespace Tests
{
    static class BaseLog
    {
        /// <summary>
        /// Collects only messages logged at LogType.Error while the action runs. The handler is
        /// removed in finally, so a throwing action does not leave it attached to later tests, and
        /// the exception still propagates.
        /// </summary>
        public static List<string> Errors(System.Action action)
        {
            var errors = new List<string>();
            Application.LogCallback on_log = (condition, stack, type) => { if (type == LogType.Error) errors.Add(condition); };
            Application.logMessageReceived += on_log;
            try { action(); } finally { Application.logMessageReceived -= on_log; }
            return errors;
        }
    }

    public class BaseAssetTests
    {
        /// <summary>
        /// Each test instance starts the test environment and the game startup, and requires the
        /// script system because the Lua calls below need an engine.
        /// </summary>
        public BaseAssetTests() { TestEnvironment.Start(); global::Norribex.Main.Startup(); Assert.NotNull(ScriptSystem.Instance); }

        static string Dir { get { return AssetManagerImp.ExterBundlePath; } }

        /// <summary>
        /// Returns the chunk's return values in order, one element per value; tests read them by
        /// position.
        /// </summary>
        static object[] Lua(string chunk) { return XLua.LuaEngine.DoString(chunk); }

        static void LuaInitialize()
        {
            // Initialize is a coroutine, so it is started through Main and given three frames to
            // finish before callers inspect the bundle map.
            Lua("CS.Norribex.Main.StartCoroutine(CS.Framework.AssetManager.Initialize())");
            EngineLoop.RunFrames(3);
        }

        // Stand-in bundles carry no data: the test writes the files and fills the manifest's config asset.
        static void Initialize(params BundleAssetList[] lists)
        {
            Directory.CreateDirectory(Dir);
            // The manifest and every listed bundle get a one-byte file, so a file exists under
            // each name.
            File.WriteAllBytes(Dir + AssetManagerImp.ASSET_BUNDLES_CONFIG, new byte[] { 1 });
            foreach (var list in lists) File.WriteAllBytes(Dir + list.BundleName, new byte[] { 1 });
            // The URL override is attached only while the manifest loads, so that load resolves
            // through GetBundlePath; it is detached before any later load.
            Bundles.overrideBaseDownloadingURL += AssetManagerImp.GetBundlePath;
            var manifest = Bundles.Load(AssetManagerImp.ASSET_BUNDLES_CONFIG);
            Bundles.overrideBaseDownloadingURL -= AssetManagerImp.GetBundlePath;
            // The test's lists are written into the loaded manifest asset before initialization,
            // and the tests then expect exactly these bundles in the map.
            manifest.LoadAsset<pak.AssetManifest>("assets/assetbundlesconfig.asset").bundles = lists;
            LuaInitialize();
            Bundles.Unload(manifest);
        }

        // Without the manifest bundle, Initialize logs and leaves the map empty.
        static void Reset()
        {
            Directory.Delete(Dir, true);
            // With the directory gone, initialization must log the missing-config error; the
            // predicate form of Contains accepts it among other errors.
            Assert.Contains(BaseLog.Errors(LuaInitialize), e => e.Contains("load assetbundlesconfig.asset null"));
            Assert.Empty(AssetManager.GetBundels());
        }

        static List<string> Loaded() { return AssetManager.GetAssetsInfo().lst_assets; }

        /// <summary>
        /// Builds one manifest entry: a bundle name and the asset paths it holds.
        /// </summary>
        static BundleAssetList List(string name, params string[] assets) { return new BundleAssetList { BundleName = name, assets = assets }; }

        [Fact]
        public void Lua_InitializeLoadSceneUnload()
        {
            // Two bundles: probe_ui holds two prefabs and probe_scenes holds the scene probe_town.
            Initialize(List("probe_ui", "probe_ui/hero.prefab", "probe_ui/icon.prefab"), List("probe_scenes", "probe_town"));
            // This prefab is written outside every bundle, so loading it has to take the Resources
            // route checked below.
            UIDataPath.Write("probe_ui/not_bundled.prefab", "");
            using var resources = new UIDataPath();
            // The bundle map keeps the manifest's order.
            Assert.Equal(new[] { "probe_ui", "probe_scenes" }, AssetManager.GetBundels());
            // Runs a sync load, an async load with a path in a different case, a load outside the
            // bundles, and an additive scene load. Results go into the global probe table because
            // the callbacks fire on later frames.
            Lua(@"
                local AM, GameObject = CS.Framework.AssetManager, typeof(CS.UnityEngine.GameObject)
                probe = { icon = AM.LoadSync('probe_ui/icon.prefab', GameObject, false, true) }
                AM.Load('Probe_UI/Hero.prefab', function(o) probe.hero = o end, GameObject, false)
                AM.Load('probe_ui/not_bundled.prefab', function(o) probe.fallback = o.name end, GameObject, false)
                AM.LoadScene('probe_town', function() probe.scene = true end, CS.UnityEngine.SceneManagement.LoadSceneMode.Additive)");
            EngineLoop.RunFrames(5);
            // Clears the global probe before returning so no Lua reference outlives the test. The
            // last two values are the loaded objects, kept so they can be unloaded.
            var result = Lua("local p = probe probe = nil return p.hero.name, p.icon.name, p.fallback, p.scene, p.icon, p.hero");
            // The range slice compares only the first four values, the names and the scene flag.
            Assert.Equal(new object[] { "Hero", "icon", "not_bundled", true }, result[..4]);
            Assert.Contains("probe_ui/icon.prefab", Loaded());
            Assert.DoesNotContain("probe_ui/not_bundled.prefab", Loaded());   // from Resources

            // Unloading the icon and then unused assets drops its path after one frame. The hero
            // is still referenced, so it stays listed under the exact string it was requested
            // with.
            AssetManager.UnLoad((Object)result[4]);
            AssetManager.UnloadUnusedAssets();
            EngineLoop.Frame();
            Assert.DoesNotContain("probe_ui/icon.prefab", Loaded());
            Assert.Contains("Probe_UI/Hero.prefab", Loaded());
            AssetManager.UnLoad((Object)result[5]);
            UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("probe_town");
            EngineLoop.RunFrames(2);
            Reset();
        }

        [Fact]
        public void Manifest_AndLoadRules()
        {
            // Both bundles list probe/x.prefab; the lookup below resolves it to probe_a, the first
            // list, and ignores case. An unlisted path maps to null.
            Initialize(List("probe_a", "probe/x.prefab"), List("probe_b", "probe/x.prefab", "probe/y.prefab"));
            var names = Lua("local m = CS.XAsset.Manifest() return m:GetBundleName('Probe/X.prefab'), m:GetBundleName('probe/z.prefab')");
            Assert.Equal(new object[] { "probe_a", null }, names);

            Asset asset = null;
            // An async load is still pending when a sync load of the same path is requested, so
            // the sync call returns null and logs the conflict. An unlisted path also returns null
            // and logs an error naming it.
            var errors = BaseLog.Errors(() =>
            {
                asset = AssetManager.Load("probe/y.prefab", null, typeof(GameObject));
                Assert.Null(AssetManager.LoadSync("probe/y.prefab", typeof(GameObject)));
                Assert.Null(AssetManager.LoadSync("probe/none.prefab"));
            });
            Assert.Contains("async and sync same load probe/y.prefab", errors);
            Assert.Contains(errors, e => e.Contains("probe/none.prefab"));
            using (new UIDataPath())   // a prefab where FindShader asks for a material
            {
                UIDataPath.Write("probe/look.prefab", "");
                // Only a prefab exists for this path, so FindShader finds no material and is
                // expected to return null and log.
                errors = BaseLog.Errors(() => Assert.Null(AssetManager.FindShader("probe/look.mat")));
            }
            Assert.Contains("AssetManager load Mat Shader Null, path: probe/look.mat", errors);

            var holder = new GameObject("holder");
            // The same asset is registered twice on one holder, yet destroying the holder releases
            // exactly one reference.
            ReleaseAssetOnDestroy.Register(holder, asset);
            ReleaseAssetOnDestroy.Register(holder, asset);
            var references = asset.references;
            Object.DestroyImmediate(holder);
            Assert.Equal(references - 1, asset.references);
            asset.Release();   // the sync attempt's reference
            // Two frames let the manager drop the released asset, after which its path leaves the
            // loaded list.
            EngineLoop.RunFrames(2);
            Assert.DoesNotContain("probe/y.prefab", Loaded());
            Reset();
        }
    }
}
