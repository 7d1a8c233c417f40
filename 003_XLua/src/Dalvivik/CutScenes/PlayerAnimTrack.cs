/*
 * Timeline track for PlayerAnim clips, bound to a GameObject. Its mixer receives this track and
 * the owner's director, then hands the binding to each clip.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Dalvivik.CutScenes
{
    [TrackColor(0.6f, 0.6f, 0.6f)]
    [TrackClipType(typeof(PlayerAnimPlayableAsset))]
    [TrackBindingType(typeof(GameObject))]
    public class PlayerAnimTrack : TrackAsset
    {
        public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            var playable = ScriptPlayable<PlayerAnimMixerBehaviour>.Create(graph, inputCount);
            playable.GetBehaviour().track = this;
            playable.GetBehaviour().director = go.GetComponent<PlayableDirector>();
            return playable;
        }
    }
}
