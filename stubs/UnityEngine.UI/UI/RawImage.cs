// Stand-in for UnityEngine.UI.RawImage (Unity UI package): keeps its texture, draws nothing.
using UnityEngine;

namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;
        [SerializeField]
        private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public override Texture mainTexture
        {
            get
            {
                if (m_Texture == null && material != null)
                {
                    return material.mainTexture;
                }
                return m_Texture;
            }
        }

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (m_Texture == value)
                {
                    return;
                }
                m_Texture = value;
                SetVerticesDirty();
                SetMaterialDirty();
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            // Unlike Unity, which builds no vertices when there is no texture, this stub always
            // adds one quad over the rect, with m_UVRect as its uv corners.
            Rect r = GetPixelAdjustedRect();
            Rect uv = m_UVRect;
            Color32 color32 = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), color32, new Vector4(uv.xMin, uv.yMin, 0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color32, new Vector4(uv.xMin, uv.yMax, 0f, 0f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color32, new Vector4(uv.xMax, uv.yMax, 0f, 0f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color32, new Vector4(uv.xMax, uv.yMin, 0f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }
}
