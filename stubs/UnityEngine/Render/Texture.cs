// Stand-in for UnityEngine.Texture, Texture2D, Cubemap, RenderTexture and their enums (Unity engine): sizes and pixels are kept, nothing is uploaded or drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        R16 = 9,
        DXT1 = 10,
        DXT5 = 12,
        RGBA4444 = 13,
        BGRA32 = 14,
        RHalf = 15,
        RGHalf = 16,
        RGBAHalf = 17,
        RFloat = 18,
        RGFloat = 19,
        RGBAFloat = 20,
        YUY2 = 21,
        RGB9e5Float = 22,
        BC4 = 26,
        BC5 = 27,
        BC6H = 24,
        BC7 = 25,
        DXT1Crunched = 28,
        DXT5Crunched = 29,
        PVRTC_RGB2 = 30,
        PVRTC_RGBA2 = 31,
        PVRTC_RGB4 = 32,
        PVRTC_RGBA4 = 33,
        ETC_RGB4 = 34,
        EAC_R = 41,
        EAC_R_SIGNED = 42,
        EAC_RG = 43,
        EAC_RG_SIGNED = 44,
        ETC2_RGB = 45,
        ETC2_RGBA1 = 46,
        ETC2_RGBA8 = 47,
        ASTC_RGB_4x4 = 48,
        ASTC_RGB_5x5 = 49,
        ASTC_RGB_6x6 = 50,
        ASTC_RGB_8x8 = 51,
        ASTC_RGB_10x10 = 52,
        ASTC_RGB_12x12 = 53,
        ASTC_RGBA_4x4 = 54,
        ASTC_RGBA_5x5 = 55,
        ASTC_RGBA_6x6 = 56,
        ASTC_RGBA_8x8 = 57,
        ASTC_RGBA_10x10 = 58,
        ASTC_RGBA_12x12 = 59,
        RG16 = 62,
        R8 = 63
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        Shadowmap = 3,
        RGB565 = 4,
        ARGB4444 = 5,
        ARGB1555 = 6,
        Default = 7,
        ARGB2101010 = 8,
        DefaultHDR = 9,
        ARGB64 = 10,
        ARGBFloat = 11,
        RGFloat = 12,
        RGHalf = 13,
        RFloat = 14,
        RHalf = 15,
        R8 = 16,
        ARGBInt = 17,
        RGInt = 18,
        RInt = 19,
        BGRA32 = 20,
        RGB111110Float = 22,
        RG32 = 23,
        RGBAUShort = 24,
        RG16 = 25,
        BGRA10101010_XR = 26,
        BGR101010_XR = 27,
        R16 = 28
    }

    public enum RenderTextureReadWrite
    {
        Default = 0,
        Linear = 1
    }

    public enum FilterMode
    {
        Bilinear = 1
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public enum CubemapFace
    {
        PositiveX = 0,
        NegativeX = 1,
        PositiveY = 2,
        NegativeY = 3,
        PositiveZ = 4,
        NegativeZ = 5
    }

    public struct RenderBuffer
    {
    }

    public class Texture : Object
    {
        private int _width;
        private int _height;

        public virtual int width
        {
            get { return _width; }
            set { _width = value; }
        }

        public virtual int height
        {
            get { return _height; }
            set { _height = value; }
        }

        public virtual TextureDimension dimension { get; set; } = TextureDimension.Tex2D;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; } = 1;
        public virtual int mipmapCount { get; protected set; } = 1;
        // Textures made in code are readable.
        public bool isReadable => true;

        public Vector2 texelSize
        {
            get { return new Vector2(width > 0 ? 1f / width : 0f, height > 0 ? 1f / height : 0f); }
        }
    }

    public class Texture2D : Texture
    {
        public enum EXRFlags
        {
        }

        private Color[] _pixels;
        private object _owner;

        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            base.width = width;
            base.height = height;
            format = textureFormat;
            mipmapCount = mipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(width, height)), 2)) : 1;
            _pixels = new Color[Math.Max(0, width) * Math.Max(0, height)];
            _owner = this;
        }

        // A copy made by Object.Instantiate shares the pixels until its first change.
        private void Own()
        {
            if (!ReferenceEquals(_owner, this))
            {
                _pixels = (Color[])_pixels.Clone();
                _owner = this;
            }
        }

        public override int width
        {
            get { return base.width; }
            set { throw new Exception("Texture2D.width is read-only"); }
        }

        public override int height
        {
            get { return base.height; }
            set { throw new Exception("Texture2D.height is read-only"); }
        }

        public Color GetPixel(int x, int y)
        {
            if (width <= 0 || height <= 0)
            {
                return Color.clear;
            }
            // This always clamps and ignores wrapMode; Unity wraps coordinates that are out of
            // range when the wrap mode is Repeat. For example, x = -1 on a texture 4 pixels wide
            // reads column 0 here, but column 3 under Repeat in Unity.
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return _pixels[y * width + x];
        }

        public Color[] GetPixels()
        {
            return (Color[])_pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length < _pixels.Length)
            {
                throw new ArgumentException("Texture2D.SetPixels: array too small");
            }
            Own();
            Array.Copy(colors, _pixels, _pixels.Length);
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length < _pixels.Length)
            {
                throw new ArgumentException("Texture2D.SetPixels32: array too small");
            }
            Own();
            for (int i = 0; i < _pixels.Length; i++)
            {
                _pixels[i] = colors[i];
            }
        }

        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false)
        {
        }

        // Copies from the active render texture, where a plain Blit left pixels, when the sizes
        // match, as Blit does; the callers read the whole texture.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var from = RenderTexture.active;
            if (from != null && from.pixels != null && from.width == width && from.height == height)
            {
                SetPixels(from.pixels);
            }
        }

        /// <summary>
        /// Nothing is decoded and the texture is left as it is; Unity decodes PNG or JPG data,
        /// resizes the texture to the image and returns true.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            return false;
        }

        /// <summary>
        /// This is always an empty array; Unity returns the pixels encoded as PNG.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            return new byte[0];
        }
    }

    public sealed class Cubemap : Texture
    {
        private Color[][] _faces = new Color[6][];
        private object _owner;

        public TextureFormat format { get; private set; }

        public Cubemap(int width, TextureFormat textureFormat, bool mipChain)
        {
            base.width = width;
            base.height = width;
            format = textureFormat;
            dimension = TextureDimension.Cube;
            for (int i = 0; i < 6; i++)
            {
                _faces[i] = new Color[width * width];
            }
            _owner = this;
        }

        // A copy made by Object.Instantiate shares the pixels until its first change.
        private void Own()
        {
            if (!ReferenceEquals(_owner, this))
            {
                var faces = new Color[6][];
                for (int i = 0; i < 6; i++)
                {
                    faces[i] = (Color[])_faces[i].Clone();
                }
                _faces = faces;
                _owner = this;
            }
        }

        public Color GetPixel(CubemapFace face, int x, int y)
        {
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return _faces[(int)face][y * width + x];
        }

        public void SetPixels(Color[] colors, CubemapFace face)
        {
            Own();
            Array.Copy(colors, _faces[(int)face], Math.Min(colors.Length, _faces[(int)face].Length));
        }

        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false)
        {
        }
    }

    public class RenderTexture : Texture
    {
        private static readonly List<RenderTexture> _free_temporaries = new List<RenderTexture>();
        private bool _created;

        // Set only by a plain Graphics.Blit from a Texture2D; read by Texture2D.ReadPixels.
        internal Color[] pixels;

        public static RenderTexture active { get; set; }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool sRGB { get; private set; }
        public RenderBuffer colorBuffer
        {
            get { return new RenderBuffer(); }
        }

        public RenderBuffer depthBuffer
        {
            get { return new RenderBuffer(); }
        }

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default, RenderTextureReadWrite.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
            sRGB = readWrite != RenderTextureReadWrite.Linear;
        }

        public bool Create()
        {
            _created = true;
            return true;
        }

        public void Release()
        {
            _created = false;
        }

        public bool IsCreated()
        {
            return _created;
        }

        public void DiscardContents()
        {
        }

        public void DiscardContents(bool discardColor, bool discardDepth)
        {
        }

        public void MarkRestoreExpected()
        {
        }

        public static RenderTexture GetTemporary(int width, int height)
        {
            return GetTemporary(width, height, 0, RenderTextureFormat.Default, RenderTextureReadWrite.Default, 1);
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return GetTemporary(width, height, depthBuffer, format, RenderTextureReadWrite.Default, 1);
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            return GetTemporary(width, height, depthBuffer, format, readWrite, 1);
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite, int antiAliasing)
        {
            bool srgb = readWrite != RenderTextureReadWrite.Linear;
            for (int i = 0; i < _free_temporaries.Count; i++)
            {
                var t = _free_temporaries[i];
                if (t != null && t.width == width && t.height == height && t.depth == depthBuffer && t.format == format && t.sRGB == srgb && t.antiAliasing == antiAliasing)
                {
                    _free_temporaries.RemoveAt(i);
                    return t;
                }
            }
            var created = new RenderTexture(width, height, depthBuffer, format, readWrite) { antiAliasing = antiAliasing };
            created.Create();
            return created;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            // Released textures stay in the pool for good; Unity destroys pooled temporaries that
            // go unused for a few frames.
            if (temp != null && !_free_temporaries.Contains(temp))
            {
                _free_temporaries.Add(temp);
            }
        }
    }
}
