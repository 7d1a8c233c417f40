using System;
using UnityEngine;

namespace BranoZo
{
	/// <summary>
	/// LINEAR is the most basic fog there is above no actual fog, just like it sounds, 
	/// basicly it is just good ol lerping with a start and end point for the fog, 
	/// doesn't have a lot of customability but it is extreamly fast and probebly the easiest fog you'll ever meet.
	/// 
	/// 注意：禁用Skybox
	/// 
	/// </summary>
	[Serializable]
	public class LinearFog
	{
        [ColorUsage(true, true, 0.0f, 10.0f, 0.125f, 3.0f)]
        public Color FogColor;
        [Range(-100, 100)]
        public float FogStartDistance;
        [Range(0.01f, 200)]
        public float FogEndDistance = 50;
        [Range(-0.1f, 0.1f)]
        public float _FogXSpeed = 0.1f;
        [Range(-0.1f, 0.1f)]
        public float _FogYSpeed = 0.1f;
        public Texture2D fogNoise;
        [Range(0, 5)]
        public float _NoiseAmount = 1.4f;
        [Range(0, 100)]
        public float SampleSize = 20;

		public void Reset(float height)
		{
		}

        /// <summary>
        /// Sends the noise scroll settings and texture; the noise texture is loaded once and then
        /// cached.
        /// </summary>
        private void UpdateParam()
        {
            Vector4 p = new Vector4(_FogXSpeed, _FogYSpeed, _NoiseAmount, SampleSize);
            Shader.SetGlobalVector(Uniforms.LinearFogDynamicParameters, p);
            if (fogNoise == null)
            {
                // No failure check here: a failed load binds null and the next call tries to load
                // again.
                fogNoise = Framework.AssetManager.LoadSync("Textures/fog_noise.png", typeof(Texture2D), false, true) as Texture2D;
            }

            Shader.SetGlobalTexture(Uniforms.LinearFogDynamicTexture, fogNoise);
        }

        private static class Uniforms
        {
            internal static readonly int LinearFogDynamicParameters = Shader.PropertyToID("LinearFogDynamicParameters");
            internal static readonly int LinearFogDynamicTexture = Shader.PropertyToID("LinearFogDynamicTexture");
        }

        public void Apply(float cameraHeight)
        {
            // This overwrites Unity's global fog settings each call, so the last linear fog
            // applied wins.
            RenderSettings.fogMode = FogMode.Linear;
            RenderSettings.fogColor = FogColor;
            RenderSettings.fogStartDistance = FogStartDistance;
            RenderSettings.fogEndDistance = FogEndDistance;
            UpdateParam();
        }

        public void Clear()
        {
            // Clear zeroes only the noise inputs; the RenderSettings fog values are left as they
            // were.
            Vector4 p = new Vector4(0, 0, 0, 0);
            Shader.SetGlobalVector(Uniforms.LinearFogDynamicParameters, p);
            Shader.SetGlobalTexture(Uniforms.LinearFogDynamicTexture, null);
        }
    }
}
