// Stand-in for TMPro.TMP_Text and TextMeshProUGUI (TextMeshPro): keep text, estimate sizes, draw nothing.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        [SerializeField]
        protected string m_text = string.Empty;
        protected bool m_isAwake;

        [SerializeField]
        protected float m_fontSize = 36;
        [SerializeField]
        protected bool m_enableWordWrapping = true;
        [SerializeField]
        protected bool m_isRichText = true;
        [SerializeField]
        protected float m_characterSpacing = 0;
        [SerializeField]
        protected float m_lineSpacing = 0;

        public virtual string text
        {
            get { return m_text; }
            set
            {
                if (m_text == value)
                {
                    return;
                }
                m_text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        /// <summary>
        /// Both sizes come from Text.EstimateSize, using font size and the spacing fields rather
        /// than glyph metrics as TextMeshPro does. Width is measured with no wrap, and height wraps
        /// at the rect width when word wrapping is on.
        /// </summary>
        public virtual float preferredWidth
        {
            get { return EstimateSize(m_text, 0).x; }
        }

        public virtual float preferredHeight
        {
            get { return EstimateSize(m_text, m_enableWordWrapping && rectTransform != null ? rectTransform.rect.width : 0).y; }
        }

        private Vector2 EstimateSize(string source, float wrapWidth)
        {
            return Text.EstimateSize(source, m_isRichText, m_fontSize, m_fontSize * m_characterSpacing / 100f, m_fontSize * (1.2f + m_lineSpacing / 100f), wrapWidth);
        }
    }

    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public class TextMeshProUGUI : TMP_Text, ILayoutElement
    {
        protected override void Awake()
        {
            base.Awake();
            m_isAwake = true;
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual float minWidth { get { return 0; } }
        public virtual float flexibleWidth { get { return -1; } }
        public virtual float minHeight { get { return 0; } }
        public virtual float flexibleHeight { get { return -1; } }
        public virtual int layoutPriority { get { return 0; } }
    }
}
