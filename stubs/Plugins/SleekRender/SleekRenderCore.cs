// Stand-in for the SleekRender core (SleekRender post-processing asset): materials and render textures are created through the engine stand-in; blits draw nothing.
using UnityEngine;

namespace SleekRender
{
    public enum LumaVectorType
    {
        Uniform,
        sRGB,
        Custom
    }

    public class PassRenderer
    {
        public void Blit(RenderTexture source, RenderTexture destination, Material material, int pass)
        {
            Graphics.Blit(source, destination, material, pass);
        }
    }

    public static class HelperExtensions
    {
        public static Material CreateMaterialFromShader(string shaderName)
        {
            Shader shader = Shader.Find(shaderName);
            if (shader == null)
            {
                return null;
            }
            return new Material(shader);
        }

        public static RenderTexture CreateTransientRenderTexture(string textureName, int width, int height)
        {
            RenderTexture texture = new RenderTexture(width, height, 0, RenderTextureFormat.ARGB32);
            texture.name = textureName;
            return texture;
        }

        public static void DestroyImmediateIfNotNull(this Object obj)
        {
            if (obj != null)
            {
                Object.DestroyImmediate(obj);
            }
        }
    }
}
