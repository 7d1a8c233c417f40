/*
 * Exposes Norribex's grab camera as a single-instance Screen/System camera component.
 */
using UnityEngine;

[ExecuteInEditMode]
[DisallowMultipleComponent]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Screen/System/Grab Camera")]
public class ScreenGrab : Norribex.ScreenGrab
{
}
