/*
 * Applies a radial blur around a screen point, with an optional flash pattern and an optional
 * ring-shaped band, using the "Hidden/Screen/RadialBlur" shader. DoScreenEffect first sets the
 * center and flash parameters. It then either copies through when Intensity is near zero, or
 * shrinks the image with _DownsampleTexture by an amount that grows with |Intensity|. The final
 * pass index is chosen from whether flash, band and a separate downsampled buffer are in play.
 * _DownsampleTexture shares the material with DoScreenEffect and changes _Intensity and _BandRatio
 * on it, so DoScreenEffect sets _Intensity again after it returns.
 */
using UnityEngine;

namespace Norribex
{
	[System.Serializable]
	public abstract class ScreenRadialBlur : ScreenEffect
	{
		[GroupStart("Center")]
		[Label("Position")]
		public Vector2 CenterPosition;
		[Label("Entity")]
		public GameObject CenterObject;
		[Label("Offset")]
		public Vector3 CenterObjectOffset;

		/// <summary>
		/// Downsampling starts once |Intensity| passes 0.01, at scale 0.7, and reaches 0.35 at
		/// 0.04; past that the same line keeps shrinking the scale.
		/// </summary>
		const float _DOWNSAMPLE_START_INTENSITY = 0.01f;
		const float _DOWNSAMPLE_END_INTENSITY = 0.04f;
		const float _DOWNSAMPLE_START_VALUE = 0.7f;
		const float _DOWNSAMPLE_END_VALUE = 0.35f;

		[GroupStart("Band")]
		public bool UseBand;
		[FloatSlider(0f, 1f, 0f)]
		public float BandRadius;
		[FloatSlider(0.002f, 0.2f, 0.1f)]
		public float BandWidth;
		
		[GroupStart("Flash")]
		[Label("Color")]
		[Color(0f, 2f, 0f, 2f)]
		public Color FlashColor;
		[Label("Center Radius")]
		[FloatSlider(0f, 0.5f, 0.05f)]
		public float FlashCenterRadius;
		/// <summary>
		/// Only used in _AngleMad, where z always works out to half of it (350), whatever FlashSize
		/// is.
		/// </summary>
		const float _FLASH_COUNT = 700f;
		[Label("Center Gradient")]
		[FloatSlider(0.05f, 0.5f, 0.2f)]
		public float FlashCenterGradient;
		[Label("Size")]
		[FloatSlider(0.001f, 10f, 1f)]
		public float FlashSize;
		[FloatSlider(0.0001f, 1f, 0.6f)]
		[Label("Frequency")]
		public float FlashFrequency;
		[Label("Use Speed")]
		public bool FlashUseSpeed;
		[FloatSlider(1f)]
		public float FlashTime;
		[FloatSlider(0f, 30f, 5f)]
		public float FlashSpeed;
		/// <summary>
		/// Accumulated flash time in seconds; it wraps back to 0 after 100.
		/// </summary>
		float _time_seconds;
		
		[FloatSlider(-0.03f, 0.05f, 0f)]
		public float Intensity = 0.02f;
		[FloatSlider(1f, 1.3f, 1.1f)]
		public float Amplify = 1f;


		#region - Interface -
		
		public override string ShaderName { get { return "Hidden/Screen/RadialBlur"; } }

		#endregion

		public override bool IsEffectAwaken { get { return Mathf.Abs(Intensity) > Mathf.Epsilon || FlashColor.a > Mathf.Epsilon; } }

		/// <summary>
		/// True either when no blur is needed or when the final blit reads from a separate
		/// downsampled buffer and not from the source; the band path also reads the source as
		/// _ScreenTexture, so it is excluded.
		/// </summary>
		public override bool IsSelfDestination { get {
			if (Mathf.Abs(Intensity) < Mathf.Epsilon)
				return true;

			return (!UseBand || !(BandRadius > 0f))
				&& Mathf.Abs(Intensity) > _DOWNSAMPLE_START_INTENSITY;
		} }
		
