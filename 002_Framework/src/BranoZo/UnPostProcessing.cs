/*
 * Runs a mobile post-processing chain for a camera and composites the results in one final pass.
 * DoScreenEffect first updates the environment batcher and checks resources. When post-processing
 * settings are present, it calls UnrealPostEffectMobile, which builds a mask image, a
 * quarter-resolution bloom source, an optional depth-of-field blur and a downsample/upsample bloom
 * pyramid in temporary render textures. The bloom and depth-of-field results are bound as
 * PostprocessInput1 and PostprocessInput2, and settings and LUT parameters are written to the one
 * shared material before the Final blit. Each pass depends on the uniforms and input sizes set
 * just before its blit, and every temporary texture is released before DoScreenEffect returns.
 */
using Norribex;
using UnityEngine;

namespace BranoZo {
    [ExecuteInEditMode, RequireComponent(typeof(Camera))]
    [DisallowMultipleComponent]
    public class UnPostProcessing : ScreenEffect {
        /// <summary>
        /// Shader property IDs are resolved once through Shader.PropertyToID, so the per-frame Set
        /// calls on the material take integers instead of hashing strings.
        /// </summary>
        private static class Uniforms {
            internal static readonly int SunColorVignetteIntensity = Shader.PropertyToID("SunColorVignetteIntensity");
            internal static readonly int LightShaftCenter = Shader.PropertyToID("LightShaftCenter");
            internal static readonly int DepthOfFieldParam = Shader.PropertyToID("DepthOfFieldParam");
            internal static readonly int SunColorApertureDiv2 = Shader.PropertyToID("SunColorApertureDiv2");
            internal static readonly int BloomThreshold = Shader.PropertyToID("BloomThreshold");
            internal static readonly int DofGaussKernelAxis = Shader.PropertyToID("DofGaussKernelAxis");

            internal static readonly int BloomDownScale = Shader.PropertyToID("BloomDownScale");

            internal static readonly int BloomColor = Shader.PropertyToID("BloomColor");
            internal static readonly int BloomColor2 = Shader.PropertyToID("BloomColor2");
            internal static readonly int BloomUpScales = Shader.PropertyToID("BloomUpScales");
            internal static readonly int BloomTintA = Shader.PropertyToID("BloomTintA");
            internal static readonly int BloomTintB = Shader.PropertyToID("BloomTintB");

            internal static readonly int PostprocessInput1 = Shader.PropertyToID("PostprocessInput1");
            internal static readonly int PostprocessInput2 = Shader.PropertyToID("PostprocessInput2");

            internal static readonly int PostprocessInput0Size = Shader.PropertyToID("PostprocessInput0Size");
            internal static readonly int PostprocessInput1Size = Shader.PropertyToID("PostprocessInput1Size");
            internal static readonly int PostprocessInput2Size = Shader.PropertyToID("PostprocessInput2Size");

            internal static readonly int LutParam = Shader.PropertyToID("LutParam");

            internal static readonly int DefaultLutTex = Shader.PropertyToID("DefaultLutTex");
            internal static readonly int DefaultLerp = Shader.PropertyToID("DefaultLerp");

            internal static readonly int LutTex1 = Shader.PropertyToID("LutTex1");
            internal static readonly int Lerp1 = Shader.PropertyToID("Lerp1");
        }
        /// <summary>
        /// Shader keywords that ColorCorrection and DoScreenEffect turn on or off to pick which
        /// LUT-sampling variants the Final pass uses.
        /// </summary>
        private static class Keywords {
            internal const string USE_DEFAULT_LUT_TEXTURE = @"USE_DEFAULT_LUT_TEXTURE";
            internal const string USE_FIRST_LUT_TEXTURE = @"USE_FIRST_LUT_TEXTURE";
        }
        /// <summary>
        /// Pass indices handed to Graphics.Blit, which selects that pass of the material's shader
        /// by index. The numbers must match the pass order in the shader named by ShaderName, so
        /// changing a value or the order sends blits to the wrong pass.
        /// </summary>
        private enum PostEffectPass {
            BloomSmall = 0,
            Bloom = 1,
            BloomDown = 2,
            BloomUp = 3,
            SunMergeSmall = 4,
            SunMerge = 5,
            DofNear = 6,
            DofDown = 7,
            DofBlur = 8,
            SunAlpha = 9,
            SunBlur = 10,
            SunMask = 11,
            DofGauss1Blur = 12,
            DofGauss2Blur = 13,

