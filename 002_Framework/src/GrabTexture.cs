/*
 * Exposes Norribex's grab texture as a single-instance Screen/System menu component.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[DisallowMultipleComponent]
[AddComponentMenu("Screen/System/Grab Texture")]
public class GrabTexture : Norribex.GrabTexture
{
}
