// Stand-in for UnityEngine.AssetBundle and its requests (Unity engine): a bundle exists when its file does; its assets are blank placeholders named after the asset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();

        internal AssetBundle(string name)
        {
            m_Name = name ?? "";
            s_Loaded.Add(this);
        }

        public static AssetBundle LoadFromFile(string path)
        {
            return LoadFromFile(path, 0u, 0ul);
        }

        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            // crc and offset go unused, and a bundle already loaded is loaded again. Unity
            // verifies the CRC, reads from the offset, and refuses a second load of the same
            // bundle.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return new AssetBundle(Path.GetFileName(path));
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return LoadFromFileAsync(path, 0u, 0ul);
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
        {
            var request = new AssetBundleCreateRequest();
            EngineLoop.Defer(() =>
            {
                request.m_Bundle = LoadFromFile(path, crc, offset);
                request.Complete();
            });
            return request;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            return LoadFromMemory(binary, 0u);
        }

        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            if (binary == null || binary.Length == 0)
                return null;
            // The bytes are never read, so any non-empty array gives a bundle with an empty name.
            // Unity parses the data and returns null when it is not a bundle.
            return new AssetBundle("");
        }

        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles()
        {
            return s_Loaded.ToArray();
        }

        static string Key(string name, Type type)
        {
            return (name ?? "").ToLowerInvariant();
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed || name == null)
                return null;
            if (type == null || type == typeof(Object))
                type = typeof(GameObject);
            var key = Key(name, type) + "|" + type.FullName;
            Object asset;
            if (m_Assets.TryGetValue(key, out asset) && asset != null)
                return asset;
            // The asset is made from the name and type alone, without checking what the bundle
            // holds. Unity returns null for a name the bundle lacks.
            asset = AssetFiles.Placeholder(name, type);
            if (asset != null)
            {
                m_Assets[key] = asset;
                m_Assets[Key(name, typeof(Object))] = asset;
            }
            return asset;
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var request = new AssetBundleRequest();
            EngineLoop.Defer(() =>
            {
                request.m_Asset = LoadAsset(name, type);
                request.Complete();
            });
            return request;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (var asset in m_Assets.Values)
                    EngineLoop.DestroyNow(asset);
            }
            m_Assets.Clear();
            s_Loaded.Remove(this);
            m_Destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;

        public AssetBundle assetBundle
        {
            get { return m_Bundle; }
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset
        {
            get { return m_Asset; }
        }
    }
}
