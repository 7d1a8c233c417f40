/*
 * Passes one or two lookup textures and their blend amounts to the colour-grading shader, choosing
 * a shader pass from which textures are set. When LookUpTex1 is empty, CheckResources builds an
 * identity lookup texture once. CleanUp releases that texture before the base class destroys the
 * material.
 */
using System;
using UnityEngine;

namespace Norribex
{
	[ExecuteInEditMode, AddComponentMenu("Screen/Screen Colorful/Screen Color Grading")]
	[Serializable]
	public abstract class ScreenColorGrading : ScreenEffect
	{
		[Range(0F, 1F)]
		public float			BlendAmount1 = 1F;
		[Range(0F, 1F)]
		public float			BlendAmount2 = 1F;
		public Texture			LookUpTex1;
		public Texture			LookUpTex2;
		
		/// <summary>
		/// Identity lookup texture, built on demand and owned here until ReleaseHelperTexture frees
		/// it.
		/// </summary>
		Texture											_reference_lut;
		
		public override string	ShaderName	{ get { return "Hidden/Screen/ColorGrading"; } }

		public override bool	CheckResources()
		{
			if (!base.CheckResources())
				return false;
			if (LookUpTex1)
				return true;
			_CreateReferenceLookUpTexture();

			// Reached only without LookUpTex1; the texture converts to true once it exists.
			return _reference_lut;
		}
		
		public void				ReleaseHelperTexture()
		{
			if (_reference_lut != null)
			{
				ObjectUtil.DestoryObject(_reference_lut);
				_reference_lut	= null;
			}
		}
		
		protected override void	CleanUp()
		{
			ReleaseHelperTexture();
			base.CleanUp();
		}
		
		void					_CreateReferenceLookUpTexture()
		{
			if (_reference_lut != null)
				return;
			Texture2D	texture	= new Texture2D(1024, 32, TextureFormat.RGB24, false, true){
														hideFlags	= HideFlags.HideAndDontSave,
														name		= "look_up_texture",
														anisoLevel	= 1,
														filterMode	= FilterMode.Bilinear,
													};
			// Create the color grading Lut texture
			const int									SIZE_Y		= 32;
			const int									SIZE_XY		= SIZE_Y * SIZE_Y;
			// Red runs along each 32-pixel block, blue picks the block and green picks the row:
			// index z + y*32 + x*1024 lands at row x, column y*32 + z of the 1024-wide texture.
			Color32[]									color_array	= new Color32[SIZE_XY * SIZE_Y];
			
			for (int y = 0; y < SIZE_Y; ++y)
			{
				int		yOffset		= y * SIZE_Y;

				for (int x = 0; x < SIZE_Y; ++x)
				{
					int		row_start	= yOffset + x * SIZE_XY;

					for (int z = 0; z < SIZE_Y; ++z)
					{
						float	r	= (float)z / (SIZE_Y - 1);
						float	g	= (float)x / (SIZE_Y - 1);
						float	b	= (float)y / (SIZE_Y - 1);

						// Each step is 1/31, so z = 16 gives 16/31 = 0.516, which truncates to
						// byte 131.
						byte	cr	= (byte)(r * 255);
						byte	cg	= (byte)(g * 255);
						byte	cb	= (byte)(b * 255);
						
						color_array[row_start + z]	= new Color32(cr, cg, cb, 255);
					}
				}
			}
			
			texture.SetPixels32(color_array);
			texture.Apply();
			
			_reference_lut	= texture;
		}
		
		public override void	DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			// Pass 0 sets no blend values, pass 1 sets one and pass 2 sets three, plus a second
			// texture.
			int	pass			= 0;
			var	currentLut		= LookUpTex1;
			
			if (currentLut == null)
			{
				// Without LookUpTex1, the identity texture is used, or LookUpTex2 if set. A
				// LookUpTex2 amount below 1 then selects pass 1, with BlendAmount2 sent as
				// _BlendAmount1.
				currentLut	= _reference_lut;
				if (LookUpTex2 != null)
				{
					currentLut	= LookUpTex2;
					if (BlendAmount2 < 1F)
					{
						pass	= 1;
						material.SetFloat("_BlendAmount1", BlendAmount2);
					}
				}
			}
			else if (BlendAmount2 <= 0F || LookUpTex2 == null)
			{
				// With one texture, a BlendAmount1 of exactly 1 stays on pass 0.
				if (BlendAmount1 < 1F)
				{
					pass	= 1;
					material.SetFloat("_BlendAmount1", BlendAmount1);
				}
			}
			else
			{
				pass				= 2;
				// The third weight takes what the two amounts leave, e.g. 0.5 and 0.3 give 0.2.
				float BlendAmount3	= 1F - BlendAmount1 - BlendAmount2;
				material.SetFloat("_BlendAmount1", BlendAmount1);
				material.SetFloat("_BlendAmount2", BlendAmount2);
				material.SetFloat("_BlendAmount3", BlendAmount3);
				material.SetTexture("_LookUpTex2", LookUpTex2);
			}
			material.SetTexture("_LookUpTex1", currentLut);
			Graphics.Blit(source, destination, material, pass);
		}
	}
}
