// Stand-in for TMPro.TMP_InputField (TextMeshPro): keeps and validates text, raises its events; no keyboard.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType
        {
            Standard,
            Autocorrected,
            IntegerNumber,
            DecimalNumber,
            Alphanumeric,
            Name,
            EmailAddress,
            Password,
            Pin,
            Custom
        }

        public enum InputType
        {
            Standard,
            AutoCorrect,
            Password
        }

        public enum CharacterValidation
        {
            None,
            Digit,
            Integer,
            Decimal,
            Alphanumeric,
            Name,
            Regex,
            EmailAddress,
            CustomValidator
        }

        public enum LineType
        {
            SingleLine,
            MultiLineSubmit,
            MultiLineNewline
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SelectionEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class TextSelectionEvent : UnityEvent<string, int, int>
        {
        }

        [SerializeField]
        protected RectTransform m_TextViewport;
        [SerializeField]
        protected TMP_Text m_TextComponent;
        [SerializeField]
        protected Graphic m_Placeholder;
        [SerializeField]
        private ContentType m_ContentType = ContentType.Standard;
        [SerializeField]
        private InputType m_InputType = InputType.Standard;
        [SerializeField]
        private char m_AsteriskChar = '*';
        [SerializeField]
        private LineType m_LineType = LineType.SingleLine;
        [SerializeField]
        private CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField]
        private int m_CharacterLimit = 0;
        [SerializeField]
        private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField]
        private SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField]
        private SelectionEvent m_OnSelect = new SelectionEvent();
        [SerializeField]
        private SelectionEvent m_OnDeselect = new SelectionEvent();
        [SerializeField]
        private TextSelectionEvent m_OnTextSelection = new TextSelectionEvent();
        [SerializeField]
        private TextSelectionEvent m_OnEndTextSelection = new TextSelectionEvent();
        [SerializeField]
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField]
        private OnValidateInput m_OnValidateInput;
        [SerializeField]
        protected string m_Text = string.Empty;
        [SerializeField]
        private bool m_ReadOnly = false;
        [SerializeField]
        private bool m_RichText = true;

        private bool m_AllowInput;

        public RectTransform textViewport { get { return m_TextViewport; } set { m_TextViewport = value; } }
        public TMP_Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; UpdateLabel(); } }
        public InputType inputType { get { return m_InputType; } set { m_InputType = value; UpdateLabel(); } }
        public char asteriskChar { get { return m_AsteriskChar; } set { m_AsteriskChar = value; UpdateLabel(); } }
        public LineType lineType { get { return m_LineType; } set { m_LineType = value; } }
        public CharacterValidation characterValidation { get { return m_CharacterValidation; } set { m_CharacterValidation = value; } }
        public bool readOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
        public bool richText { get { return m_RichText; } set { m_RichText = value; } }
        public bool multiLine { get { return m_LineType != LineType.SingleLine; } }
        public bool isFocused { get { return m_AllowInput; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public SubmitEvent onSubmit { get { return m_OnSubmit; } set { m_OnSubmit = value; } }
        public SelectionEvent onSelect { get { return m_OnSelect; } set { m_OnSelect = value; } }
        public SelectionEvent onDeselect { get { return m_OnDeselect; } set { m_OnDeselect = value; } }
        public TextSelectionEvent onTextSelection { get { return m_OnTextSelection; } set { m_OnTextSelection = value; } }
        public TextSelectionEvent onEndTextSelection { get { return m_OnEndTextSelection; } set { m_OnEndTextSelection = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public OnValidateInput onValidateInput { get { return m_OnValidateInput; } set { m_OnValidateInput = value; } }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit)
                {
                    SetText(m_Text.Substring(0, m_CharacterLimit), true);
                }
            }
        }

        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                EnforceContentType();
            }
        }

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        private void SetText(string value, bool sendCallback)
        {
            if (value == null)
            {
                value = "";
            }
            value = value.Replace("\0", string.Empty);
            if (m_LineType == LineType.SingleLine)
            {
                value = value.Replace("\n", "").Replace("\t", "");
            }
            string result = value;
            if (m_OnValidateInput != null || m_CharacterValidation != CharacterValidation.None)
            {
                result = "";
                foreach (char c in value)
                {
                    char ch = m_OnValidateInput != null ? m_OnValidateInput(result, result.Length, c) : Validate(result, result.Length, c);
                    if (ch != 0)
                    {
                        result += ch;
                    }
                }
            }
            if (m_CharacterLimit > 0 && result.Length > m_CharacterLimit)
            {
                result = result.Substring(0, m_CharacterLimit);
            }
            if (m_Text == result)
            {
                return;
            }
            m_Text = result;
            UpdateLabel();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        protected char Validate(string text, int pos, char ch)
        {
            bool digit = ch >= '0' && ch <= '9';
            bool letter = (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z');
            switch (m_CharacterValidation)
            {
                case CharacterValidation.Digit:
                    return digit ? ch : (char)0;
                case CharacterValidation.Integer:
                    return digit || (ch == '-' && pos == 0 && !text.Contains("-")) ? ch : (char)0;
                case CharacterValidation.Decimal:
                    return digit || (ch == '-' && pos == 0 && !text.Contains("-")) || (ch == '.' && !text.Contains(".")) ? ch : (char)0;
                case CharacterValidation.Alphanumeric:
                    return digit || letter ? ch : (char)0;
                case CharacterValidation.Name:
                    return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : (char)0;
                case CharacterValidation.EmailAddress:
                    return digit || letter || "!#$%&'*+-/=?^_`{|}~@.".IndexOf(ch) >= 0 ? ch : (char)0;
                default:
                    return ch;
            }
        }

        private void EnforceContentType()
        {
            switch (m_ContentType)
            {
                case ContentType.Standard: SetModes(m_LineType, InputType.Standard, CharacterValidation.None); break;
                case ContentType.Autocorrected: SetModes(m_LineType, InputType.AutoCorrect, CharacterValidation.None); break;
                case ContentType.IntegerNumber: SetModes(LineType.SingleLine, InputType.Standard, CharacterValidation.Integer); break;
                case ContentType.DecimalNumber: SetModes(LineType.SingleLine, InputType.Standard, CharacterValidation.Decimal); break;
                case ContentType.Alphanumeric: SetModes(LineType.SingleLine, InputType.Standard, CharacterValidation.Alphanumeric); break;
                case ContentType.Name: SetModes(LineType.SingleLine, InputType.Standard, CharacterValidation.Name); break;
                case ContentType.EmailAddress: SetModes(LineType.SingleLine, InputType.Standard, CharacterValidation.EmailAddress); break;
                case ContentType.Password: SetModes(LineType.SingleLine, InputType.Password, CharacterValidation.None); break;
                case ContentType.Pin: SetModes(LineType.SingleLine, InputType.Password, CharacterValidation.Digit); break;
            }
        }

        private void SetModes(LineType line, InputType input, CharacterValidation validation)
        {
            m_LineType = line;
            m_InputType = input;
            m_CharacterValidation = validation;
            UpdateLabel();
        }

        public void ForceLabelUpdate()
        {
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null)
            {
                m_TextComponent.text = m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            }
            if (m_Placeholder != null)
            {
                m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
            }
        }

        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            m_AllowInput = true;
        }

        public void DeactivateInputField(bool clearSelection = false)
        {
            if (!m_AllowInput)
            {
                return;
            }
            m_AllowInput = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            m_AllowInput = false;
            base.OnDisable();
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            m_OnSelect.Invoke(m_Text);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
            m_OnDeselect.Invoke(m_Text);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            ActivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            if (isFocused)
            {
                m_OnSubmit.Invoke(m_Text);
                DeactivateInputField();
            }
            else
            {
                ActivateInputField();
            }
        }
    }
}
