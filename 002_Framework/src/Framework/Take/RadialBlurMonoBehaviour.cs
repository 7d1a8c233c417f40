/*
 * Camera image effect that applies a two-pass radial blur. It first renders a downsampled copy of
 * the frame through the material's first pass. It then binds that copy as a texture for the second
 * pass, which writes the final image.
 */
using UnityEngine;

namespace Framework.Take
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(Camera))]
    public class RadialBlurMonoBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Property IDs are looked up once, so the per-frame SetFloat calls skip the name lookup.
        /// </summary>
        public static int RadiaBlurTex = Shader.PropertyToID("_RadiaBlurTex");
        public static int Radius = Shader.PropertyToID("_Radius");
        public static int SampleDist = Shader.PropertyToID("_SampleDist");
        public static int SampleStrength = Shader.PropertyToID("_SampleStrength");
        public static int CenterX = Shader.PropertyToID("_CenterX");
        public static int CenterY = Shader.PropertyToID("_CenterY");

        public Material Material;

        protected void Awake()
        {
            // Each component builds its own material, so values set through SetFloat affect only
            // this camera's blur.
            Material = new Material(AssetManager.FindShader("Material/RadialBlur.mat"));

            Material.SetFloat("_TimeFactor", 0.4f);
            Material.SetFloat("_BlackFactor", 0.0f);
            Material.SetFloat(SampleDist, 2.5f);
        }

        public void SetFloat(int p_name, float value)
        {
            Material.SetFloat(p_name, value);
        }

        //GetTemporary是个静态函数，参数是指定宽度、高度等信息  
        protected void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // The temporary target is one eighth of each dimension, using integer division: a 1920
            // by 1080 frame gives 240 by 135.
            RenderTexture buffer1 = RenderTexture.GetTemporary(source.width / 8, source.height / 8);

            //调用radialBlur.shader的第0个pass，结果写入降采样的临时纹理
            Graphics.Blit(source, buffer1, Material, 0);

            // The downsampled result must be bound before the second pass, which reads it as
            // _RadiaBlurTex.
            Material.SetTexture(RadiaBlurTex, buffer1);

            //最后destination为backbuffer。
            Graphics.Blit(source, destination, Material, 1);

            //释放
            RenderTexture.ReleaseTemporary(buffer1);

        }
    }
}
