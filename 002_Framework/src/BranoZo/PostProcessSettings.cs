/*
 * Holds the tunable post-process state in five groups (colour grading, film, scene colour, bloom,
 * depth of field), blends two such states, and writes the result onto a Material as shader
 * keywords and uniforms. A typical pass fills this instance with LerpUnclamped from two other
 * settings, then calls Validate so the clamping runs and the film curve constants are rebuilt,
 * then calls Apply. Apply reads film.Constants as stored, so a film change reaches the material
 * only after Validate or FilmPostSetConstants has run. Clear is the static counterpart that
 * switches every feature keyword off and writes fixed values to four uniforms.
 */
using UnityEngine;

namespace BranoZo 
{
    [System.Serializable]
    public class PostProcessSettings
    {
        /// <summary>
        /// Only the second argument's flags are read by LerpUnclamped: a cleared flag there makes
        /// that group copy the first argument's values unchanged.
        /// </summary>
        [ToggleLeft] public bool colorGradingOverride;
        [ToggleLeft] public bool filmOverride;
        [ToggleLeft] public bool sceneColorOverride;
        [ToggleLeft] public bool bloomOverride;
        [ToggleLeft] public bool depthOfFieldOverride;

        public ColorGradingSetting colorGrading = new ColorGradingSetting();
        public FilmSettings film = new FilmSettings();
        public SceneColorSettings sceneColor = new SceneColorSettings();
        public BloomSettings bloom = new BloomSettings();
        public DoFSettings depthOfField = new DoFSettings();

        /// <summary>
        /// These four flags decide the feature keywords in FeaturesEnable; Validate(depth, hdr)
        /// turns UseDof or UseBloom off by zeroing the value they test.
        /// </summary>
        public bool UseVignette { get { return sceneColor.VignetteIntensity > 0; } }
        public bool UseBloom { get { return bloom.BloomIntensity > 0; } }
        public bool UseDof { get { return depthOfField.DOFScale > 0; } }
        public bool UseSun { get { return bloom.LightShaftUse; } }

        /// <summary>
        /// Writes into this instance. Each group gets t when b overrides it and 0 otherwise, so for
        /// t = 0.7 with only bloomOverride set, bloom lands 70% of the way to b and the other
        /// groups equal a. Because the blend is unclamped, t outside 0..1 extrapolates past a or b.
        /// The film Constants array is not touched here, so Validate must follow before Apply.
        /// </summary>
        public void LerpUnclamped(PostProcessSettings a, PostProcessSettings b, float t)
        {
            colorGrading.LerpUnclamped(a.colorGrading, b.colorGrading, b.colorGradingOverride ? t : 0);
            film.LerpUnclamped(a.film, b.film, b.filmOverride ? t : 0);
            sceneColor.LerpUnclamped(a.sceneColor, b.sceneColor, b.sceneColorOverride ? t : 0);
            bloom.LerpUnclamped(a.bloom, b.bloom, b.bloomOverride ? t : 0);
            depthOfField.LerpUnclamped(a.depthOfField, b.depthOfField, b.depthOfFieldOverride ? t : 0);
        }

        /// <summary>
        /// Clamps each component separately, so (2.5, -1, 1) with 0..2 becomes (2, 0, 1).
        /// </summary>
        private void Clamp(ref Vector3 vector , float min , float max)
        {
            vector.x =  Mathf.Clamp(vector.x  , min , max);
            vector.y =  Mathf.Clamp(vector.y  , min , max);
            vector.z =  Mathf.Clamp(vector.z  , min , max);
        }

        /// <summary>
        /// Zeroes depth of field when depth is unavailable and bloom when HDR is off, then runs the
        /// shared clamping and film rebuild.
        /// </summary>
        public void Validate(bool depth , bool hdr)
        {
            if(!depth)
            {
                depthOfField.DOFScale = 0;
            }

            if(!hdr)
            {
                bloom.BloomIntensity = 0;
            }

            Validate();
        }

        /// <summary>
        /// Colour grading vectors are kept within 0..2 and the offset within -1..1. The film call
        /// rebuilds film.Constants in place; its return value is that same array, so ignoring it
        /// loses nothing.
        /// </summary>
        public void Validate()
        {
            Clamp(ref colorGrading.ColorSaturation , 0 , 2.0f);
            Clamp(ref colorGrading.ColorContrast , 0 , 2.0f);
            Clamp(ref colorGrading.ColorGamma , 0 , 2.0f);
            Clamp(ref colorGrading.ColorGain , 0 , 2.0f); 
            Clamp(ref colorGrading.ColorOffset , -1.0f , 1.0f);
        
            // This is the step that refreshes the film constants that Apply later uploads.
            film.FilmPostSetConstants();
        }

