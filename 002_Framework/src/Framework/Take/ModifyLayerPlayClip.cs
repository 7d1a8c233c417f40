/*
 * Puts the clip's actor and its whole hierarchy on the configured layer while the clip runs, and
 * on exit restores the hierarchy to the actor's root layer recorded at OnEnter.
 */
using UnityEngine;

namespace Framework.Take
{
	public class ModifyLayerPlayClip : TakePlayClip
	{
		private int _original_layer = -1;

		public ModifyLayerPlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
		{
		}

		private ModifyLayerClipData _data
		{
			get { return (ModifyLayerClipData)ClipData; }
		}

		public override void OnEnter()
		{
			base.OnEnter();

			if (Actor != null)
			{
				_original_layer = Actor.layer;
				TakeUtility.SetLayerRecursively(Actor, _data.Layer);
			}
		}

		public override void OnExit()
		{
			base.OnExit();

			if (Actor != null)
			{
				TakeUtility.SetLayerRecursively(Actor, _original_layer);
			}
		}
	}
}
