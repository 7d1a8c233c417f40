// Stand-in for UnityEngine.UI.Text (Unity UI package): keeps text and font settings, estimates its preferred size, draws nothing.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Unity.TextMeshPro")]

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        private static readonly Regex s_RichTextTag = new Regex("<[^>]*>");

        [SerializeField]
        private Font m_Font;
        [SerializeField]
        private int m_FontSize = 14;
        [SerializeField]
        private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField]
        private bool m_BestFit = false;
        [SerializeField]
        private int m_MinSize = 10;
        [SerializeField]
        private int m_MaxSize = 40;
        [SerializeField]
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField]
        private bool m_AlignByGeometry = false;
        [SerializeField]
        private bool m_RichText = true;
        [SerializeField]
        private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField]
        private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;
        [SerializeField]
        private float m_LineSpacing = 1.0f;
        [SerializeField]
        protected string m_Text = string.Empty;

        private TextGenerator m_TextCache;
        private TextGenerator m_TextCacheForLayout;
        protected bool m_DisableFontTextureRebuiltCallback = false;

        public TextGenerator cachedTextGenerator
        {
            get { return m_TextCache ?? (m_TextCache = new TextGenerator()); }
        }

        public TextGenerator cachedTextGeneratorForLayout
        {
            get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); }
        }

        public Font font
        {
            get { return m_Font; }
            set
            {
                if (m_Font == value)
                {
                    return;
                }
                m_Font = value;
                SetAllDirty();
            }
        }

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text))
                    {
                        return;
                    }
                    m_Text = "";
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }
        }

        public bool supportRichText
        {
            get { return m_RichText; }
            set
            {
                if (m_RichText == value)
                {
                    return;
                }
                m_RichText = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set
            {
                if (m_Alignment == value)
                {
                    return;
                }
                m_Alignment = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public float pixelsPerUnit
        {
            // Fixed at 1 in this stub, whereas Unity derives it from the canvas scale factor, so
            // OnPopulateMesh here never rescales vertex positions.
            get { return 1f; }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            TextGenerationSettings settings = new TextGenerationSettings();
            settings.generationExtents = extents;
            settings.font = m_Font;
            settings.fontSize = m_FontSize;
            settings.fontStyle = m_FontStyle;
            settings.resizeTextForBestFit = m_BestFit;
            settings.resizeTextMinSize = m_MinSize;
            settings.resizeTextMaxSize = m_MaxSize;
            settings.textAnchor = m_Alignment;
            settings.alignByGeometry = m_AlignByGeometry;
            settings.scaleFactor = pixelsPerUnit;
            settings.color = color;
            settings.pivot = rectTransform != null ? rectTransform.pivot : new Vector2(0.5f, 0.5f);
            settings.richText = m_RichText;
            settings.lineSpacing = m_LineSpacing;
            settings.updateBounds = false;
            settings.horizontalOverflow = m_HorizontalOverflow;
            settings.verticalOverflow = m_VerticalOverflow;
            settings.generateOutOfBounds = true;
            return settings;
        }

        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            switch (anchor)
            {
                case TextAnchor.LowerLeft: return new Vector2(0, 0);
                case TextAnchor.LowerCenter: return new Vector2(0.5f, 0);
                case TextAnchor.LowerRight: return new Vector2(1, 0);
                case TextAnchor.MiddleLeft: return new Vector2(0, 0.5f);
                case TextAnchor.MiddleCenter: return new Vector2(0.5f, 0.5f);
                case TextAnchor.MiddleRight: return new Vector2(1, 0.5f);
                case TextAnchor.UpperLeft: return new Vector2(0, 1);
                case TextAnchor.UpperCenter: return new Vector2(0.5f, 1);
                case TextAnchor.UpperRight: return new Vector2(1, 1);
                default: return Vector2.zero;
            }
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
            if (font == null)
            {
                return;
            }
            m_DisableFontTextureRebuiltCallback = true;
            cachedTextGenerator.Populate(text, GetGenerationSettings(rectTransform.rect.size));
            IList<UIVertex> verts = cachedTextGenerator.verts;
            float unitsPerPixel = 1 / pixelsPerUnit;
            UIVertex[] quad = new UIVertex[4];
            for (int i = 0; i + 3 < verts.Count; i += 4)
            {
                for (int j = 0; j < 4; j++)
                {
                    quad[j] = verts[i + j];
                    quad[j].position *= unitsPerPixel;
                }
                toFill.AddUIVertexQuad(quad);
            }
            m_DisableFontTextureRebuiltCallback = false;
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual float minWidth
        {
            get { return 0; }
        }

        public virtual float preferredWidth
        {
            // Unlike Unity, which asks the layout text generator, this stub estimates the size. At
            // the default size 14, each narrow character adds 14 × 0.5 = 7, so "Hello" gives 35,
            // and each line is 14 × 1.2 × m_LineSpacing = 16.8 high at spacing 1.
            get { return EstimateSize(m_Text, 0).x; }
        }

        public virtual float flexibleWidth
        {
            get { return -1; }
        }

        public virtual float minHeight
        {
            get { return 0; }
        }

        public virtual float preferredHeight
        {
            // The estimate wraps at the pixel-adjusted width only when horizontal overflow is
            // Wrap. For example, 35 units of text in a rect 20 wide wraps to ceil(35 / 20) = 2
            // lines, giving a height of 33.6.
            get { return EstimateSize(m_Text, m_HorizontalOverflow == HorizontalWrapMode.Wrap ? GetPixelAdjustedRect().width : 0).y; }
        }

        private Vector2 EstimateSize(string source, float wrapWidth)
        {
            return EstimateSize(source, m_RichText, m_FontSize, 0f, m_FontSize * 1.2f * m_LineSpacing, wrapWidth);
        }

        // Plain estimate in place of a font engine, shared with TMPro: half an em per narrow
        // character, one em per wide (CJK) character, plus any spacing per character.
        internal static Vector2 EstimateSize(string source, bool richText, float fontSize, float spacingPerChar, float lineHeight, float wrapWidth)
        {
            if (string.IsNullOrEmpty(source))
            {
                return Vector2.zero;
            }
            if (richText)
            {
                source = s_RichTextTag.Replace(source, "");
            }
            float width = 0;
            int lines = 0;
            foreach (string line in source.Split('\n'))
            {
                float lineWidth = 0;
                foreach (char ch in line)
                {
                    lineWidth += fontSize * (ch >= 0x2E80 ? 1f : 0.5f) + spacingPerChar;
                }
                int wrapped = 1;
                if (wrapWidth > 0 && lineWidth > wrapWidth)
                {
                    wrapped = Mathf.CeilToInt(lineWidth / wrapWidth);
                    lineWidth = wrapWidth;
                }
                width = Mathf.Max(width, lineWidth);
                lines += wrapped;
            }
            return new Vector2(width, lines * lineHeight);
        }

        public virtual float flexibleHeight
        {
            get { return -1; }
        }

        public virtual int layoutPriority
        {
            get { return 0; }
        }

        protected override void OnEnable()
        {
            // Unity's Text also invalidates its generator cache and registers for font texture
            // rebuilds when enabled, and unregisters when disabled; this stub only calls the base.
            base.OnEnable();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
        }
    }
}