        /// <summary>
        /// Maps a bool onto Material.EnableKeyword or DisableKeyword, so the keyword state always
        /// matches the flag rather than only being switched on.
        /// </summary>
        private void EnableKeyword(Material m , string keyword , bool isEnable)
        {
            if(isEnable)
            {
                m.EnableKeyword(keyword);
            }
            else
            {
                m.DisableKeyword(keyword);
            }
        }

        /// <summary>
        /// Sets the bloom, vignette, depth-of-field and sun keywords from the derived Use*
        /// properties.
        /// </summary>
        public void FeaturesEnable(Material m)
        {
            EnableKeyword(m , Keywords.USE_BLOOM , UseBloom);
            EnableKeyword(m, Keywords.USE_VIGNETTE , UseVignette);
            EnableKeyword(m , Keywords.USE_DOF , UseDof);
            EnableKeyword(m , Keywords.USE_SUN , UseSun);
        }

        /// <summary>
        /// Pushes keywords and uniforms for every group. It reads the five film Constants entries,
        /// plus three more when shadow tint is on, exactly as Validate left them.
        /// </summary>
        public void Apply(Material m)
        {
            FeaturesEnable(m);

            // Only when bloom is off and vignette is on does this method write the vignette
            // intensity, placed in w with xyz zero; in every other case the uniform is left as it
            // already was.
            if(!UseBloom && UseVignette)
            {
                m.SetVector(Uniforms.SunColorVignetteIntensity , new Vector4(0,0,0,sceneColor.VignetteIntensity));
            }

            // The tint colour's alpha is overwritten with DOFIntensity, so one uniform carries
            // both the tint and the intensity.
            var dofTint = depthOfField.DOFColorTint;
            dofTint.a = depthOfField.DOFIntensity;
            m.SetColor(Uniforms.DofColorTint , dofTint);

            // When only gain or offset differ from identity, simpleEnabled is true and enabled is
            // also true, so both keywords are on together; any other change from identity leaves
            // only USE_COLORGRADE on.
            EnableKeyword(m, Keywords.USE_COLORGRADE , colorGrading.enabled); 
            EnableKeyword(m, Keywords.USE_COLORGRADE_SIMPLE , colorGrading.simpleEnabled);
            if(colorGrading.enabled)
            {
                m.SetVector(Uniforms.ColorSaturation ,colorGrading.ColorSaturation);
                m.SetVector(Uniforms.ColorContrast , colorGrading.ColorContrast);
                // The shader receives 1/gamma per channel, so a gamma of (2, 1, 0.5) is sent as
                // (0.5, 1, 2).
                m.SetVector(Uniforms.ColorRcpGamma , new Vector3(1 / colorGrading.ColorGamma.x, 1 / colorGrading.ColorGamma.y, 1 / colorGrading.ColorGamma.z));
                m.SetVector(Uniforms.ColorGain , colorGrading.ColorGain);
                m.SetVector(Uniforms.ColorOffset , colorGrading.ColorOffset);
            }

            m.SetVector(Uniforms.SceneColorTint , sceneColor.SceneColorTint);
            
            EnableKeyword(m , Keywords.USE_COLOR_MATRIX , film.UseColorMatrix);
            EnableKeyword(m ,Keywords.USE_SHADOW_TINT , film.UseShadowTint);
            EnableKeyword(m , Keywords.USE_CONTRAST , film.UseContrast);
            // Each of the three matrix uniforms carries one mix row in xyz and one tone-curve
            // coefficient in w, matching the packing done in FilmPostSetConstants.
            m.SetVector(Uniforms.ColorMatrixR_ColorCurveCd1, film.Constants[0]);
            m.SetVector(Uniforms.ColorMatrixG_ColorCurveCd3Cm3, film.Constants[1]);
            m.SetVector(Uniforms.ColorMatrixB_ColorCurveCm2, film.Constants[2]);
            m.SetVector(Uniforms.ColorCurve_Cm0Cd0_Cd2_Ch0Cm1_Ch3,  film.Constants[3]);
            m.SetVector(Uniforms.ColorCurve_Ch1_Ch2, film.Constants[4]);
            // Entries five to seven only matter with shadow tint on, so they are uploaded only in
            // that case.
            if(film.UseShadowTint)
            {
                m.SetVector(Uniforms.ColorShadow_Luma , film.Constants[5]);
                m.SetVector(Uniforms.ColorShadow_Tint1 , film.Constants[6]);
                m.SetVector(Uniforms.ColorShadow_Tint2 , film.Constants[7]);
            }
        }

