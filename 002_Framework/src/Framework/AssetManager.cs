/*
 * Loads assets and scenes from asset bundles through the XAsset Assets and Bundles APIs, and falls
 * back to built-in Resources and build scenes when Assets.ContainAsset does not know the name.
 * Initialize hooks AssetManagerImp.GetBundlePath into bundle URL resolution, so a bundle comes
 * from the external directory when a copy exists there and from the internal one otherwise. Bundle
 * scene loads record timings into a shared static dictionary that GetLoadScenePerformance prints.
 * AssetState snapshots of loaded asset names can be compared to log how many assets appeared
 * between two points.
 */
using Norribex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using XAsset;
using Object = UnityEngine.Object;

namespace Framework
{
    public static class AssetManager
    {
        /// <summary>
        /// Each key is a scene name, or "&lt;scene&gt;_bundle" for the bundle phase. Per load, a
        /// bundle key gets three values appended (ms, total dependencies, unfinished dependencies)
        /// and a plain key gets one ms value; nothing in this class clears it.
        /// </summary>
        private static Dictionary<string, List<int>> dic_load_time = new Dictionary<string, List<int>>();

        /// <summary>
        /// The handler is added with +=, so calling Initialize twice registers GetBundlePath twice.
        /// </summary>
        public static IEnumerator Initialize()
        {
            Bundles.overrideBaseDownloadingURL += AssetManagerImp.GetBundlePath;
            yield return Assets.Initialize();
        }

        /// <summary>
        /// LoadSync already logs a failed load, so a missing material produces two error lines; the
        /// material is loaded without auto_release.
        /// </summary>
        public static Shader FindShader(string mat_name)
        {
            var mat = (Material)LoadSync(mat_name, typeof(Material));
            if (!mat)
            {
                Develop.LogErrorF("AssetManager load Mat Shader Null, path: {0}", mat_name);
                return null;
            }
            return mat.shader;
        }

        /// <summary>
        /// The returned Asset handle exists only on the bundle path; for Resources the method
        /// returns null even though the callback still fires later, so null here does not mean
        /// failure.
        /// </summary>
        public static Asset Load(string asset_name, Action<Object> callback = null, Type type = null,
            bool auto_release = false)
        {
            if (string.IsNullOrEmpty(asset_name))
            {
                return null;
            }

            // The stripped path keeps the text before the first dot: "UI/Icon.png" gives IndexOf 7
            // and "UI/Icon", "a.b.prefab" gives "a", and a name starting with "." (index 0) is
            // kept whole.
            type = type ?? typeof(UnityEngine.Object);

            if (Assets.ContainAsset(asset_name))
            {
                var ass = Assets.LoadAsync(asset_name, type);
                ass.AddCompletedLisenter(callback);
                if (auto_release)
                {
                    ass.Release();
                }

                return ass;
            }
            else
            {
                //加载内置资源
                string resPath = asset_name.IndexOf(".") > 0
                    ? asset_name.Substring(0, asset_name.IndexOf("."))
                    : asset_name; //ab包后有后缀，Resources.load里是没有后缀的，需要去掉。
                var request = Resources.LoadAsync(resPath, type ?? typeof(Object));
                // The callback runs even when the asset is null, before the error is logged, so
                // callers must check for null themselves.
                request.completed += o =>
                {
                    if (callback != null)
                    {
                        callback(request.asset);
                    }

                    if (request.asset == null)
                    {
                        Develop.LogErrorF("AssetManager load null, path: {0}", asset_name);
                    }
                };
            }

            return null;
        }

