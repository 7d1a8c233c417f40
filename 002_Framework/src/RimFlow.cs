/*
 * Drives a rim effect: RIM_EFFECT follows the enabled state, and each update sends the rim color,
 * approximation constants derived from Width, and Time-based values.
 */
using UnityEngine;

[ExecuteInEditMode]
[DisallowMultipleComponent]
[AddComponentMenu("Flow/Rim Flow")]
public class RimFlow : Norribex.Flow
{
	[ColorUsage(false, true)]
	public Color Color;

	[Norribex.FloatSlider(0f, 1f, 0.45f)]
	public float Width;

	[Norribex.FloatSlider(0f, 1f, 0f)]
	public float Time;

	protected override void OnEnableFlow(Material material)
	{
		material.EnableKeyword("RIM_EFFECT");
	}

	protected override void OnDisableFlow(Material material)
	{
		material.DisableKeyword("RIM_EFFECT");
	}

	protected override void UpdateFlow(Material material, float delta_time)
	{
		// Use Approx_rim function; slightly different in this case.
		material.SetVector("_RimColor", this.Color);
		var width = this.Width;
		var t = width * width;
		// Width is floored at 0.008; Width 0.5 gives t 0.5, v 0.25, r 4 and a about 3.282.
		t = Mathf.Max(width, 0.008f);
		var v = t * t;
		var r = 1f / v;
		var a = 0.7213475f * r + 0.39674112f;
		material.SetFloat("_Rim_Approx_c", a);
		material.SetFloat("_Rim_Approx_rcp_a2", r);
		// Uses the floored width t, so the multiplier stays finite at width 0.
		material.SetFloat("_RimMul", -1f / t * this.Time);
		// Time is also sent unchanged; with Width 0.5 and Time 1, _RimMul is -2.
		material.SetFloat("_RimTime", Time);
	}
}
