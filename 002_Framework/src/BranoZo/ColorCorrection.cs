/*
 * Keeps a color-grading lookup table and turns a 16-pixel-high strip of 16 slices into a
 * 256-by-256 texture, laid out as a 16-by-16 grid of tiles with one tile per blue level and blue
 * blended between neighbouring slices. The result is cached together with the source it was built
 * from, so the getter, Validate and blending rebuild it only when sourceLut changes. Blending
 * picks one side's table and scales only its intensity.
 */
using System;
using UnityEngine;

namespace BranoZo
{
	[Serializable]
	public class ColorCorrection
	{
		public Texture2D sourceLut;
		public string sourceLutPath
		{
			set
			{
				// Setting the path loads the texture but does not convert it; the cache sees the
				// new source on the next read or Validate.
				sourceLut = Framework.AssetManager.LoadSync(value, null, false, true) as Texture2D;
			}
		}

		Texture2D _convertedSourceLut;

		Texture2D _converted2DLut;

		[Range(0f, 1f)]
		public float Intensity = 1f;
		public Texture2D converted2DLut
		{
			// Returns the cached table while it was built from the current source; otherwise it
			// converts at once, replacing the cache, or gives null when there is no source.
			get { return _converted2DLut != null && _convertedSourceLut == sourceLut ? _converted2DLut : sourceLut ? Convert(sourceLut) : null; }
		}
		public ColorCorrection Clone()
		{
			// A shallow copy: the clone refers to the same source and converted textures.
			return (ColorCorrection)MemberwiseClone();
		}
		/// <summary>
		/// Lookup tables are never mixed. If b has a table and a weight above zero, it wins and only
		/// its intensity fades: t 0.25 gives a quarter of b's intensity. Tables are built on first use.
		/// </summary>
		public void LerpUnclamped(ColorCorrection a, ColorCorrection b, float t)
		{
			// Reading converted2DLut may convert b's table first, so the cache fields copied below
			// are current.
			if (t > 0f && b.converted2DLut)
			{
				sourceLut = b.sourceLut;
				_convertedSourceLut = b._convertedSourceLut;
				_converted2DLut = b._converted2DLut;
				Intensity = b.Intensity * t;
			}
			else if (a.converted2DLut)
			{
				sourceLut = a.sourceLut;
				_convertedSourceLut = a._convertedSourceLut;
				_converted2DLut = a._converted2DLut;
				Intensity = a.Intensity * (1f - t);
			}
			else
			{
				sourceLut = null;
				_convertedSourceLut = null;
				_converted2DLut = null;
				Intensity = 0f;
			}
		}
		public void Destroy()
		{
			// Only the converted texture is owned and destroyed here; the source texture is left
			// alone.
			if (_converted2DLut)
			{
				UnityEngine.Object.DestroyImmediate(_converted2DLut);
			}
			_converted2DLut = null;
		}
		public void Validate()
		{
			if (sourceLut && _convertedSourceLut != sourceLut)
			{
				Convert(sourceLut);
			}
		}
		public Texture2D Convert(Texture2D temp2DTex)
		{
			_convertedSourceLut = temp2DTex;
			return ColorCorrection.Convert(temp2DTex, ref _converted2DLut);
		}
		static bool ValidDimensions(Texture2D tex2d)
		{
			if (!tex2d) return false;
			int h = tex2d.height;
			// The width must be 256 to 288, so that its square root floors to the height.
			if (h != Mathf.FloorToInt(Mathf.Sqrt(tex2d.width))) return false;
			if (h != 16) return false;
			return true;
		}
		public static Texture2D Convert(Texture2D temp2DTex, ref Texture2D converted2DLut)
		{
			if (temp2DTex)
			{
				int size = temp2DTex.width * temp2DTex.height;

				#region 現在のバージョン専門
				size = temp2DTex.height;

				// validate dimensions
				if (!ValidDimensions(temp2DTex))
				{
					// Any earlier output is destroyed and null is returned, so callers see no
					// table.
					Debug.LogWarning("The given 2D texture " + temp2DTex.name + " cannot be used as a 3D LUT.");
					if (converted2DLut) UnityEngine.Object.DestroyImmediate(converted2DLut);
					converted2DLut = null;
					return converted2DLut;
				}
				#endregion

				Color[] srcPixelAll = temp2DTex.GetPixels();
				Color[] convertedPixels = new Color[size * size * size * size];
				for (int blueX = 0; blueX < size; blueX++)
				{
					for (int blueY = 0; blueY < size; blueY++)
					{
						for (int x = 0; x < size; x++)
						{
							for (int z = 0; z < size; z++)
							{
								// ResoinateColor ( Blue )
								float generalValue = (blueX + blueY * size * 1f) / size;
								// The blue level runs from 0 to 255 across the tiles and is spread
								// over the 16 slices: tile blueX 8, blueY 2 gives level 40, so
								// 2.5, which mixes slices 2 and 3 half and half.
								int min = Mathf.FloorToInt(generalValue);
								// The last slice has no successor, so levels 240 and up use slice
								// 15 alone.
								int max = Mathf.Min(min + 1, size - 1);
								float lerpValue = generalValue - min;

								// GradationColor ( Red / Green )
								int orgPixelNum = x + ((size - z - 1) * size * size);
								// Slice min starts min*size pixels into each row. The rows are
								// flipped because GetPixels starts at the bottom.
								Color minColor = srcPixelAll[orgPixelNum + (min * size)];
								Color maxColor = srcPixelAll[orgPixelNum + (max * size)];

								// Tile blueX, blueY starts at column blueX*16 and row blueY*16;
								// inside it, x is the column and z is the row.
								convertedPixels[x + blueX * size + z * size * size + blueY * size * size * size] = Color.Lerp(minColor, maxColor, lerpValue);
							}
						}
					}
				}

				if (converted2DLut) UnityEngine.Object.DestroyImmediate(converted2DLut);
				// The output is 256 by 256 without mipmaps, and clamped wrapping keeps edge
				// samples from reading the opposite side.
				converted2DLut = new Texture2D(size * size, size * size, TextureFormat.ARGB32, false);
				converted2DLut.SetPixels(convertedPixels);
				converted2DLut.wrapMode = TextureWrapMode.Clamp;
				converted2DLut.Apply();
				converted2DLut.name = "_" + temp2DTex.name;
			}
			else
			{
				Debug.LogWarning("Couldn't color correct with 2D LUT texture. Image Effect will be disabled.");
				converted2DLut = null;
			}

			return converted2DLut;
		}
	}

}