        /// <summary>
        /// Static, so it can reset a material without any settings instance. It disables all nine
        /// keywords, sets the scene tint to white, sets the blue row to (1,1,1,1) so the packed Cm2
        /// coefficient is 1, zeroes Ch1 and Ch2, and writes (0,0,1,0) to the vector that
        /// Constants[3] fills as (Cm0Cd0, Cd2, Ch0Cm1, Ch3).
        /// </summary>
        public static void Clear(Material m)
        {
            m.DisableKeyword(Keywords.USE_BLOOM);
            m.DisableKeyword(Keywords.USE_VIGNETTE);
            m.DisableKeyword(Keywords.USE_DOF);
            m.DisableKeyword(Keywords.USE_SUN);
            m.DisableKeyword(Keywords.USE_COLOR_MATRIX);
            m.DisableKeyword(Keywords.USE_SHADOW_TINT);
            m.DisableKeyword(Keywords.USE_CONTRAST);
            m.DisableKeyword(Keywords.USE_COLORGRADE);
            m.DisableKeyword(Keywords.USE_COLORGRADE_SIMPLE);

            m.SetVector(Uniforms.SceneColorTint , Color.white);
            m.SetVector(Uniforms.ColorMatrixB_ColorCurveCm2, Color.white);
            m.SetVector(Uniforms.ColorCurve_Ch1_Ch2, Color.black);
            m.SetVector(Uniforms.ColorCurve_Cm0Cd0_Cd2_Ch0Cm1_Ch3, new Color(0f, 0, 1, 0));
        }

        /// <summary>
        /// The defaults of one for saturation, contrast, gamma and gain and zero for offset are the
        /// identity values that the enabled test compares against.
        /// </summary>
        [System.Serializable]
        public class ColorGradingSetting
        {
            public Vector3 ColorSaturation = Vector3.one;
            public Vector3 ColorContrast = Vector3.one;
            public Vector3 ColorGamma = Vector3.one;
            public Vector3 ColorGain = Vector3.one;
            public Vector3 ColorOffset = Vector3.zero;

            public bool enabled
            {
                get
                {
                    // True when any vector differs from its identity default; exact float
                    // comparison means even a tiny drift from a blend counts as enabled.
                    return (ColorSaturation != Vector3.one || ColorContrast != Vector3.one || ColorGamma != Vector3.one || ColorGain != Vector3.one || ColorOffset != Vector3.zero);
                }
            }

            public bool simpleEnabled
            {
                get
                {
                    // True only when saturation, contrast and gamma are at identity and gain or
                    // offset is not.
                    return (ColorSaturation == Vector3.one && ColorContrast == Vector3.one && ColorGamma == Vector3.one && (ColorGain != Vector3.one || ColorOffset != Vector3.zero));
                }
            }

            /// <summary>
            /// A plain per-component blend of the five vectors; the result may leave the 0..2 and
            /// -1..1 ranges until Validate clamps it.
            /// </summary>
            public void LerpUnclamped(ColorGradingSetting a, ColorGradingSetting b, float t)
            {
                ColorSaturation = Vector3.LerpUnclamped(a.ColorSaturation, b.ColorSaturation, t);
                ColorContrast = Vector3.LerpUnclamped(a.ColorContrast, b.ColorContrast, t);
                ColorGamma = Vector3.LerpUnclamped(a.ColorGamma, b.ColorGamma, t);
                ColorGain = Vector3.LerpUnclamped(a.ColorGain, b.ColorGain, t);
                ColorOffset = Vector3.LerpUnclamped(a.ColorOffset, b.ColorOffset, t);
            }
        }

        /// <summary>
        /// Inputs to the film tone curve and channel mixer. FilmPostSetConstants turns them into
        /// eight packed vectors stored in Constants.
        /// </summary>
        [System.Serializable]
        public class FilmSettings
        {
            [ColorUsage(false , true , 0f, 2.0f, 0.125f, 3f)]
            public Color Tint = Color.white;

            [Range(0.0f , 1.0f)]
            public float TintShadowAmount;

            [ColorUsage(false , true , 0f, 2.0f, 0.125f, 3f)]
            public Color TintShadow = Color.white;

            [Range(0.0f , 1.0f)]
            public float TintShadowBlend = 0.5f;

            [Range(0.0f , 2.0f)]
            public float Saturation = 1.0f;

            [ColorUsage(false , true , 0f, 2.0f, 0.125f, 3f)]
            public Color ChannelMixerRed = Color.red;

            [ColorUsage(false, true, 0f, 2.0f, 0.125f, 3f)]
            public Color ChannelMixerGreen = Color.green;

            [ColorUsage(false, true, 0f, 2.0f, 0.125f, 3f)]
            public Color ChannelMixerBlue = Color.blue;

            [Range(0.0f , 1.0f)]
            public float Contrast;

            [Range(0.0f , 1.0f)]
            public float CrushShadows = 1.0f;

            [Range(0.0f , 1.0f)]
            public float CrushHighlights = 1.0f;

            [Range(0.0f , 4.0f)]
            public float DynamicRange = 4.0f;