		public override	void DoScreenEffect(RenderTexture source_texture, RenderTexture destination_texture, Camera target_camera)
		{
			// set velocity center before downsample
			Vector2 center = CenterPosition;
			if (CenterObject != null)
			{
				// The object's viewport position is added to CenterPosition, so CenterPosition
				// acts as an offset while an object is set.
				Vector2 viewport = target_camera.WorldToViewportPoint(CenterObject.transform.position + CenterObjectOffset);
				center += viewport;
			}
			material.SetVector("_BlurCenter", center);

			// flash
			if (FlashColor.a > 0f)
			{
				Vector4 angle_mad;
				float radian_mult = Mathf.PI * FlashSize;

				// x scales the angle by 700/(2*PI*FlashSize). y and w map distance r to (r -
				// radius)/gradient, e.g. radius 0.05 and gradient 0.2 give y=5 and w=-0.25, so
				// r=0.25 maps to 1.
				angle_mad.x = _FLASH_COUNT / (2f * radian_mult);
				angle_mad.z = _FLASH_COUNT * radian_mult / (2f * radian_mult);
				angle_mad.y = 1f / FlashCenterGradient;
				angle_mad.w = -FlashCenterRadius / FlashCenterGradient;
				material.SetVector("_AngleMad", angle_mad);

				float time;
				if (FlashUseSpeed)
				{
					_time_seconds += Time.deltaTime;
					if (_time_seconds > 100f)
						_time_seconds = 0f;
					// Time is stepped in units of 1/FlashSpeed, e.g. speed 5 at 1.37 s gives
					// floor(6.85)/5 = 1.2; a speed near zero pins time at 1.
					time = FlashSpeed < Mathf.Epsilon
						? 1f
						: Mathf.Floor(_time_seconds * FlashSpeed) / FlashSpeed;
				}
				else
					time = FlashTime;

				Vector3 flash_param;
				// Gives a*s + b with a = alpha/f and b = alpha*(f-1)/f, which is alpha at s=1 and
				// 0 at s=1-f; f=0.6 and alpha 1 give 1.667 and -0.667.
				flash_param.x = FlashColor.a / FlashFrequency;
				flash_param.y = FlashColor.a * (FlashFrequency - 1) / FlashFrequency;
				flash_param.z = time * 0.13031828f;
				material.SetVector("_FlashParam", flash_param);

				material.SetVector("_FlashColor", FlashColor);
			}

			// not blur
			if (Mathf.Abs(Intensity) < Mathf.Epsilon)
			{
				// When source and destination are the same texture, pass 0 runs with no input
				// texture; otherwise pass 1 copies the source through.
				if (source_texture == destination_texture)
					Graphics.Blit(null, destination_texture, material, 0);
				else
					Graphics.Blit(source_texture, destination_texture, material, 1);
				return;
			}

			// Pass layout: base 2 (also used while downsampling), +4 with flash, +2 with band, and
			// +1 more when the band is drawn from a separate downsampled buffer.
			int blur_pass = 2;

			material.SetFloat("_Intensity", -Intensity);
			material.SetFloat("_Amplify", Amplify / 7);

			//  downsample
			RenderTexture buffer = _DownsampleTexture(source_texture, blur_pass);
			// _DownsampleTexture may have scaled _Intensity for its blits, so the full value is
			// set again for the final pass.
			material.SetFloat("_Intensity", -Intensity);

			if (FlashColor.a > 0f)
				blur_pass += 4;

			bool blur_band = false;
			if (UseBand && BandRadius > 0f)
			{
				blur_band = true;
				blur_pass += 2;
				float v_radius = BandRadius;
				float v_width = BandWidth;

				// band blur scatter reduce
				Vector2 band_ratio = buffer.width >= buffer.height
					? new Vector2(1f, (float)buffer.height / (float)buffer.width)
					: new Vector2((float)buffer.width / (float)buffer.height, 1f);
				material.SetVector("_BandRatio", band_ratio);

				// Distance from the center to the farthest screen edge on each axis; v_max_far is
				// its reciprocal. A center of (0.5, 0.5) gives 2.
				float far_dx = Mathf.Max(Mathf.Abs(center.x), Mathf.Abs(1f - center.x));
				float far_dy = Mathf.Max(Mathf.Abs(center.y), Mathf.Abs(1f - center.y));
				float v_max_far = 1f / Mathf.Max(far_dx, far_dy);

				float v_max = v_max_far * (1f - v_width);
				// Example: BandWidth 0.1 and center (0.5, 0.5) give v_max 1.8 and a scale of 18;
				// BandRadius 0.3 gives v_nonradial -2.5, so z=-2 and w=3.
				v_width = v_max / v_width;

				float v_nonradial = 0.5f - v_radius / BandWidth;

				material.SetVector("_BandMad", new Vector4(v_width, -v_width, v_nonradial + 0.5f, -v_nonradial + 0.5f));
			}
			
			// With no downsampling the source itself is blurred, and there is no temporary to
			// release.
			if (buffer == source_texture)
			{
				Graphics.Blit(buffer, destination_texture, material, blur_pass);
			}
			else
			{
				if (!blur_band)
				{
					Graphics.Blit(buffer, destination_texture, material, blur_pass);
				}
				else
				{
					// The band pass needs the full-resolution source next to the smaller blurred
					// buffer.
					material.SetTexture("_ScreenTexture", source_texture);
					Graphics.Blit(buffer, destination_texture, material, blur_pass + 1);
				}
				RenderTexture.ReleaseTemporary(buffer);
			}
		}

