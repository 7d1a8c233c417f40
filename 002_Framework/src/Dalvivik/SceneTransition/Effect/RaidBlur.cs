/*
 * Applies a two-pass radial blur: pass 0 renders the source into a reduced-size temporary texture,
 * which is bound as _RadiaBlurTex for pass 1 to combine with the full-size source into the
 * destination. The blur center, sample distance and strength are pushed to the material on each
 * material update.
 */
using UnityEngine;

namespace Dalvivik.SceneTransition.Effect
{
    public class RaidBlur : BaseSceneTransitionEffect
    {
        public int sampleSize = 2;
        [Range(0, 1)]
        public float centerX = 0.5f, centerY = 0.5f;
        public float sampleDist = 2.5f;
        public float sampleStrength = 7;


        protected override void CreateMaterial()
        {
            material = new Material(Framework.AssetManager.FindShader("Material/RadialBlur.mat"));
            playAnimation = true;
        }

        protected override void OnBlit(RenderTexture src, RenderTexture dest)
        {
            // Size is integer division by sampleSize, so 1920×1080 at 2 gives 960×540; a
            // sampleSize of 0 throws DivideByZeroException.
            var tempTexture = RenderTexture.GetTemporary(src.width / sampleSize, src.height / sampleSize);
            Graphics.Blit(src, tempTexture, material, 0);
            material.SetTexture("_RadiaBlurTex", tempTexture);
            Graphics.Blit(src, dest, material, 1);

            RenderTexture.ReleaseTemporary(tempTexture);
        }

        protected override void OnUpdateMaterial()
        {
            material.SetFloat("_CenterX", centerX);
            material.SetFloat("_CenterY", centerY);
            material.SetFloat("_SampleDist", sampleDist);
            material.SetFloat("_SampleStrength", sampleStrength);
        }
    }
}
