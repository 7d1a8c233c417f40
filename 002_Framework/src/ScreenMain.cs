/*
 * Exposes Norribex's main camera effect and marks it to Unity as converting output to LDR.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
[ImageEffectTransformsToLDR]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Screen/Main")]
public class ScreenMain : Norribex.ScreenMain
{
}
