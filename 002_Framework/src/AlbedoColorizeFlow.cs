/*
 * Tints a material's albedo by switching the _ALBEDO_COLORIZE keyword with the component's enabled
 * state and sending Color and Amount to the shader as one packed vector.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Flow/Albedo Colorize Flow")]
public class AlbedoColorizeFlow : Norribex.Flow
{
	[ColorUsage(false, true)]
	public Color Color;

	[Range(0, 1)]
	public float Amount;

	protected override void OnEnableFlow(Material material)
	{
		material.EnableKeyword("_ALBEDO_COLORIZE");
	}

	protected override void OnDisableFlow(Material material)
	{
		material.DisableKeyword("_ALBEDO_COLORIZE");
	}

	protected override void UpdateFlow(Material material, float delta_time)
	{
		// The tint is premultiplied by Amount and w holds the leftover weight, so Amount 0.25 with
		// pure red gives (0.25, 0, 0, 0.75).
		Vector4 vector;
		var tempAmount = Amount;
		vector.x = tempAmount * Color.r;
		vector.y = tempAmount * Color.g;
		vector.z = tempAmount * Color.b;
		vector.w = 1f - Amount;
		material.SetVector("_Albedo_Colorize", vector);
	}
}
