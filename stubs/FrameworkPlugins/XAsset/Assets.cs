// Stand-in for XAsset's Assets facade (XAsset asset-bundle manager, modified copy): the project's Manifest maps assets to bundles; loads are cached, reference-counted and completed from a hidden updater.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace XAsset
{
    public static class Assets
    {
        static readonly Dictionary<string, Asset> _assets = new Dictionary<string, Asset>();
        static readonly List<Asset> _loading = new List<Asset>();
        static Manifest _manifest = new Manifest();
        static GameObject _updater;

        public static int AssetsCount
        {
            get { return _assets.Count; }
        }

        public static List<string> AllAssets
        {
            get { return new List<string>(_assets.Keys); }
        }

        public static List<string> AllBundleNames
        {
            get { return _manifest.AllBundles; }
        }

        public static IEnumerator Initialize()
        {
            if (_updater == null)
            {
                _updater = new GameObject("Assets");
                _updater.hideFlags = HideFlags.HideAndDontSave;
                Object.DontDestroyOnLoad(_updater);
                _updater.AddComponent<AssetsUpdater>();
            }
            _manifest = new Manifest();
            yield return _manifest.Load();
        }

        public static bool ContainAsset(string path)
        {
            return _manifest.ContainsAsset(path);
        }

        public static string GetBundleName(string path)
        {
            return _manifest.GetBundleName(path);
        }

        public static Asset Load(string path, Type type)
        {
            return Load(path, type, false);
        }

        public static Asset LoadAsync(string path, Type type)
        {
            return Load(path, type, true);
        }

        public static void UnLoadObj(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            foreach (Asset asset in _assets.Values)
            {
                if (asset.asset == obj)
                {
                    asset.Release();
                    return;
                }
            }
        }

        public static void Update()
        {
            for (int i = _loading.Count - 1; i >= 0; i--)
            {
                if (!_loading[i].Update())
                {
                    _loading.RemoveAt(i);
                }
            }
            List<string> unused = new List<string>();
            foreach (KeyValuePair<string, Asset> pair in _assets)
            {
                if (pair.Value.references <= 0 && pair.Value.isDone && !_loading.Contains(pair.Value))
                {
                    unused.Add(pair.Key);
                }
            }
            foreach (string key in unused)
            {
                _assets[key].Unload();
                _assets.Remove(key);
            }
            Bundles.Update();
        }

        static Asset Load(string path, Type type, bool async)
        {
            Asset asset;
            if (!_assets.TryGetValue(path, out asset))
            {
                string bundleName = _manifest.GetBundleName(path);
                if (bundleName == null)
                {
                    asset = new Asset();
                }
                else
                {
                    asset = async ? new BundleAssetAsync(bundleName) : new BundleAsset(bundleName);
                }
                asset.name = path;
                asset.assetType = type ?? typeof(Object);
                _assets.Add(path, asset);
                asset.Load();
                _loading.Add(asset);
            }
            asset.Retain();
            return asset;
        }

        class AssetsUpdater : MonoBehaviour
        {
            void Update()
            {
                Assets.Update();
            }
        }
    }
}

namespace pak
{
    public class AssetManifest : ScriptableObject
    {
        public BundleAssetList[] bundles = new BundleAssetList[0];
    }
}