            /// <summary>
            /// Sized eight to match the indices 0 to 7 written by FilmPostSetConstants and read by
            /// Apply; until that method runs, every entry is zero.
            /// </summary>
            [HideInInspector] public Vector4[] Constants = new Vector4[8];

            /// <summary>
            /// The matrix path is needed when saturation is not exactly 1 or any mixer row differs
            /// from its pure-channel default.
            /// </summary>
            public bool UseColorMatrix { get { return Saturation != 1 || ChannelMixerRed != Color.red || ChannelMixerGreen != Color.green || ChannelMixerBlue != Color.blue; } }
            public bool UseShadowTint {  get { return TintShadowAmount > 0 ;}}
            public bool UseContrast {  get { return Contrast > 0 ;}}

            /// <summary>
            /// Blends every tunable field but not Constants, which stay stale until
            /// FilmPostSetConstants runs again.
            /// </summary>
            public void LerpUnclamped(FilmSettings a, FilmSettings b, float t)
            {
                Tint = Color.LerpUnclamped(a.Tint, b.Tint, t);
                TintShadow = Color.LerpUnclamped(a.TintShadow, b.TintShadow, t);
                TintShadowBlend = Mathf.LerpUnclamped(a.TintShadowBlend, b.TintShadowBlend, t);
                TintShadowAmount = Mathf.LerpUnclamped(a.TintShadowAmount, b.TintShadowAmount, t);
                Saturation = Mathf.LerpUnclamped(a.Saturation, b.Saturation, t);
                ChannelMixerRed = Color.LerpUnclamped(a.ChannelMixerRed, b.ChannelMixerRed, t);
                ChannelMixerGreen = Color.LerpUnclamped(a.ChannelMixerGreen, b.ChannelMixerGreen, t);
                ChannelMixerBlue = Color.LerpUnclamped(a.ChannelMixerBlue, b.ChannelMixerBlue, t);
                Contrast = Mathf.LerpUnclamped(a.Contrast, b.Contrast, t);
                CrushShadows = Mathf.LerpUnclamped(a.CrushShadows, b.CrushShadows, t);
                CrushHighlights = Mathf.LerpUnclamped(a.CrushHighlights, b.CrushHighlights, t);
                DynamicRange = Mathf.LerpUnclamped(a.DynamicRange, b.DynamicRange, t);
            }
            
