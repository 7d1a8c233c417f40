/*
 * Turns outlines on or off for every renderer under a GameObject. Awake adds one
 * ScreenSilhouetteOutline to each child renderer's object, and SetOutline then drives them all:
 * constant outline in OutlineColor, or off, with see-through off either way. ScreenOutlineManager
 * keeps a static set of outliners and raises a dirty flag that lasts for one frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Norribex
{
	public class ScreenOutlineController : MonoBehaviour
	{
		public Color OutlineColor = Color.red;

		/// <summary>
		/// Filled once in Awake; SetOutline reads it, so Awake must run first.
		/// </summary>
		protected ScreenSilhouetteOutline[] outliners;

		internal void Awake()
		{
			// Skips a repeat call, so outline components are not added twice.
			if (null == outliners)
			{
				// Renderers on inactive children are excluded, so they get no outline.
				Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
				outliners = new ScreenSilhouetteOutline[renderers.Length];
				for (int i = 0, imax = renderers.Length; i < imax; ++i)
				{
					var renderer = renderers[i];
					outliners[i] = renderer.gameObject.AddComponent<ScreenSilhouetteOutline>();
				}
			}
		}

		public void SetOutline(bool active)
		{
			if (active)
			{
				_OutlineOn();
			}
			else
			{
				_OutlineOff();
			}
		}

		private void _OutlineOn()
		{
			for (int i = 0, imax = outliners.Length; i < imax; ++i)
			{
				outliners[i].ConstantOn(OutlineColor);
				outliners[i].SeeThroughOff();
			}
		}

		private void _OutlineOff()
		{
			for (int i = 0, imax = outliners.Length; i < imax; ++i)
			{
				outliners[i].ConstantOff();
				outliners[i].SeeThroughOff();
			}
		}
	}

	public static class ScreenOutlineManager
	{
		/// <summary>
		/// Minus one never matches a frame count, so it means not dirty.
		/// </summary>
		private static int _dirty_frame = -1;
		static readonly HashSet<ScreenSilhouetteOutline> _outliners = new HashSet<ScreenSilhouetteOutline>();

		/// <summary>
		/// Reads true only in the frame in which it was set and clears itself on the next frame
		/// with no reset call.
		/// </summary>
		public static bool IsDirty
		{
			get { return _dirty_frame == Time.frameCount; }
			private set { _dirty_frame = value ? Time.frameCount : -1; }
		}

		public static void Add(ScreenSilhouetteOutline outliner)
		{
			_outliners.Add(outliner);
		}

		public static void Remove(ScreenSilhouetteOutline instance)
		{
			// Only removing a registered outliner that is currently outlined marks the frame
			// dirty.
			if (_outliners.Remove(instance))
			{
				if (instance.Outlined)
					IsDirty = true;
			}
		}

		public static HashSet<ScreenSilhouetteOutline>.Enumerator GetEnumerator()
		{
			return _outliners.GetEnumerator();
		}
	}
}
