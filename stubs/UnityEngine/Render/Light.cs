// Stand-in for UnityEngine.Light, ReflectionProbe, RenderSettings and QualitySettings (Unity engine): keep what is set; light nothing.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum LightType
    {
        Directional = 1,
        Point = 2
    }

    public enum LightRenderMode
    {
        Auto = 0,
        ForceVertex = 2
    }

    public enum FogMode
    {
        Linear = 1,
        ExponentialSquared = 3
    }

    public enum ShadowQuality
    {
        Disable = 0,
        HardOnly = 1,
        All = 2
    }

    public enum ShadowResolution
    {
        Low = 0,
        Medium = 1,
        High = 2
    }

    public enum AnisotropicFiltering
    {
        Disable = 0,
        Enable = 1,
        ForceEnable = 2
    }

    public enum BlendWeights
    {
        OneBone = 1,
        TwoBones = 2,
        FourBones = 4
    }

    public sealed class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public LightRenderMode renderMode { get; set; }
    }

    public sealed class ReflectionProbe : Behaviour
    {
        public ReflectionProbeMode mode { get; set; }
        public Texture bakedTexture { get; set; }
        public Texture customBakedTexture { get; set; }
    }

    public sealed class RenderSettings : Object
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static SphericalHarmonicsL2 ambientProbe { get; set; }
        public static Material skybox { get; set; }
        public static Light sun { get; set; }
        public static Cubemap customReflection { get; set; }
    }

    /// <summary>
    /// These are fixed starting values that stay until something sets them. Unity reads them from
    /// the active quality level in the project settings and changes them when that level changes.
    /// </summary>
    public sealed class QualitySettings : Object
    {
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
        public static ShadowResolution shadowResolution { get; set; } = ShadowResolution.Medium;
        public static float shadowDistance { get; set; } = 150f;
        public static float shadowNearPlaneOffset { get; set; } = 3f;
        public static int masterTextureLimit { get; set; }
        public static int pixelLightCount { get; set; } = 4;
        public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
        public static int antiAliasing { get; set; }
        public static float resolutionScalingFixedDPIFactor { get; set; } = 1f;
        public static BlendWeights blendWeights { get; set; } = BlendWeights.FourBones;
    }
}
