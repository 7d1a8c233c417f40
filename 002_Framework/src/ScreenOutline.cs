/*
 * Exposes Norribex's screen outline as a camera component in the Screen menu.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Screen/Screen Image Effect/Screen Outline")]
[RequireComponent(typeof(Camera))]
public class ScreenOutline : Norribex.ScreenOutline
{
}
