/*
 * Feeds the inspector fields to the Hidden/Screen/Vignette material and blits the frame through
 * one of its passes.
 */
using System;
using UnityEngine;

namespace Norribex
{
    [Serializable]
    public abstract class ScreenVignetting : ScreenEffect
    {
        public Texture VignetteTex;
        [Range(0.0f, 5f)]
        public float VignettePower = 1.0f;
        [Range(0.0f, 1f)]
        public float BlendAmount = 0.5f;

        public override string ShaderName => $"Hidden/Screen/Vignette";

        public override void DoScreenEffect(RenderTexture source, 
            RenderTexture destination,
            Camera target)
        {
            // Pass 0 receives only the power; pass 1 is used when VignetteTex is set and also
            // receives the texture and blend amount.
            var pass_id = 0;
            
            if (VignetteTex!=null)
            {
                pass_id = 1;
                material.SetTexture("_VignetteTex", VignetteTex);
                material.SetFloat("_BlendAmount", BlendAmount);
            }
            
            material.SetFloat("_VignettePower", VignettePower);
            
            Graphics.Blit(source, destination, material, pass_id);
        }
    }
}
