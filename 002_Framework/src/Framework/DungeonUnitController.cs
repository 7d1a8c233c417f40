/*
 * Supports dungeon units and object pooling. DungeonUnitController holds navigation and collider
 * references and forwards visibility changes and gizmo drawing to the object in Unit. ObjectCache
 * pools instances of one prefab under a root placed far away, and SceneObjectCache is a static
 * registry mapping prefabs to pools, paths to load records, and rented instances to their pool so
 * Return can route each one back. InitObjectCache must run before the first pool is created, since
 * each pool parents its root under the Caches object.
 */
using Norribex;
using UnityEngine;
using UnityEngine.AI;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Framework
{
    public class DungeonUnitController : MonoBehaviour
    {
        public NavMeshAgent NavAgent = null;
        public NavMeshObstacle NavObstacle = null;
        public BoxCollider BoxCollider = null;
        public Transform HeadAnchor = null;
        public Transform ChestAnchor = null;

        /// <summary>
        /// Any object; if its type has a public method named DrawGizmos taking no parameters,
        /// OnDrawGizmos invokes it through reflection.
        /// </summary>
        public object Unit;

        private Action<bool> _visible_callback = null;

        public Action<bool> Visible_callback
        {
            get { return _visible_callback; }
            set { _visible_callback = value; }
        }

        /// <summary>
        /// Unity calls this when a renderer on this object becomes visible to any camera, so the
        /// callback receives true here and false from OnBecameInvisible.
        /// </summary>
        void OnBecameVisible()
        {
            if (_visible_callback != null)
                _visible_callback(true);
        }

        void OnBecameInvisible()
        {
            if (_visible_callback != null)
                _visible_callback(false);
        }

        public void OnDrawGizmos()
        {
            if (Unit != null)
            {
                var method = Unit.GetType().GetMethod("DrawGizmos");
                if (method != null)
                {
                    method.Invoke(Unit, null);
                }
            }
        }
    }

    public sealed class ObjectCache
    {
        public readonly GameObject Asset;
        public string Name;
        /// <summary>
        /// Parent of every instance this pool creates; placed 1e5 units out on each axis, and
        /// instances are parented without keeping their world position.
        /// </summary>
        readonly GameObject _root = null;

        Queue<GameObject> _cache = new Queue<GameObject>();

        private int _max_count = int.MaxValue;

        public ObjectCache(GameObject asset, int max_count = int.MaxValue)
        {
            this.Asset = asset;
            Name = asset.name;
            _root = new GameObject(asset.name);
            _root.transform.position = new Vector3(1e5f, 1e5f, 1e5f);
        }

        /// <summary>
        /// Counts every instance this pool has created, rented or idle; nothing here decreases it.
        /// </summary>
        public int Total
        {
            get;
            private set;
        }

        public bool Empty
        {
            get { return _cache.Count == 0; }
        }

        /// <summary>
        /// Adds at most one instance per call, and only while fewer than count are idle; Cache(5)
        /// with two idle leaves three.
        /// </summary>
        public void Cache(int count)
        {
            if (_cache.Count < count)
            {
                var obj = GameObject.Instantiate(Asset, _root.transform, false);
                ++Total;
                _cache.Enqueue(obj);
            }
        }

        public GameObject FetchObject(bool ignore_limit = false)
        {
            if (!ignore_limit && Total >= _max_count)
            {
                return null;
            }
            else
            {
                if (Empty)
                {
                    if (Asset == null)
                        return null;

                    var obj = GameObject.Instantiate(Asset, _root.transform, false);
                    ++Total;
                    return obj;
                }
                else
                {
                    // Idle instances are reused first in, first out and are handed out still
                    // parented under the pool root.
                    var obj = _cache.Dequeue();
                    return obj;
                }
            }
        }

        public void ReturnObject(GameObject obj)
        {
            if (obj == null)
                return;
            // No duplicate check: returning the same object twice queues it twice. Scale is reset
            // and the object is reparented keeping its local position, so it sits near the
            // far-away root again.
            _cache.Enqueue(obj);
            obj.transform.localScale = Vector3.one;
            if (_root != null && obj.transform.parent != _root.transform)
                obj.transform.SetParent(_root.transform, false);
        }

        public void MakeHierachyRoot(GameObject root)
        {
            _root.transform.SetParent(root.transform, false);
        }

        /// <summary>
        /// Destroys idle instances and unloads the prefab through AssetManager; destroying the root
        /// then also destroys any rented instance still parented under it.
        /// </summary>
        public void Release()
        {
            foreach (var obj in _cache)
            {
                GameObject.DestroyImmediate(obj);
            }
            _cache.Clear();
            if (Asset != null)
            {
                AssetManager.UnLoad(Asset);
            }
            GameObject.DestroyImmediate(_root);
        }
    }

    public static class SceneObjectCache
    {
        /// <summary>
        /// Maps each rented instance to its pool; Return uses it to route instances back.
        /// </summary>
        private static Dictionary<GameObject, ObjectCache> _object_in_use = new Dictionary<GameObject, ObjectCache>();
        private static Dictionary<GameObject, ObjectCache> _asset_caches = new Dictionary<GameObject, ObjectCache>();
        private static GameObject _root = null;

        private static Dictionary<string, ResourceQueryInfo> _resource_query_info = new Dictionary<string, ResourceQueryInfo>();

        class ResourceQueryInfo
        {
            /// <summary>
            /// State becomes 2 once _loaded has run, whether or not the load succeeded; _Rent waits
            /// for that value.
            /// </summary>
            public int State = 0;
            private XAsset.Asset _bundle_asset = null;
            public GameObject Asset = null;

            public ResourceQueryInfo(string path, bool async = true)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    if (async)
                    {
                        _bundle_asset = AssetManager.Load(path, _loaded, typeof(GameObject), false);
                    }
                    else
                    {
                        _loaded(AssetManager.LoadSync(path, typeof(GameObject), false, true));
                    }
                    // Runs after the load call returns, so on the synchronous branch it overwrites
                    // the 2 set by _loaded, leaving State at 1 with Asset already filled.
                    State = 1;
                }
                else
                {
                    // An empty path counts as a finished, failed load: State becomes 2 and Asset
                    // stays null.
                    _loaded(null);
                }
            }

            void _loaded(UnityEngine.Object obj)
            {
                State = 2;
                if (obj == null)
                {
                    Develop.LogError("无法加载资源：");
                }
                Asset = (GameObject)obj;
            }

            public void Release()
            {
                if (_bundle_asset != null)
                {
                    _bundle_asset.Release(_loaded);
                    _bundle_asset = null;
                }
            }
        }

        public static void InitObjectCache()
        {
            _root = new GameObject("Caches");
            if (Application.isPlaying)
            {
                // DontDestroyOnLoad is only valid in play mode, so in the editor the root stays in
                // the open scene.
                GameObject.DontDestroyOnLoad(_root);
            }
        }

        public static void Cache(string path, int count, int max_count = int.MaxValue)
        {
            ResourceQueryInfo info = null;
            if (!_resource_query_info.TryGetValue(path, out info))
            {
                info = new ResourceQueryInfo(path, false);
                _resource_query_info.Add(path, info);
            }
            // If the load fails, info.Asset is null and _GetOrNewCache throws.
            Cache(info.Asset, count, max_count);
        }

        public static void Cache(GameObject asset, int count, int max_count = int.MaxValue)
        {
            var cache = _GetOrNewCache(asset);
            cache.Cache(count);
        }

        public static GameObject Rent(GameObject asset, bool ignore_limit = false)
        {
            var cache = _GetOrNewCache(asset);
            var obj = cache.FetchObject(false);
            if (obj != null)
            {
                // Dictionary.Add throws ArgumentException if this instance is already recorded as
                // rented.
                _object_in_use.Add(obj, cache);
            }
            return obj;
        }

        public static GameObject RentSync(string path, bool ignore_limit = false)
        {
            ResourceQueryInfo info = null;
            if (!_resource_query_info.TryGetValue(path, out info))
            {
                info = new ResourceQueryInfo(path, false);
                _resource_query_info.Add(path, info);
            }
            var cache = _GetOrNewCache(info.Asset);
            var obj = cache.FetchObject(ignore_limit);
            if (obj != null)
            {
                _object_in_use.Add(obj, cache);
            }
            return obj;
        }

        /// <summary>
        /// Returns a coroutine only while the prefab is still loading; if it is ready, the callback
        /// runs before this returns and the result is null, so callers must handle both.
        /// </summary>
        public static Coroutine Rent(string path, Action<GameObject> callback, bool ignore_limit = false)
        {
            ResourceQueryInfo info = null;
            if (!_resource_query_info.TryGetValue(path, out info))
            {
                info = new ResourceQueryInfo(path);
                _resource_query_info.Add(path, info);
            }
            if (info.Asset == null)
            {
                return Main.StartCoroutine(_Rent(info, callback, ignore_limit));
            }
            else
            {
                var obj = Rent(info.Asset, ignore_limit);
                if (callback != null) callback(obj);
                return null;
            }
        }

        static System.Collections.IEnumerator _Rent(ResourceQueryInfo query, Action<GameObject> callback, bool ignore_limit = false)
        {
            // Polls once per frame until the load record reaches State 2; a failed load leaves
            // Asset null, which Rent then passes to _GetOrNewCache.
            while (query.State != 2)
            {
                yield return null;
            }
            var obj = Rent(query.Asset, ignore_limit);
            if (callback != null) callback(obj);
        }

        /// <summary>
        /// Pools are created lazily per prefab and parented under _root; asset must not be null,
        /// since the dictionary lookup throws ArgumentNullException on a null key.
        /// </summary>
        static ObjectCache _GetOrNewCache(GameObject asset)
        {
            ObjectCache cache = null;
            if (!_asset_caches.TryGetValue(asset, out cache))
            {
                cache = new ObjectCache(asset, int.MaxValue);
                cache.MakeHierachyRoot(_root);
                _asset_caches.Add(asset, cache);
            }
            return cache;
        }

        public static void Return(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }

            ObjectCache cache = null;
            // Instances this registry did not rent, or that were already returned, are destroyed
            // immediately instead of pooled.
            if (_object_in_use.TryGetValue(obj, out cache))
            {
                cache.ReturnObject(obj);
                _object_in_use.Remove(obj);
            }
            else
            {
                GameObject.DestroyImmediate(obj);
            }
        }

        public static void DestroyObject(GameObject obj)
        {
            if (obj == null)
                return;
            // Only the in-use record is dropped; the pool's Total still counts the destroyed
            // instance.
            if (_object_in_use.ContainsKey(obj))
                _object_in_use.Remove(obj);
            GameObject.DestroyImmediate(obj);
        }

        public static void ClearAllCache()
        {
            foreach (var item in _resource_query_info)
            {
                item.Value.Release();
            }
            _resource_query_info.Clear();

            // Rented instances are forgotten without being destroyed, except any still under a
            // pool root, which that pool's Release destroys; the Caches root survives, so new
            // pools can still be created.
            _object_in_use.Clear();
            foreach (var item in _asset_caches)
            {
                item.Value.Release();
            }
            _asset_caches.Clear();
        }

        public static void Release()
        {
            foreach (var item in _resource_query_info)
            {
                item.Value.Release();
            }
            _resource_query_info.Clear();
            // Rented instances go back to their pools first, then destroying the Caches root
            // destroys every pool root and its children; pool Release, and so AssetManager.UnLoad,
            // is not called here, and InitObjectCache must run again before new pools.
            foreach (var item in _object_in_use)
            {
                item.Value.ReturnObject(item.Key);
            }
            _object_in_use.Clear();
            GameObject.DestroyImmediate(_root);
            _asset_caches.Clear();
        }
    }
}
