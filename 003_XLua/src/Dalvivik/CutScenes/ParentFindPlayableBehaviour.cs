using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
	public class ParentFindPlayableBehaviour : PlayableBehaviour
	{
		string _parent_name;
		/// <summary>
		/// The name is fetched lazily from the script layer, and the fetch is retried while the
		/// result is still empty.
		/// </summary>
		private string parent_name
		{
			get
			{
				if (string.IsNullOrEmpty(_parent_name))
				{
					_parent_name = XLuaExtensions.GetLuaMember<string>("Game.Modules.Cutscenes.CutscenesDefine", "ParentName");
				}
				return _parent_name;
			}
		}

		GameObject parent_go;
		Transform pre_parent_npc;
		GameObject bind_obj;
		Transform pre_parent_camera;

		public GameObject Track;
		public int cameraType;
		public bool resetParent;

		public override void OnBehaviourPlay(Playable playable, FrameData info)
		{
		}

		public override void ProcessFrame(Playable playable, FrameData info, object playerData)
		{
			if (null == playerData)
			{
				return;
			}
			if (string.IsNullOrEmpty(parent_name))
			{
				return;
			}
			// Captured once; its original parent is kept below when it is parented, so the parent
			// can be restored on pause.
			if (bind_obj == null)
			{
				bind_obj = playerData as GameObject;
			}
			if (bind_obj == null)
			{
				Develop.LogError("当前binding object类型不是GameObject, type = " + playerData.GetType());
				return;
			}

			// Parenting happens once per play of the clip. If the lookup fails, it is retried every
			// frame and an error is logged each time.
			if (parent_go == null)
			{
				parent_go = GameObject.Find(parent_name);
				if (parent_go == null)
				{
					Develop.LogError("找不到指定的父物体");
					return;
				}

				// worldPositionStays is false, so the local transform is kept relative to the new
				// parent.
				pre_parent_npc = bind_obj.transform.parent;
				bind_obj.transform.SetParent(parent_go.transform, false);
				// The Track object is moved only when cameraType is 1.
				if (Track && cameraType == 1)
				{
					pre_parent_camera = Track.transform.parent;
					Track.transform.SetParent(parent_go.transform, false);
				}
			}
		}

		public override void OnBehaviourPause(Playable playable, FrameData info)
		{
			base.OnBehaviourPause(playable, info);
			// Once parented, the NPC is restored whenever resetParent is set; the camera only if it
			// was moved. Parenting runs again if the clip resumes.
			if (resetParent && parent_go != null)
			{
				if (Track != null && cameraType == 1)
				{
					Track.transform.SetParent(pre_parent_camera);
				}
				if (bind_obj != null)
				{
					bind_obj.transform.SetParent(pre_parent_npc);
				}
				parent_go = null;
			}
		}
	}
}
