/*
 * Timeline track for Lifetime clips, bound to a GameObject. Its mixer receives this track and the
 * owner's director so it can bind a spawned object to every track in the same group.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Dalvivik.CutScenes
{
    [TrackColor(0.5f, 0.5f, 0.5f)]
    [TrackClipType(typeof(LifetimePlayableAsset))]
    [TrackBindingType(typeof(GameObject))]
    public class LifetimeTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            var playable = ScriptPlayable<LifetimeMixerBehaviour>.Create(graph, inputCount);
            playable.GetBehaviour().track = this;
            playable.GetBehaviour().director = go.GetComponent<PlayableDirector>();
            return playable;
        }
    }
}
