/*
 * Loads a scene by name through the take's scene controller when the clip enters, and unloads it
 * asynchronously by build index when the clip exits or is interrupted. SceneName and
 * SceneIndexInBuilding have to name the same scene, because loading uses the name and unloading
 * uses the index.
 */
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;

namespace Framework.Take
{
    public class ScenePlayClip : TakePlayClip
    {
        public ScenePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        private SceneClipData _data => (SceneClipData)ClipData;

        public override float Length => _data.Length;

        public override void OnEnter()
        {
            base.OnEnter();
            _LoadScene();
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();
            _UnloadScene();
        }

        /// <summary>
        /// True only for an index from 0 to sceneCountInBuildSettings minus 1.
        /// </summary>
        private bool _valid_scene
        {
            get
            {
                return _data.SceneIndexInBuilding >= 0 &&
                       _data.SceneIndexInBuilding < UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings;
            }
        }

        /// <summary>
        /// Scans the loaded scenes for the one at that build index, so unloading is skipped when
        /// that scene was never loaded or is already gone.
        /// </summary>
        private bool _scene_exist
        {
            get
            {
                if (_valid_scene)
                {
                    for (int i = 0; i < UnityEngine.SceneManagement.SceneManager.sceneCount; i++)
                    {
                        if (UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).Equals(
                            UnityEngine.SceneManagement.SceneManager.GetSceneByBuildIndex(_data.SceneIndexInBuilding)))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        private void _LoadScene()
        {
            take_play.SceneController.RequsetScene(_data.SceneName, _data.LoadMode);
        }

        private void _UnloadScene()
        {
            if (_scene_exist)
            {
                UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(_data.SceneIndexInBuilding);
            }
        }

        public override void OnExit()
        {
            base.OnExit();
            _UnloadScene();
        }
    }
}
