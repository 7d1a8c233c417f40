/*
 * Builds a flat text mesh for the GameObject's MeshFilter by placing one textured quad per
 * character, using glyph metrics and atlas UVs that TextFontDataManager parses from a font
 * TextAsset. Each property setter returns early on an unchanged value; otherwise it sets is_dirty
 * and calls UpdateText. UpdateText rebuilds the vertex, UV and triangle lists only while is_dirty
 * is set, then clears it. Initialize runs once from Awake: it fetches the MeshFilter and
 * MeshRenderer, creates the Mesh that UpdateText writes into and forces the first rebuild. The
 * finished mesh is shifted so its bounding box is centred on the local origin.
 */
namespace Framework
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Serialization;

    public class Label3DText : MonoBehaviour
    {
        /// <summary>
        /// Set by every setter and by Initialize. UpdateText does work only while it is true and
        /// resets it, so repeated calls with nothing changed cost nothing.
        /// </summary>
        [FormerlySerializedAs("m_IsDirty")]
        protected bool is_dirty = false;
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("m_FontAsset")]
        protected TextAsset  font_asset;
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("m_FontMaterial")]
        protected Material   font_material;
        [SerializeField]
        [FormerlySerializedAs("m_FontSize")]
        [HideInInspector]
        protected int font_size = 20;
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("m_Text")]
        protected string text;
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("m_Space")]
        protected float  space  = 0;

        /// <summary>
        /// Makes Initialize run its setup only once per instance, even if called again after Awake.
        /// </summary>
        protected bool                       is_initialized;
        protected MeshFilter                 filter;
        protected MeshRenderer               mesh_renderer;
        /// <summary>
        /// The material placed on the renderer. Initialize sets it to font_material itself, while
        /// the FontMaterial setter replaces it with a new copy.
        /// </summary>
        protected Material                   material;
        protected Mesh                       mesh;
        /// <summary>
        /// Bounding box of all glyph quads from the last rebuild, in unshifted mesh units. Each
        /// rebuild starts it as a zero rect, so it always includes the origin.
        /// </summary>
        protected Rect                       area;
        protected List<Vector3>              vertices = new List<Vector3>();
        protected List<Vector2>              uvs      = new List<Vector2>();
        protected List<int>                  triangles = new List<int>();
        protected TextFontDataManager.TextFontData font_data;

        public TextAsset FontAsset
        {
            get
            {
                return font_asset;
            }

            set
            {
                if(FontAsset == value) return;

                is_dirty = true;
                font_asset = value;

                // Parses and caches the font on first use, so the per-glyph lookups in UpdateText
                // hit the cache.
                font_data = TextFontDataManager.RequestFontData(font_asset);

                UpdateText();
            }
        }

        public Material FontMaterial
        {
            get
            {
                return font_material;
            }

            set
            {
                if(font_material == value) return;

                is_dirty      = true;
                font_material = value;

                // The renderer gets its own copy of the assigned material rather than the asset.
                // This needs mesh_renderer, which Initialize fetches.
                material                   = new Material(FontMaterial);
                mesh_renderer.material = material;

                UpdateText();
            }
        }

        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                if(Text.Equals(value)) return;

                is_dirty = true;
                text     = value;
                UpdateText();
            }
        }

        public int FontSize
        {
            get
            {
                return font_size;
            }

            set
            {
                if(FontSize == value) return;

                is_dirty  = true;
                font_size = value;
                UpdateText();
            }
        }

        public float Space
        {
            get
            {
                return space;
            }

            set
            {
                if(Norribex.Mathy.IsSame(space, value)) return;

                space    = value;
                is_dirty = true;
                UpdateText();
            }
        }

        /// <summary>
        /// Height of the text's bounding box in mesh units, that is, font units times FontSize /
        /// TextFontDataManager.DefaultFontSize. It reflects the most recent rebuild only.
        /// </summary>
        public float HeightInScene
        {
            get
            {
                return area.height;
            }
        }

        public void Initialize()
        {
            if(is_initialized) return;
            is_initialized = true;

            if(mesh == null)
            {
                mesh = new Mesh();
            }

            if(filter == null)
            {
                filter = GetComponent<MeshFilter>();
            }

            if(mesh_renderer == null)
            {
                mesh_renderer = GetComponent<MeshRenderer>();
            }

            if(material == null)
            {
                if(font_material != null)
                {
                    // Unlike the FontMaterial setter, this shares font_material itself with the
                    // renderer; no copy is made.
                    material = material = mesh_renderer.sharedMaterial = font_material;
                }
                else
                {
                    Debug.LogError("miss mat");
                }
            }

            // Forces a rebuild so that text serialized on the component shows at startup.
            is_dirty = true;
            UpdateText();
        }

        internal void Awake()
        {
            Initialize();
        }

        public void UpdateText()
        {
            if(is_dirty)
            {
                vertices.Clear();
                uvs.Clear();
                triangles.Clear();

                // With no font the lists are emptied but the Mesh is not touched, so it keeps
                // whatever geometry it last held.
                if(font_asset == null)
                {
                    is_dirty = false;

                    return;
                }

                if(font_asset != null)
                {
                    area = Rect.MinMaxRect(0, 0, 0, 0);
                    Vector3 offset = new Vector3(0, 0, 0);

                    // Characters are looked up by their UTF-16 code unit value. Missing glyphs are
                    // skipped.
                    for(int i = 0; i < text.Length; i++)
                    {
                        // The glyph comes back already scaled by font_size, with y growing upward,
                        // so Starty is its bottom edge and Endy its top. A character with no glyph
                        // yields null and takes no space.
                        TextFontDataManager.FontCharacterData data = TextFontDataManager.GetCharacterData(font_asset, text[i], font_size);

                        if(data == null) continue;

                        // Each quad's vertices go bottom-left, top-left, top-right, bottom-right.
                        // The UVs and triangle indices below depend on this order.
                        vertices.Add(offset + new Vector3(data.Startx, data.Starty, 0));
                        vertices.Add(offset + new Vector3(data.Startx, data.Endy, 0));
                        vertices.Add(offset + new Vector3(data.Endx, data.Endy, 0));
                        vertices.Add(offset + new Vector3(data.Endx, data.Starty, 0));

                        area.xMin = Mathf.Min(area.xMin, offset.x + data.Startx);
                        area.xMax = Mathf.Max(area.xMax, offset.x + data.Endx);
                        area.yMin = Mathf.Min(area.yMin, offset.y + data.Starty);
                        area.yMax = Mathf.Max(area.yMax, offset.y + data.Endy);

                        // The pen moves right by the glyph's advance plus Space and never changes
                        // y, so all text stays on one line. For example, an advance of 10 with
                        // Space 2 starts the next glyph 12 units further right.
                        offset += new Vector3(data.Advance + space, 0, 0);

                        uvs.Add(data.UV_Leftbottom);
                        uvs.Add(data.UV_Lefttop);
                        uvs.Add(data.UV_Righttop);
                        uvs.Add(data.UV_Rightbottom);

                        // Two triangles per quad, (0,1,3) and (1,2,3), relative to the four
                        // vertices just added. Together they split the quad along its top-left to
                        // bottom-right diagonal.
                        triangles.Add(vertices.Count - 4 + 0);
                        triangles.Add(vertices.Count - 4 + 1);
                        triangles.Add(vertices.Count - 4 + 3);
                        triangles.Add(vertices.Count - 4 + 1);
                        triangles.Add(vertices.Count - 4 + 2);
                        triangles.Add(vertices.Count - 4 + 3);
                    }
                }

                // Worked example: boxes spanning x 0..40 and y -30..5 give a shift of (20, 5 -
                // 17.5 = -12.5). The text then spans x -20..20 and y -17.5..17.5.
                for(int i = 0; i < vertices.Count; i++)
                {
                    vertices[i] -= new Vector3(area.width * 0.5f, (area.yMax - area.height * 0.5f), 0);
                }

                // Clearing first lets a shorter vertex array be assigned without the old triangle
                // indices pointing past its end.
                mesh.Clear();

                mesh.vertices  = vertices.ToArray();
                mesh.uv        = uvs.ToArray();
                mesh.triangles = triangles.ToArray();

                if(filter != null)
                {
                    filter.mesh = mesh;
                }

                is_dirty = false;
            }
        }
    }
}
