/*
 * Blends OverlayTex over the image with the "Hidden/Screen/Overlay" shader; OverlayMode is passed
 * directly as the shader pass index, and BlendAmount sets the blend strength.
 */
using UnityEngine;

namespace Norribex
{
	[System.Serializable]
	public abstract class ScreenOverlay : ScreenEffect
	{
		public Texture OverlayTex;
		/// <summary>
		/// Must be a valid pass index of the overlay shader, since it selects the pass directly.
		/// </summary>
		public int OverlayMode;
		[Range(0f, 1f)]
		public float BlendAmount = 1f;

		public override string ShaderName { get { return "Hidden/Screen/Overlay"; } }

		public override void DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			material.SetTexture("_OverlayTex", OverlayTex);
			material.SetFloat("_BlendAmount", BlendAmount);

			Graphics.Blit(source, destination, material, OverlayMode);
		}
	}
}
