/*
 * Drives a noise-based dissolve: DISSOLVE_EFFECT follows the enabled state, and each update pushes
 * the noise texture, border color, border width and an alpha threshold derived from Time.
 */
using UnityEngine;

[ExecuteInEditMode]
[DisallowMultipleComponent]
[AddComponentMenu("Flow/Dissolve Flow")]
public class DissolveFlow : Norribex.Flow
{
	public Texture2D NoiseTexture;

	[ColorUsage(false, true)]
	public Color BorderColor;

	[Norribex.FloatSlider(0f, 0.1f, 0.005f)]
	public float BorderRange;

	[Norribex.FloatSlider(0f, 1f, 0f)]
	public float Time;

	protected override void OnEnableFlow(Material material)
	{
		material.EnableKeyword("DISSOLVE_EFFECT");
	}

	protected override void OnDisableFlow(Material material)
	{
		material.DisableKeyword("DISSOLVE_EFFECT");
	}

	protected override void UpdateFlow(Material material, float delta_time)
	{
		material.SetTexture("_DissolveNoise", NoiseTexture);
		material.SetVector("_DissolveBorderColor", BorderColor);
		material.SetFloat("_DissolveBorderRange", BorderRange);
		// The threshold is 1 at Time 0; at Time 1 with BorderRange 0.05 it is 1 - 1.05 = -0.05,
		// past zero by the border width.
		material.SetFloat("_DissolveAlpha", 1f - Time * (1f + BorderRange));
	}
}