        /// <param name="asset_name"></param>
        /// 资源名
        /// <param name="type"></param>
        /// 资源类型（Texture,Prefab,Audio）
        /// <param name="auto_release"></param>
        /// 加载后是否立即释放
        /// <param name="show_error"></param>
        /// 加载不到是否报错
        public static Object LoadSync(string asset_name, Type type = null, bool auto_release = false,
            bool show_error = true)
        {
            // An empty name returns null without logging, even when show_error is true.
            if (string.IsNullOrEmpty(asset_name))
            {
                return null;
            }

            type = type ?? typeof(UnityEngine.Object);

            if (Assets.ContainAsset(asset_name))
            {
                var ass = Assets.Load(asset_name, type);
                // This is the case the log names as async and sync loads of the same name: an
                // async bundle handle that has no object yet, so null is returned before
                // auto_release or the show_error check runs.
                if (ass.asset == null && ass is BundleAssetAsync)
                {
                    Develop.LogErrorF("async and sync same load {0}", asset_name);
                    return null;
                }

                if (auto_release)
                {
                    ass.Release();
                }

                if (ass.asset == null && show_error)
                {
                    Develop.LogErrorF("加载资源失败 {0}", asset_name);
                }

                return ass.asset;
            }
            else
            {
                //加载内置资源
                string resPath = asset_name.IndexOf(".") > 0
                    ? asset_name.Substring(0, asset_name.IndexOf("."))
                    : asset_name; //ab包后有后缀，Resources.load里是没有后缀的，需要去掉。
                // The same first-dot stripping as in Load applies before Resources.Load.
                var res = Resources.Load(resPath, type);
                if (res == null && show_error)
                {
                    Develop.LogErrorF("加载资源失败 {0}", asset_name);
                }

                return res;
            }
        }

        #region 场景加载

        /// <summary>
        /// Example: AddTime("Battle", true, 120, 5, 2) appends 120,5,2 under "Battle_bundle", while
        /// AddTime("Battle", false, 300, 0, 0) appends only 300 under "Battle"; the counts are
        /// ignored when is_bundle is false.
        /// </summary>
        private static void AddTime(string sceneName, bool is_bundle, int time, int total_bundle,
            int unloaded_bundle)
        {
            if (is_bundle)
            {
                sceneName = string.Format("{0}_bundle", sceneName);
            }

            List<int> lst_time = null;
            if (!dic_load_time.TryGetValue(sceneName, out lst_time))
            {
                lst_time = new List<int>();
                dic_load_time[sceneName] = lst_time;
            }

            lst_time.Add(time);
            if (is_bundle)
            {
                lst_time.Add(total_bundle);
                lst_time.Add(unloaded_bundle);
            }
        }

        /// <summary>
        /// The callback is never invoked for an empty name or when a built-in scene cannot be
        /// started.
        /// </summary>
        public static void LoadScene(string sceneName, Action callback, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (string.IsNullOrEmpty(sceneName))
            {
                return;
            }

            if (Assets.ContainAsset(sceneName))
            {
                Main.StartCoroutine(LoadSceneBundle(sceneName, callback, mode));
            }
            else
            {
                // Unity returns a null operation when the scene is not in the build, which the
                // else branch logs.
                var result = SceneManager.LoadSceneAsync(sceneName, mode);
                if (result != null)
                {
                    result.completed += _ =>
                    {
                        if (callback != null)
                        {
                            callback();
                        }
                    };
                }
                else
                {
                    Develop.LogErrorF("内置场景无法找到{0}", sceneName);
                }
            }
        }

