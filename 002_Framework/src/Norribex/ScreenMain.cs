/*
 * Runs a bloom-style screen effect with the "Hidden/Screen/Main" shader. ApplyCamera darkens the
 * fog and publishes global color-adjust values before rendering, and RestoreCamera reverses both
 * afterward. DoScreenEffect pulls bright areas into a quarter-size buffer and halves it four times
 * with pass 1. It then climbs back up three levels with pass 2, each time blending the next
 * smaller buffer in as _SubTex with Near/Far tints. An optional pass 3 folds the result into the
 * quarter-size extract, and pass 4 lays the bloom over the source. DebugView can stop the chain
 * early and show one intermediate buffer through pass 6.
 */
using UnityEngine;

namespace Norribex
{
	[System.Serializable]
	public abstract class ScreenMain : ScreenColorize
	{
		/// <summary>
		/// Equals what ApplyCamera would write with ColorSuppress 1, BlendingIntensity 1 and
		/// GlowThreshold 1, so RestoreCamera leaves the global in a neutral state.
		/// </summary>
		private readonly static Vector4 _color_adjust_default = new Vector4(1f, 0f, 1f, 1f);

		/// <summary>
		/// HDR color picker without alpha; ApplyCamera publishes it as the global
		/// _SceneFresnelColor.
		/// </summary>
		[ColorUsage(false, true, 0f, 8f, 0.125f, 3f)]
		public Color ReflectionColor;

		/// <summary>
		/// Must stay nonzero: RestoreCamera, the threshold math and the final color intensity all
		/// divide by it.
		/// </summary>
		[FloatSlider(0.01f, 0.98f, 0.5f)]
		public float ColorSuppress;

		/// <summary>
		/// When set, pass 3 blends the last upsampled bloom back into the quarter-size extract,
		/// giving one more level at that size.
		/// </summary>
		public bool BloomMerge;
		/// <summary>
		/// Remapped in DoScreenEffect so that x maps to 0 and y maps to 1; x and y must differ.
		/// </summary>
		[FloatRangeSlider(0f, 1f, 0.1f, 0f, 1f)]
		public Vector2 BloomRange;

		/// <summary>
		/// Near1/Far1 tint the first upsample step (into the 1/32-size buffer), set 2 the second
		/// and set 3 the third; each is multiplied by 1/8 before use.
		/// </summary>
		[Label("Blur Near 1")]
		[FloatSlider(0f, 10f, 1f)]
		public float BlurIntensity_Near1;
		[Label("Blur Far 1")]
		[FloatSlider(0f, 10f, 1f)]
		public float BlurIntensity_Far1;
		[Label("Blur Near 2")]
		[FloatSlider(0f, 10f, 1f)]
		public float BlurIntensity_Near2;
		[Label("Blur Far 2")]
		[FloatSlider(0f, 10f, 1f)]
		public float BlurIntensity_Far2;

		[Label("Blur Near 3")]
		[FloatSlider(0f, 10f, 1f)]
		public float BlurIntensity_Near3;
		[Label("Blur Far 3")]
		[FloatSlider(0f, 10f, 1f)]
		public float BlurIntensity_Far3;

		/// <summary>
		/// Switches the EMPHASIS_EMISSION shader keyword; DoScreenEffect only touches the keyword
		/// when this differs from the cached _emphasis_emission.
		/// </summary>
		public bool EmphasisEmission;

		public override string ShaderName { get { return "Hidden/Screen/Main"; } }

		public override bool IsHDRtoLDR { get { return false; } }
		
		/// <summary>
		/// Must be paired with RestoreCamera, and ColorSuppress must not change between the two
		/// calls, or the fog color drifts a little more on every frame.
		/// </summary>
		public override void ApplyCamera(Camera target_camera)
		{
			// Components: suppression factor, its complement, blending scaled by suppression, and
			// the glow threshold; e.g. ColorSuppress 0.5, BlendingIntensity 0.5, GlowThreshold 1
			// gives (0.5, 0.5, 0.25, 1).
			Shader.SetGlobalVector("_Screen_Color_Adjust", new Vector4(ColorSuppress
				, (1f - ColorSuppress), BlendingIntensity * ColorSuppress, GlowThreshold));

			Shader.SetGlobalVector("_SceneFresnelColor", ReflectionColor);

			{
				// Darkens the global fog by the same factor as the scene colors; alpha is left
				// untouched.
				float amount = ColorSuppress;
				var color = RenderSettings.fogColor;
				color.r *= amount;
				color.g *= amount;
				color.b *= amount;
				RenderSettings.fogColor = color;
			}
		}
		public override void RestoreCamera(Camera target_camera)
		{
			Shader.SetGlobalVector("_Screen_Color_Adjust", _color_adjust_default);

			{
				// Multiplying by the reciprocal undoes ApplyCamera's scaling, e.g. 0.5 then 2
				// restores the fog color up to float rounding.
				float amount = 1f / ColorSuppress;
				var color = RenderSettings.fogColor;
				color.r *= amount;
				color.g *= amount;
				color.b *= amount;
				RenderSettings.fogColor = color;
			}
		}

