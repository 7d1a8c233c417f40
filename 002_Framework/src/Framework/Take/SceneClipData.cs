/*
 * Clip data that names a scene and the Unity LoadSceneMode to load it with, and creates a
 * ScenePlayClip for playback. Reset gives new instances a five-second length.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Framework.Take
{
    [Serializable]
    public class SceneClipData : BaseClipData
    {
        [HideInInspector]
        public string SceneName;
        [HideInInspector]
        public LoadSceneMode LoadMode;

        /// <summary>
        /// Starts at -1, which lies outside Unity's build indices because those start at 0.
        /// </summary>
        [HideInInspector]
        public int SceneIndexInBuilding = -1;

        public SceneClipData()
        {
        }

        public override TakePlayClip CreatePlay(TakePlay play, TakePlayTrack track)
        {
            return new ScenePlayClip(play, track, this);
        }

        protected override void Reset()
        {
            base.Reset();
            this.Length = 5.0f;
        }
    }
}