            /// <summary>
            /// Builds the shader constants in four stages: clamp and remap the inputs, normalise
            /// the mixer rows and tints, choose the colour matrix by the colour-matrix and
            /// shadow-tint flags, then fit a toe, linear and shoulder curve selected by the
            /// contrast flag. The results are written into Constants and that same array is
            /// returned.
            /// </summary>
            public Vector4[] FilmPostSetConstants()
            {
                const float ExposureIso100  = 1f;

                // Going through Vector4 to Vector3 keeps rgb and drops alpha.
                var TintColor = (Vector3)((Vector4)Tint);

                float FilmSaturation        = Mathf.Clamp(Saturation, 0f, 2f);
                Vector3 channelMixerMonochrome = new Vector3(1f / 3f, 1f / 3f, 1f / 3f);
                var channelMixerR = (Vector3)((Vector4) ChannelMixerRed);
                var channelMixerG = (Vector3)((Vector4) ChannelMixerGreen);
                var channelMixerB = (Vector3)((Vector4) ChannelMixerBlue);

                // Contrast 0..1 becomes a slope of 1..2, with 0 giving an unchanged line.
                float FilmContrast          =  Mathf.Clamp(Contrast, 0f, 1f) + 1f;
                // The clamp starts at 1 even though the slider allows 0, so the range is 2 to 16;
                // the default of 4 gives 16.
                float FilmDynamicRange      = Mathf.Pow(2f, Mathf.Clamp(DynamicRange, 1f, 4f));
                // CrushShadows of 1 gives 0, later raised to 0.0225; CrushShadows of 0 gives 0.18,
                // later capped at 0.16875.
                float FilmToeCorrection     = (1f - Mathf.Clamp(CrushShadows, 0f, 1f)) * 0.18f;
                // Prevent crazy values
                FilmToeCorrection      = Mathf.Clamp(FilmToeCorrection, 0.18f / 8f, 0.16875f);
                // CrushHighlights of 1 gives 1 - 0.03125 * 0.82 = 0.974375; CrushHighlights of 0
                // gives 1 - 0.82 = 0.18.
                float FilmHighlightClip     = 1f - Mathf.Max(0.03125f, 1f - Mathf.Clamp(CrushHighlights, 0f, 1f)) * 0.82f;
                
                var   FilmShadowTintColor  = (Vector3)((Vector4) TintShadow);
                // Blend of 0..1 is scaled to 0..64, so the default 0.5 gives 32.
                float FilmShadowTintBlend   = Mathf.Clamp(TintShadowBlend, 0f, 1f) * 64f;
                float FilmShadowTintAmount  = Mathf.Clamp(TintShadowAmount, 0f, 1f);

                // Moves the shadow tint from Tint towards TintShadow by the amount, so amount 0
                // leaves it equal to Tint.
                FilmShadowTintColor = TintColor + (FilmShadowTintColor - TintColor) * FilmShadowTintAmount;
                
                // Added before each division below so a black mixer row or tint still has a
                // non-zero sum to divide by.
                Vector3 fEpsilon = new Vector3(4.7683716e-07f, 4.7683716e-07f, 4.7683716e-07f);

                // Sanitize mixer values
                channelMixerR += fEpsilon;
                // Each mixer row is scaled so its components sum to 1, for example (2, 1, 1)
                // becomes (0.5, 0.25, 0.25).
                channelMixerR *= 1.0f / Vector3.Dot(channelMixerR, Vector3.one);
                channelMixerG += fEpsilon;
                channelMixerG *= 1.0f / Vector3.Dot(channelMixerG, Vector3.one);
                channelMixerB += fEpsilon;
                channelMixerB *= 1.0f / Vector3.Dot(channelMixerB, Vector3.one);

                Vector3 lumCoeffs = new Vector3(0.2126f, 0.7152f, 0.0722f);

                TintColor += fEpsilon;
                // Both tints are scaled to unit luminance with the Rec. 709 weights, so a white
                // tint of (1,1,1), whose weighted sum is 1, stays unchanged apart from the
                // epsilon.
                TintColor *= 1f / (Vector3.Dot(TintColor, lumCoeffs));
                
                FilmShadowTintColor += fEpsilon;
                FilmShadowTintColor *= 1f / (Vector3.Dot(FilmShadowTintColor, lumCoeffs));
                
                // Each component is one third of the sum of that channel over the three rows, so
                // the default identity rows give about (1/3, 1/3, 1/3).
                Vector3 mixerMonochrome = new Vector3(
                    Vector3.Dot(
                        Vector3.Scale(channelMixerMonochrome.x * Vector3.one, new Vector3(channelMixerR.x, channelMixerG.x, channelMixerB.x)), Vector3.one),
                    Vector3.Dot(
                        Vector3.Scale(channelMixerMonochrome.y * Vector3.one, new Vector3(channelMixerR.y, channelMixerG.y, channelMixerB.y)), Vector3.one),
                    Vector3.Dot(
                        Vector3.Scale(channelMixerMonochrome.z * Vector3.one, new Vector3(channelMixerR.z, channelMixerG.z, channelMixerB.z)), Vector3.one)
                );

                // These stay zero unless a branch below sets them, so the no-matrix,
                // no-shadow-tint path uploads zero red and green rows.
                Vector3 fMixRed     = Vector3.zero;
                Vector3 fMixGrn     = Vector3.zero;
                Vector3 fMixBlu     = Vector3.zero;

                // Luminance weights scaled by the blend factor, for example 32 times (0.2126,
                // 0.7152, 0.0722).
                Vector3 fLumaCoeffs     = lumCoeffs * FilmShadowTintBlend;
                Vector3 shadowTint1         = TintColor;
                Vector3 FilmTintToShadow    = FilmShadowTintColor - TintColor;

                // Saturation 0 makes every row the monochrome mix, 1 keeps the normalised rows and
                // 2 doubles their distance from it. Without shadow tint, each row is scaled by its
                // tint channel here; with shadow tint, the tint is left to entries six and seven
                // instead.
                if (UseColorMatrix)
                {
                    fMixRed = (mixerMonochrome + (channelMixerR - mixerMonochrome) * FilmSaturation) * ExposureIso100;
                    fMixGrn = (mixerMonochrome + (channelMixerG - mixerMonochrome) * FilmSaturation) * ExposureIso100;
                    fMixBlu = (mixerMonochrome + (channelMixerB - mixerMonochrome) * FilmSaturation) * ExposureIso100;
                    
                    if (!UseShadowTint)
                    {
                        fMixRed *= TintColor.x;
                        fMixGrn *= TintColor.y;
                        fMixBlu *= TintColor.z;
                    }
                }
                else
                {
                    // Without the matrix, only the blue row carries the tint when shadow tint is
                    // off; ExposureIso100 is 1, so the multiplications in this branch leave the
                    // values unchanged.
                    if (!UseShadowTint)
                    {
                        fMixBlu = ExposureIso100 * TintColor;
                    }
                    else
                    {
                        fLumaCoeffs *= ExposureIso100;

                        shadowTint1         *= ExposureIso100;
                        FilmTintToShadow    *= ExposureIso100;
                    }
                }

                // The linear part maps x to x * FilmContrast + blackOffset, which keeps 0.18
                // fixed. With FilmContrast 2, blackOffset is -0.18 and inputs 0.09 to 0.59 map to
                // outputs 0 to 1.
                float blackOffset           = 0.18f - 0.18f * FilmContrast;
                float curveBegin            = -blackOffset / FilmContrast;
                float curveEnd              = (1f - blackOffset) / FilmContrast;
                float curveRange            = curveEnd - curveBegin;

                // Shoulder and toe start at the clip and toe fractions of that input range, for
                // example 0.09 + 0.974375 * 0.5 = 0.5771875 with FilmContrast 2.
                float shoulderIn            = curveBegin + FilmHighlightClip * curveRange;
                float shoulderOut           = shoulderIn * FilmContrast + blackOffset;
                float toeIn                 = curveBegin + FilmToeCorrection * curveRange;
                float toeOut                = toeIn * FilmContrast + blackOffset;

                float shoulderRange         = FilmDynamicRange - shoulderIn;
                float linearRangeIn         = shoulderIn - toeIn;
                float linearRangeOut        = shoulderOut - toeOut;
                // Both ends pass through the same line, so this slope equals FilmContrast, which
                // makes 2 for Contrast 1.
                float linearSlope           = linearRangeOut / linearRangeIn;

                float shoulderHeight        = 1f - shoulderOut;
                float toeHeight             = toeOut;
                float toeWidth              = toeIn;

                float shoulderCurve         = (-shoulderHeight + linearSlope * shoulderRange) / (linearSlope * shoulderRange);
                // Because the slope equals FilmContrast, this reduces to -blackOffset /
                // (FilmContrast * toeIn), which is zero exactly when FilmContrast is 1.
                float toeCurve              = (-toeHeight + linearSlope * toeWidth) / (linearSlope * toeWidth);

                float colorCurveCd1, colorCurveCd3Cm3, colorCurveCm2, colorCurveCm0Cd0, colorCurveCd2, colorCurveCh0Cm1, colorCurveCh3, colorCurveCh1, colorCurveCh2;

                // The contrast path keeps the full toe, linear and shoulder terms; the other path
                // keeps only the shoulder terms and zeroes the rest.
                if (UseContrast)
                {
                    colorCurveCh1       = shoulderHeight / shoulderCurve;
                    colorCurveCh2       = -shoulderIn * (shoulderHeight / shoulderCurve);
                    colorCurveCh3       = shoulderHeight / (linearSlope * shoulderCurve) - shoulderIn;
                    colorCurveCh0Cm1    = shoulderIn;
                    colorCurveCm2       = linearSlope;
                    colorCurveCm0Cd0    = toeIn;
                    colorCurveCd3Cm3    = toeOut - toeIn * linearSlope;

                    // Guards the divisions by toeCurve; in the zero case the toe terms fall back
                    // to fixed values of 0 and 1.
                    if (toeCurve != 0f)
                    {
                        colorCurveCd1   = -toeHeight / toeCurve;
                        colorCurveCd2   = toeHeight / (linearSlope * toeCurve);
                    }
                    else
                    {
                        colorCurveCd1       = 0f;
                        colorCurveCd2       = 1f;
                        colorCurveCm0Cd0    = 0f;
                        colorCurveCd3Cm3    = 0f;
                    }
                }
                else
                {
                    colorCurveCh1       = shoulderHeight / shoulderCurve;
                    colorCurveCh2       = -shoulderIn * (shoulderHeight / shoulderCurve);
                    colorCurveCh3       = shoulderHeight / (linearSlope * shoulderCurve) - shoulderIn;
                    colorCurveCh0Cm1    = shoulderIn;
                    colorCurveCm2       = 0f;
                    colorCurveCm0Cd0    = 0f;
                    colorCurveCd3Cm3    = 0f;
                    colorCurveCd1       = 0f;
                    colorCurveCd2       = 0f;
                }

                // Entries 0 to 2 pack the mixer rows with one curve coefficient each in w; entries
                // 3 and 4 hold the remaining curve terms; entries 5 to 7 hold the shadow luma
                // weights, the base tint and the tint-to-shadow difference.
                Constants[0] = new Vector4(fMixRed.x , fMixRed.y , fMixRed.z , colorCurveCd1);
                Constants[1] = new Vector4(fMixGrn.x , fMixGrn.y , fMixGrn.z , colorCurveCd3Cm3);
                Constants[2] = new Vector4(fMixBlu.x , fMixBlu.y , fMixBlu.z , colorCurveCm2);
                Constants[3] = new Vector4(colorCurveCm0Cd0 , colorCurveCd2 , colorCurveCh0Cm1 , colorCurveCh3);
                Constants[4] = new Vector4(colorCurveCh1 , colorCurveCh2 , 0.0f , 0.0f);
                Constants[5] = new Vector4(fLumaCoeffs.x, fLumaCoeffs.y, fLumaCoeffs.z, 0);
                Constants[6] = new Vector4(shadowTint1.x, shadowTint1.y, shadowTint1.z, 0);
                Constants[7] = new Vector4(FilmTintToShadow.x, FilmTintToShadow.y, FilmTintToShadow.z,0);

                return Constants;

            }
        }


