/*
 * Groups the settings of one environment and blends them toward a target UnEnvironment. Every
 * section except post-processing moves only when the target's override flag for it is set;
 * otherwise t becomes 0 and the values of a are kept. Apply then pushes fog, shadow, point light
 * and sky light for a given camera height.
 */
using UnityEngine;

namespace BranoZo
{
	public class UnEnvironmentSettings
	{
		public PostProcessSettings postProcessSettings = new PostProcessSettings();
		public ColorCorrection colorCorrection = new ColorCorrection();
		public ExponentialHeightFog fog = new ExponentialHeightFog();
		public ShadowEx shadow = new ShadowEx();
		public PointLightEx pointLight = new PointLightEx();
		public SkyLight skyLight = new SkyLight();
		public void LerpUnclamped(UnEnvironmentSettings a, UnEnvironment b, float t)
		{
			postProcessSettings.LerpUnclamped(a.postProcessSettings, b.postProcessSettings, t);
			// With the flag off, t is 0, so a's table is kept at a's full intensity.
			colorCorrection.LerpUnclamped(a.colorCorrection, b.colorCorrection, b.colorCorrectionOverride ? t : 0f);
			fog.LerpUnclamped(a.fog, b.fog, b.fogOverride ? t : 0f);
			shadow.LerpUnclamped(a.shadow, b.shadow, b.shadowOverride ? t : 0f);
			pointLight.LerpUnclamped(a.pointLight, b.pointLight, b.pointLightOverride ? t : 0f);
			skyLight.LerpUnclamped(a.skyLight, b.skyLight, b.skyLightOverride ? t : 0f);

			// Validating after the blend rebuilds any copied table whose source no longer matches
			// its cache.
			OnValidate();
		}
		public void Apply(float cameraHeight)
		{
			fog.Apply(cameraHeight);
			shadow.Apply();
			pointLight.Apply();
			skyLight.Apply();
		}
		public void OnValidate()
		{
			postProcessSettings.Validate();
			colorCorrection.Validate();
		}
	}
}
