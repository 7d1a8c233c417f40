/*
 * Loads a scene through AssetManager in single mode using one shared instance, and keeps the scene
 * name and completion callback in fields until the load finishes. On completion, unused assets are
 * released, the pending state is cleared and the callback runs. Calling Load again before a load
 * finishes overwrites the stored name and callback.
 */
using System;
using System.Collections;
using Norribex;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Framework
{
    /// <summary>
    /// 游戏场景加载
    /// </summary>
	public class LevelLoad
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        LevelLoad()
		{
		}

        /// <summary>
        /// 实例
        /// </summary>
        public static readonly LevelLoad Instance = new LevelLoad();

        /// <summary>
        /// 当前场景名称
        /// </summary>
        protected string current_scene_name;

        /// <summary>
        /// Callback with no arguments, run once the scene has loaded.
        /// </summary>
        public delegate void SceneLoadCallBack();

        /// <summary>
        /// 加载场景结束时回调
        /// </summary>
        protected SceneLoadCallBack call_back;

        /// <summary>
        /// 评估场景的异步加载是否完成
        /// </summary>
        protected AsyncOperation async_load_scene_operation;

        /// <summary>
        /// 记住场景启动时间。有不小心被吃掉的风险。
        /// </summary>
        protected float start_load_time;

        /// <summary>
        /// Handle of a running check coroutine; it is stopped and cleared when a load completes.
        /// </summary>
        private Coroutine _loading_coroutine;

        /// <summary>
        /// 载入场景
        /// </summary>
        /// <param name="scene_name"></param>
        /// <param name="callback"></param>
		public void Load(string scene_name, SceneLoadCallBack callback)
        {
            current_scene_name = scene_name;
            call_back = callback;

            // LoadSceneMode.Single replaces every loaded scene with the new one.
            AssetManager.LoadScene(current_scene_name, () =>
            {
                // Runs after the old scene is gone, so assets only it referenced can be freed.
                Resources.UnloadUnusedAssets();

                // State is cleared before the callback, so a Load started inside the callback keeps
                // its callback.
                SceneLoadCallBack finished_call_back = call_back;
                async_load_scene_operation = null;
                call_back = null;
                if (_loading_coroutine != null)
                {
                    Main.StopCoroutine(_loading_coroutine);
                    _loading_coroutine = null;
                }

                if (finished_call_back != null)
                {
                    finished_call_back();
                }
            }, LoadSceneMode.Single);
        }
        /// <summary>
        /// 检查环境加载
        /// </summary>
        /// <returns></returns>
        private IEnumerator _LoadingCheck()
        {
            // Checks only once. If the stored operation is done, it releases unused assets and
            // runs the callback before resetting the fields, the reverse of Load's completion
            // order. It then yields one frame and ends; with no operation stored, it only yields.
            if (async_load_scene_operation != null && async_load_scene_operation.isDone)
            {
                Resources.UnloadUnusedAssets();

                if (call_back != null)
                {
                    call_back();
                }

                async_load_scene_operation = null;
                call_back = null;

                if (_loading_coroutine != null)
                {
                    Main.StopCoroutine(_loading_coroutine);
                    _loading_coroutine = null;
                }
            }

            yield return null;
        }

    }
}