		/// <summary>
		/// Each value after None names the chain stage at which DoScreenEffect stops and shows that
		/// buffer through pass 6, in chain order.
		/// </summary>
		public enum EDebugView
		{
			None,
			BloomExtract,
			BloomBlur1,
			BloomBlur2,
			BloomBlur3,
			BloomBlur4,
			BloomBlur5,
			BloomBlur6,
			BloomBlur7,
			BloomMerge,
		}

		public EDebugView DebugView;

		public override void DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			SetupMaterial(target);

			// _emphasis_emission starts false, so the keyword is first enabled only when
			// EmphasisEmission becomes true.
			if (_emphasis_emission != EmphasisEmission)
			{
				_emphasis_emission = EmphasisEmission;
				if (EmphasisEmission)
					material.EnableKeyword("EMPHASIS_EMISSION");
				else
					material.DisableKeyword("EMPHASIS_EMISSION");
			}

			// Builds a scale a and offset b so that a*x+b maps (x/ColorSuppress -
			// GlowThreshold)/(1/ColorSuppress - GlowThreshold). With ColorSuppress 0.5 and
			// GlowThreshold 1: a=2, b=1, then a=2, b=-1, so a suppressed 0.5 maps to 0 and 1 maps
			// to 1. The denominator is zero when GlowThreshold equals 1/ColorSuppress.
			float a = 1f / ColorSuppress;
			float b = 1f / (a - GlowThreshold);
			a *= b;
			b *= -GlowThreshold;
			// The 0.25 factor is folded into the scale, and DownSampleRatio splits that scale
			// between two parts of the vector.
			material.SetVector("_DownSampleSize", new Vector4((1f - DownSampleRatio) * a * 0.25f, DownSampleRatio * a, b, 0f));
			material.SetVector("_DownsampleMad", new Vector4(a * 0.25f, b, 0f, 0f));

			// For a 1920x1080 source the sizes are 480x270, then 240x135, 120x67, 60x33 and 30x16
			// as the chain halves them with integer division.
			int width = source.width / 4;
			int height = source.height / 4;
			var buffer_major = RenderTexture.GetTemporary(width, height, 0, source.format);

			// Bilinear filtering lets the quarter-size blit blend neighboring source texels.
			source.filterMode = FilterMode.Bilinear;
			Graphics.Blit(source, buffer_major, material, 0);

