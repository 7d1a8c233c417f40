/*
 * Feeds scene lighting to shaders through global properties. Before the first scene loads, it
 * writes default values for ambient colour, reflection colour, screen colour adjustment, a lookup
 * texture loaded from Resources and two directional lights. Each frame, an instance of a concrete
 * subclass then overwrites the ambient and reflection colours, and also the colour and direction
 * of any light that is assigned.
 */
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using UnityEngine;

namespace Norribex
{
	public abstract class SceneLight : MonoBehaviour
	{
		// アンビエント
		public Color AmbientColor;

		// 反射
		public Color ReflectionColor;
        
		// 垂直ライト(y軸に対して垂直方向)
		public Light VerticalLight;

		// 水平ライト(y軸に対して水平方向)
		public Light HorizontalLight;


		// デフォルト値
		private static class DefaultValue
		{
			public const string SPECULAR_ISOTROPIC_TEX_NAME = "GGXLookupTex";
			public static readonly Color Ambient_Color = new Color(0.392f, 0.392f, 0.467f);
			public static readonly Color Reflection_Color = new Color(0.4313f, 0.54117f, 0.717647f);

			// 画面色調整係数
			public static readonly Vector4 Color_Adjust = new Vector4(1, 0, 1, 1);
			
			public static readonly Color VerticalLight_Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			/// <summary>
			/// Normalizing gives a unit vector of about (0, -0.707, 0.707).
			/// </summary>
			public static readonly Vector3 VerticalLight_Dir = new Vector3(0.0f, -1.0f, 1.0f).normalized;
			public static readonly Color HorizontalLight_Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			public static readonly Vector3 HorizontalLight_Dir = new Vector3(0.0f, -1.0f, -1.0f).normalized;
		}

		[UsedImplicitly, RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
		private static void _InitializeGlobals()
		{
			Shader.SetGlobalVector("_Scene_Ambient_Color", DefaultValue.Ambient_Color);
			Shader.SetGlobalVector("_Scene_Reflection_Color", DefaultValue.Reflection_Color);
			Shader.SetGlobalVector("_Screen_Color_Adjust", DefaultValue.Color_Adjust);
			Shader.SetGlobalTexture("_SpecularIsotropicTex", Resources.Load<Texture2D>(DefaultValue.SPECULAR_ISOTROPIC_TEX_NAME));
			Shader.SetGlobalVector("_Scene_VerticalLight_Color", DefaultValue.VerticalLight_Color);
			// Directions are negated so that they match the -transform.forward values that Update
			// later sends for real lights.
			Shader.SetGlobalVector("_Scene_VerticalLight_Dir", -DefaultValue.VerticalLight_Dir);
			Shader.SetGlobalVector("_Scene_HorizontalLight_Color", DefaultValue.HorizontalLight_Color);
			Shader.SetGlobalVector("_Scene_HorizontalLight_Dir", -DefaultValue.HorizontalLight_Dir);
		}

		/// <summary>
		/// This runs every frame, so these values replace the defaults once an instance is active,
		/// and with several instances the last one to update wins.
		/// </summary>
		internal void Update()
		{
			Shader.SetGlobalVector("_Scene_Ambient_Color", AmbientColor);
			Shader.SetGlobalVector("_Scene_Reflection_Color", ReflectionColor);

			if(VerticalLight)
			{
				// Intensity is folded into the colour, so shaders receive a single pre-scaled
				// value.
				Shader.SetGlobalVector("_Scene_VerticalLight_Color", VerticalLight.color * VerticalLight.intensity);
				Shader.SetGlobalVector("_Scene_VerticalLight_Dir", -VerticalLight.transform.forward);
			}
            
			if(HorizontalLight)
			{
				Shader.SetGlobalVector("_Scene_HorizontalLight_Color", HorizontalLight.color * HorizontalLight.intensity);
				Shader.SetGlobalVector("_Scene_HorizontalLight_Dir", -HorizontalLight.transform.forward);
			}
		}
	}
}
