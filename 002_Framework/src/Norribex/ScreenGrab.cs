/*
 * Copies the incoming frame into a downscaled render texture, publishes that texture to all
 * shaders as global properties, and passes the frame on unchanged. The texture is created on first
 * use and rebuilt whenever the scaled size or the source format changes, so it follows resolution
 * changes. Shader property IDs are looked up once and cached in statics that every instance
 * shares.
 */
using System;
using UnityEngine;

namespace Norribex
{
    [Serializable]
    public abstract class ScreenGrab : ScreenEffect
    {
        private RenderTexture _grab_texture;
        
        [Range(0.05f, 1f), Tooltip("Camera render texture resolution"), SerializeField]
        private float _downsample_ratio;

        public override bool NeedTargetTexture => false;
        
        public override string ShaderName => null;

        private static int _grab_texture_id = -1;
        private static int _grab_texture_scale_id = -1;
        private static int _grab_texture_size_id = -1;

        public override void DoScreenEffect(RenderTexture source, RenderTexture destination,
            Camera target)
        {
            if (!_grab_texture)
            {
                // With a ratio of 0.5 and a 1920x1080 source, the copy is 960x540 with no depth
                // buffer.
                _grab_texture = new RenderTexture((int)(source.width * _downsample_ratio),
                    (int)(source.height * _downsample_ratio), 0, source.format);
            }
            else if (_grab_texture.width != (int)(source.width * _downsample_ratio) ||
                     _grab_texture.height != (int)(source.height * _downsample_ratio) ||
                     _grab_texture.format != source.format)
            {
                _grab_texture.Release();
                _grab_texture = new RenderTexture((int)(source.width * _downsample_ratio),
                    (int)(source.height * _downsample_ratio), 0, source.format);
            }

            Graphics.Blit(source, _grab_texture);

            if (_grab_texture_id < 0)
            {
                _grab_texture_id = Shader.PropertyToID("_GrabTexture");
                _grab_texture_scale_id = Shader.PropertyToID("_GrabTextureScale");
                _grab_texture_size_id = Shader.PropertyToID("_GrabTexture_TexelSize");
            }

            Shader.SetGlobalTexture(_grab_texture_id, _grab_texture);
            Shader.SetGlobalFloat(_grab_texture_scale_id, _downsample_ratio);
            // Packs 1/width, 1/height, width and height in Unity's texel-size layout.
            Shader.SetGlobalVector(_grab_texture_size_id, new Vector4(1f / _grab_texture.width,
                1f / _grab_texture.height, _grab_texture.width, _grab_texture.height));

            // The destination gets the unmodified source; the grab is a side effect for other
            // shaders.
            Graphics.Blit(source, destination);
        }
    }
}
