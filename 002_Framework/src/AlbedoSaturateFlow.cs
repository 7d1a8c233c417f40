/*
 * Desaturates a material's albedo by switching _ALBEDO_SATURATE with the enabled state and sending
 * per-channel factors plus the leftover weight each update.
 */
using UnityEngine;
[ExecuteInEditMode]
[AddComponentMenu("Flow/Albedo Saturate Flow")]
public class AlbedoSaturateFlow : Norribex.Flow
{
	[Norribex.FloatSlider(0f, 1f)]
	public float Intensity;

	protected override void OnEnableFlow(Material material)
	{
		material.EnableKeyword("_ALBEDO_SATURATE");
	}

	protected override void OnDisableFlow(Material material)
	{
		material.DisableKeyword("_ALBEDO_SATURATE");
	}

	protected override void UpdateFlow(Material material, float delta_time)
	{
		// The three weights sum to 1, so Intensity 1 gives (0.30, 0.59, 0.11, 0) and Intensity 0
		// gives (0, 0, 0, 1).
		var vector = new Vector4()
		{
			x = 0.30f * Intensity,
			y = 0.59f * Intensity,
			z = 0.11f * Intensity,
			w = 1f - Intensity,
		};
		material.SetVector("_AlbedoSatuate", vector);
	}
}