			// Every early return releases all temporaries taken so far, because nothing later in
			// the method will release them.
			if (DebugView == EDebugView.BloomExtract)
			{
				Graphics.Blit(buffer_major, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				return;
			}

			material.SetVector("_BlurDownSize", new Vector4(1f - BlurDownRatio, BlurDownRatio, 0, 0));

			// _Input0TexSize holds the texel size of the blit's input, so it is set before width
			// and height are halved for the output.
			material.SetVector("_Input0TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			width /= 2;
			height /= 2;
			var buffer_blur1_1 = RenderTexture.GetTemporary(width, height, 0, source.format);
			Graphics.Blit(buffer_major, buffer_blur1_1, material, 1);

			if (DebugView == EDebugView.BloomBlur1)
			{
				Graphics.Blit(buffer_blur1_1, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				RenderTexture.ReleaseTemporary(buffer_blur1_1);
				return;
			}

			material.SetVector("_Input0TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			width /= 2;
			height /= 2;
			var buffer_blur2_1 = RenderTexture.GetTemporary(width, height, 0, source.format);
			Graphics.Blit(buffer_blur1_1, buffer_blur2_1, material, 1);

			if (DebugView == EDebugView.BloomBlur2)
			{
				Graphics.Blit(buffer_blur2_1, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				RenderTexture.ReleaseTemporary(buffer_blur1_1);
				RenderTexture.ReleaseTemporary(buffer_blur2_1);
				return;
			}


			material.SetVector("_Input0TexSize", new Vector4(1f / width, 1.0f / height, 0f, 0f));
			width /= 2;
			height /= 2;
			var buffer_blur3_1 = RenderTexture.GetTemporary(width, height, 0, source.format);
			Graphics.Blit(buffer_blur2_1, buffer_blur3_1, material, 1);

			if (DebugView == EDebugView.BloomBlur3)
			{
				Graphics.Blit(buffer_blur3_1, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				RenderTexture.ReleaseTemporary(buffer_blur1_1);
				RenderTexture.ReleaseTemporary(buffer_blur2_1);
				RenderTexture.ReleaseTemporary(buffer_blur3_1);
				return;
			}


			material.SetVector("_Input0TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			width /= 2;
			height /= 2;
			var buffer_blur4_1 = RenderTexture.GetTemporary(width, height, 0, source.format);
			Graphics.Blit(buffer_blur3_1, buffer_blur4_1, material, 1);

			if (DebugView == EDebugView.BloomBlur4)
			{
				Graphics.Blit(buffer_blur4_1, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				RenderTexture.ReleaseTemporary(buffer_blur1_1);
				RenderTexture.ReleaseTemporary(buffer_blur2_1);
				RenderTexture.ReleaseTemporary(buffer_blur3_1);
				RenderTexture.ReleaseTemporary(buffer_blur4_1);
				return;
			}
			
			// From here the chain goes back up: pass 2 reads the same-size downsampled buffer as
			// its main input and the next smaller result as _SubTex. Doubling the truncated sizes
			// does not always give back the earlier sizes, e.g. 30x16 doubles to 60x32 while the
			// matching buffer is 60x33.
			Vector4 sub_color = Vector4.one / 8;

			material.SetVector("_BloomTintA", sub_color * BlurIntensity_Near1);
			material.SetVector("_BloomTintB", sub_color * BlurIntensity_Far1);
			// _Input1TexSize describes _SubTex (the smaller buffer) and is taken before doubling;
			// _Input0TexSize describes the output size after doubling.
			material.SetVector("_Input1TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			width *= 2;
			height *= 2;
			material.SetVector("_Input0TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			var buffer_blur5_1 = RenderTexture.GetTemporary(width, height, 0, source.format);
			material.SetTexture("_SubTex", buffer_blur4_1);
			Graphics.Blit(buffer_blur3_1, buffer_blur5_1, material, 2);

			if (DebugView == EDebugView.BloomBlur5)
			{
				Graphics.Blit(buffer_blur5_1, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				RenderTexture.ReleaseTemporary(buffer_blur1_1);
				RenderTexture.ReleaseTemporary(buffer_blur2_1);
				RenderTexture.ReleaseTemporary(buffer_blur3_1);
				RenderTexture.ReleaseTemporary(buffer_blur4_1);
				RenderTexture.ReleaseTemporary(buffer_blur5_1);
				return;
			}

			material.SetVector("_BloomTintA", sub_color * BlurIntensity_Near2);
			material.SetVector("_BloomTintB", sub_color * BlurIntensity_Far2);
			material.SetVector("_Input1TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			width *= 2;
			height *= 2;
			material.SetVector("_Input0TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			var buffer_blur6_2 = RenderTexture.GetTemporary(width, height, 0, source.format);
			material.SetTexture("_SubTex", buffer_blur5_1);
			// Pairs the 1/16-size downsample with the previous upsample result as _SubTex.
			Graphics.Blit(buffer_blur2_1, buffer_blur6_2, material, 2);

			if (DebugView == EDebugView.BloomBlur6)
			{
				Graphics.Blit(buffer_blur6_2, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				RenderTexture.ReleaseTemporary(buffer_blur1_1);
				RenderTexture.ReleaseTemporary(buffer_blur2_1);
				RenderTexture.ReleaseTemporary(buffer_blur3_1);
				RenderTexture.ReleaseTemporary(buffer_blur4_1);
				RenderTexture.ReleaseTemporary(buffer_blur5_1);
				RenderTexture.ReleaseTemporary(buffer_blur6_2);
				return;
			}


			material.SetVector("_BloomTintA", sub_color * BlurIntensity_Near3);
			material.SetVector("_BloomTintB", sub_color * BlurIntensity_Far3);
			material.SetVector("_Input1TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			width *= 2;
			height *= 2;
			material.SetVector("_Input0TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
			var buffer_blur7_1 = RenderTexture.GetTemporary(width, height, 0, source.format);
			material.SetTexture("_SubTex", buffer_blur6_2);
			// Last upsample step: pairs the 1/8-size downsample with the previous result, giving a
			// buffer near 1/8 of the source size.
			Graphics.Blit(buffer_blur1_1, buffer_blur7_1, material, 2);

			if (DebugView == EDebugView.BloomBlur7)
			{
				Graphics.Blit(buffer_blur7_1, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				RenderTexture.ReleaseTemporary(buffer_blur1_1);
				RenderTexture.ReleaseTemporary(buffer_blur2_1);
				RenderTexture.ReleaseTemporary(buffer_blur3_1);
				RenderTexture.ReleaseTemporary(buffer_blur4_1);
				RenderTexture.ReleaseTemporary(buffer_blur5_1);
				RenderTexture.ReleaseTemporary(buffer_blur6_2);
				RenderTexture.ReleaseTemporary(buffer_blur7_1);
				return;
			}

			if (BloomMerge)
			{
				material.SetVector("_Input1TexSize", new Vector4(1f / width, 1f / height, 0f, 0f));
				width *= 2;
				height *= 2;
				// Uses buffer_major's real size, because the doubled width and height can differ
				// from it after truncation.
				material.SetVector("_Input0TexSize", new Vector4(1f / buffer_major.width, 1f / buffer_major.height, 0f, 0f));
				var buffer_blur7_2 = RenderTexture.GetTemporary(width, height, 0, source.format);
				material.SetTexture("_SubTex", buffer_blur7_1);
				Graphics.Blit(buffer_major, buffer_blur7_2, material, 3);

				RenderTexture.ReleaseTemporary(buffer_blur7_1);
				// The merged buffer takes buffer_blur7_1's place, so the releases below free it
				// and the pre-merge buffer is freed here.
				buffer_blur7_1 = buffer_blur7_2;
			}

			if (DebugView == EDebugView.BloomMerge)
			{
				Graphics.Blit(buffer_blur7_1, destination, material, 6);
				RenderTexture.ReleaseTemporary(buffer_major);
				RenderTexture.ReleaseTemporary(buffer_blur1_1);
				RenderTexture.ReleaseTemporary(buffer_blur2_1);
				RenderTexture.ReleaseTemporary(buffer_blur3_1);
				RenderTexture.ReleaseTemporary(buffer_blur4_1);
				RenderTexture.ReleaseTemporary(buffer_blur5_1);
				RenderTexture.ReleaseTemporary(buffer_blur6_2);
				RenderTexture.ReleaseTemporary(buffer_blur7_1);
				return;
			}

			// Texel size of the final bloom buffer, whether or not the merge pass ran.
			material.SetVector("_Input1TexSize", new Vector4(1f / buffer_blur7_1.width, 1f /buffer_blur7_1.height, 0f, 0f));
			material.SetFloat("_GlowIntensity", GlowIntensity);
			// Example: BloomRange (0.1, 0.6) gives range 2 and offset -0.2, mapping 0.1 to 0 and
			// 0.6 to 1.
			float range = 1f / (BloomRange.y - BloomRange.x);
			material.SetVector("_BloomRange", new Vector2(range, -BloomRange.x * range));

			// 1/ColorSuppress undoes the earlier suppression and ColorIntensity adds on top of it;
			// ColorSuppress 0.5 with ColorIntensity 1 gives 2.
			float color_intensity = 1f / ColorSuppress + (ColorIntensity - 1f);
			material.SetFloat("_ColorIntensity", color_intensity);
			material.SetTexture("_Bloom", buffer_blur7_1);
			// Pass 4 reads the full-size source and samples the bloom through _Bloom.
			Graphics.Blit(source, destination, material, 4);

			RenderTexture.ReleaseTemporary(buffer_major);
			RenderTexture.ReleaseTemporary(buffer_blur1_1);
			RenderTexture.ReleaseTemporary(buffer_blur2_1);
			RenderTexture.ReleaseTemporary(buffer_blur3_1);
			RenderTexture.ReleaseTemporary(buffer_blur4_1);
			RenderTexture.ReleaseTemporary(buffer_blur5_1);
			RenderTexture.ReleaseTemporary(buffer_blur6_2);
			RenderTexture.ReleaseTemporary(buffer_blur7_1);
		}

		[FloatSlider(0f, 2f, 1f)]
		public float ColorIntensity = 1f;

		[FloatSlider(0f, 2f, 0.5f)]
		[SerializeField]
		public float BlendingIntensity = 0.5f;

		[FloatSlider(0f, 2f, 1f)]
		public float GlowThreshold = 1f;

		[FloatSlider(0f, 10f, 1f)]
		public float GlowIntensity = 1f;

		[FloatSlider(0f, 1f, 1f)]
		public float DownSampleRatio = 1f;

		[FloatSlider(0f, 1f, 1f)]
		public float BlurDownRatio = 1f;

		/// <summary>
		/// Last keyword state written to the material, compared each frame against
		/// EmphasisEmission.
		/// </summary>
		bool _emphasis_emission;
	}
}