        /// <summary>
        /// A vignette intensity above zero turns on the vignette keyword in Apply.
        /// </summary>
        [System.Serializable]
        public class SceneColorSettings
        {
            [Range(0.0f , 2f)]
            public float VignetteIntensity;

            [ColorUsage(false, true, 0f, 2.0f, 0.125f, 3f)]
            public Color SceneColorTint = Color.white;

            /// <summary>
            /// Plain unclamped blend of the tint and the vignette intensity.
            /// </summary>
            public void LerpUnclamped(SceneColorSettings a, SceneColorSettings b, float t)
            {
                SceneColorTint = Color.LerpUnclamped(a.SceneColorTint, b.SceneColorTint, t);
                VignetteIntensity = Mathf.LerpUnclamped(a.VignetteIntensity, b.VignetteIntensity, t);
            }
        }

        /// <summary>
        /// An intensity above zero turns on the bloom keyword; LightShaftUse drives the sun
        /// keyword.
        /// </summary>
        [System.Serializable]
        public class BloomSettings
        {
            [Range(0.0f , 24.0f)]
            public float BloomIntensity;

            [Range(2 ,5)]
            public int BloomStep = 5;

            [Range(-1 ,8)]
            public float BloomThreshold = 1.0f;

            [ColorUsage(false, true, 0f, 1f, 0.125f, 3f)]
            public Color Bloom1Tint = Color.gray;

