// Stand-in for TMPro.TMP_Text, TextMeshProUGUI and TextMeshPro (TextMeshPro): keep text and settings, format SetText for real, estimate sizes, draw nothing.
using System.Globalization;
using System.Text;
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
        protected TMP_FontAsset m_fontAsset;
        [SerializeField]
        protected float m_fontSize = 36;
        [SerializeField]
        protected FontStyles m_fontStyle = FontStyles.Normal;
        [SerializeField]
        protected TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;
        [SerializeField]
        protected bool m_enableWordWrapping = true;
        [SerializeField]
        protected bool m_isRichText = true;
        [SerializeField]
        protected float m_characterSpacing = 0;
        [SerializeField]
        protected float m_lineSpacing = 0;
        [SerializeField]
        protected bool m_enableAutoSizing = false;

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

        public TMP_FontAsset font
        {
            get { return m_fontAsset; }
            set
            {
                if (m_fontAsset == value)
                {
                    return;
                }
                m_fontAsset = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set
            {
                if (m_fontSize == value)
                {
                    return;
                }
                m_fontSize = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public FontStyles fontStyle
        {
            get { return m_fontStyle; }
            set
            {
                m_fontStyle = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public TextAlignmentOptions alignment
        {
            get { return m_textAlignment; }
            set
            {
                m_textAlignment = value;
                SetVerticesDirty();
            }
        }

        public bool enableWordWrapping
        {
            get { return m_enableWordWrapping; }
            set
            {
                m_enableWordWrapping = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public bool richText
        {
            get { return m_isRichText; }
            set
            {
                m_isRichText = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public float characterSpacing
        {
            get { return m_characterSpacing; }
            set
            {
                m_characterSpacing = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public float lineSpacing
        {
            get { return m_lineSpacing; }
            set
            {
                m_lineSpacing = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public bool enableAutoSizing
        {
            get { return m_enableAutoSizing; }
            set
            {
                m_enableAutoSizing = value;
                SetVerticesDirty();
            }
        }

        public void SetText(string sourceText)
        {
            text = sourceText;
        }

        public void SetText(string sourceText, float arg0)
        {
            text = Format(sourceText, arg0);
        }

        public void SetText(string sourceText, float arg0, float arg1)
        {
            text = Format(sourceText, arg0, arg1);
        }

        public void SetText(string sourceText, float arg0, float arg1, float arg2)
        {
            text = Format(sourceText, arg0, arg1, arg2);
        }

        public void SetText(StringBuilder sourceText)
        {
            text = sourceText == null ? null : sourceText.ToString();
        }

        public void SetText(char[] sourceText)
        {
            text = sourceText == null ? null : new string(sourceText);
        }

        // TMP placeholders: {index}, {index:decimals} or {index:pattern} such as {0:00.00}.
        private static string Format(string sourceText, params float[] args)
        {
            if (sourceText == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(sourceText.Length + 16);
            for (int i = 0; i < sourceText.Length; i++)
            {
                char c = sourceText[i];
                int close = c == '{' ? sourceText.IndexOf('}', i) : -1;
                if (close > i)
                {
                    string inner = sourceText.Substring(i + 1, close - i - 1);
                    int colon = inner.IndexOf(':');
                    string format = colon >= 0 ? inner.Substring(colon + 1) : null;
                    int index;
                    if (int.TryParse(colon >= 0 ? inner.Substring(0, colon) : inner, out index) && index >= 0 && index < args.Length)
                    {
                        int decimals;
                        if (string.IsNullOrEmpty(format))
                        {
                            sb.Append(args[index].ToString(CultureInfo.InvariantCulture));
                        }
                        else if (int.TryParse(format, out decimals))
                        {
                            sb.Append(args[index].ToString("F" + decimals, CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            sb.Append(args[index].ToString(format, CultureInfo.InvariantCulture));
                        }
                        i = close;
                        continue;
                    }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
        }

        public virtual float preferredWidth
        {
            get { return EstimateSize(m_text, 0).x; }
        }

        public virtual float preferredHeight
        {
            get { return EstimateSize(m_text, m_enableWordWrapping && rectTransform != null ? rectTransform.rect.width : 0).y; }
        }

        public Vector2 GetPreferredValues()
        {
            return new Vector2(preferredWidth, preferredHeight);
        }

        public Vector2 GetPreferredValues(string text)
        {
            return new Vector2(EstimateSize(text, 0).x, EstimateSize(text, m_enableWordWrapping && rectTransform != null ? rectTransform.rect.width : 0).y);
        }

        public Vector2 GetPreferredValues(string text, float width, float height)
        {
            return EstimateSize(text, m_enableWordWrapping ? width : 0);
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

    [DisallowMultipleComponent]
    public class TextMeshPro : TMP_Text, ILayoutElement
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