            Final = 14,
        }
        public enum PostProcessingViewMode {
            Final,
            Unbound
        }
        public PostProcessSettings postProcessingSettings = null;
        /// <summary>
        /// These are the settings that are actually read each frame. They are assigned through
        /// SetEnvironment; when null, DoScreenEffect skips the chain and calls
        /// PostProcessSettings.Clear on the material.
        /// </summary>
        [HideInInspector] public PostProcessSettings finalPostProcessSettings = null;
        public ColorCorrection colorCorrectSetting = null;
        public bool enableOnSceneView = true;
        [Space]
        public bool usePostProcessing = true;
        public PostProcessingViewMode settingsViewMode = PostProcessingViewMode.Unbound;
        [Space]
        public bool useColorCorrection = true;

        /// <summary>
        /// Fixed at true and passed to PostProcessSettings.Validate from OnValidate.
        /// </summary>
        bool supportHDR { get { return true; } }
        bool supportDepth = true;
        /// <summary>
        /// True only when RTFormat_RGB is one of the four floating-point formats listed.
        /// UnrealPostEffectMobile overwrites RTFormat_RGB with the incoming source's format, so
        /// after a frame this reports on the last source rendered, not only on the DefaultHDR start
        /// value.
        /// </summary>
        public bool supportHDRTarget {
            get {
                return RTFormat_RGB == RenderTextureFormat.DefaultHDR || RTFormat_RGB == RenderTextureFormat.ARGBHalf || RTFormat_RGB == RenderTextureFormat.ARGBFloat || RTFormat_RGB == RenderTextureFormat.RGB111110Float;
            }
        }
        /// <summary>
        /// RTFormat_RGB is used for bloom levels, RTFormat_RGBA for the mask and depth-of-field
        /// textures, and RTFormat_R for single-channel masks. CheckResources may swap the last two
        /// for float or DefaultHDR formats when the half formats are unsupported.
        /// </summary>
        private RenderTextureFormat RTFormat_RGB = RenderTextureFormat.DefaultHDR;
        private RenderTextureFormat RTFormat_RGBA = RenderTextureFormat.ARGBHalf;
        private RenderTextureFormat RTFormat_R = RenderTextureFormat.RHalf;

        EnvBatcher m_envBatcher = new EnvBatcher();
        public EnvBatcher envBatch { get { return m_envBatcher; } }

        /// <summary>
        /// Returns a when t is exactly 0 and b when t is exactly 1; for any other t it returns a OR
        /// b. For example, BoolLerp(false, true, 0.5f) is true, so a feature stays on for the whole
        /// blend. The comparisons are exact float equality, so 0.9999f counts as mid-blend.
        /// </summary>
        public static bool BoolLerp(bool a, bool b, float t) {
            return t == 0f ? a : (t == 1f ? b : (a || b));
        }
        /// <summary>
        /// Starts true and changes only when CheckResources sees a non-null Camera.current. It
        /// gates the depth-of-field blur, so scene-view cameras skip it.
        /// </summary>
        bool onSceneCamera = true;
        public override bool IsHDRtoLDR {
            get {
                return true;
            }
        }
        public override string ShaderName {
            get {
                return @"Hidden/BranoZo/PostProcessMobile";
            }
        }

