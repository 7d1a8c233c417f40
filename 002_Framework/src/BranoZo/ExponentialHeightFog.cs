/*
 * Holds the blendable settings for exponential height fog and uploads them as global shader
 * vectors and a noise texture. Apply writes the color vector, whose alpha carries fogMaxOpacity,
 * only when density is positive. Otherwise it zeroes that vector, as Clear does. UpdateParam packs
 * density, falloff and start distance into one vector and the noise speeds, amount and sample size
 * into another. It loads the noise texture on first use.
 */
using System;
using UnityEngine;

namespace BranoZo
{
	/// <summary>
	/// exp² fog, or exponential squared fog, works a lot like the traditional fog, only the fog effect is much more dramatic, exponential.
	/// Cheaper fog: A faster formula for the fog equation can be used, exp(I) = I / 2.71828183. 
	/// This still maintains the exponential nature of the fog, 
	/// but is quicker to calculate than using the pow(I) function. 
	/// If GPU requirements are a major issue linear GL_LINEAR is still the fastest. 
	/// 注意：为了兼容OpenGLES3以下的规格，效果被关闭，仅留fog代码（shader EXP2)
	/// </summary>
	[Serializable]
	public class ExponentialHeightFog
	{
	    /// <summary>
	    /// Zero or less makes Apply upload a zero color vector instead of the fog parameters.
	    /// </summary>
	    [Range(0, 1)]
	    public float fogDensity = 0.6f;

        [Range(0.01f, 0.2f)]
	    public float fogHeightFalloff = 0.18f;

        [Range(0, 1)]
        public float fogMaxOpacity = 1;

	    public float startDistance;
		public float fogHeight;
        [ColorUsage(false, true, 0.0f, 10.0f, 0.125f, 3.0f)]
		public Color fogInscatteringColor;

        [Range(-0.1f, 0.1f)]
        public float _FogXSpeed = 0.1f;
        [Range(-0.1f, 0.1f)]

        public float _FogYSpeed = 0.1f;
        public Texture2D fogNoise;
        [Range(0, 5)]
        public float _NoiseAmount = 1.4f;
        [Range(0, 100)]
        public float SampleSize = 20;

        public ExponentialHeightFog()
        {
        }

        /// <summary>
        /// Each field is read from a and written back in one statement, so a may be this same
        /// object. An unclamped t extrapolates: density 0.2 to 0.6 at t 1.5 gives 0.8. Noise, speed
        /// and texture fields are not blended and keep this object's values.
        /// </summary>
        public void LerpUnclamped(ExponentialHeightFog a, ExponentialHeightFog b, float t)
        {
            fogDensity = Mathf.LerpUnclamped(a.fogDensity, b.fogDensity, t);
            fogInscatteringColor = Color.LerpUnclamped(a.fogInscatteringColor, b.fogInscatteringColor, t);
            fogHeightFalloff = Mathf.LerpUnclamped(a.fogHeightFalloff, b.fogHeightFalloff, t);
            fogMaxOpacity = Mathf.LerpUnclamped(a.fogMaxOpacity, b.fogMaxOpacity, t);
            startDistance = Mathf.LerpUnclamped(a.startDistance, b.startDistance, t);
            fogHeight = Mathf.LerpUnclamped(a.fogHeight, b.fogHeight, t);
        }

		/// <summary>
		/// Takes color and start distance from the current RenderSettings fog and height from the
		/// caller. Density, falloff and opacity are left as they are.
		/// </summary>
		public void Reset(float height)
		{
			fogInscatteringColor = RenderSettings.fogColor;
		    startDistance = RenderSettings.fogStartDistance;
			fogHeight = height;
		}

        private void UpdateParam(float cameraHeight)
        {
            var heightFalloff = Mathf.Clamp(fogHeightFalloff * (cameraHeight - fogHeight), -125.0F, 126.0f);

            // Shaders receive density in x, falloff in y and start distance in z.
            var p = new Vector3(fogDensity, fogHeightFalloff,startDistance);
            Shader.SetGlobalVector(Uniforms.ExponentialFogParameters, p);
            Vector4 f = new Vector4(_FogXSpeed, _FogYSpeed, _NoiseAmount, SampleSize);
            Shader.SetGlobalVector(Uniforms.ExponentialFogDynamicParameters, f);
            // A failed load leaves fogNoise null, so the load is retried and logged on every later
            // call.
            if (fogNoise == null)
            {
                fogNoise =Framework.AssetManager.LoadSync("Textures/fog_noise.jpg", typeof(Texture2D), true, false) as Texture2D;
                if (!fogNoise)
                    Develop.LogError("Textures/fog_noise.jpg not loaded");
            }

            Shader.SetGlobalTexture(Uniforms.ExponentialFogDynamicTexture, fogNoise);
        }

        /// <summary>
        /// Property IDs are resolved once, when this class is first touched.
        /// </summary>
        private static class Uniforms
        {
            internal static readonly int ExponentialFogColorParameter = Shader.PropertyToID("ExponentialFogColorParameter");
            internal static readonly int ExponentialFogParameters = Shader.PropertyToID("ExponentialFogParameters");
            internal static readonly int ExponentialFogDynamicParameters = Shader.PropertyToID("ExponentialFogDynamicParameters");
            internal static readonly int ExponentialFogDynamicTexture = Shader.PropertyToID("ExponentialFogDynamicTexture");
        }

        private static class Keywords
        {
            internal const string USE_HEIGHT_FOG = "USE_HEIGHT_FOG";
        }

		public void Apply(float cameraHeight)
        {
            if (fogDensity > 0)
            {
                // The color's alpha is replaced by the opacity cap before upload.
                Vector4 fogColor = fogInscatteringColor;                
                fogColor.w = fogMaxOpacity;
                Shader.SetGlobalVector(Uniforms.ExponentialFogColorParameter, fogColor);
                UpdateParam(cameraHeight);
            }
            else
            {
                Shader.SetGlobalVector(Uniforms.ExponentialFogColorParameter, Vector4.zero);
            }
        }

        public void Clear()
        {
            Shader.SetGlobalVector(Uniforms.ExponentialFogColorParameter, Vector4.zero);
        }
    }
}
