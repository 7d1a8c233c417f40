/*
 * Finds the scene's config asset on first use and caches it. A GameObject named SceneConfig must
 * exist and carry a SceneConfig component; that component's Config is what gets returned.
 */
using System;
using Framework.Take;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Framework
{
    public static class SceneConfigManager
    {
        private static SceneConfigData _scene_config;

        public static SceneConfigData SceneConfig
        {
            get
            {
                // Unity's null check also treats a destroyed asset as null. A failed lookup caches
                // null, so the search repeats on the next access.
                if (_scene_config == null)
                {
                    _scene_config = _GetConfig();
                }
                return _scene_config;
            }
        }

        public static void ReloadConfig()
        {
            // Replaces the cache even when one is already held.
            _scene_config = _GetConfig();
        }

        private static SceneConfigData _GetConfig()
        {
            // GameObject.Find only finds active objects, so the config object must be active.
            var config_go = GameObject.Find("SceneConfig");
            if (config_go == null)
            {
                Debug.LogError("-----------------should create a SceneConfig Gameobject before use it！------------------");
                return null;
            }

            var config = config_go.GetComponent<SceneConfig>();
            if (config == null)
            {
                Debug.LogError("------------------should attach a SceneConfig script before use it！---------------------------");
                return null;
            }

            return config.Config;
        }
    }
}