        /// <summary>
        /// Returns the base class result unchanged. Alongside that, it refreshes onSceneCamera and,
        /// when depth of field is needed, probes texture-format support to choose fallbacks. The
        /// probe runs only while material is still null, so the choice is made at most once per
        /// created material.
        /// </summary>
        public override bool CheckResources() {
            bool b = base.CheckResources();
            if (Camera.current) {
                onSceneCamera = Camera.current.cameraType == CameraType.SceneView;
            }
            bool needDofRT = usePostProcessing && finalPostProcessSettings != null && finalPostProcessSettings.UseDof && !onSceneCamera;
            if (null == material && needDofRT) {
                if (!SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGBHalf)) {
                    if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGBFloat)) {
                        RTFormat_RGBA = RenderTextureFormat.ARGBFloat;
                    } else {
                        Debug.LogError(string.Format(@"{0} is NOT support. Disable Depth of Field.", RenderTextureFormat.ARGBHalf.ToString()));
                        RTFormat_RGBA = RenderTextureFormat.DefaultHDR;
                        // When neither ARGBHalf nor ARGBFloat is available, DOFScale is set to 0.
                        // That makes the aperture in SunColorApertureDiv2 zero and the Gaussian
                        // kernel axes (0,0).
                        finalPostProcessSettings.depthOfField.DOFScale = 0;
                    }
                }
                if (!SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RHalf)) {
                    if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RFloat)) {
                        RTFormat_R = RenderTextureFormat.RFloat;
                    } else {
                        Debug.Log(string.Format(@"{0} is NOT support.", RenderTextureFormat.RHalf.ToString()));
                        RTFormat_R = RenderTextureFormat.DefaultHDR;
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Unity editor callback that runs when inspector values change. It passes the fixed depth
        /// and HDR support flags to the settings' own Validate and validates the color-correction
        /// asset.
        /// </summary>
        void OnValidate() {
            if (null != finalPostProcessSettings) {
                finalPostProcessSettings.Validate(supportDepth, supportHDR);
            }
            if (colorCorrectSetting != null) {
                colorCorrectSetting.Validate();
            }
        }
        /// <summary>
        /// Calls the base Awake and then empties the environment batcher, so no entries survive
        /// from before this component woke.
        /// </summary>
        internal void Awake() {
            base.Awake();
            envBatch.Clear();
        }
        /// <summary>
        /// Stores the two references as given. Later changes made through the caller's objects are
        /// therefore seen here on the next frame.
        /// </summary>
        public void SetEnvironment(PostProcessSettings post, ColorCorrection color) {
            finalPostProcessSettings = post;
            colorCorrectSetting = color;
        }
        /// <summary>
        /// Empties the environment batcher after base initialization and returns the base result
        /// unchanged.
        /// </summary>
        override protected bool Initialize() {
            bool success = base.Initialize();
            envBatch.Clear();
            return success;
        }
        void EnableKeyword(Material m, string keyword, bool isEnable) {
            if (isEnable) {
                m.EnableKeyword(keyword);
            } else {
                m.DisableKeyword(keyword);
            }
        }
        /// <summary>
        /// Overwrites DOFFocalDistance with the world distance from the camera to the focal object.
        /// For example, an object at (0,0,10) seen from the origin gives 10. If DOFFocalObject is
        /// not a GameObject, the cast yields null and the stored distance is left unchanged.
        /// </summary>
        void UpdateDofFocalDistance(Vector3 cameraPosition) {
            var focalObject = finalPostProcessSettings.depthOfField.DOFFocalObject as GameObject;
            if (focalObject) {
                finalPostProcessSettings.depthOfField.DOFFocalDistance = Vector3.Distance(focalObject.transform.position, cameraPosition);
            }
        }
        public override void DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target) {
            // The batcher is updated before CheckResources, so it runs even on frames that fall
            // back to a plain copy.
            envBatch.Update(this, target.transform.position);

            // When resources are not ready, the frame is copied through unchanged and no effect
            // state is touched.
            if (!CheckResources()) {
                Graphics.Blit(source, destination);
                return;
            }
            // final_source is passed by ref to UnrealPostEffectMobile, which may replace it with a
            // full-resolution mask texture. It is then compared against source to decide whether
            // to release it.
            RenderTexture final_source = source;
            RenderTexture final_source1 = null;
            RenderTexture dofResult = null;
            if (usePostProcessing && finalPostProcessSettings != null) {
                if (finalPostProcessSettings.UseDof && finalPostProcessSettings.depthOfField.DOFFocalObject != null) {
                    UpdateDofFocalDistance(target.transform.position);
                }
                // The multi-pass chain runs only if sun, depth of field or bloom is on. Otherwise
                // the Final pass reads the camera source directly, with only Apply's parameters
                // set.
                if (finalPostProcessSettings.UseSun || finalPostProcessSettings.UseDof || finalPostProcessSettings.UseBloom) {
                    final_source1 = UnrealPostEffectMobile(ref final_source, out dofResult);
                    // final_source1 is null when bloom is off, and dofResult is null when depth of
                    // field is skipped. In those cases PostprocessInput1/2 keep whatever was bound
                    // before.
                    if (null != final_source1) {
                        SetTexture(material, Uniforms.PostprocessInput1, final_source1, Uniforms.PostprocessInput1Size);
                    }
                    if (null != dofResult) {
                        SetTexture(material, Uniforms.PostprocessInput2, dofResult, Uniforms.PostprocessInput2Size);
                    }
                }
                // Apply runs after the chain, so any values it writes are in place for the Final
                // pass.
                finalPostProcessSettings.Apply(material);
            } else {
                PostProcessSettings.Clear(material);
            }
            if (useColorCorrection && null != colorCorrectSetting) {
                // Only the default LUT slot is fed. With null and 0 for the second slot,
                // ColorCorrection disables USE_FIRST_LUT_TEXTURE.
                ColorCorrection(colorCorrectSetting.converted2DLut, colorCorrectSetting.Intensity, null, 0f);
            } else {
                material.DisableKeyword(Keywords.USE_DEFAULT_LUT_TEXTURE);
                material.DisableKeyword(Keywords.USE_FIRST_LUT_TEXTURE);
            }
            // The Final pass takes final_source as its main texture, which is either the camera
            // image or the mask texture produced by the chain.
            Graphics.Blit(final_source, destination, material, (int)PostEffectPass.Final);
            // Only a temporary that replaced the source is released; the source and destination
            // belong to the caller.
            if (final_source != source) {
                RenderTexture.ReleaseTemporary(final_source);
            }
            if (null != final_source1) {
                RenderTexture.ReleaseTemporary(final_source1);
            }
            if (null != dofResult) {
                RenderTexture.ReleaseTemporary(dofResult);
            }
        }
        /// <summary>
        /// Writes only the size vector (width, height, 1/width, 1/height) for a texture that
        /// reaches the shader as Blit's source. For example, 1920x1080 gives (1920, 1080, ~0.00052,
        /// ~0.00093).
        /// </summary>
        void SetTexture(Material material, Texture tex, int sizePropertyID) {
            material.SetVector(sizePropertyID, new Vector4(tex.width, tex.height, 1f / tex.width, 1f / tex.height));
        }
        /// <summary>
        /// Binds the texture to propertyID and writes its size vector, for inputs other than Blit's
        /// source.
        /// </summary>
        void SetTexture(Material material, int propertyID, Texture tex, int sizePropertyID) {
            material.SetTexture(propertyID, tex);
            material.SetVector(sizePropertyID, new Vector4(tex.width, tex.height, 1f / tex.width, 1f / tex.height));
        }
        /// <summary>
        /// Returns the merged bloom texture (bloom_rt5), or null when bloom is off. dofOutput
        /// receives the half-resolution blur or null. When sun or depth of field is on, finalOutput
        /// is replaced by a new temporary. The caller must release all three.
        /// </summary>
        private RenderTexture UnrealPostEffectMobile(ref RenderTexture finalOutput, out RenderTexture dofOutput) {
            // Records the source's format so that the bloom levels and supportHDRTarget follow it.
            RTFormat_RGB = finalOutput.format;
            bool useBloom = finalPostProcessSettings.UseBloom;
            bool useVignette = finalPostProcessSettings.UseVignette;
            bool useDof = finalPostProcessSettings.UseDof;
            bool useSun = finalPostProcessSettings.UseSun;
            // A shorter bloom chain is used when bloom is on, sun is off and BloomStep is at most
            // 3. For example, step 3 without sun takes this path, while step 4, or any step with
            // sun on, takes the full pyramid.
            bool noBloomDownSample = useBloom && ((!useSun) && (finalPostProcessSettings.bloom.BloomStep <= 3));
            int width = finalOutput.width;
            int height = finalOutput.height;
            {
                finalPostProcessSettings.FeaturesEnable(material);
                // Packs the bloom tint into xyz and the vignette intensity into w of one vector.
                Vector4 sunColorVignetteIntensity = finalPostProcessSettings.bloom.BloomTint;
                sunColorVignetteIntensity.w = finalPostProcessSettings.sceneColor.VignetteIntensity;
                material.SetVector(Uniforms.SunColorVignetteIntensity, sunColorVignetteIntensity);
            }

            if (useSun || useDof) {
                {
                    var center = new Vector2(
                        finalPostProcessSettings.bloom.LightShaftCenterX,
                        finalPostProcessSettings.bloom.LightShaftCenterY);
                    material.SetVector(Uniforms.LightShaftCenter, center);
                }
                {
                    Vector4 depthOfFieldParam = new Vector4(
                        finalPostProcessSettings.depthOfField.DOFFocalDistance,
                        finalPostProcessSettings.depthOfField.DOFFocalRegion,
                        finalPostProcessSettings.depthOfField.DOFNearTransitionRegion,
                        finalPostProcessSettings.depthOfField.DOFFarTransitionRegion);
                    material.SetVector(Uniforms.DepthOfFieldParam, depthOfFieldParam);
                    Vector4 sunColorApertureDiv2 = finalPostProcessSettings.bloom.BloomTint;
                    // w carries half the depth-of-field scale, so a DOFScale of 4 is sent as 2.
                    sunColorApertureDiv2.w = finalPostProcessSettings.depthOfField.DOFScale * 0.5f;
                    material.SetVector(Uniforms.SunColorApertureDiv2, sunColorApertureDiv2);
                }
                // Full-resolution RGBA target for the SunMask pass. It becomes finalOutput, so
                // later passes and the Final blit read it instead of the camera image.
                RenderTexture dof2 = RenderTexture.GetTemporary(width, height, 0, RTFormat_RGBA);
                dof2.filterMode = FilterMode.Bilinear;
                SetTexture(material, finalOutput,
                    Uniforms.PostprocessInput0Size);
                Graphics.Blit(finalOutput, dof2, material, (int)PostEffectPass.SunMask);
                finalOutput = dof2;
            }

            // Quarter-resolution bloom source; 1920x1080 gives 480x270, with integer division
            // truncating. It uses the RGBA format when depth of field or sun is on, and the source
            // format otherwise.
            RenderTexture bloom_rt0 = RenderTexture.GetTemporary(width / 4, height / 4, 0, useDof || useSun ? RTFormat_RGBA : RTFormat_RGB);
            bloom_rt0.filterMode = FilterMode.Bilinear;

            // The w component of BloomThreshold is fixed at zero here; only x carries the
            // threshold.
            float dofSampleScale = 0;
            Vector4 bloomThreshold = new Vector4(
                finalPostProcessSettings.bloom.BloomThreshold,
                0, 0,
                dofSampleScale);
            material.SetVector(Uniforms.BloomThreshold, bloomThreshold);

            SetTexture(material, finalOutput,
                Uniforms.PostprocessInput0Size);
            // The short chain uses the BloomSmall pass to fill bloom_rt0; every other case uses
            // the Bloom pass.
            if (noBloomDownSample) {
                Graphics.Blit(finalOutput, bloom_rt0, material, (int)PostEffectPass.BloomSmall);
            } else {
                Graphics.Blit(finalOutput, bloom_rt0, material, (int)PostEffectPass.Bloom);
            }

            // Blur
            if (useDof && !onSceneCamera) {
                // Single-channel quarter-resolution result of the DofNear pass, read from
                // bloom_rt0. The following passes consume it as PostprocessInput1.
                RenderTexture dof_rt0 = RenderTexture.GetTemporary(width / 4, height / 4, 0, RTFormat_R);
                dof_rt0.filterMode = FilterMode.Bilinear;

                SetTexture(material, bloom_rt0,
                    Uniforms.PostprocessInput0Size);
                Graphics.Blit(bloom_rt0, dof_rt0, material, (int)PostEffectPass.DofNear);

                // Half-resolution result of the DofDown pass, which reads finalOutput with dof_rt0
                // bound as the second input.
                RenderTexture dof_rt1 = RenderTexture.GetTemporary(width / 2, height / 2, 0, RTFormat_RGBA);
                dof_rt1.filterMode = FilterMode.Bilinear;
                SetTexture(material, Uniforms.PostprocessInput1, dof_rt0, Uniforms.PostprocessInput1Size);

                SetTexture(material, finalOutput,
                    Uniforms.PostprocessInput0Size);
                Graphics.Blit(finalOutput, dof_rt1, material, (int)PostEffectPass.DofDown);

                RenderTexture dof_rt2 = RenderTexture.GetTemporary(width / 2, height / 2, 0, RTFormat_RGBA);
                dof_rt2.filterMode = FilterMode.Bilinear;
                SetTexture(material, Uniforms.PostprocessInput1, dof_rt0, Uniforms.PostprocessInput1Size);

                // gauss blur
                if (finalPostProcessSettings.depthOfField.DOFGaussianBlur) {
                    RenderTexture gaussDof1 = RenderTexture.GetTemporary(dof_rt2.width, dof_rt2.height, 0, RTFormat_RGBA);
                    gaussDof1.filterMode = FilterMode.Bilinear;
                    float dofScale = finalPostProcessSettings.depthOfField.DOFScale;
                    material.SetVector(Uniforms.DofGaussKernelAxis, new Vector2(0, dofScale));
                    SetTexture(material, dof_rt1, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(dof_rt1, gaussDof1, material, (int)PostEffectPass.DofGauss1Blur);
                    material.SetVector(Uniforms.DofGaussKernelAxis, new Vector2(dofScale, 0));
                    SetTexture(material, gaussDof1, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(gaussDof1, dof_rt2, material, (int)PostEffectPass.DofGauss2Blur);
                    RenderTexture.ReleaseTemporary(gaussDof1);
                } else {
                    SetTexture(material, dof_rt1, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(dof_rt1, dof_rt2, material, (int)PostEffectPass.DofBlur);
                }

                // The intermediate textures are freed here, while dof_rt2 is handed to the caller
                // as dofOutput.
                RenderTexture.ReleaseTemporary(dof_rt0);
                RenderTexture.ReleaseTemporary(dof_rt1);
                dofOutput = dof_rt2;
            } else {
                dofOutput = null;
            }
            // ret stays null when bloom is off, so the caller binds no bloom input.
            RenderTexture ret = null;
            // bloom
            if (useBloom) {
                RenderTexture bloom_rt1 = null;
                RenderTexture bloom_rt2 = null;
                RenderTexture bloom_rt3 = null;
                RenderTexture bloom_rt6 = null;
                RenderTexture bloom_rt7 = null;
                RenderTexture bloom_rt8 = null;
                RenderTexture bloom_rt4 = null;
                RenderTexture bloom_rt5 = null; 

                if (noBloomDownSample) {
                    // The short chain passes a downscale value of 5.28 to the shader, twice the
                    // 2.64 used by the full pyramid.
                    material.SetFloat(Uniforms.BloomDownScale, 5.28f);

                    // Eighth-resolution level downsampled from bloom_rt0; 1920 wide gives 240.
                    bloom_rt1 = RenderTexture.GetTemporary(width / 8, height / 8, 0, RTFormat_RGB);
                    bloom_rt1.filterMode = FilterMode.Bilinear;
                    SetTexture(material, bloom_rt0, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(bloom_rt0, bloom_rt1, material, (int)PostEffectPass.BloomDown);

                    float bloomIntensity = finalPostProcessSettings.bloom.BloomIntensity;
                    // For steps above 2 (at most 3 on this path), a sixteenth-resolution level is
                    // added and upsampled back into an eighth-resolution bloom_rt4, tinted by
                    // Bloom2Tint and Bloom3Tint.
                    if (finalPostProcessSettings.bloom.BloomStep > 2) {
                        float bloomUpScale = 1.32f;
                        material.SetFloat(Uniforms.BloomUpScales, bloomUpScale);
                        bloom_rt2 = RenderTexture.GetTemporary(width / 16, height / 16, 0, RTFormat_RGB);
                        bloom_rt2.filterMode = FilterMode.Bilinear;
                        SetTexture(material, bloom_rt1, Uniforms.PostprocessInput0Size);
                        Graphics.Blit(bloom_rt1, bloom_rt2, material, (int)PostEffectPass.BloomDown);
                        material.SetColor(Uniforms.BloomTintA, finalPostProcessSettings.bloom.Bloom2Tint * bloomIntensity * 0.125f);
                        material.SetColor(Uniforms.BloomTintB, finalPostProcessSettings.bloom.Bloom3Tint * bloomIntensity * 0.33f * 0.125f);
                        bloom_rt4 = RenderTexture.GetTemporary(width / 8, height / 8, 0, RTFormat_RGB);
                        bloom_rt4.filterMode = FilterMode.Bilinear;
                        SetTexture(material, Uniforms.PostprocessInput1, bloom_rt2, Uniforms.PostprocessInput1Size);
                        SetTexture(material, bloom_rt1,
                            Uniforms.PostprocessInput0Size);
                        Graphics.Blit(bloom_rt1, bloom_rt4, material, (int)PostEffectPass.BloomUp);
                    }
                    // BloomColor gets half of Bloom1Tint and BloomColor2 gets the full Bloom2Tint,
                    // both scaled by intensity, for the SunMergeSmall pass.
                    material.SetVector(Uniforms.BloomColor, finalPostProcessSettings.bloom.Bloom1Tint * 0.5f * bloomIntensity);
                    material.SetVector(Uniforms.BloomColor2, finalPostProcessSettings.bloom.Bloom2Tint * bloomIntensity);
                    // Quarter-resolution merge target returned to the caller. It uses the RGBA
                    // format when vignette is on.
                    bloom_rt5 = RenderTexture.GetTemporary(width / 4, height / 4, 0, finalPostProcessSettings.UseVignette ? RTFormat_RGBA : RTFormat_RGB);
                    bloom_rt5.filterMode = FilterMode.Bilinear;
                    // Unity objects convert to bool by existence, so the upsampled bloom_rt4 is
                    // used when it was made and bloom_rt1 otherwise.
                    SetTexture(material, Uniforms.PostprocessInput1, bloom_rt4 ? bloom_rt4 : bloom_rt1,
                        Uniforms.PostprocessInput1Size);
                    SetTexture(material, bloom_rt0, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(bloom_rt0, bloom_rt5, material, (int)PostEffectPass.SunMergeSmall);

                    // bloom_rt1 always exists on this path; bloom_rt2 and bloom_rt4 exist only for
                    // steps above 2.
                    RenderTexture.ReleaseTemporary(bloom_rt1);
                    // when Bloom step <= 2
                    if (bloom_rt2 != null)
                        RenderTexture.ReleaseTemporary(bloom_rt2);
                    if (bloom_rt4 != null)
                        RenderTexture.ReleaseTemporary(bloom_rt4);
                } else {
                    // The full pyramid always builds the 1/8 and 1/16 levels, adds 1/32 for steps
                    // above 3 and 1/64 for steps above 4, then upsamples back down the chain.
                    material.SetFloat(Uniforms.BloomDownScale, 2.64f);
                    float bloomUpScale = 1.32f;
                    material.SetFloat(Uniforms.BloomUpScales, bloomUpScale);
                    float bloomIntensity = finalPostProcessSettings.bloom.BloomIntensity;
                    bloom_rt1 = RenderTexture.GetTemporary(width / 8, height / 8, 0, RTFormat_RGB);
                    bloom_rt1.filterMode = FilterMode.Bilinear;
                    SetTexture(material, bloom_rt0, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(bloom_rt0, bloom_rt1, material, (int)PostEffectPass.BloomDown);
                    bloom_rt2 = RenderTexture.GetTemporary(width / 16, height / 16, 0, RTFormat_RGB);
                    bloom_rt2.filterMode = FilterMode.Bilinear;
                    SetTexture(material, bloom_rt1, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(bloom_rt1, bloom_rt2, material, (int)PostEffectPass.BloomDown);
                    if (finalPostProcessSettings.bloom.BloomStep > 3) {
                        bloom_rt3 = RenderTexture.GetTemporary(width / 32, height / 32, 0, RTFormat_RGB);
                        bloom_rt3.filterMode = FilterMode.Bilinear;
                        SetTexture(material, bloom_rt2, Uniforms.PostprocessInput0Size);
                        Graphics.Blit(bloom_rt2, bloom_rt3, material, (int)PostEffectPass.BloomDown);
                        if (finalPostProcessSettings.bloom.BloomStep > 4) {
                            bloom_rt6 = RenderTexture.GetTemporary(width / 64, height / 64, 0, RTFormat_RGB);
                            bloom_rt6.filterMode = FilterMode.Bilinear;
                            SetTexture(material, bloom_rt3, Uniforms.PostprocessInput0Size);
                            Graphics.Blit(bloom_rt3, bloom_rt6, material, (int)PostEffectPass.BloomDown);

                            // The deepest upsample merges the 1/64 level into a 1/32 target,
                            // tinted by Bloom4Tint and Bloom5Tint.
                            material.SetColor(Uniforms.BloomTintA, finalPostProcessSettings.bloom.Bloom4Tint * bloomIntensity * 0.125f);
                            material.SetColor(Uniforms.BloomTintB, finalPostProcessSettings.bloom.Bloom5Tint * bloomIntensity * 0.125f);
                            bloom_rt7 = RenderTexture.GetTemporary(width / 32, height / 32, 0, RTFormat_RGB);
                            bloom_rt7.filterMode = FilterMode.Bilinear;
                            SetTexture(material, Uniforms.PostprocessInput1, bloom_rt6, Uniforms.PostprocessInput1Size);
                            SetTexture(material, bloom_rt3, Uniforms.PostprocessInput0Size);
                            Graphics.Blit(bloom_rt3, bloom_rt7, material, (int)PostEffectPass.BloomUp);
                        } else {
                            // When the 1/64 level is skipped, the intensity used by the remaining
                            // tints and BloomColor is raised by a quarter; for example, 2 becomes
                            // 2.5.
                            bloomIntensity *= 1.25f;
                        }

                        // Upsamples into 1/16 by combining bloom_rt2 with bloom_rt7 when it
                        // exists, or with bloom_rt3 otherwise.
                        material.SetColor(Uniforms.BloomTintA, finalPostProcessSettings.bloom.Bloom3Tint * bloomIntensity * 0.125f);
                        material.SetColor(Uniforms.BloomTintB, Color.white * 0.125f);
                        bloom_rt8 = RenderTexture.GetTemporary(width / 16, height / 16, 0, RTFormat_RGB);
                        bloom_rt8.filterMode = FilterMode.Bilinear;
                        SetTexture(material, Uniforms.PostprocessInput1, bloom_rt7 ? bloom_rt7 : bloom_rt3,
                            Uniforms.PostprocessInput1Size);
                        SetTexture(material, bloom_rt2, Uniforms.PostprocessInput0Size);
                        Graphics.Blit(bloom_rt2, bloom_rt8, material, (int)PostEffectPass.BloomUp);
                    }

                    // The last upsample writes an eighth-resolution bloom_rt4 from bloom_rt1 plus
                    // bloom_rt8 when it exists, or bloom_rt2 otherwise. Every step count reaches
                    // this level.
                    material.SetColor(Uniforms.BloomTintA, finalPostProcessSettings.bloom.Bloom2Tint * bloomIntensity * 0.5f * 0.125f);
                    material.SetColor(Uniforms.BloomTintB, Color.white * 0.125f);
                    bloom_rt4 = RenderTexture.GetTemporary(width / 8, height / 8, 0, RTFormat_RGB);
                    bloom_rt4.filterMode = FilterMode.Bilinear;
                    SetTexture(material, Uniforms.PostprocessInput1, bloom_rt8 ? bloom_rt8 : bloom_rt2,
                        Uniforms.PostprocessInput1Size);
                    SetTexture(material, bloom_rt1, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(bloom_rt1, bloom_rt4, material, (int)PostEffectPass.BloomUp);

                    // sunMask stays null when sun is off; otherwise it is filled by a SunAlpha
                    // pass and a SunBlur pass at quarter resolution.
                    RenderTexture sunMask = null;
                    if (useSun) {
                        RenderTexture sunmask1 = RenderTexture.GetTemporary(width / 4, height / 4, 0, RTFormat_R);
                        sunmask1.filterMode = FilterMode.Bilinear;
                        SetTexture(material, bloom_rt0, Uniforms.PostprocessInput0Size);
                        Graphics.Blit(bloom_rt0, sunmask1, material, (int)PostEffectPass.SunAlpha);
                        
                        sunMask = RenderTexture.GetTemporary(width / 4, height / 4, 0, RTFormat_R);
                        sunMask.filterMode = FilterMode.Bilinear;
                        SetTexture(material, sunmask1, Uniforms.PostprocessInput0Size);
                        Graphics.Blit(sunmask1, sunMask, material, (int)PostEffectPass.SunBlur);
                        
                        RenderTexture.ReleaseTemporary(sunmask1);
                    }
                    material.SetVector(Uniforms.BloomColor, finalPostProcessSettings.bloom.Bloom1Tint * 0.5f * bloomIntensity);
                    // bloom, sun
                    bloom_rt5 = RenderTexture.GetTemporary(width / 4, height / 4, 0, finalPostProcessSettings.UseVignette ? RTFormat_RGBA : RTFormat_RGB);
                    bloom_rt5.filterMode = FilterMode.Bilinear;
                    SetTexture(material, Uniforms.PostprocessInput2, bloom_rt4,
                        Uniforms.PostprocessInput2Size);
                    SetTexture(material, Uniforms.PostprocessInput1, bloom_rt0,
                        Uniforms.PostprocessInput1Size);
                    SetTexture(material, bloom_rt5, Uniforms.PostprocessInput0Size);
                    Graphics.Blit(sunMask, bloom_rt5, material, (int)PostEffectPass.SunMerge);

                    // release Temps.
                    RenderTexture.ReleaseTemporary(bloom_rt1);
                    // These levels exist only for some step counts or when sun is on, so each is
                    // released only if it was allocated.
                    if (bloom_rt2 != null) {
                        RenderTexture.ReleaseTemporary(bloom_rt2);
                    }
                    if (bloom_rt3 != null) {
                        RenderTexture.ReleaseTemporary(bloom_rt3);
                    }
                    if (bloom_rt6 != null) {
                        RenderTexture.ReleaseTemporary(bloom_rt6);
                    }
                    if (bloom_rt7 != null) {
                        RenderTexture.ReleaseTemporary(bloom_rt7);
                    }
                    if (bloom_rt8 != null) {
                        RenderTexture.ReleaseTemporary(bloom_rt8);
                    }
                    if (bloom_rt4 != null) {
                        RenderTexture.ReleaseTemporary(bloom_rt4);
                    }
                    if (sunMask) {
                        RenderTexture.ReleaseTemporary(sunMask);
                    }
                }
                // bloom_rt5 is handed to the caller, which binds it as PostprocessInput1 and
                // releases it after the Final pass.
                ret = bloom_rt5;
            }
            // bloom_rt0 is released last because both the depth-of-field passes and the bloom
            // chain read it.
            RenderTexture.ReleaseTemporary(bloom_rt0);
            return ret;
        }
        /// <summary>
        /// LutParam is written only when lut1 exists; otherwise the material keeps its previous
        /// value. Each keyword is turned on only when its texture exists and its intensity is above
        /// zero, so an intensity of 0 turns off the LUT variant.
        /// </summary>
        void ColorCorrection(Texture2D lut1, float lut1Intensity, Texture2D lut2, float lut2Intensity) {
            if (null != lut1) {
                float lutWidth = lut1.width;
                float sliceCount = Mathf.Sqrt(lutWidth);
                // Assumes a 2D-unwrapped LUT whose width is a square number of slices. For
                // example, width 256 gives sliceCount = 16 and LutParam = (15/256, 1/512, 16, 1/16),
                // covering the slice span, the half-texel offset, the slice count and its inverse.
                Vector4 lutParam = new Vector4((sliceCount - 1f) / lutWidth, 1f / (2f * lutWidth), sliceCount, 1f / sliceCount);
                material.SetVector(Uniforms.LutParam, lutParam);
            }
            if (null != lut1 && lut1Intensity > 0f) {
                material.EnableKeyword(Keywords.USE_DEFAULT_LUT_TEXTURE);
                material.SetTexture(Uniforms.DefaultLutTex, lut1);
                material.SetFloat(Uniforms.DefaultLerp, lut1Intensity);
            } else {
                material.DisableKeyword(Keywords.USE_DEFAULT_LUT_TEXTURE);
            }
            if (null != lut2 && lut2Intensity > 0f) {
                material.EnableKeyword(Keywords.USE_FIRST_LUT_TEXTURE);
                material.SetTexture(Uniforms.LutTex1, lut2);
                material.SetFloat(Uniforms.Lerp1, lut2Intensity);
            } else {
                material.DisableKeyword(Keywords.USE_FIRST_LUT_TEXTURE);
            }
        }
    }

}
