/*
 * Builds one colour-adjustment blit from up to four optional stages: brightness and contrast with
 * a fade toward a colour, saturation, a channel mixer, and one or two lookup textures.
 * SetupMaterial runs before each blit. It turns each stage's shader keyword on or off from the
 * public fields and uploads that stage's parameters. Private shadow fields record what was last
 * applied, so keywords switch only when a stage changes state, and CleanUp must clear them
 * whenever the material goes away.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Norribex
{
	[System.Serializable]
	public abstract class ScreenColorize : ScreenEffect
	{
		public override string	ShaderName	{ get { return "Hidden/Screen/Colorize"; } }
		
		public override	void	DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			SetupMaterial(target);
			Graphics.Blit(source, destination, material);
		}

		protected override void	CleanUp()
		{
			// A recreated material starts without keywords, so every stage is set up afresh.
			_use_basic				= false;
			_use_saturation			= false;
			_use_channel_mixer		= false;
			_lookup_single_texture	= null;
			_lookup_dual_texture	= null;
			base.CleanUp();
		}

		/// <summary>
		/// A Contrast below this value turns the brightness and contrast stage off, so the default
		/// of -2 starts it off.
		/// </summary>
		public const float					MIN_CONTRAST		= -1.0f;
		[FloatSliderAttribute(-1, 1, 0F)]
		public float						Brightness			= 0F;
		[FloatSliderAttribute(true, -1, 2, 1F)]
		public float						Contrast			= -2F;
		private bool						_use_basic			= false;
		[FloatSliderAttribute(0, 1, 0F)]
		public float						FadeIntensity		= 0F;
		[Color(0, 1)]
		public Vector3						FadeColor;
		[FloatSliderAttribute(true, 0, 1, 0F)]
		public float						Satration			= -1F;
		private bool						_use_saturation		= false;
		public bool							UseChannelMixer		= false;
		private bool						_use_channel_mixer	= false;
		public Vector3						RedChannel;
		public Vector3						GreenChannel;
		public Vector3						BlueChannel;
		[Texture, Label("Single")]
		public Texture2D					LookupSingleTexture	= null;
		/// <summary>
		/// Shadow copies of the lookup fields, compared on each call to decide whether
		/// _SetupLookupKeyword must run.
		/// </summary>
		private Texture2D					_lookup_single_texture;
		[Label(""), FloatSliderAttribute(0, 1, 0F)]
		public float						LookupBlend			= 0F; // do not use lerp operation : finally moved some blend weight to nextly, so separated blend weight & lut texture
		private float						_lookup_blend;
		[Texture, Label("Dual")]
		public Texture2D					LookupDualTexture	= null;
		private Texture2D					_lookup_dual_texture;
		[Label(""), FloatSliderAttribute(0, 1, 0F)]
		public float						LookupDualBlend		= 0F;
		private float						_lookup_dual_blend;
		
		/// <summary>
		/// Luma weights that sum to 1, so the saturation vector's four components sum to 1 for any
		/// amount.
		/// </summary>
		private const float					_GRAY_RED			= 0.299F;
		private const float					_GRAY_GREEN			= 0.587F;
		private const float					_GRAY_BLUE			= 0.114F;
		
		public void			SetupMaterial(Camera target)
		{
			#region (basic) brightness, contrast apply
			if (Contrast < MIN_CONTRAST)
			{
				if (_use_basic)
				{
					_use_basic	= false;
					material.DisableKeyword("_USE_SIMPLE_CONTROL");
				}
			}
			else
			{
				if (!_use_basic)
				{
					_use_basic	= true;
					material.EnableKeyword("_USE_SIMPLE_CONTROL");
				}
				// Applied as x*mul + add, these keep 0.5 at 0.5 + Brightness before fading. The
				// fade scales both terms by 1 - FadeIntensity and adds FadeColor * FadeIntensity.
				// E.g. Contrast 1.5, Brightness 0.1 and FadeIntensity 0.5 give mul 0.75, and add
				// -0.075 plus half the fade colour.
				float	mul	= Contrast;
				float	add	= 0.5F * (1 - Contrast);
				add			+= Brightness;
				mul			*= (1 - FadeIntensity);
				add			*= (1 - FadeIntensity);
				material.SetVector("_SimpleControlMul", new Vector3(mul, mul, mul));
				material.SetVector("_SimpleControlAdd", FadeColor * FadeIntensity + new Vector3(add, add, add));
			}
			#endregion
			
			#region saturation apply
			if (Satration <= 0)
			{
				if (_use_saturation)
				{
					_use_saturation	= false;
					material.DisableKeyword("_USE_SATRATE");
				}
			}
			else
			{
				if (!_use_saturation)
				{
					_use_saturation	= true;
					material.EnableKeyword("_USE_SATRATE");
				}
				// E.g. an amount of 0.25 gives (0.07475, 0.14675, 0.0285, 0.75).
				Vector4	satration_vector	= new Vector4(_GRAY_RED * Satration, _GRAY_GREEN * Satration, _GRAY_BLUE * Satration, 1F - Satration);
				material.SetVector("_SaturateParam", satration_vector);
			}
			#endregion

			#region channel mixer apply
			if (!UseChannelMixer)
			{
				if (_use_channel_mixer)
				{
					_use_channel_mixer	= false;
					material.DisableKeyword("_USE_CHANNEL_MIXER");
				}
			}
			else
			{
				if (!_use_channel_mixer)
				{
					_use_channel_mixer	= true;
					material.EnableKeyword("_USE_CHANNEL_MIXER");
				}
				material.SetVector("_RedChannel", RedChannel);
				material.SetVector("_GreenChannel", GreenChannel);
				material.SetVector("_BlueChannel", BlueChannel);
			}
			#endregion
			
			#region lut texture apply
			// A changed texture always rebuilds the keywords. A changed blend does so only when it
			// crosses 0 or 1, because between those bounds the keyword choice stays the same. With
			// one texture, LookupBlend 0.3 to 0.6 keeps _LUT_SINGLE_BLEND, while 0.6 to 1 switches
			// to _LUT_SINGLE.
			if (_lookup_single_texture != LookupSingleTexture || _lookup_dual_texture != LookupDualTexture)
			{
				_lookup_blend					= LookupBlend;
				_lookup_single_texture			= LookupSingleTexture;
				_lookup_dual_texture			= LookupDualTexture;
				_SetupLookupKeyword();
			}
			else if (Mathy.IsNotSame(_lookup_blend, LookupBlend))
			{
				if (LookupBlend <= 0)
				{
					if (_lookup_blend > 0)
					{
						_SetupLookupKeyword();
					}
				}
				else if (LookupBlend >= 1)
				{
					if (_lookup_blend < 1)
					{
						_SetupLookupKeyword();
					}
				}
				else if (_lookup_blend <= 0 || _lookup_blend >= 1)
				{
					_SetupLookupKeyword();
				}
				_lookup_blend					= LookupBlend;
			}
			else if (Mathy.IsNotSame(_lookup_dual_blend, LookupDualBlend))
			{
				if (LookupDualBlend <= 0 || LookupDualBlend >= 1)
				{
					if (_lookup_dual_blend > 0 && _lookup_dual_blend < 1)
					{
						_SetupLookupKeyword();
					}
				}
				else if (_lookup_dual_blend <= 0 || _lookup_dual_blend >= 1)
				{
					_SetupLookupKeyword();
				}
				_lookup_dual_blend				= LookupDualBlend;
			}
			// Parameters are uploaded under the same condition that lets _SetupLookupKeyword
			// enable a keyword: a single texture and a blend above zero.
			if (LookupBlend > 0 && LookupSingleTexture)
			{
				Vector4	lut_param	= new Vector4(1 - LookupBlend, LookupBlend);
				if (LookupDualTexture == null || LookupDualBlend <= 0)
				{
					material.SetTexture("_LookUpTex1", LookupSingleTexture);
				}
				else if (LookupDualBlend >= 1)
				{
					// A full dual blend puts the dual texture alone in _LookUpTex1, served by a
					// single keyword.
					material.SetTexture("_LookUpTex1", LookupDualTexture);
				}
				else
				{
					material.SetTexture("_LookUpTex1", LookupSingleTexture);
					material.SetTexture("_LookUpTex2", LookupDualTexture);
					
					// The lookup share splits between the two textures. E.g. LookupBlend 0.8 and
					// LookupDualBlend 0.25 give (0.2, 0.8, 0.6, 0.2), with z + w equal to y.
					lut_param.z	= LookupBlend * (1 - LookupDualBlend);
					lut_param.w	= LookupBlend * LookupDualBlend;
				}
				
				material.SetVector("_LUT_Param", lut_param);
			}
			#endregion
		}
		
		/// <summary>
		/// Clears all four lookup keywords, then enables at most one. The dual variants need the
		/// dual texture with a blend strictly between 0 and 1. Plain variants are chosen when
		/// LookupBlend is 1 or more, blend variants below that.
		/// </summary>
		void	_SetupLookupKeyword()
		{
			material.DisableKeyword("_LUT_SINGLE");
			material.DisableKeyword("_LUT_SINGLE_BLEND");
			material.DisableKeyword("_LUT_DUAL");
			material.DisableKeyword("_LUT_DUAL_BLEND");

			if (LookupBlend <= 0 || LookupSingleTexture == null)
				return;
			if (LookupDualTexture != null && LookupDualBlend > 0 && LookupDualBlend < 1)
				material.EnableKeyword(LookupBlend >= 1 ? "_LUT_DUAL" : "_LUT_DUAL_BLEND");
			else
				material.EnableKeyword(LookupBlend >= 1 ? "_LUT_SINGLE" : "_LUT_SINGLE_BLEND");
		}
	}
}
