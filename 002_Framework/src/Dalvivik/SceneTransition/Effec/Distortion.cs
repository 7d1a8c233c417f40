/*
 * Warps the screen through a distortion material as a transition: each blit draws the source
 * through the material, each material update sends the distortion center, and each animation step
 * turns the base class's elapsed startTime into a _TimeFactor value for the shader.
 */
using UnityEngine;
using Dalvivik.SceneTransition.Effect;

namespace Dalvivik.SceneTransition.Effec
{
    ///扭曲
    public class Distortion : BaseSceneTransitionEffect
    {
        public Vector4 _DistortCenter = new Vector4(0.5f, 0.5f, 0, 0);
        public float rotationCurveFactor = 10;


        protected override void CreateMaterial()
        {
            material = new Material(Framework.AssetManager.FindShader("Material/Distortion.mat"));
            playAnimation = true;

            playTime = 0.4f;
            blackTime = 0.8f;

            a = 2;
        }
        protected override void OnAnimation(float timeFactor)
        {
            if (playAnimation)
            {
                //此时曲线是一个类似x2的曲线,故积分
                float curveFactor = a * startTime * startTime / 2;

                // With a = 2 from CreateMaterial and startTime = 0.4, curveFactor = 2·0.16/2 =
                // 0.16; at timeFactor 1 and rotationCurveFactor 10, _TimeFactor becomes 1.6.
                float rotationFactor = timeFactor * rotationCurveFactor * curveFactor;
                material.SetFloat("_TimeFactor", rotationFactor);

                // At timeFactor 1 a repeating effect restarts from startTime 0; otherwise the
                // animation stops and the shader keeps the last _TimeFactor.
                if (timeFactor >= 1)
                {
                    if (repeat)
                    {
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
            Graphics.Blit(src, dest, material);
        }

        protected override void OnUpdateMaterial()
        {
            material.SetVector("_DistortCenter", _DistortCenter);
        }
    }
}