            [ColorUsage(false, true, 0f, 1f, 0.125f, 3f)]
            public Color Bloom2Tint = Color.gray;

            [ColorUsage(false, true, 0f, 1f, 0.125f, 3f)]
            public Color Bloom3Tint = Color.gray;

            [ColorUsage(false, true, 0f, 1f, 0.125f, 3f)]
            public Color Bloom4Tint = Color.gray;

            [ColorUsage(false, true, 0f, 1f, 0.125f, 3f)]
            public Color Bloom5Tint = Color.gray;

            public Color BloomTint = Color.white;

            public bool LightShaftUse;

            [Range(-1,1)]
            public float LightShaftCenterX;

            [Range(-1,1)]
            public float LightShaftCenterY;

            public void LerpUnclamped(BloomSettings a, BloomSettings b, float t)
            {
                // The step is blended as a float and rounded to the nearest integer, with halves
                // going to the even value (Mathf.Round), so 2 to 5 at t = 0.5 gives 3.5 and then
                // 4. An unclamped t can also leave the 2..5 slider range, for example t = 2 gives
                // 8.
                BloomStep = (int) Mathf.Round(Mathf.LerpUnclamped(a.BloomStep, b.BloomStep, t));
                BloomIntensity = Mathf.LerpUnclamped(a.BloomIntensity, b.BloomIntensity, t);
                BloomThreshold = Mathf.LerpUnclamped(a.BloomThreshold, b.BloomThreshold, t);
                Bloom1Tint = Color.LerpUnclamped(a.Bloom1Tint, b.Bloom1Tint, t);
                Bloom2Tint = Color.LerpUnclamped(a.Bloom2Tint, b.Bloom2Tint, t);
                Bloom3Tint = Color.LerpUnclamped(a.Bloom3Tint, b.Bloom3Tint, t);
                Bloom4Tint = Color.LerpUnclamped(a.Bloom4Tint, b.Bloom4Tint, t);
                Bloom5Tint = Color.LerpUnclamped(a.Bloom5Tint, b.Bloom5Tint, t);
                // The bool is blended through UnPostProcessing.BoolLerp and not through a numeric
                // interpolation.
                LightShaftUse = UnPostProcessing.BoolLerp(a.LightShaftUse, b.LightShaftUse, t);
                BloomTint = Color.LerpUnclamped(a.BloomTint, b.BloomTint, t);
                LightShaftCenterX  = Mathf.LerpUnclamped(a.LightShaftCenterX,  b.LightShaftCenterX,  t);
                LightShaftCenterY  = Mathf.LerpUnclamped(a.LightShaftCenterY,  b.LightShaftCenterY,  t);
                
            }
        }


        /// <summary>
        /// A DOFScale above zero turns on the depth-of-field keyword; Apply uploads only the tint
        /// and intensity from this group.
        /// </summary>
        [System.Serializable]
        public class DoFSettings
        {
            [Range(0.0f , 2.0f)]
            public float DOFScale;
            
            [ColorUsage(false, true, 0, 10, .125f, 3f)]
            public Color DOFColorTint = Color.white;

