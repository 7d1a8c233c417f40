/*
 * Blurs the screen by feedback: each blit copies a reduced-size source into a temporary texture
 * and blends it through the material into an accumulation texture kept across frames, which is
 * then copied to the destination. The animation step spins and scales the RawImage's transform
 * instead of driving the shader, and OnDestry releases the accumulation texture.
 */
using UnityEngine;

namespace Dalvivik.SceneTransition.Effect
{
    public class VortexBlur : BaseSceneTransitionEffect
    {
        /// <summary>
        /// Created on the first blit at source size divided by sampleSize and kept at that size
        /// afterwards, even if the source size changes.
        /// </summary>
        private RenderTexture accumulationTexture;

        public int sampleSize = 2;
        [Range(0, 1)]
        public float blurAmount = 0.2f;
        [Range(0, 1)]
        public float scaleFactor = 0.642f;

        protected override void CreateMaterial()
        {
            material = new Material(Framework.AssetManager.FindShader("Material/VortexBlur.mat"));
            playAnimation = true;

            playTime = 0.4f;
            blackTime = 0.8f;

            a = 1;
        }

        protected override void OnAnimation(float timeFactor)
        {
            if (playAnimation)
            {
                //此时曲线是一个类似x2的曲线,故积分
                float curveFactor = a * startTime * startTime / 2;

                // With a = 1 the factor is 40; at startTime 0.4, curveFactor = 0.08, so this call
                // rotates by 3.2° and the scale becomes −1.722 on x and y. Rotate adds to the
                // current rotation, so turns accumulate every frame.
                float rotationCurveFactor = 360 / (a * 3 * 3);
                float rotationFactor = rotationCurveFactor * curveFactor;
                RectTransform rectTransform = rawImage.GetComponent<RectTransform>();
                rectTransform.localScale = new Vector3(-1 * (1 + curveFactor + scaleFactor), -1 * (1 + curveFactor + scaleFactor), 1);
                rectTransform.Rotate(0, 0, rotationFactor);

                if (timeFactor >= 1)
                {
                    if (repeat)
                    {
                        // Restores positive scale with a 180° z rotation, which orients the image
                        // as the negative scale on both axes did.
                        rectTransform.localScale = new Vector3(1, 1, 1);
                        rectTransform.localRotation = new Quaternion(0, 0, 1, 0);
                        startTime = 0;
                    }
                    else
                    {
                        playAnimation = false;
                    }
                }
            }
        }

        protected override void OnBlit(RenderTexture src, RenderTexture dest)
        {
            if (accumulationTexture == null)
            {
                // Seeding with the source avoids blending the first frame against empty contents.
                accumulationTexture = RenderTexture.GetTemporary(src.width / sampleSize, src.height / sampleSize);
                accumulationTexture.hideFlags = HideFlags.HideAndDontSave;
                Graphics.Blit(src, accumulationTexture);
            }

            var tempTexture = RenderTexture.GetTemporary(src.width / sampleSize, src.height / sampleSize);
            Graphics.Blit(src, tempTexture);

            //This tells Unity not to invalidate our texture when rendering to it
            accumulationTexture.MarkRestoreExpected();

            // The material blends the new frame into the accumulation texture, which still holds
            // the previous frames' result.
            Graphics.Blit(tempTexture, accumulationTexture, material);
            Graphics.Blit(accumulationTexture, dest);

            RenderTexture.ReleaseTemporary(tempTexture);
        }

        protected override void OnUpdateMaterial()
        {
            material.SetFloat("_BlurAmount", blurAmount);
        }

        public override void OnDestry()
        {
            if (accumulationTexture != null)
            {
                RenderTexture.ReleaseTemporary(accumulationTexture);
                accumulationTexture = null;
            }

            base.OnDestry();
        }
    }
}
