/*
 * Timeline track for DungeonUnit clips, bound to a GameObject. Its mixer receives a reference to
 * this track and to the director on the graph's owner, which it needs to reach the sibling tracks
 * in the group and rebind them.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Dalvivik.CutScenes
{
    [TrackColor(0.6f, 0.6f, 0.6f)]
    [TrackClipType(typeof(DungeonUnitPlayableAsset))]
    [TrackBindingType(typeof(GameObject))]
    public class DungeonUnitTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            var playable = ScriptPlayable<DungeonUnitMixerBehaviour>.Create(graph, inputCount);
            playable.GetBehaviour().track = this;
            playable.GetBehaviour().director = go.GetComponent<PlayableDirector>();
            return playable;
        }
    }
}
