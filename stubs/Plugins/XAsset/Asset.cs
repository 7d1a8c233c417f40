// Stand-in for XAsset's asset handles (XAsset asset-bundle manager): Resources or bundle loads with reference counts and completion listeners.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace XAsset
{
    public class Asset : IEnumerator
    {
        public string name;
        public Type assetType;
        public string error;

        readonly List<Action<Object>> _completed = new List<Action<Object>>();

        public Asset()
        {
            assetType = typeof(Object);
        }

        public Object asset { get; protected set; }

        public int references { get; private set; }

        public virtual bool isDone
        {
            get { return true; }
        }

        public void Retain()
        {
            references++;
        }

        public void Release()
        {
            references--;
        }

        public void Release(Action<Object> callback)
        {
            _completed.Remove(callback);
            Release();
        }

        public void AddCompletedLisenter(Action<Object> callback)
        {
            if (callback == null)
            {
                return;
            }
            if (isDone && _completed.Count == 0)
            {
                callback(asset);
                return;
            }
            _completed.Add(callback);
        }

        public virtual void Load()
        {
            asset = Resources.Load(name, assetType);
            if (asset == null)
            {
                error = name + " not found.";
            }
        }

        public virtual void Unload()
        {
            asset = null;
        }

        public bool Update()
        {
            if (!isDone)
            {
                return true;
            }
            Action<Object>[] callbacks = _completed.ToArray();
            _completed.Clear();
            foreach (Action<Object> callback in callbacks)
            {
                callback(asset);
            }
            return false;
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

    public class BundleAsset : Asset
    {
        public readonly string bundleName;
        protected Bundle bundle;

        public BundleAsset(string bundleName)
        {
            this.bundleName = bundleName;
        }

        public override void Load()
        {
            bundle = Bundles.Load(bundleName);
            asset = bundle.LoadAsset(name, assetType);
            if (asset == null)
            {
                error = name + " not found in " + bundleName;
            }
        }

        public override void Unload()
        {
            if (bundle != null)
            {
                Bundles.Unload(bundle);
                bundle = null;
            }
            asset = null;
        }
    }

    public class BundleAssetAsync : BundleAsset
    {
        AssetBundleRequest _request;
        bool _done;

        public BundleAssetAsync(string bundleName) : base(bundleName)
        {
        }

        public override bool isDone
        {
            get
            {
                if (_done)
                {
                    return true;
                }
                if (bundle == null || !bundle.isDone)
                {
                    return false;
                }
                if (_request == null)
                {
                    _request = bundle.LoadAssetAsync(name, assetType);
                    if (_request == null)
                    {
                        error = bundle.error ?? name + " not found in " + bundleName;
                        _done = true;
                        return true;
                    }
                }
                if (!_request.isDone)
                {
                    return false;
                }
                asset = _request.asset;
                if (asset == null)
                {
                    error = name + " not found in " + bundleName;
                }
                _done = true;
                return true;
            }
        }

        public override void Load()
        {
            bundle = Bundles.LoadAsync(bundleName);
        }

        public override void Unload()
        {
            _request = null;
            _done = false;
            base.Unload();
        }
    }
}
