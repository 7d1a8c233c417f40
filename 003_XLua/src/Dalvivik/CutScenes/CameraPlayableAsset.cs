/*
 * Timeline clip asset that copies its two camera tag bitmasks and its revert flag into a new
 * CameraPlayableBehaviour each time the graph builds the clip's playable.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.Playables;
using XLua;

namespace Dalvivik.CutScenes
{
    [System.Serializable]
    public class CameraPlayableAsset : PlayableAsset
    {
        /// <summary>
        /// Bit i refers to the i-th tag in the Lua-defined camera tag list, for example 5 (binary
        /// 101) selects tags 0 and 2.
        /// </summary>
        public int enableCameraTags;
        public int disableCameraTags;
        public bool revert = true; //切换回来时是否需要还原, 当且仅当切换前后的行为不一致, 需要还原
        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            var playable = ScriptPlayable<CameraPlayableBehaviour>.Create(graph);
            var behaviour = playable.GetBehaviour();
            behaviour.enableCameraTags = enableCameraTags;
            behaviour.disableCameraTags = disableCameraTags;
            behaviour.revert = revert;
            return playable;
        }
    }
}
