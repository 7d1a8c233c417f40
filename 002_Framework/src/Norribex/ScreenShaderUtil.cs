/*
 * Caches shader property IDs and shared numeric constants for screen shaders. Initialize looks the
 * IDs up once through Shader.PropertyToID, and the properties read 0 until it has run. Repeated
 * calls return at once because of _initialized.
 */
using UnityEngine;

namespace Norribex
{
	public static class ScreenShaderUtil
	{
		#region Camera Property
		/// <summary>
		/// Static and writable, so a change affects every reader; starts as transparent black.
		/// </summary>
		public static Color OccluderColor = new Color(0, 0, 0, 0);
		#endregion

		#region Shader Property

		/// <summary>
		/// Two pi, about 6.2832.
		/// </summary>
		public const float DOUBLE_PI = Mathf.PI * 2f;

		public static int MainTex
		{
			get; private set;
		}

		public static int Outline
		{
			get; private set;
		}

		public static int Cutoff
		{
			get; private set;
		}

		public static int Intensity
		{
			get; private set;
		}

		public static int ZTest
		{
			get; private set;
		}

		public static int StencilRef
		{
			get; private set;
		}

		public static int Cull
		{
			get; private set;
		}

		// Outline
		public static int OutlineBlur1
		{
			get; private set;
		}

		public static int OutlineBlur2
		{
			get; private set;
		}

		public static int OutlineBuffer
		{
			get; private set;
		}

		public static int OutlineBlurred
		{
			get; private set;
		}

		public static int OutlineBlurOffset
		{
			get; private set;
		}
		// --

		public static int OutlineZWrite
		{
			get; private set;
		}

		public static int OutlineOffsetFactor
		{
			get; private set;
		}

		public static int OutlineOffsetUnits
		{
			get; private set;
		}

		public static int OutlineBufferTexelSize
		{
			get; private set;
		}

		#endregion

		/// <summary>
		/// These equal the numeric values of UnityEngine.Rendering.CompareFunction.LessEqual (4),
		/// CompareFunction.Always (8) and CullMode.Off (0), stored as floats for Material.SetFloat.
		/// </summary>
		public const float Z_TEST_LESS_EQUAL = 4f;
		public const float Z_TEST_ALWAYS = 8f;
		public const float CULL_OFF = 0f;

		public const float TRANSPARENT_CUTOFF = .5f;

		private static bool _initialized;
		public static void Initialize()
		{
			if (_initialized)
			{
				return;
			}

			MainTex = Shader.PropertyToID("_MainTex");
			Outline = Shader.PropertyToID("_Outline");
			Cutoff = Shader.PropertyToID("_Cutoff");
			Intensity = Shader.PropertyToID("_Intensity");
			ZTest = Shader.PropertyToID("_ZTest");
			StencilRef = Shader.PropertyToID("_StencilRef");
			Cull = Shader.PropertyToID("_Cull");

			OutlineBlur1 = Shader.PropertyToID("_OutlineBlur1");
			OutlineBlur2 = Shader.PropertyToID("_OutlineBlur2");
			OutlineBuffer = Shader.PropertyToID("_OutlineBuffer");
			OutlineBlurred = Shader.PropertyToID("_OutlineBlurred");
			OutlineBlurOffset = Shader.PropertyToID("_OutlineBlurOffset");

			OutlineOffsetFactor = Shader.PropertyToID("_OutlineOffsetFactor");
			OutlineOffsetUnits = Shader.PropertyToID("_OutlineOffsetUnits");

			OutlineBufferTexelSize = Shader.PropertyToID("_OutlineBufferTexelSize");

			// Set last, so the flag becomes true only after the lookups above have run.
			_initialized = true;
		}
	}
}
