/*
 * Clip asset that copies the dialog id, show type and bubble position into a new
 * UIDialogPlayableBehaviour each time the graph builds the clip's playable.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
	[System.Serializable]
	public class UIDialogPlayableAsset : PlayableAsset
	{
		public int DialogId;
		public int ShowType;
		public Vector3 Bubbling_Position = Vector3.zero;

		public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
		{
			var playable = ScriptPlayable<UIDialogPlayableBehaviour>.Create(graph);
			UIDialogPlayableBehaviour behaviour = playable.GetBehaviour();
			behaviour.DialogId = DialogId;
			behaviour.ShowType = ShowType;
			behaviour.Bubbling_Position = Bubbling_Position;
			return playable;
		}
	}
}
