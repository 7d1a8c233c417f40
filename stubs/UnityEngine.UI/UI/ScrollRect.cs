// Stand-in for UnityEngine.UI.ScrollRect (Unity UI package): normalizedPosition moves the content for real; no inertia or elastic motion.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [SelectionBase]
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic,
            Clamped
        }

        public enum ScrollbarVisibility
        {
            Permanent,
            AutoHide,
            AutoHideAndExpandViewport
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField]
        private RectTransform m_Content;
        [SerializeField]
        private bool m_Horizontal = true;
        [SerializeField]
        private bool m_Vertical = true;
        [SerializeField]
        private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField]
        private float m_Elasticity = 0.1f;
        [SerializeField]
        private bool m_Inertia = true;
        [SerializeField]
        private float m_DecelerationRate = 0.135f;
        [SerializeField]
        private float m_ScrollSensitivity = 1.0f;
        [SerializeField]
        private RectTransform m_Viewport;
        [SerializeField]
        private Scrollbar m_HorizontalScrollbar;
        [SerializeField]
        private Scrollbar m_VerticalScrollbar;
        [SerializeField]
        private ScrollbarVisibility m_HorizontalScrollbarVisibility;
        [SerializeField]
        private ScrollbarVisibility m_VerticalScrollbarVisibility;
        [SerializeField]
        private float m_HorizontalScrollbarSpacing;
        [SerializeField]
        private float m_VerticalScrollbarSpacing;
        [SerializeField]
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 m_Velocity;
        private bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public ScrollbarVisibility horizontalScrollbarVisibility { get { return m_HorizontalScrollbarVisibility; } set { m_HorizontalScrollbarVisibility = value; } }
        public ScrollbarVisibility verticalScrollbarVisibility { get { return m_VerticalScrollbarVisibility; } set { m_VerticalScrollbarVisibility = value; } }
        public float horizontalScrollbarSpacing { get { return m_HorizontalScrollbarSpacing; } set { m_HorizontalScrollbarSpacing = value; } }
        public float verticalScrollbarSpacing { get { return m_VerticalScrollbarSpacing; } set { m_VerticalScrollbarSpacing = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        public Scrollbar horizontalScrollbar
        {
            get { return m_HorizontalScrollbar; }
            set
            {
                if (m_HorizontalScrollbar != null)
                {
                    m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
                }
                m_HorizontalScrollbar = value;
                if (m_HorizontalScrollbar != null)
                {
                    m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
                }
            }
        }

        public Scrollbar verticalScrollbar
        {
            get { return m_VerticalScrollbar; }
            set
            {
                if (m_VerticalScrollbar != null)
                {
                    m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
                }
                m_VerticalScrollbar = value;
                if (m_VerticalScrollbar != null)
                {
                    m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
                }
            }
        }

        protected RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : transform as RectTransform; }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        private void SetHorizontalNormalizedPosition(float value)
        {
            SetNormalizedPosition(value, 0);
        }

        private void SetVerticalNormalizedPosition(float value)
        {
            SetNormalizedPosition(value, 1);
        }

        private static float Axis(Vector2 v, int axis)
        {
            return axis == 0 ? v.x : v.y;
        }

        // Content rect and view rect, both in the view's local space (content assumed unrotated and unscaled).
        private bool GetRects(out Rect view, out Rect contentRect)
        {
            view = viewRect.rect;
            contentRect = view;
            if (m_Content == null)
            {
                return false;
            }
            Vector3 offset = Vector3.zero;
            for (Transform t = m_Content; t != null && t != viewRect; t = t.parent)
            {
                offset += t.localPosition;
            }
            Rect r = m_Content.rect;
            contentRect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
            return true;
        }

        private float GetNormalizedPosition(int axis)
        {
            Rect view;
            Rect contentRect;
            GetRects(out view, out contentRect);
            float viewMin = Axis(view.min, axis);
            float contentMin = Axis(contentRect.min, axis);
            float hidden = Axis(contentRect.size, axis) - Axis(view.size, axis);
            if (hidden <= 0 || Mathf.Approximately(hidden, 0))
            {
                return viewMin > contentMin ? 1 : 0;
            }
            return (viewMin - contentMin) / hidden;
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            Rect view;
            Rect contentRect;
            if (!GetRects(out view, out contentRect))
            {
                return;
            }
            float hidden = Axis(contentRect.size, axis) - Axis(view.size, axis);
            float newContentMin = Axis(view.min, axis) - value * hidden;
            MoveContent(axis == 0 ? new Vector2(newContentMin - contentRect.xMin, 0) : new Vector2(0, newContentMin - contentRect.yMin));
        }

        private void MoveContent(Vector2 delta)
        {
            if (Mathf.Abs(delta.x) <= 0.01f && Mathf.Abs(delta.y) <= 0.01f)
            {
                return;
            }
            Vector3 position = m_Content.localPosition;
            position.x += delta.x;
            position.y += delta.y;
            m_Content.localPosition = position;
            Vector2 normalized = normalizedPosition;
            if (m_HorizontalScrollbar != null)
            {
                m_HorizontalScrollbar.SetValueWithoutNotify(normalized.x);
            }
            if (m_VerticalScrollbar != null)
            {
                m_VerticalScrollbar.SetValueWithoutNotify(normalized.y);
            }
            m_OnValueChanged.Invoke(normalized);
        }

        private void ScrollBy(Vector2 delta)
        {
            if (m_Content == null)
            {
                return;
            }
            if (!m_Horizontal)
            {
                delta.x = 0;
            }
            if (!m_Vertical)
            {
                delta.y = 0;
            }
            if (m_MovementType != MovementType.Unrestricted)
            {
                Rect view;
                Rect contentRect;
                GetRects(out view, out contentRect);
                delta.x = ClampDelta(delta.x, view.xMin, view.xMax, contentRect.xMin, contentRect.xMax);
                delta.y = ClampDelta(delta.y, view.yMin, view.yMax, contentRect.yMin, contentRect.yMax);
            }
            MoveContent(delta);
        }

        private static float ClampDelta(float delta, float viewMin, float viewMax, float contentMin, float contentMax)
        {
            float hidden = (contentMax - contentMin) - (viewMax - viewMin);
            if (hidden <= 0)
            {
                return 0;
            }
            float newMin = Mathf.Clamp(contentMin + delta, viewMin - hidden, viewMin);
            return newMin - contentMin;
        }

        public virtual void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            ScrollBy(eventData.delta);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            m_Dragging = false;
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive())
            {
                return;
            }
            Vector2 delta = data.scrollDelta;
            delta.y *= -1;
            ScrollBy(delta * m_ScrollSensitivity);
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }
    }
}
