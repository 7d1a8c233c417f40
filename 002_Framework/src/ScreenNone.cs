/*
 * Exposes Norribex's None image effect as a camera component in the Screen menu.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Screen/Screen Image Effect/None")]
public class ScreenNone : Norribex.ScreenNone
{
}
