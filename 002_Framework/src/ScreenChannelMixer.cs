/*
 * Exposes Norribex's channel mixer as a camera component in the Screen menu.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Screen/Screen Channel Mixer")]
public class ScreenChannelMixer : Norribex.ScreenChannelMixer
{
}
