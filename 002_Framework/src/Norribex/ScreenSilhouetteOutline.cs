using UnityEngine;

namespace Norribex
{
	/// <summary>
	/// Outline state of one renderer, written into its materials (_Outline, _ZTest) for its shader
	/// and listed in ScreenOutlineManager while enabled, for ScreenOutline.
	/// </summary>
	public class ScreenSilhouetteOutline : MonoBehaviour
	{
		public bool Outlined { get; private set; }

		void OnEnable()
		{
			ScreenOutlineManager.Add(this);
		}

		void OnDisable()
		{
			ScreenOutlineManager.Remove(this);
		}

		public void ConstantOn(Color color)
		{
			Outlined = true;
			_SetOutline(color);
		}

		/// <summary>
		/// The occluder colour (clear) leaves the renderer out of the outline.
		/// </summary>
		public void ConstantOff()
		{
			Outlined = false;
			_SetOutline(ScreenShaderUtil.OccluderColor);
		}

		/// <summary>
		/// The outline is hidden behind nearer objects.
		/// </summary>
		public void SeeThroughOff()
		{
			ScreenShaderUtil.Initialize();
			var target = GetComponent<Renderer>();
			if (target == null)
				return;
			foreach (var each_material in target.materials)
			{
				each_material.SetFloat(ScreenShaderUtil.ZTest, ScreenShaderUtil.Z_TEST_LESS_EQUAL);
			}
		}

		void _SetOutline(Color color)
		{
			ScreenShaderUtil.Initialize();
			var target = GetComponent<Renderer>();
			if (target == null)
				return;
			foreach (var each_material in target.materials)
			{
				each_material.SetColor(ScreenShaderUtil.Outline, color);
			}
		}
	}
}
