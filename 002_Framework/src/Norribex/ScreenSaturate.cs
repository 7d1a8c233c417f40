using UnityEngine;

namespace Norribex
{
	[System.Serializable]
	public abstract class ScreenSaturate : ScreenEffect
	{
		/// <summary>
		/// Rec. 709 luma weights.
		/// </summary>
		const float _GRAY_RED = 0.2126f;
		const float _GRAY_GREEN = 0.7152f;
		const float _GRAY_BLUE = 0.0722f;

		[Range(0f, 1f)]
		public float Intensity = 1f;

		public override string ShaderName { get { return "Hidden/Screen/Saturate"; } }

		public override void DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			// Intensity 1 gives the full luma weights and a w of 0; Intensity 0 gives zero weights
			// and a w of 1. Values in between mix the two linearly.
			var gray_param = new Vector4(_GRAY_RED * Intensity, _GRAY_GREEN * Intensity
				, _GRAY_BLUE * Intensity, 1f - Intensity);
			material.SetVector("_GrayParam", gray_param);

			Graphics.Blit(source, destination, material);
		}
	}
}