            [Range(0.0f , 1.0f)]
            public float DOFIntensity = 1;

            [HideInInspector]public bool DOFGaussianBlur = true;

            public Object DOFFocalObject;
            
            [Range(1, 1000)]
            public float DOFFocalDistance = 10;

            [Range(0.0f, 100)]
            public float DOFFocalRegion;

            [Range(0.01f, 100)]
            public float DOFNearTransitionRegion = 10;

            [Range(0.01f, 200)]
            public float DOFFarTransitionRegion = 30;

            public void LerpUnclamped(DoFSettings a, DoFSettings b, float t)
            {
                DOFScale = Mathf.LerpUnclamped(a.DOFScale, b.DOFScale, t);
                DOFColorTint = Color.LerpUnclamped(a.DOFColorTint, b.DOFColorTint, t);
                DOFIntensity = Mathf.LerpUnclamped(a.DOFIntensity, b.DOFIntensity, t);
                DOFGaussianBlur = UnPostProcessing.BoolLerp(a.DOFGaussianBlur, b.DOFGaussianBlur, t);
                // An object reference cannot be blended, so any non-zero t, negative values
                // included, switches to b's object and only t = 0 keeps a's.
                DOFFocalObject = t ==0 ? a.DOFFocalObject : b.DOFFocalObject;
                DOFFocalDistance = Mathf.LerpUnclamped(a.DOFFocalDistance, b.DOFFocalDistance, t);
                DOFFocalRegion = Mathf.LerpUnclamped(a.DOFFocalRegion, b.DOFFocalRegion, t);
                DOFNearTransitionRegion = Mathf.LerpUnclamped(a.DOFNearTransitionRegion, b.DOFNearTransitionRegion, t);
                DOFFarTransitionRegion = Mathf.LerpUnclamped(a.DOFFarTransitionRegion, b.DOFFarTransitionRegion, t);

            }
        }

        /// <summary>
        /// Property IDs are resolved once when the class is first used, so Apply and Clear avoid a
        /// string lookup for each call.
        /// </summary>
        static class Uniforms
        {
            internal static readonly int SunColorVignetteIntensity = Shader.PropertyToID("SunColorVignetteIntensity");
            internal static readonly int DofColorTint = Shader.PropertyToID("DofColorTint");
            internal static readonly int ColorSaturation = Shader.PropertyToID("ColorSaturation");
            internal static readonly int ColorContrast = Shader.PropertyToID("ColorContrast");
            internal static readonly int ColorRcpGamma = Shader.PropertyToID("ColorRcpGamma");
            internal static readonly int ColorGain = Shader.PropertyToID("ColorGain");
            internal static readonly int ColorOffset = Shader.PropertyToID("ColorOffset");
            internal static readonly int SceneColorTint = Shader.PropertyToID("SceneColorTint");
            internal static readonly int ColorMatrixR_ColorCurveCd1 = Shader.PropertyToID("ColorMatrixR_ColorCurveCd1");
            internal static readonly int ColorMatrixG_ColorCurveCd3Cm3 = Shader.PropertyToID("ColorMatrixG_ColorCurveCd3Cm3");
            internal static readonly int ColorMatrixB_ColorCurveCm2 = Shader.PropertyToID("ColorMatrixB_ColorCurveCm2");
            internal static readonly int ColorCurve_Cm0Cd0_Cd2_Ch0Cm1_Ch3 = Shader.PropertyToID("ColorCurve_Cm0Cd0_Cd2_Ch0Cm1_Ch3");
            internal static readonly int ColorCurve_Ch1_Ch2 = Shader.PropertyToID("ColorCurve_Ch1_Ch2");
            internal static readonly int ColorShadow_Luma = Shader.PropertyToID("ColorShadow_Luma");
            internal static readonly int ColorShadow_Tint1 = Shader.PropertyToID("ColorShadow_Tint1");
            internal static readonly int ColorShadow_Tint2 = Shader.PropertyToID("ColorShadow_Tint2");
        }

        /// <summary>
        /// Clear disables all nine of these, while Apply and FeaturesEnable set each one from its
        /// own flag.
        /// </summary>
        static class Keywords
        {
            internal const string USE_BLOOM = "USE_BLOOM";
            internal const string USE_VIGNETTE = "USE_VIGNETTE";
            internal const string USE_DOF = "USE_DOF";
            internal const string USE_SUN = "USE_SUN";
            internal const string USE_COLOR_MATRIX = "USE_COLOR_MATRIX";
            internal const string USE_SHADOW_TINT = "USE_SHADOW_TINT";
            internal const string USE_CONTRAST = "USE_CONTRAST";
            internal const string USE_COLORGRADE = "USE_COLORGRADE";
            internal const string USE_COLORGRADE_SIMPLE = "USE_COLORGRADE_SIMPLE";
        }
    }
}
