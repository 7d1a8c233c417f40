/*
 * Exposes Norribex's canvas screen as a menu component that requires a Canvas.
 */
using UnityEngine;

[ExecuteInEditMode]
[DisallowMultipleComponent]
[RequireComponent(typeof(Canvas))]
[AddComponentMenu("Screen/System/Canvas Screen")]
public class CanvasScreen : Norribex.CanvasScreen
{
}
