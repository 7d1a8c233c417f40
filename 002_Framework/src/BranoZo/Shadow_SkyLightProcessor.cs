/*
 * Holds two serializable bundles of lighting settings that push their values into global shader
 * properties. ShadowEx keeps a shadow distance and near-plane offset for QualitySettings plus
 * three shadow tints: Reset captures the current quality values, Apply writes its own, and Clear
 * restores the captured ones and blacks out the tints. SkyLight turns a chosen environment source
 * into a second-order spherical-harmonics probe. Bake calls BakeProbe, which finds or builds a
 * cubemap and integrates it, then packs the coefficients into seven vectors that Apply uploads and
 * Clear zeroes. Both types offer LerpUnclamped, so a caller can blend two instances into a third
 * before calling Apply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BranoZo
{
    /// <summary>
    /// Shadow settings for one lighting state. A shadow distance of zero serves throughout as the
    /// marker for "nothing captured" in the saved pair and "nothing to apply" in the live pair.
    /// </summary>
    [Serializable]
    public class ShadowEx
    {
        public float _shadowDistance;
        public float _shadowNearPlaneOffset;

        /// <summary>
        /// Copies of QualitySettings taken in Reset. They are private and not marked for
        /// serialization, so they start at 0 in every new instance, and Reset and Clear restore
        /// nothing until Reset has run once.
        /// </summary>
        float _oldShadowDistance;
        float _oldShadowNearPlaneOffset;

        public Color shadowColorTint = Color.black;
        /// <summary>
        /// With the white defaults, Apply uploads Color.white minus white, which is (0,0,0,0), for
        /// both of the "one minus" globals.
        /// </summary>
        public Color ambientShadowTint = Color.white;
        public Color lightmapShadowTint = Color.white;

        public ShadowEx() { }

        /// <summary>
        /// Overwrites this instance with a blend of a and b. Because t is not clamped, t = 1.5
        /// between distances 50 and 100 gives 125. Each field reads only a and b before it is
        /// written, so this may be the same object as a or b. The saved _old pair is left alone, so
        /// the blend keeps whatever Reset captured on this instance.
        /// </summary>
        public void LerpUnclamped(ShadowEx a, ShadowEx b, float t)
        {
            shadowColorTint = Color.LerpUnclamped(a.shadowColorTint, b.shadowColorTint, t);

            _shadowDistance = Mathf.LerpUnclamped(a._shadowDistance, b._shadowDistance, t);
            _shadowNearPlaneOffset = Mathf.LerpUnclamped(a._shadowNearPlaneOffset, b._shadowNearPlaneOffset, t);

            ambientShadowTint = Color.LerpUnclamped(a.ambientShadowTint, b.ambientShadowTint, t);
            lightmapShadowTint = Color.LerpUnclamped(a.lightmapShadowTint, b.lightmapShadowTint, t);
        }

        /// <summary>
        /// Puts back the QualitySettings saved by an earlier Reset, which the first call skips
        /// because the saved distance is still 0. It then re-captures the current values into both
        /// the saved and the live fields. Because the restore runs first, the saved pair keeps the
        /// first capture. For example, if the first Reset sees 150 and Apply later writes 50, the
        /// next Reset restores 150 and captures 150 again.
        /// </summary>
        public void Reset()
        {
            if (_oldShadowDistance != 0)
            {
                QualitySettings.shadowDistance = _oldShadowDistance;
                QualitySettings.shadowNearPlaneOffset = _oldShadowNearPlaneOffset;
            }

            _oldShadowDistance = _shadowDistance = QualitySettings.shadowDistance;
            _oldShadowNearPlaneOffset = _shadowNearPlaneOffset = QualitySettings.shadowNearPlaneOffset;
        }

        /// <summary>
        /// Leaves QualitySettings alone when _shadowDistance is 0, which is the case for an
        /// instance never Reset or blended only between zeros. The three tints are uploaded on
        /// every call. The ambient and lightmap tints go out inverted per channel, alpha included,
        /// so a tint of (0.8, 0.6, 1, 1) becomes (0.2, 0.4, 0, 0).
        /// </summary>
        public void Apply()
        {
            if (_shadowDistance != 0)
            {
                QualitySettings.shadowDistance = _shadowDistance;
                QualitySettings.shadowNearPlaneOffset = _shadowNearPlaneOffset;
            }
            Shader.SetGlobalColor(Uniforms.ShadowColorTint, shadowColorTint);
            Shader.SetGlobalColor(Uniforms.OneMinusAmbientScale, Color.white - ambientShadowTint);
            Shader.SetGlobalColor(Uniforms.OneMinusLightmapScale, Color.white - lightmapShadowTint);
        }

        /// <summary>
        /// Restores the quality values saved by Reset, if any, and sets all three globals to opaque
        /// black. The saved and live fields keep their values, so Apply can follow again later.
        /// </summary>
        public void Clear()
        {
            if (_oldShadowDistance != 0)
            {
                QualitySettings.shadowDistance = _oldShadowDistance;
                QualitySettings.shadowNearPlaneOffset = _oldShadowNearPlaneOffset;
            }

            Shader.SetGlobalColor(Uniforms.ShadowColorTint, Color.black);
            Shader.SetGlobalColor(Uniforms.OneMinusAmbientScale, Color.black);
            Shader.SetGlobalColor(Uniforms.OneMinusLightmapScale, Color.black);
        }

        /// <summary>
        /// Shader property IDs are looked up once when the class is first used, so each
        /// SetGlobalColor call passes an int instead of hashing a name.
        /// </summary>
        static class Uniforms
        {
            internal static readonly int ShadowColorTint = Shader.PropertyToID("ShadowColorTint");
            internal static readonly int _LightColor1 = Shader.PropertyToID("_LightColor1");
            internal static readonly int _WorldSpaceLightPos1 = Shader.PropertyToID("_WorldSpaceLightPos1");
            internal static readonly int OneMinusAmbientScale = Shader.PropertyToID("OneMinusAmbientScale");
            internal static readonly int OneMinusLightmapScale = Shader.PropertyToID("OneMinusLightmapScale");
        }
    }

    /// <summary>
    /// Environment-lighting state: the source chosen by _mode plus the packed SH vectors that Bake
    /// produces and Apply uploads. The packed vectors are public and therefore serialized even
    /// though they are hidden, so a baked result is saved with its owner and can be applied again
    /// without re-baking.
    /// </summary>
    [Serializable]
    public class SkyLight
    {
        /// <summary>
        /// Selects in BakeProbe which source is read. It is hidden from the default inspector.
        /// </summary>
        [HideInInspector]
        public E_Mode _mode;
        /// <summary>
        /// An HDR colour picker without alpha. Apply sends this colour as the ambient_Color vector.
        /// Unlike _mode and the source references, it is blended by LerpUnclamped.
        /// </summary>
        [ColorUsage(false, true, 0f, 20f, 0.125f, 3f)]
        public Color _skylightColor = Color.white;

        /// <summary>
        /// Read only in CustomCubemap mode. If it is null, BakeProbe returns a zero probe with
        /// targetNone set.
        /// </summary>
        [HideInInspector]
        public Cubemap _customCubemap;
        /// <summary>
        /// Read only in ReflectionProbe mode. BakeProbe takes the probe's baked texture in Baked
        /// mode or its custom texture in Custom mode; any other probe mode yields no cubemap.
        /// </summary>
        [HideInInspector]
        public ReflectionProbe _reflectionProbe;

        /// <summary>
        /// Seven packed vectors filled by SetStupidSHCoff from a SphericalHarmonicsL2. The A
        /// vectors hold coefficients 1 to 3 and a constant term per colour, the B vectors hold
        /// coefficients 4 to 7, and C holds coefficient 8 for red, green and blue.
        /// </summary>
        [HideInInspector]
        public  Vector4 ambient_SHAr = new Vector4();
        [HideInInspector]
        public  Vector4 ambient_SHAg = new Vector4();
        [HideInInspector]
        public  Vector4 ambient_SHAb = new Vector4();
        [HideInInspector]
        public  Vector4 ambient_SHBr = new Vector4();
        [HideInInspector]
        public  Vector4 ambient_SHBg = new Vector4();
        [HideInInspector]
        public  Vector4 ambient_SHBb = new Vector4();
        [HideInInspector]
        public  Vector4 ambient_SHC = new Vector4();

        /// <summary>
        /// Per-face colours for AmbientColorCube mode. CreatColorCubemap paints each colour onto
        /// its matching face before the cube is integrated. LerpUnclamped does not blend them.
        /// </summary>
        [HideInInspector]
        public Color _PosX = Color.black;
        [HideInInspector]
        public Color _NegX = Color.black;
        [HideInInspector]
        public Color _PosY = Color.black;
        [HideInInspector]
        public Color _NegY = Color.black;
        [HideInInspector]
        public Color _PosZ = Color.black;
        [HideInInspector]
        public Color _NegZ = Color.black;

        /// <summary>
        /// Outcome flags of the last BakeProbe call, exposed through showWarning and targetNone.
        /// Both start in the no-problem state.
        /// </summary>
        private bool _isReadable = true;
        private bool _isTargetNone = false;

        /// <summary>
        /// True after a bake found a cubemap whose pixels are not CPU-readable; that bake produced
        /// an all-zero probe.
        /// </summary>
        public bool showWarning
        {
            get { return !_isReadable; }
        }
        /// <summary>
        /// True after a bake whose mode produced no cubemap, such as an empty custom slot or a
        /// reflection probe in realtime mode.
        /// </summary>
        public bool targetNone
        {
            get { return _isTargetNone; }
        }
        /// <summary>
        /// The sources BakeProbe can read. Unity stores enum fields by their numeric value, so
        /// reordering these entries changes what existing saved objects select.
        /// </summary>
        public enum E_Mode
        {
            CustomCubemap,
            ReflectionProbe,
            Skybox,
            AmbientProbe,
            RefelctionSource,
            AmbientColorCube
        }


        public SkyLight()
        {
        }

        /// <summary>
        /// Blends the colour and all seven packed vectors with an unclamped t, while _mode, the
        /// source references and the face colours stay as they are. Each packed entry is a constant
        /// times one coefficient, so blending the packed vectors matches blending the probes and
        /// then packing. SHC.w is 1 on both sides and stays 1 for any t.
        /// </summary>
        public void LerpUnclamped(SkyLight a, SkyLight b, float t)
        {
            _skylightColor = Color.LerpUnclamped(a._skylightColor, b._skylightColor, t);
            ambient_SHAr = Vector4.LerpUnclamped(a.ambient_SHAr, b.ambient_SHAr, t);
            ambient_SHAg = Vector4.LerpUnclamped(a.ambient_SHAg, b.ambient_SHAg, t);
            ambient_SHAb = Vector4.LerpUnclamped(a.ambient_SHAb, b.ambient_SHAb, t);
            ambient_SHAr = Vector4.LerpUnclamped(a.ambient_SHAr, b.ambient_SHAr, t);
            ambient_SHBr = Vector4.LerpUnclamped(a.ambient_SHBr, b.ambient_SHBr, t);
            ambient_SHBg = Vector4.LerpUnclamped(a.ambient_SHBg, b.ambient_SHBg, t);
            ambient_SHBb = Vector4.LerpUnclamped(a.ambient_SHBb, b.ambient_SHBb, t);
            ambient_SHC = Vector4.LerpUnclamped(a.ambient_SHC, b.ambient_SHC, t);
        }

        /// <summary>
        /// Uploads the packed vectors exactly as stored, so Bake or a blend must fill them first;
        /// otherwise they are zeros. _skylightColor goes out through Color's implicit conversion to
        /// Vector4.
        /// </summary>
        public void Apply()
        {
            Shader.SetGlobalVector(Uniforms.ambient_SHAr, ambient_SHAr);
            Shader.SetGlobalVector(Uniforms.ambient_SHAg, ambient_SHAg);
            Shader.SetGlobalVector(Uniforms.ambient_SHAb, ambient_SHAb);
            Shader.SetGlobalVector(Uniforms.ambient_SHBr, ambient_SHBr);
            Shader.SetGlobalVector(Uniforms.ambient_SHBg, ambient_SHBg);
            Shader.SetGlobalVector(Uniforms.ambient_SHBb, ambient_SHBb);
            Shader.SetGlobalVector(Uniforms.ambient_SHC, ambient_SHC);
            Shader.SetGlobalVector(Uniforms.ambient_Color, _skylightColor);
        }

        /// <summary>
        /// Zeroes every global that Apply sets. The serialized fields keep their values, so a later
        /// Apply restores the lighting without a new bake.
        /// </summary>
        public void Clear()
        {
            Shader.SetGlobalVector(Uniforms.ambient_SHAr, Vector4.zero);
            Shader.SetGlobalVector(Uniforms.ambient_SHAg, Vector4.zero);
            Shader.SetGlobalVector(Uniforms.ambient_SHAb, Vector4.zero);
            Shader.SetGlobalVector(Uniforms.ambient_SHBr, Vector4.zero);
            Shader.SetGlobalVector(Uniforms.ambient_SHBg, Vector4.zero);
            Shader.SetGlobalVector(Uniforms.ambient_SHBb, Vector4.zero);
            Shader.SetGlobalVector(Uniforms.ambient_SHC, Vector4.zero);
            Shader.SetGlobalVector(Uniforms.ambient_Color, Color.black);
        }

        /// <summary>
        /// Integrates the current source and overwrites the seven packed vectors, but does not
        /// upload them, so callers follow it with Apply. Afterwards, showWarning and targetNone
        /// describe this bake.
        /// </summary>
        public void Bake()
        {
            SetStupidSHCoff(BakeProbe());
        }

        /// <summary>
        /// Returns the raw probe and leaves the packed fields untouched. Every mode except
        /// AmbientProbe first resolves a Cubemap. A readable cube is integrated by
        /// EvaluteEnvironmentL2, an unreadable one yields a zero probe with showWarning raised, and
        /// no cube at all yields a zero probe with targetNone raised.
        /// </summary>
        public UnityEngine.Rendering.SphericalHarmonicsL2 BakeProbe()
        {
            UnityEngine.Rendering.SphericalHarmonicsL2 light;
            // Stays null for any mode that finds nothing, and that null drives the targetNone
            // branch after the switch.
            Cubemap skylight = null;
            switch (_mode)
            {
                case E_Mode.CustomCubemap:
                    {
                        skylight = _customCubemap;
                        break;
                    }
                case E_Mode.ReflectionProbe:
                    {
                        // Unity's implicit bool test is false both for null and for a destroyed
                        // probe, so either case falls through to the no-cubemap path.
                        if (_reflectionProbe)
                        {
                            if (_reflectionProbe.mode == UnityEngine.Rendering.ReflectionProbeMode.Baked)
                            {
                                // The "as Cubemap" cast gives null when the texture is of another
                                // type, which again ends in targetNone.
                                skylight = _reflectionProbe.bakedTexture as Cubemap;
                            }
                            else if (_reflectionProbe.mode == UnityEngine.Rendering.ReflectionProbeMode.Custom)
                            {
                                skylight = _reflectionProbe.customBakedTexture as Cubemap;
                            }
                        }
                        break;
                    }
                case E_Mode.Skybox:
                    {
                        // Tries a single cubemap in _Tex first. Only when that is missing or is
                        // not a Cubemap does it look for the six face textures of a six-sided
                        // skybox.
                        Material mat = RenderSettings.skybox;
                        if (mat != null)
                        {
                            if (mat.HasProperty("_Tex"))
                            {
                                skylight = mat.GetTexture("_Tex") as Cubemap;
                            }
                            if (skylight == null && mat.HasProperty("_LeftTex") && mat.HasProperty("_RightTex") && mat.HasProperty("_UpTex") && mat.HasProperty("_DownTex") && mat.HasProperty("_FrontTex") && mat.HasProperty("_BackTex"))
                            {
                                Texture2D leftTex = mat.GetTexture("_LeftTex") as Texture2D;
                                Texture2D rightTex = mat.GetTexture("_RightTex") as Texture2D;
                                Texture2D upTex = mat.GetTexture("_UpTex") as Texture2D;
                                Texture2D downTex = mat.GetTexture("_DownTex") as Texture2D;
                                Texture2D frontTex = mat.GetTexture("_FrontTex") as Texture2D;
                                Texture2D backTex = mat.GetTexture("_BackTex") as Texture2D;

                                // Accepts the faces only if all six are square and share one size.
                                // Any mismatch leaves skylight null, and the bake reports
                                // targetNone.
                                if (leftTex.width == leftTex.height && leftTex.width == rightTex.width && rightTex.width == rightTex.height && rightTex.width == upTex.width && upTex.width == upTex.height && upTex.width == downTex.width && downTex.width == downTex.height && downTex.width == frontTex.width && frontTex.width == frontTex.height && frontTex.width == backTex.width && backTex.width == backTex.height && backTex.width == leftTex.width)
                                {
                                    // Caps the cube at 128 texels per side, so 1024-wide faces
                                    // give a 128 cube while 64-wide faces stay at 64.
                                    // SetCubemapPixel2 resamples on the GPU, so the source faces
                                    // need neither match that size nor be CPU-readable.
                                    int size = Mathf.Min(leftTex.width, 128);
                                    skylight = new Cubemap(size, TextureFormat.RGBA32, true);
                                    // The left texture fills +X and the right fills −X. Swapping
                                    // these two lines swaps the light the probe sees from +X and
                                    // −X.
                                    SetCubemapPixel2(ref skylight, CubemapFace.PositiveX, leftTex);
                                    SetCubemapPixel2(ref skylight, CubemapFace.NegativeX, rightTex);
                                    SetCubemapPixel2(ref skylight, CubemapFace.PositiveY, upTex);
                                    SetCubemapPixel2(ref skylight, CubemapFace.NegativeY, downTex);
                                    SetCubemapPixel2(ref skylight, CubemapFace.PositiveZ, frontTex);
                                    SetCubemapPixel2(ref skylight, CubemapFace.NegativeZ, backTex);
                                    // Uploads the faces and rebuilds the mipmaps. The cube stays
                                    // CPU-readable, so the readability test after the switch
                                    // passes.
                                    skylight.Apply(true);
                                }
                            }
                        }
                        break;
                    }
                // Uses the scene's ambient probe directly and returns early, skipping cubemap
                // integration. Both flags are set to the no-problem state on this path.
                case E_Mode.AmbientProbe:
                    {
                        light = RenderSettings.ambientProbe;

                        _isReadable = true;
                        _isTargetNone = false;
                        return light;
                    }
                case E_Mode.RefelctionSource:
                    {
                        // The scene's custom reflection cubemap, which may be null and then leads
                        // to targetNone.
                        skylight = RenderSettings.customReflection;
                        break;
                    }
                case E_Mode.AmbientColorCube:
                    {
                        // Builds a fresh 64-texel cube from the six face colours, which
                        // EvaluteEnvironmentL2 then integrates like any other source.
                        skylight = CreatColorCubemap(64, _PosX, _NegX, _PosY, _NegY, _PosZ, _NegZ);
                        _isReadable = true;
                        break;
                    }
            }

            if (skylight != null)
            {
                _isReadable = skylight.isReadable;
                // EvaluteEnvironmentL2 reads texels with GetPixel, which needs CPU-side pixel
                // data; hence the readability test. An unreadable cube gives an all-zero probe and
                // raises showWarning.
                light = _isReadable ? EvaluteEnvironmentL2(skylight) : new UnityEngine.Rendering.SphericalHarmonicsL2();
                _isTargetNone = false;
            }
            else
            {
                light = new UnityEngine.Rendering.SphericalHarmonicsL2();
                // Resetting _isReadable keeps a missing source from also raising showWarning.
                _isReadable = true;
                _isTargetNone = true;
            }
            return light;
        }

        /// <summary>
        /// Copies texture2D onto one face of cube at the cube's size. Blit scales the source into a
        /// temporary render texture, ReadPixels pulls it back into a temporary Texture2D, and those
        /// pixels become the face. ReadPixels reads from RenderTexture.active, so the assignment
        /// must come before it; resetting active to null afterwards returns rendering to the
        /// screen. The cube still needs Apply before the GPU sees the new face.
        /// </summary>
        void SetCubemapPixel2(ref Cubemap cube, CubemapFace face, Texture2D texture2D)
        {
            RenderTexture renderTexture = new RenderTexture(cube.width, cube.height, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            renderTexture.Create();
            Graphics.Blit(texture2D, renderTexture);
            RenderTexture.active = renderTexture;
            Texture2D tempTexture2D = new Texture2D(cube.width, cube.height, TextureFormat.ARGB32, false);
            tempTexture2D.ReadPixels(new Rect(0, 0, cube.width, cube.height), 0, 0);
            RenderTexture.active = null;
            renderTexture.Release();
            Color[] pixels = tempTexture2D.GetPixels();
            cube.SetPixels(pixels, face);
            GameObject.DestroyImmediate(tempTexture2D);
        }

        private void SetCubemapPixel(ref Cubemap cube, CubemapFace face, Texture2D tex)
        {
            cube.SetPixels(tex.GetPixels(), face);
        }
        /// <summary>
        /// Makes a size×size cube with mipmaps in which every texel of a face holds that face's
        /// colour. One buffer of size² colours is refilled for each face, for example 4096 entries
        /// for size 64. Apply(true) at the end uploads all six faces and builds the mip chain.
        /// </summary>
        private Cubemap CreatColorCubemap(int size, Color PosX, Color NegX, Color PosY, Color NegY, Color PosZ, Color NegZ)
        {
            int CubeSize = size * size;
            Cubemap skybox = new Cubemap(size, TextureFormat.RGBA32, true);
            Color[] faceColors = new Color[CubeSize];
            for (int a = 0; a < CubeSize; a++)
            {
                faceColors[a] = PosX;
            }
            skybox.SetPixels(faceColors, CubemapFace.PositiveX);
            for (int a = 0; a < CubeSize; a++)
            {
                faceColors[a] = NegX;
            }
            skybox.SetPixels(faceColors, CubemapFace.NegativeX);
            
            for (int a = 0; a < CubeSize; a++)
            {
                faceColors[a] = PosY;
            }
            skybox.SetPixels(faceColors, CubemapFace.PositiveY);

            for (int a = 0; a < CubeSize; a++)
            {
                faceColors[a] = NegY;
            }
            skybox.SetPixels(faceColors, CubemapFace.NegativeY);
            for (int a = 0; a < CubeSize; a++)
            {
                faceColors[a] = PosZ;
            }
            skybox.SetPixels(faceColors, CubemapFace.PositiveZ);

            for (int a = 0; a < CubeSize; a++)
            {
                faceColors[a] = NegZ;
            }
            skybox.SetPixels(faceColors, CubemapFace.NegativeZ);

            skybox.Apply(true);
            return skybox;
        }


        /// <summary>
        /// Repacks the probe into the seven vectors. For each colour row, A.xyz take coefficients
        /// 3, 1 and 2 in that order, and A.w takes the constant coefficient 0 minus a share of
        /// coefficient 6. B.xyzw take coefficients 4 to 7, and C.xyz take coefficient 8 for red,
        /// green and blue. Every entry is one coefficient times a fixed factor. For example, a
        /// probe whose only nonzero coefficient is [0,0] = 1 yields SHAr.w = 0.28209478 and zeros
        /// elsewhere, apart from SHC.w = 1.
        /// </summary>
        private void SetStupidSHCoff(UnityEngine.Rendering.SphericalHarmonicsL2 Probe)
        {

            ambient_SHAr.x = 0.325735f * Probe[0, 3];
            ambient_SHAr.y = 0.325735f * Probe[0, 1];
            ambient_SHAr.z = 0.325735f * Probe[0, 2];
            ambient_SHAr.w = 0.28209478f * Probe[0, 0] - 0.07884789f * Probe[0, 6];

            ambient_SHAg.x = 0.325735f * Probe[1, 3];
            ambient_SHAg.y = 0.325735f * Probe[1, 1];
            ambient_SHAg.z = 0.325735f * Probe[1, 2];
            ambient_SHAg.w = 0.28209478f * Probe[1, 0] - 0.07884789f * Probe[1, 6];
            
            ambient_SHAb.x = 0.325735f * Probe[2, 3];
            ambient_SHAb.y = 0.325735f * Probe[2, 1];
            ambient_SHAb.z = 0.325735f * Probe[2, 2];
            ambient_SHAb.w = 0.28209478f * Probe[2, 0] - 0.07884789f * Probe[2, 6];
            ambient_SHBr.x = 0.2731371f * Probe[0, 4];
            ambient_SHBr.y = 0.2731371f * Probe[0, 5];
            ambient_SHBr.z = 0.23654369f * Probe[0, 6];
            ambient_SHBr.w = 0.2731371f * Probe[0, 7];

            ambient_SHBg.x = 0.2731371f * Probe[1, 4];
            ambient_SHBg.y = 0.2731371f * Probe[1, 5];
            ambient_SHBg.z = 0.23654369f * Probe[1, 6];
            ambient_SHBg.w = 0.2731371f * Probe[1, 7];

            ambient_SHBb.x = 0.2731371f * Probe[2, 4];
            ambient_SHBb.y = 0.2731371f * Probe[2, 5];
            ambient_SHBb.z = 0.23654369f * Probe[2, 6];
            ambient_SHBb.w = 0.2731371f * Probe[2, 7];

            ambient_SHC.x = 0.13656855f * Probe[0, 8];
            ambient_SHC.y = 0.13656855f * Probe[1, 8];
            ambient_SHC.z = 0.13656855f * Probe[2, 8];
            ambient_SHC.w = 1.0f;
        }


        void sphericalHarmonicsAddL2(List<double> result, List<double> inputA, List<double> inputB)
        {
            int n;
            for (n = 0; n < 9; n++)
            {
                result[n] = inputA[n] + inputB[n];
            }
        }
        void sphericalHarmonicsScaleL2(List<double> result, List<double> input, double scale)
        {
            int n;
            for (n = 0; n < 9; n++)
            {
                result[n] = input[n] * scale;
            }
        }
        void sphericalHarmonicsEvaluateDirectionL2(List<double> result, Vector3 dir)
        {
            double s0 = 0.28209479177387814;
            double s1 = 0.4886025119029199 * dir.z;
            double s2 = -0.4886025119029199;
            double s3 = 0.9461746957575601 * dir.z * dir.z - 0.31539156525252005;
            double s4 = -1.0925484305920792 * dir.z;
            double s5 = 0.5462742152960396;

            result[0] = s0;
            result[1] = s2 * dir.y;
            result[2] = s1;
            result[3] = s2 * dir.x;
            result[4] = s5 * (dir.x * dir.y + dir.y * dir.x);
            result[5] = s4 * dir.y;
            result[6] = s3;
            result[7] = s4 * dir.x;
            result[8] = s5 * (dir.x * dir.x - dir.y * dir.y);
        }
  
        UnityEngine.Rendering.SphericalHarmonicsL2 ProjectEnvironmentL2(Cubemap env)
        {
            UnityEngine.Rendering.SphericalHarmonicsL2 light;
            light = new UnityEngine.Rendering.SphericalHarmonicsL2();
            List<double> shRed = new List<double>(9);
            List<double> shGreen = new List<double>(9);
            List<double> shBlue = new List<double>(9);

            double weight = 0;
            List<double> sh = new List<double>(9);
            List<double> color = new List<double>(9);
            for (int j = 0; j < 9; j++)
            {
                shRed.Add(0f);
                shGreen.Add(0f);
                shBlue.Add(0f);
                sh.Add(0f);
                color.Add(0f);
            }
            for (int i = 0; i < 6; i++)
            {
                if (env.width != env.height)
                {
                    return light;
                }
                float pixelInc = (1.0f / env.width);
                float pixelStart = -1.0f + pixelInc;
                float pixelSize = (2.0f / env.width);
                for (int y = 0; y < env.width; y++)
                {
                    float py = pixelStart + y * pixelSize;
                    for (int x = 0; x < env.width; x++)
                    {
                        float px = pixelStart + x * pixelSize;
                        Vector3 dir;
                        dir = new Vector3();
                        switch ((CubemapFace)i)
                        {
                            case CubemapFace.PositiveX:
                                dir.x = 1;
                                dir.y = 1.0f - (pixelSize * y + pixelInc);
                                dir.z = 1.0f - (pixelSize * x + pixelInc);
                                dir = -dir;
                                break;
                            case CubemapFace.NegativeX:
                                dir.x = -1;
                                dir.y = 1.0f - (pixelSize * y + pixelInc);
                                dir.z = -1.0f + (pixelSize * x + pixelInc);
                                dir = -dir;
                                break;
                            case CubemapFace.PositiveY:
                                dir.x = -1.0f + (pixelSize * x + pixelInc);
                                dir.y = 1.0f;
                                dir.z = -1.0f + (pixelSize * y + pixelInc);
                                dir = -dir;
                                break;
                            case CubemapFace.NegativeY:
                                dir.x = -1.0f + (pixelSize * x + pixelInc);
                                dir.y = -1.0f;
                                dir.z = 1.0f - (pixelSize * y + pixelInc);
                                dir = -dir;
                                break;
                            case CubemapFace.PositiveZ:
                                dir.x = -1.0f + (pixelSize * x + pixelInc);
                                dir.y = 1.0f - (pixelSize * y + pixelInc);
                                dir.z = 1;
                                break;
                            case CubemapFace.NegativeZ:
                                dir.x = 1.0f - (pixelSize * x + pixelInc);
                                dir.y = 1.0f - (pixelSize * y + pixelInc);
                                dir.z = -1;
                                break;
                            default:
                                return light;
                        }
                        dir.Normalize();
                        float diffSolid = 4.0f / ((1.0f + px * px + py * py) * Mathf.Sqrt(1.0f + px * px + py * py));
                        weight += diffSolid;
                        sphericalHarmonicsEvaluateDirectionL2(sh, dir);

                        
                        Color c = env.GetPixel((CubemapFace)i, x, y);
                        {
                            c.r = Mathf.GammaToLinearSpace(c.r);
                            c.g = Mathf.GammaToLinearSpace(c.g);
                            c.b = Mathf.GammaToLinearSpace(c.b);
                        }
                        sphericalHarmonicsScaleL2(color, sh, c.r * diffSolid);
                        sphericalHarmonicsAddL2(shRed, shRed, color);
                        sphericalHarmonicsScaleL2(color, sh, c.g * diffSolid);
                        sphericalHarmonicsAddL2(shGreen, shGreen, color);
                        sphericalHarmonicsScaleL2(color, sh, c.b * diffSolid);
                        sphericalHarmonicsAddL2(shBlue, shBlue, color);
                    }
                }
            }

            double factor = (4.0 * Mathf.PI) / weight;
            sphericalHarmonicsScaleL2(shRed, shRed, factor);
            sphericalHarmonicsScaleL2(shGreen, shGreen, factor);
            sphericalHarmonicsScaleL2(shBlue, shBlue, factor);

            for (int i = 0; i < 9; i++)
            {
                light[0, i] = (float)shRed[i];
                light[1, i] = (float)shGreen[i];
                light[2, i] = (float)shBlue[i];
            }
            return light;
        }

        /// <summary>
        /// Integrates the cubemap into a probe by visiting every texel of all six faces. Each
        /// texel's colour is converted from gamma to linear and added as a directional light along
        /// that texel's direction, weighted by its solid-angle term. The sum is then rescaled so
        /// that the weights total 4π. A non-square cube returns the zero probe before any texel is
        /// read. The cost is 6 × width² GetPixel calls, for example 24,576 for the 64-texel colour
        /// cube.
        /// </summary>
        UnityEngine.Rendering.SphericalHarmonicsL2 EvaluteEnvironmentL2(Cubemap env)
        {
            UnityEngine.Rendering.SphericalHarmonicsL2 light;
            light = new UnityEngine.Rendering.SphericalHarmonicsL2();

            // projs是权值，所有值叠加起来，加权平均，light就有值。
            float projs = 0.0f;
            for (int i = 0; i < 6; i++)
            {
                if (env.width != env.height)
                {
                    return light;
                }

                // Face coordinates run from −1 to 1, pixelInc is half a texel and pixelSize is a
                // full texel. For width 2, pixelInc = 0.5 and pixelSize = 1, so texel centres fall
                // at −0.5 and 0.5.
                float pixelInc = (1.0f / (float)env.width);
                // PixelStart 第一个像素 中心点的坐标
                float pixelStart = -1.0f + pixelInc;

                float pixelSize = (2.0f / env.width);

                for (int y = 0; y < env.width; y++)
                {
                    float Py = pixelStart + y * pixelSize;
                    for (int x = 0; x < env.width; x++)
                    {
                        float Px = pixelStart + x * pixelSize;

                        Vector3 direction;
                        direction = new Vector3();
                        // Builds a vector whose dominant axis matches the face being read. After
                        // the negations, NegativeX points to −X, PositiveX to +X, NegativeY to −Y
                        // and PositiveY to +Y, while the Z faces use their axis directly. The
                        // other two components come from the texel centre and range within ±(1 −
                        // pixelInc). The case labels and the negations work as a pair, so changing
                        // one without the other flips that face.
                        switch ((CubemapFace)i)
                        {
                            case CubemapFace.NegativeX:
                                direction.x = 1.0f;
                                direction.y = 1.0f - (pixelSize * y + pixelInc);
                                direction.z = 1.0f - (pixelSize * x + pixelInc);
                                direction = -direction;
                                break;
                            case CubemapFace.PositiveX:
                                direction.x = -1.0f;
                                direction.y = 1.0f - (pixelSize * y + pixelInc);
                                direction.z = -1.0f + (pixelSize * x + pixelInc);
                                direction = -direction;
                                break;
                            case CubemapFace.NegativeY:
                                direction.x = -1.0f + (pixelSize * x + pixelInc);
                                direction.y = 1.0f;
                                direction.z = -1.0f + (pixelSize * y + pixelInc);
                                direction = -direction;
                                break;
                            case CubemapFace.PositiveY:
                                direction.x = -1.0f + (pixelSize * x + pixelInc);
                                direction.y = -1.0f;
                                direction.z = 1.0f - (pixelSize * y + pixelInc);
                                direction = -direction;
                                break;
                            case CubemapFace.PositiveZ:
                                direction.x = -1.0f + (pixelSize * x + pixelInc);
                                direction.y = 1.0f - (pixelSize * y + pixelInc);
                                direction.z = 1.0f;
                                break;
                            case CubemapFace.NegativeZ:
                                direction.x = 1.0f - (pixelSize * x + pixelInc);
                                direction.y = 1.0f - (pixelSize * y + pixelInc);
                                direction.z = -1.0f;
                                break;
                            default:
                                return light;
                        }
                        // The raw vector's length runs from 1 at a face centre to nearly √3 at a
                        // corner, so it is normalized to leave only the direction.
                        direction.Normalize();

                        Color c = env.GetPixel((CubemapFace)i, x, y);
                        {
                            // Each texel is treated as gamma-encoded and converted per channel;
                            // alpha is left as read.
                            c.r = Mathf.GammaToLinearSpace(c.r);
                            c.g = Mathf.GammaToLinearSpace(c.g);
                            c.b = Mathf.GammaToLinearSpace(c.b);
                        }

                        // Solid-angle weight of the texel, largest at a face centre and falling
                        // toward the edges. With (Px, Py) = (0.5, 0.5), 1 + 0.25 + 0.25 = 1.5, and
                        // 4 / (1.5 × √1.5) ≈ 2.18. Near a corner, where both approach 1, the
                        // weight drops to about 0.77. The constant 4 in place of a texel-area
                        // factor cancels in the final normalization.
                        float proj = 4.0f / ((1.0f + Px * Px + Py * Py) * Mathf.Sqrt(1.0f + Px * Px + Py * Py));
                        projs += proj;

                        light.AddDirectionalLight(direction, c, proj);
                    }
                }
            }
            // Rescales all coefficients so that the weights sum to 4π, the full sphere. For width
            // 2, every texel weighs about 2.18, the 24 texels sum to about 52.3, and factor ≈
            // 12.566 / 52.3 ≈ 0.240.
            float factor = (4.0f * Mathf.PI) / projs;
            light *= factor;
            return light;
        }

        /// <summary>
        /// Property IDs for the globals that Apply and Clear write. A shader receives these values
        /// only if it declares properties with these exact names.
        /// </summary>
        static class Uniforms
        {
            internal static readonly int ambient_SHAr = Shader.PropertyToID("ambient_SHAr");
            internal static readonly int ambient_SHAg = Shader.PropertyToID("ambient_SHAg");
            internal static readonly int ambient_SHAb = Shader.PropertyToID("ambient_SHAb");
            internal static readonly int ambient_SHBr = Shader.PropertyToID("ambient_SHBr");
            internal static readonly int ambient_SHBg = Shader.PropertyToID("ambient_SHBg");
            internal static readonly int ambient_SHBb = Shader.PropertyToID("ambient_SHBb");
            internal static readonly int ambient_SHC = Shader.PropertyToID("ambient_SHC");
            internal static readonly int ambient_Color = Shader.PropertyToID("ambient_Color");
        }
    }
}
