// Stand-in for UnityEngine.Rendering enums and UnityEngine.U2D.SpriteAtlas (Unity engine): names and values only.
namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Null = 4,
        OpenGLES3 = 11,
        Metal = 16
    }

    public enum GraphicsTier
    {
        Tier1 = 0,
        Tier2 = 1,
        Tier3 = 2
    }

    public enum ReflectionProbeMode
    {
        Baked = 0,
        Custom = 2
    }

    public enum TextureDimension
    {
        Tex2D = 2,
        Cube = 4
    }

    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1,
        TwoSided = 2,
        ShadowsOnly = 3
    }

    public enum LightProbeUsage
    {
        Off = 0,
        BlendProbes = 1,
        UseProxyVolume = 2,
        CustomProvided = 4
    }

    public enum ReflectionProbeUsage
    {
        Off = 0,
        BlendProbes = 1,
        BlendProbesAndSkybox = 2,
        Simple = 3
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : UnityEngine.Object
    {
    }
}
