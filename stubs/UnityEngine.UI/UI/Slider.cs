// Stand-in for UnityEngine.UI.Slider and Scrollbar (Unity UI package): values are clamped and raise onValueChanged.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public enum Direction
        {
            LeftToRight,
            RightToLeft,
            BottomToTop,
            TopToBottom
        }

        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private RectTransform m_FillRect;
        [SerializeField]
        private RectTransform m_HandleRect;
        [SerializeField]
        private Direction m_Direction = Direction.LeftToRight;
        [SerializeField]
        private float m_MinValue = 0;
        [SerializeField]
        private float m_MaxValue = 1;
        [SerializeField]
        private bool m_WholeNumbers = false;
        [SerializeField]
        protected float m_Value;
        [SerializeField]
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public RectTransform fillRect
        {
            get { return m_FillRect; }
            set
            {
                m_FillRect = value;
                UpdateVisuals();
            }
        }

        public RectTransform handleRect
        {
            get { return m_HandleRect; }
            set
            {
                m_HandleRect = value;
                UpdateVisuals();
            }
        }

        public Direction direction
        {
            get { return m_Direction; }
            set
            {
                m_Direction = value;
                UpdateVisuals();
            }
        }

        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                if (m_MinValue == value)
                {
                    return;
                }
                m_MinValue = value;
                Set(m_Value);
                UpdateVisuals();
            }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                if (m_MaxValue == value)
                {
                    return;
                }
                m_MaxValue = value;
                Set(m_Value);
                UpdateVisuals();
            }
        }

        public bool wholeNumbers
        {
            get { return m_WholeNumbers; }
            set
            {
                if (m_WholeNumbers == value)
                {
                    return;
                }
                m_WholeNumbers = value;
                Set(m_Value);
                UpdateVisuals();
            }
        }

        public virtual float value
        {
            get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; }
            set { Set(value); }
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        public float normalizedValue
        {
            get
            {
                if (Mathf.Approximately(minValue, maxValue))
                {
                    return 0;
                }
                return Mathf.InverseLerp(minValue, maxValue, value);
            }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        private float ClampValue(float input)
        {
            float newValue = Mathf.Clamp(input, minValue, maxValue);
            if (wholeNumbers)
            {
                newValue = Mathf.Round(newValue);
            }
            return newValue;
        }

        protected virtual void Set(float input, bool sendCallback = true)
        {
            float newValue = ClampValue(input);
            if (m_Value == newValue)
            {
                return;
            }
            m_Value = newValue;
            UpdateVisuals();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(newValue);
            }
        }

        private void UpdateVisuals()
        {
            if (m_FillRect == null)
            {
                return;
            }
            bool horizontal = m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft;
            bool reverse = m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom;
            Vector2 anchorMin = Vector2.zero;
            Vector2 anchorMax = Vector2.one;
            float v = normalizedValue;
            if (horizontal)
            {
                if (reverse)
                {
                    anchorMin.x = 1 - v;
                }
                else
                {
                    anchorMax.x = v;
                }
            }
            else
            {
                if (reverse)
                {
                    anchorMin.y = 1 - v;
                }
                else
                {
                    anchorMax.y = v;
                }
            }
            m_FillRect.anchorMin = anchorMin;
            m_FillRect.anchorMax = anchorMax;
        }
    }

    public class Scrollbar : Selectable
    {
        public enum Direction
        {
            LeftToRight,
            RightToLeft,
            BottomToTop,
            TopToBottom
        }

        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private RectTransform m_HandleRect;
        [SerializeField]
        private Direction m_Direction = Direction.LeftToRight;
        [SerializeField]
        private float m_Value;
        [SerializeField]
        private float m_Size = 0.2f;
        [SerializeField]
        private int m_NumberOfSteps = 0;
        [SerializeField]
        private ScrollEvent m_OnValueChanged = new ScrollEvent();

        public RectTransform handleRect
        {
            get { return m_HandleRect; }
            set { m_HandleRect = value; }
        }

        public Direction direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        public float value
        {
            get
            {
                float val = m_Value;
                if (m_NumberOfSteps > 1)
                {
                    val = Mathf.Round(val * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
                }
                return val;
            }
            set { Set(value); }
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        public float size
        {
            get { return m_Size; }
            set { m_Size = Mathf.Clamp01(value); }
        }

        public int numberOfSteps
        {
            get { return m_NumberOfSteps; }
            set
            {
                m_NumberOfSteps = value;
                Set(m_Value);
            }
        }

        public ScrollEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        private void Set(float input, bool sendCallback = true)
        {
            float currentValue = m_Value;
            m_Value = Mathf.Clamp01(input);
            if (currentValue == value)
            {
                return;
            }
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(value);
            }
        }
    }
}
