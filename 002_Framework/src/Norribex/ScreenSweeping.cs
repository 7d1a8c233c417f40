/*
 * Each frame, configures the Hidden/Screen/Sweeping material from the inspector fields and blits
 * the source through it. Setting a sweeping texture turns on the _USE_SWEEPING keyword and drives
 * the center, band and color uniforms. Without a texture the keyword is turned off and the
 * material is applied without them. The center can follow a scene object, which is projected into
 * viewport space by the rendering camera.
 */
using System;
using UnityEngine;

namespace Norribex
{
    [Serializable]
    public abstract class ScreenSweeping : ScreenColorize
    {
        private Texture2D _sweeping_texture;

        [GroupStart("Sweeping")]
        [Label("Texture")]
        public StrengthTexture SweepingTexture;

        [Label("Degree")]
        [FloatSlider(0f, 1f, 0f)]
        public float SweepingDegree;

        [Label("Gap")]
        [FloatSlider(0f, 0.2f, 0.1f)]
        public float SweepingGap;

        [Label("Color")]
        [Color(0f, 2f)]
        public Vector3 SweepingColor;

        [GroupStart("Center")]
        public bool UseSweepingCenter;
        public Vector4 SweepingCenter;
        public Vector2 ScreenCenter;
        public GameObject SweepingCenterObject;
        public Vector3 CenterObjectOffset;
        

        public override string ShaderName => $"Hidden/Screen/Sweeping";

        /// <summary>
        /// Clearing the cached texture makes the next frame rebind the texture and keyword.
        /// </summary>
        protected override void CleanUp()
        {
            if (material)
            {
                UnityEngine.Object.DestroyImmediate(material);
                material = null;
            }
            _sweeping_texture = null;
            
            base.CleanUp();
        }

        public override void DoScreenEffect(RenderTexture source, RenderTexture destination,
            Camera target)
        {
            SetupMaterial(target);
            
            if (SweepingTexture.Texture == null)
            {
                // This only acts when a texture was bound, so the keyword is disabled once per
                // removal.
                if (_sweeping_texture)
                {
                    _sweeping_texture = null;
                    material.DisableKeyword("_USE_SWEEPING");
                }
            }
            else
            {
                // The texture and keyword are bound only on the first frame after a texture
                // appears or changes; later frames update only the vectors.
                if (_sweeping_texture != SweepingTexture.Texture)
                {
                    _sweeping_texture = null;
                    if (_sweeping_texture == null)
                    {
                        material.EnableKeyword("_USE_SWEEPING");
                        
                    }
                    _sweeping_texture = SweepingTexture.Texture;
                    material.SetTexture("_SweepingTex", SweepingTexture.Texture);
                }
                material.SetVector("_SweepingChannel", SweepingTexture.ChannelWeight);
                Vector4 sweeping_center;
                if (UseSweepingCenter)
                {
                    // The object's viewport position plus offset is added to ScreenCenter; without
                    // an object, only ScreenCenter is used.
                    var centre = ScreenCenter + (SweepingCenterObject != null
                        ? (Vector2)target.WorldToViewportPoint(SweepingCenterObject.transform.position +
                                                               CenterObjectOffset)
                        : Vector2.zero);
                    centre.x -= SweepingCenter.x;
                    centre.y -= SweepingCenter.y;
                    // Holds a scale in xy and an offset in zw: SweepingCenter (0,0,2,2) with a
                    // centre of (0.5,0.5) gives (2,2,-1,-1).
                    sweeping_center = new Vector4(SweepingCenter.z, SweepingCenter.w,
                        -(SweepingCenter.x * (SweepingCenter.z - 1) + centre.x * SweepingCenter.z),
                        -(SweepingCenter.y * (SweepingCenter.w - 1) + centre.y * SweepingCenter.w)
                    );
                }
                else
                {
                    // Identity scale and zero offset leave the coordinates unchanged.
                    sweeping_center = new Vector4(1f,1f,0f,0f);
                }
                
                material.SetVector("_SweepingCenter",sweeping_center);
                // Maps SweepingDegree 0..1 to a band position moving from 1+gap/2 down to -gap/2.
                float degree = 1f - (1f + SweepingGap) * SweepingDegree;
                degree += SweepingGap * 0.5f;
                // With gap 0.1 and degree 0.5: position 0.5, mul 20, _SweepingAdd (-10,10,1.5). A
                // gap of 0 makes mul infinite.
                float mul = 2f / SweepingGap;
                material.SetVector("_SweepingMul",new Vector2(mul,-mul));
                material.SetVector("_SweepingAdd",new Vector3(- degree * mul,degree * mul, degree + 1f));
                material.SetVector("_SweepingColor",SweepingColor);
            }
            
            Graphics.Blit(source, destination,material);
        }
    }
}
