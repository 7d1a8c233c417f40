/*
 * Clip asset for PlayerAnimTrack. Each clip's playable is a clone of the serialized template's
 * action settings.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
	[System.Serializable]
	public class PlayerAnimPlayableAsset : PlayableAsset
	{
		public PlayerAnimPlayableBehaviour template;

		public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
		{
			return ScriptPlayable<PlayerAnimPlayableBehaviour>.Create(graph, template);
		}
	}
}
