/*
 * Exposes Norribex's color grading as a camera component in the Screen menu.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Screen/Color Grading")]
public class ScreenColorGrading : Norribex.ScreenColorGrading
{
}
