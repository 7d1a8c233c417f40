// Stand-in for SleekRender's settings and post-process component (SleekRender post-processing asset): settings keep what is set; the post-process draws nothing.
using UnityEngine;

namespace SleekRender
{
    public class SleekRenderSettings : ScriptableObject
    {
        public RenderTextureFactory.BlurType blurBufferType;
        public bool preserveAspectRatio;
        public int bloomTextureWidth;
        public int bloomTextureHeight;

        public bool bloomExpanded;
        public bool bloomEnabled;
        public float bloomThreshold;
        public float bloomIntensity;
        public Color bloomTint;
        public LumaVectorType bloomLumaCalculationType;
        public Vector3 bloomLumaVector;

        public bool colorizeExpanded;
        public bool colorizeEnabled;
        public Color32 colorize;

        public bool vignetteExpanded;
        public bool vignetteEnabled;
        public float vignetteBeginRadius;
        public float vignetteExpandRadius;
        public Color vignetteColor;

        public bool brightnessContrastExpanded;
        public bool brightnessContrastEnabled;
        public float contrast;
        public float brightness;

        public bool dofExpanded;
        public bool dofEnabled;
        public float dofFocusDistance;
        public float dofAperture;
        public float dofFocalLength;
        public bool dofUseCameraFov;
    }

    public class SleekRenderPostProcess : MonoBehaviour
    {
        public SleekRenderSettings settings;
    }
}
