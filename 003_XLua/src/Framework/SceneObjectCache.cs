/*
 * Pools instantiated GameObjects by name in two static dictionaries, one mapping each name to a
 * queue of objects and the other to that name's maximum count. Cache registers a name and preloads
 * instances by handing each new one to PoolRent. Return passes objects to PoolReturn, and the Rent
 * overloads take objects through PoolRent. ClearAllCache destroys queued objects, and Release also
 * drops every registration.
 */
using System;
using System.Collections.Generic;
using Cs2Lua;
using UnityEngine;

namespace Framework
{
    public static partial class SceneObjectCache
    {

        /// <summary>
        /// 以目录形式保存不同的Obj,Key保存的是对应Obj资源的名字
        /// </summary>
        private static readonly Dictionary<string, Queue<GameObject>> _objectCacheQueue =
            new Dictionary<string, Queue<GameObject>>();

        /// <summary>
        /// 用于保存对应Obj所能缓存的最大数量
        /// </summary>
        private static readonly Dictionary<string, int> _objectCacheMax = new Dictionary<string, int>();

        public static void InitObjectCache()
        {
            
        }

        /// <summary>
        /// 对一个取出的对象进行初始化缓存池
        /// </summary>
        public static void Cache(GameObject go, int count, int maxCount = int.MaxValue)
        {
            Cache(go.name, count, maxCount);
        }
        
        public static void Cache(string prefabName, int count, int maxCount = int.MaxValue)
        {
            // Registration runs before the count checks, so Cache with count 0 or 60 still records
            // the name. The max is stored only on first registration, so later calls with another
            // maxCount leave it as is.
            if (_objectCacheQueue.ContainsKey(prefabName) == false)
            {
                _objectCacheQueue.Add(prefabName, new Queue<GameObject>());
                _objectCacheMax.Add(prefabName, maxCount);
            }

            // Counts above 50 are rejected rather than clamped, so nothing is loaded.
            if (count > 50)
            {
                return;
            }

            if (count <= 0)
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                UnityEngine.Object obj = ResourceMng.LoadAsset(prefabName);
                // A missing asset ends the loop, and instances made in earlier passes are kept.
                if (obj == null)
                {
                    return;
                }
                PoolRent(prefabName, (GameObject) GameObject.Instantiate(obj));
            }
        }

        /// <summary>
        /// 对一个取出的对象进行缓存到缓存池中
        /// </summary>
        public static void Return(GameObject go)
        {
            // The key is the object's current name, which has to match the name the pool was
            // registered under.
            PoolReturn(go.name, go);
        }

        public static GameObject Rent(GameObject prefab, bool isClone = false)
        {
            GameObject obj = RentSync(prefab.name, isClone);
            if (obj != null)
            {
                obj.SetActive(true);
            }
            return obj;
        }

        public static Coroutine Rent(string name, Action<GameObject> callback, bool isClone = false)
        {
            // Runs synchronously: the callback gets the object or null before this returns, and
            // the returned Coroutine is null.
            GameObject obj = RentSync(name, isClone);
            if (callback != null)
            {
                callback(obj);
            }
            return null;
        }
        
        public static GameObject RentSync(string name, bool isClone = false)
        {
            return PoolRent(name);
        }

        public static void DestroyObject(GameObject go)
        {
            UnityEngine.Object.DestroyImmediate(go, true);
        }
        
        private static void DestroyObject(string name, GameObject go)
        {
            UnityEngine.Object.DestroyImmediate(go, true);
        }
        
        public static void ClearAllCache()
        {
            foreach (var cache in _objectCacheQueue)
            {
                foreach (var obj in cache.Value)
                {
                    // Unity's overloaded null check also skips objects already destroyed
                    // elsewhere.
                    if(obj == null)
                    {
                        continue;
                    }
                    DestroyObject(cache.Key, obj);
                }
                cache.Value.Clear();
            }
        }

        public static void Release()
        {
            // Destroying first matters, because clearing the dictionaries before that would drop
            // the queues without destroying their objects.
            ClearAllCache();
            _objectCacheQueue.Clear();
            _objectCacheMax.Clear();
        }
    }
}
