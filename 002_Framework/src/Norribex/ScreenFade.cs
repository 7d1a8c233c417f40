/*
 * Blits the camera image through the fade shader with FadeColor. When a 2D FadeTexture is set, it
 * also passes that texture, a band offset and the USE_FADETEX keyword.
 */
using System;
using UnityEngine;

namespace Norribex
{
	[Serializable]
	public abstract class ScreenFade : ScreenEffect
	{
        public Texture  FadeTexture;
		[Range(0, 1)]
		public float    FadeBandOffset  = 0f;
        [ColorUsage(false, true, 0f, 10, 0.125f, 3)]
		public Color	FadeColor       = new Color(1, 1, 1, 0);

        public override string  ShaderName                                  { get { return "Hidden/Screen/Fade"; } }
		
		public override	void	DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			// The colour is uploaded on every call, whether or not a texture is used.
			material.SetColor("_FadeColor", FadeColor);
			if (FadeTexture != null)
			{
				material.SetFloat("_FadeBandOffset", FadeBandOffset);
				// A texture of any other dimension is cleared from FadeTexture, so later calls
				// take the branch without a texture.
				if (FadeTexture.dimension == UnityEngine.Rendering.TextureDimension.Tex2D)
				{
					material.SetTexture("_FadeTex", FadeTexture);
					material.EnableKeyword("USE_FADETEX");
				}
				else
					FadeTexture	= null;
			}
			else
			{
				material.DisableKeyword("USE_FADETEX");
			}

			Graphics.Blit(source, destination, material);
		}
	}
}
