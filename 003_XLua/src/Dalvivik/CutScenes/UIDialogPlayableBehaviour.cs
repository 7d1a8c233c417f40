/*
 * Shows a dialog through the Lua cutscenes UI manager when the clip plays. It hides the dialog on
 * pause and, in play mode only, when the graph stops. Both Lua tables are fetched lazily and
 * fetched again if they go missing. The behaviour's hash code is passed with each call so that
 * Hide matches the Show made by this same instance.
 */
using UnityEngine;
using UnityEngine.Playables;
using XLua;

namespace Dalvivik.CutScenes
{
	public class UIDialogPlayableBehaviour : PlayableBehaviour
	{
		public int DialogId;
		public int ShowType;
		public Vector3 Bubbling_Position = Vector3.zero;

		LuaTable _ui_dialog;
		LuaTable ui_dialog
		{
			get
			{
				// Fetched again whenever the cached table is missing or IsNull reports it gone.
				if (_ui_dialog == null || _ui_dialog.IsNull())
				{
					_ui_dialog = XLuaExtensions.GetLuaMember<LuaTable>("Game.Modules.Cutscenes.UI.UICutscenesDialog", "UIInfo");
				}
				return _ui_dialog;
			}
		}

		LuaTable _cutscenes_ui_manager;
		LuaTable cutscenes_ui_manager
		{
			get
			{
				if (_cutscenes_ui_manager == null || _cutscenes_ui_manager.IsNull())
				{
					// Instance is called as a Lua function, and its result is cached like the
					// dialog info.
					_cutscenes_ui_manager = XLuaExtensions.CallLua<LuaTable>("Game.Modules.Cutscenes.CutscenesUIManager", "Instance");
				}
				return _cutscenes_ui_manager;
			}
		}

		public override void OnBehaviourPlay(Playable playable, FrameData info)
		{
			cutscenes_ui_manager.CallLuaInstance("Show", ui_dialog, this.GetHashCode(), DialogId, ShowType, Bubbling_Position);
		}

		public override void OnBehaviourPause(Playable playable, FrameData info)
		{
			cutscenes_ui_manager.CallLuaInstance("Hide", ui_dialog, this.GetHashCode());
		}

		public override void OnGraphStop(Playable playable)
		{
			// Outside play mode no Hide is sent on stop.
			if (Application.isPlaying)
			{
				cutscenes_ui_manager.CallLuaInstance("Hide", ui_dialog, this.GetHashCode());
			}
		}
	}
}
