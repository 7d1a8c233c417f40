// Stand-in for XAsset's bundle layer (XAsset asset-bundle manager): bundles open through the engine stand-in's AssetBundle, reference-counted, unloaded by Update.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace XAsset
{
    public enum LogType
    {
        Info,
        Warning,
        Error
    }

    public enum LogMode
    {
        All,
        JustErrors
    }

    public class Bundle : IEnumerator
    {
        public string name;
        public string path;
        public string error;
        public readonly List<Bundle> dependencies = new List<Bundle>();

        protected AssetBundle _assetBundle;

        public int references { get; private set; }

        public virtual bool isDone
        {
            get { return true; }
        }

        public AssetBundle assetBundle
        {
            get { return isDone ? _assetBundle : null; }
        }

        public T LoadAsset<T>(string assetName) where T : Object
        {
            AssetBundle bundle = assetBundle;
            return bundle == null ? null : bundle.LoadAsset<T>(assetName);
        }

        public Object LoadAsset(string assetName, Type type)
        {
            AssetBundle bundle = assetBundle;
            return bundle == null ? null : bundle.LoadAsset(assetName, type);
        }

        public AssetBundleRequest LoadAssetAsync(string assetName, Type type)
        {
            AssetBundle bundle = assetBundle;
            return bundle == null ? null : bundle.LoadAssetAsync(assetName, type);
        }

        public void Retain()
        {
            references++;
        }

        public void Release()
        {
            references--;
        }

        public virtual void Load()
        {
            _assetBundle = AssetBundle.LoadFromFile(path);
            if (_assetBundle == null)
            {
                error = path + " LoadFromFile failed.";
            }
        }

        public virtual void Unload()
        {
            if (_assetBundle != null)
            {
                _assetBundle.Unload(true);
                _assetBundle = null;
            }
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return !isDone;
        }

        public void Reset()
        {
        }
    }

    public class BundleAsync : Bundle
    {
        AssetBundleCreateRequest _request;

        public override bool isDone
        {
            get
            {
                if (_request == null)
                {
                    return true;
                }
                if (!_request.isDone)
                {
                    return false;
                }
                if (_assetBundle == null && error == null)
                {
                    _assetBundle = _request.assetBundle;
                    if (_assetBundle == null)
                    {
                        error = path + " LoadFromFileAsync failed.";
                    }
                }
                return true;
            }
        }

        public override void Load()
        {
            _request = AssetBundle.LoadFromFileAsync(path);
        }

        public override void Unload()
        {
            if (_request != null && _assetBundle == null && _request.isDone)
            {
                _assetBundle = _request.assetBundle;
            }
            _request = null;
            base.Unload();
        }
    }

    public static class Bundles
    {
        public delegate string OverrideDataPathDelegate(string bundleName);

        public static event OverrideDataPathDelegate overrideBaseDownloadingURL;

        static readonly List<Bundle> _bundles = new List<Bundle>();
        static string _dataPath;

        public static string dataPath
        {
            get { return _dataPath ?? (_dataPath = Application.streamingAssetsPath + "/AssetBundles/"); }
            set { _dataPath = value; }
        }

        public static int BundleCount
        {
            get { return _bundles.Count; }
        }

        public static Bundle Load(string assetBundleName)
        {
            return Load(assetBundleName, false);
        }

        public static Bundle LoadAsync(string assetBundleName)
        {
            return Load(assetBundleName, true);
        }

        public static void Unload(Bundle bundle)
        {
            if (bundle != null)
            {
                bundle.Release();
            }
        }

        public static void Update()
        {
            for (int i = _bundles.Count - 1; i >= 0; i--)
            {
                Bundle bundle = _bundles[i];
                if (bundle.references <= 0 && bundle.isDone)
                {
                    bundle.Unload();
                    _bundles.RemoveAt(i);
                }
            }
        }

        static Bundle Load(string assetBundleName, bool async)
        {
            Bundle bundle = _bundles.Find(b => b.name == assetBundleName);
            if (bundle == null)
            {
                bundle = async ? new BundleAsync() : new Bundle();
                bundle.name = assetBundleName;
                bundle.path = GetPath(assetBundleName);
                bundle.Load();
                _bundles.Add(bundle);
            }
            bundle.Retain();
            return bundle;
        }

        static string GetPath(string assetBundleName)
        {
            if (overrideBaseDownloadingURL != null)
            {
                foreach (OverrideDataPathDelegate handler in overrideBaseDownloadingURL.GetInvocationList())
                {
                    string basePath = handler(assetBundleName);
                    if (!string.IsNullOrEmpty(basePath))
                    {
                        return basePath + assetBundleName;
                    }
                }
            }
            return dataPath + assetBundleName;
        }
    }
}
