/*
 * Passes the track's bound GameObject to every clip on the track that has no Unit yet, so that
 * PlayerAnimPlayableBehaviour can reach the unit's controller when it plays.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Dalvivik.CutScenes
{
	public class PlayerAnimMixerBehaviour : PlayableBehaviour
	{
		public TrackAsset track;
		public PlayableDirector director;
		public GameObject UnitBinding { get; private set; }

		public override void ProcessFrame(Playable playable, FrameData info, object playerData)
		{
			if (null == track.GetGroup())
			{
				Debug.LogError("LifetimeTrack needs to be inside a GroupTrack!");
				return;
			}
			// Refreshed every frame. It is null when the binding is missing or is not a
			// GameObject, and then the loop is skipped.
			UnitBinding = playerData as GameObject;
			
			if (null == UnitBinding)
			{
				return;
			}
			for (int i = 0, count = playable.GetInputCount(); i < count; i++)
			{
				var weight = playable.GetInputWeight(i);
				var inputPlayable = (ScriptPlayable<PlayerAnimPlayableBehaviour>)playable.GetInput(i);
				var inputBehaviour = inputPlayable.GetBehaviour();
				// A Unit, once set, is kept even if the track binding changes later.
				if (inputBehaviour.Unit == null)
				{
					inputBehaviour.Unit = UnitBinding;
				}
			}
		}
	}
}
