/*
 * Clip asset for ParentFindTrack. It resolves the exposed Track reference against the graph's
 * resolver and copies the result, cameraType and ResetParent into a new
 * ParentFindPlayableBehaviour.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
    [System.Serializable]
    public class ParentFindPlayableAsset : PlayableAsset
    {
        public ExposedReference<GameObject> Track;

        /// <summary>
        /// Only the value 1 makes the behaviour reparent the Track object as well as the binding.
        /// </summary>
        public int cameraType;

        public bool ResetParent;

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            var playable = ScriptPlayable<ParentFindPlayableBehaviour>.Create(graph);
            var behaviour = playable.GetBehaviour();
            behaviour.Track = Track.Resolve(graph.GetResolver());
            behaviour.cameraType = cameraType;
            behaviour.resetParent = ResetParent;
            return playable;
        }
    }
}