        /// <summary>
        /// The scene bundle and its dependencies are awaited before SceneManager.LoadSceneAsync, so
        /// Unity can find the scene inside the loaded bundle. One stopwatch spans both phases, so
        /// the second recorded time is cumulative: bundles done at 120 ms and scene done at 300 ms
        /// store 120 and 300, not 180.
        /// </summary>
        private static IEnumerator LoadSceneBundle(string scene_name, Action callback, LoadSceneMode mode)
        {
            var watch = new Stopwatch();
            watch.Start();
            var bundle_name = Assets.GetBundleName(scene_name);
            XAsset.Bundle bundle = Bundles.LoadAsync(bundle_name);
            yield return bundle;

            // Both counts are taken before waiting, so unloaded is the number of dependencies
            // still unfinished once the main bundle has finished.
            int total = bundle.dependencies.Count;
            int unloaded = bundle.dependencies.Count(m => !m.isDone);
            foreach (var item in bundle.dependencies)
            {
                if (!item.isDone)
                {
                    yield return item;
                }
            }

            AddTime(scene_name, true, (int) watch.ElapsedMilliseconds, total, unloaded);

            AsyncOperation o = SceneManager.LoadSceneAsync(scene_name, mode);
            o.completed += x =>
            {
                AddTime(scene_name, false, (int) watch.ElapsedMilliseconds, 0, 0);

                if (callback != null)
                {
                    callback();
                }
            };
        }

        #endregion
        
        public static void UnLoad(Object o)
        {
            Assets.UnLoadObj(o);
        }

        /// <summary>
        /// Runs one Bundles.Update pass before starting Unity's unused-asset sweep; callers can
        /// yield the returned operation to wait for it.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            Bundles.Update();
            return Resources.UnloadUnusedAssets();
        }

        public static List<string> GetBundels()
        {
            return Assets.AllBundleNames;
        }

        /// <summary>
        /// Also prints the scene timings and the bundle and asset counts as a side effect, then
        /// wraps Assets.AllAssets for a later LogGrow comparison.
        /// </summary>
        public static AssetState GetAssetsInfo()
        {
            GetLoadScenePerformance();
            int assetCount = Assets.AssetsCount;
            int bundleCount = Bundles.BundleCount;
            UnityEngine.Debug.LogFormat("Bundle count{0}, asset count {1}", bundleCount, assetCount);
            return new AssetState() { lst_assets = Assets.AllAssets };
        }

        public static void GetLoadScenePerformance()
        {
            foreach (var item in dic_load_time)
            {
                // Each line is the key followed by its comma-joined values, e.g. "Battle_bundle
                // 120,5,2".
                Develop.LogErrorF("{0} {1}", item.Key, string.Join(",", item.Value.Select(m => m.ToString()).ToArray()));
            }
        }
    }

    public class AssetState
    {
        public List<string> lst_assets = new List<string>();

        /// <summary>
        /// Names already in pre_state are dropped, and a null pre_state counts every name as new.
        /// Example: previous [a,b], current [a,b,c,d], max 1 logs 2, then "c". A max of zero or
        /// less logs only the count.
        /// </summary>
        public void LogGrow(AssetState pre_state, int max_export_count)
        {
            var lst_pre = pre_state == null ? new List<string>() : pre_state.lst_assets;
            var lst = lst_assets.Where(m => !lst_pre.Contains(m)).ToList();
            UnityEngine.Debug.LogFormat("資源數量增長{0}", lst.Count);
            int count = Mathf.Min(max_export_count, lst.Count);
            for (int i = 0; i < count; i++)
            {
                Develop.LogError(lst[i]);
            }
        }
    }

    public static class AssetManagerImp
    {
        public const string ASSET_BUNDLE = "AssetBundles";
        public const string ASSET_BUNDLES_CONFIG = "manifest";

        /// <summary>
        /// Returns the base directory, not the file path; filePath is appended straight after its
        /// trailing slash for the existence check.
        /// </summary>
        public static string GetBundlePath(string filePath)
        {
            if (File.Exists(ExterBundlePath + filePath))
            {
                return ExterBundlePath;
            }

            return InnerBundlePath;
        }

        /// <summary>
        /// Both paths end with "/" so that GetBundlePath and callers can append file names
        /// directly.
        /// </summary>
        public static string InnerBundlePath
        {
            get { return Deploy.InternalDir + ASSET_BUNDLE + "/"; }
        }

        public static string ExterBundlePath
        {
            get { return Deploy.ExternDir + ASSET_BUNDLE + "/"; }
        }
    }
}
