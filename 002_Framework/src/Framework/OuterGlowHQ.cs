/*
 * Builds an alpha-blurred copy of an Image's texture on the CPU and binds it with a glow color to
 * a shader material. OnEnable creates the material, assigns it to the Image and, when a sprite is
 * set, allocates an RGBA32 texture the size of the sprite's texture and starts EndOfFrame. That
 * coroutine copies the Image's main texture into the new texture through a temporary render
 * texture, runs Gaussian over m_Strength passes, and binds the result. OnDestroy frees both
 * created objects.
 */
using UnityEngine;
 using System;
 using System.Collections.Generic;
 using UnityEngine.UI;
 using System.Collections;
 
 namespace Framework {
     [RequireComponent(typeof(Image))]
     [ExecuteInEditMode]
     public class OuterGlowHQ : BaseMeshEffect {
         [SerializeField]
         [ColorUsage(true, true)]
         private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
 
         /// <summary>
         /// The color for the effect.
         /// </summary>
         /// <remarks>
         /// Default is black at half opacity.
         /// </remarks>
         public Color EffectColor {
             get { return m_EffectColor; }
             set {
                 m_EffectColor = value;
                 UpdateMaterialParam();
             }
         }
 
         [SerializeField]
         [Range(0, 30)]
         private int m_Strength;
         public int Strength {
             get { return m_Strength; }
             // Setting this does not redo the blur; the value is read only when Gaussian runs
             // after the next OnEnable.
             set { m_Strength = value; }
         }
 
         protected Material material;
 
         protected Texture2D alpha_tex;
 
         protected Image image;
 
         /// <summary>
         /// 下面的矩阵和数值可以手动计算：
         /// 举例对specifiedPoint(x1,y1)进行模糊，模糊距离为1
         /// 那么与它相邻的点有：
         ///   (x0,y0), (x0,y1), (x0,y2),
         ///   (x1,y0), (x1,y1), (x1,y2),
         ///   (x2,y0), (x2,y1), (x2,y2)
         /// 那么各个点的坐标应该为：
         ///   (x1-1,y1-1), (x1-1,y1), (x1-1,y1+1),
         ///   (x1,y1-1), (x1,y1), (x1,y1+1),
         ///   (x1+1,y1-1), (x1+1,y1), (x1+1,y1+1)
         /// 需要设置权重的矩阵G为
         /// {0.077847,    0.123317,    0.077847,
         ///  0.123317,    0.195346,    0.123317
         ///  0.077847,    0.123317,    0.077847,}
         /// 那么结果应该是
         /// (x1-1,y1-1) * 0.077847 + (x1-1,y1) * 0.123317 ...
         /// 对于越界的位置，要么将越界GPoint设为当前默认GPoint（计算结果不变），要么舍弃（随着越界点的增多和Strength的增大，结果artifacts越明显）
         /// </summary>
         public static float[][] GaussianWeight = new float[][]
         {     new float[]{0.0947416f , 0.118318f , 0.0947416f },
             new float[]{0.118318f , 0.147761f , 0.118318f },
             new float[]{0.0947416f , 0.118318f , 0.0947416f }
         };
 
         public override void ModifyMesh(VertexHelper vh) {
             if (!this.IsActive())
                 return;
 
 
         }
 
         /// <summary>
         /// Ping-pong blur: each pass reads colors and writes alpha into next_colors, then the
         /// arrays swap so colors holds the latest pass. next_colors starts as a clone, so both
         /// arrays share the source RGB, which is never written. With m_Strength 0 the pixels are
         /// written back unchanged.
         /// </summary>
         protected void Gaussian() {
             if (image == null || image.sprite == null) {
                 return;
             }
             Texture2D tex = alpha_tex;
             int width = tex.width;
             int height = tex.height;
             Color[] colors = tex.GetPixels();
             Color[] next_colors = (Color[])colors.Clone();
             int count = m_Strength;
             int now = 0;
             while (now++ < count) {
                 for (int x = 0; x < width; x++) {
                     for (int y = 0; y < height; y++) {
                         GetBlurAlpha(x, y, width, height, colors, next_colors);
                     }
                 }
                 Color[] tmp = colors;
                 colors = next_colors;
                 next_colors = tmp;
             }
             alpha_tex.SetPixels(colors);
             // Uploads the edited pixels to the GPU copy the shader samples.
             alpha_tex.Apply();
         }
 
         /// <summary>
         /// Samples a 3x3 grid with taps dis pixels apart, so m_Strength 7 gives dis = ceil(7 / 3)
         /// = 3 and taps at x-3, x, x+3. Out-of-range taps are dropped without renormalizing, so
         /// edges fade: at corner (0, 0) an opaque texture yields about 0.148 + 2 × 0.118 + 0.095 ≈
         /// 0.479 alpha.
         /// </summary>
         protected void GetBlurAlpha(int x, int y, int width, int height, Color[] colors, Color[] next_colors) {
             int i_start = 1;
             int j_start = 1;
             int i_end = i_start * 2 + 1;
             int j_end = j_start * 2 + 1;
             float this_alpha = 0;
             int dis = Mathf.CeilToInt(m_Strength / 3f);
             for (int i = 0; i < i_end; i++) {
                 int x_w = (i - i_start) * dis + x;
                 for (int j = 0; j < j_end; j++) {
                     int y_w = (j - j_start) * dis + y;
                     if (x_w >= 0 && y_w >= 0 && x_w < width && y_w < height) {
                         // GetPixels data is row-major, so pixel (x_w, y_w) sits at y_w * width +
                         // x_w; GaussianWeight is indexed by horizontal then vertical offset.
                         this_alpha += colors[y_w * width + x_w].a * GaussianWeight[i][j];
                     }
                 }
             }
             next_colors[y * width + x].a = this_alpha;
         }
 
         protected override void OnEnable() {
             base.OnEnable();
             if (material == null) {
                 material = new Material(Shader.Find("UI/UIOuterGlowHQ"));
             }
             image = GetComponent<Image>();
             image.material = material;
             if (image.sprite) {
                 Texture2D tex = image.sprite.texture;
                 int width = tex.width;
                 int height = tex.height;
                 // Frees the texture from an earlier enable so repeated enabling does not pile up
                 // textures.
                 Release(alpha_tex);
                 alpha_tex = new Texture2D(width, height, TextureFormat.RGBA32, false);
                 StartCoroutine(EndOfFrame());
             }
         }
 
         protected override void OnDisable() {
             base.OnDisable();
             this.GetComponent<Image>().material = null;
         }
 
         protected override void OnDestroy() {
             base.OnDestroy();
             Release(alpha_tex);
             Release(material);
         }
 
         /// <summary>
         /// Destroy is only allowed in play mode, so edit-mode destruction under ExecuteInEditMode
         /// uses DestroyImmediate.
         /// </summary>
         private static void Release(UnityEngine.Object obj) {
             if (obj == null) return;
             if (Application.isPlaying) Destroy(obj);
             else DestroyImmediate(obj);
         }
 
         protected void UpdateMaterialParam() {
             if (material) {
                 material.SetColor("_GlowColor", m_EffectColor);
                 material.SetTexture("_AlphaTex", alpha_tex);
             }
         }
 
         protected IEnumerator EndOfFrame() {
             yield return new WaitForEndOfFrame();
             RenderTexture rt = RenderTexture.GetTemporary(alpha_tex.width, alpha_tex.height, 0, RenderTextureFormat.ARGB32);
             // Saved before Blit, which makes rt the active target.
             RenderTexture prev = RenderTexture.active;
             // Blit scales the Image's main texture into rt, which matches alpha_tex in size, so
             // ReadPixels can copy it whole.
             Graphics.Blit(image.mainTexture, rt);
             RenderTexture.active = rt;
             alpha_tex.ReadPixels(new Rect(0, 0, alpha_tex.width, alpha_tex.height), 0, 0);
             // ReadPixels reads from the active render texture, so rt is active only for the read
             // and the previous target is restored afterwards.
             RenderTexture.active = prev;
             RenderTexture.ReleaseTemporary(rt);
             Gaussian();
             UpdateMaterialParam();
         }
     }
 }
