/*
 * Runs the scene loads a take requests one at a time. The constructor subscribes to Unity's
 * sceneLoaded event. RequsetScene ignores names that are already loaded, starts a load when idle
 * and queues it otherwise. Every sceneLoaded event starts the next queued request. A Single-mode
 * load also reloads the scene config and captures the main camera again into the take's original
 * camera info. Destroy must be called to unsubscribe and drop pending requests.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

namespace Framework.Take
{
    // Take加载scene同步处理
    public class TakePlaySceneController
    {
        public TakePlaySceneController(TakePlay take_play)
        {
            _take_play = take_play;
            SceneManager.sceneLoaded += _SceneLoaded;
        }

        public void RequsetScene(string scene_name, LoadSceneMode mode)
        {
            if (string.IsNullOrEmpty(scene_name))
            {
                Develop.LogError("invalid scene!");
                return;
            }
            // Only scenes that are already loaded count; a name that is still loading or queued is
            // not detected here.
            if (_SceneExist(scene_name))
            {
                return;
            }
            // 如果有别的场景在加载处理
            if (_current_scene_operation)
            {
                var info = new SceneInfo();
                info.Name = scene_name;
                info.Mode = mode;
                _scene_request_queue.Enqueue(info);
            }
            else
            {
                _current_scene_operation = true;
                AssetManager.LoadScene(scene_name, () =>
                {
                    _current_scene_operation = false;
                }, mode);
            }
        }

        // 场景加载
        private void _SceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // This fires for every scene load in the application, not just this controller's
            // requests.
            if (mode == LoadSceneMode.Single)
            {
                //清除SceneConfigManager的配置
                SceneConfigManager.ReloadConfig();

                TakeCameraManager.SetCamera(Camera.main, CameraCfgType.Pvx);
                _take_play.CameraOriginalInfo = TakeCameraManager.GetCurrentInfo();
            }
            // 如果队列有进入下一次加载
            if (_scene_request_queue.Count > 0)
            {
                var info = _scene_request_queue.Dequeue();
                _current_scene_operation = true;
                AssetManager.LoadScene(info.Name, () =>
                {
                    _current_scene_operation = false;
                }, info.Mode);
            }
        }

        // scene存在
        private bool _SceneExist(string scene_name)
        {
            // Compares by scene name only, across all currently loaded scenes.
            for (int i = 0, count = SceneManager.sceneCount; i < count; ++i)
            {
                if (SceneManager.GetSceneAt(i).name.Equals(scene_name))
                {
                    return true;
                }
            }
            return false;
        }

        public void Destroy()
        {
            SceneManager.sceneLoaded -= _SceneLoaded;
            _scene_request_queue.Clear();
        }

        private struct SceneInfo
        {
            public string Name;
            public LoadSceneMode Mode;
        }

        private TakePlay _take_play;
        private bool _current_scene_operation;
        private readonly Queue<SceneInfo> _scene_request_queue = new Queue<SceneInfo>();
    }
}