		/// <summary>
		/// Returns the source itself when |Intensity| is at or below 0.01; otherwise it returns a
		/// new temporary that the caller must release. Example: |Intensity| 0.05 gives scale
		/// 0.2333, so 1920x1080 targets 448x252. The loop halves to 960x540, then 480x270, and
		/// stops because 240 is not above 448. Since 480x270 is within 1.3 times the target, it is
		/// returned without a final resize.
		/// </summary>
		RenderTexture _DownsampleTexture(RenderTexture source, int blur_pass)
		{
			float dt = Mathf.Abs(Intensity) - _DOWNSAMPLE_START_INTENSITY;
			
			if (dt <= 0)
				return source;

			const float _DOWNSAMPLE_DIFF = _DOWNSAMPLE_END_INTENSITY - _DOWNSAMPLE_START_INTENSITY;
			const float _DOWNSAMPLE_DIRECTION = (_DOWNSAMPLE_END_VALUE - _DOWNSAMPLE_START_VALUE)
				/ _DOWNSAMPLE_DIFF;

			float ds = dt * _DOWNSAMPLE_DIRECTION + _DOWNSAMPLE_START_VALUE;
			material.SetFloat("_Intensity", -Intensity * ds);

			int w = Mathf.RoundToInt(source.width * ds);
			int h = Mathf.RoundToInt(source.height * ds);

			// Clamps the target size to between 1 and the source size on each axis.
			if (w < 1)
				w = 1;
			else if (w > source.width)
				w = source.width;

			if (h < 1)
				h = 1;
			else if (h > source.height)
				h = source.height;

			// Halving is driven by the longer side: it continues while half the current long side
			// is still larger than the target long side.
			int long_division, long_length;
			if (source.width > source.height)
			{
				long_division = source.width;
				long_length = w;
			}
			else
			{
				long_division = source.height;
				long_length = h;
			}
			int buffer_width = source.width;
			int buffer_height = source.height;
			RenderTextureFormat format = source.format;
			RenderTexture source_buffer = source;

			while ((long_division /= 2) > long_length)
			{
				buffer_width >>= 1;
				if (buffer_width < 1)
					buffer_width = 1;
				buffer_height >>= 1;
				if (buffer_height < 1)
					buffer_height = 1;

				Vector2 band_ratio = buffer_width >= buffer_height
					? new Vector2(1f, (float)buffer_height / (float)buffer_width)
					: new Vector2((float)buffer_width / (float)buffer_height, 1f);
				material.SetVector("_BandRatio", band_ratio);

				// Bilinear filtering lets each halving blend neighboring texels.
				source_buffer.filterMode = FilterMode.Bilinear;
				var buffer = RenderTexture.GetTemporary(buffer_width, buffer_height, 0, format);
				
				Vector2 texel_size = source_buffer.texelSize;
				material.SetVector("_Parameter", new Vector4(texel_size.x, texel_size.y
					, -texel_size.x, -texel_size.y));
				material.SetFloat("_SourceRatio", (float)source_buffer.height / (float)source_buffer.width);
				
				Graphics.Blit(source_buffer, buffer, material, blur_pass);
				// Each intermediate is released as soon as the next one is written, but the
				// caller's source is never released.
				if (source_buffer != source)
					RenderTexture.ReleaseTemporary(source_buffer);
				source_buffer = buffer;
			}

			// Close enough: within 1.3 times the target on both axes skips the final resize.
			if (buffer_width <= w * 1.3f && buffer_height <= h * 1.3f)
				return source_buffer;

			Vector2 band_ratio_2 = w >= h
				? new Vector2(1f, (float)h / (float)w)
				: new Vector2((float)w / (float)h, 1f);
			material.SetVector("_BandRatio", band_ratio_2);

			var final_buffer = RenderTexture.GetTemporary(w, h, 0, format);

			Vector2 final_texel_size = source_buffer.texelSize;
			material.SetVector("_Parameter", new Vector4(final_texel_size.x, final_texel_size.y
				, -final_texel_size.x, -final_texel_size.y));
			material.SetFloat("_SourceRatio", (float)source_buffer.height / (float)source_buffer.width);

			Graphics.Blit(source_buffer, final_buffer, material, blur_pass);
			if (source_buffer != source)
				RenderTexture.ReleaseTemporary(source_buffer);

			return final_buffer;
		}
	}
}
