/*
 * Exposes Norribex's saturate effect as a camera component in the Screen menu.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Screen/Screen Saturate")]
public class ScreenSaturate : Norribex.ScreenSaturate
{
}
