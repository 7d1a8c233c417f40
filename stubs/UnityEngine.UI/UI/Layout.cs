// Stand-in for the layout components of UnityEngine.UI (Unity UI package): keep their settings and report plain sizes; nothing rearranges children.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField]
        protected RectOffset m_Padding = new RectOffset();

        private readonly List<RectTransform> m_RectChildren = new List<RectTransform>();
        private Vector2 m_TotalMinSize = Vector2.zero;
        private Vector2 m_TotalPreferredSize = Vector2.zero;
        private Vector2 m_TotalFlexibleSize = Vector2.zero;

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; SetDirty(); } }

        protected RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        protected List<RectTransform> rectChildren
        {
            get { return m_RectChildren; }
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
            m_RectChildren.Clear();
            for (int i = 0; i < transform.childCount; i++)
            {
                RectTransform child = transform.GetChild(i) as RectTransform;
                if (child == null || !child.gameObject.activeInHierarchy)
                {
                    continue;
                }
                bool ignored = false;
                foreach (Component component in child.GetComponents<Component>())
                {
                    ILayoutIgnorer ignorer = component as ILayoutIgnorer;
                    Behaviour behaviour = component as Behaviour;
                    if (ignorer != null && ignorer.ignoreLayout && (behaviour == null || behaviour.isActiveAndEnabled))
                    {
                        ignored = true;
                    }
                }
                if (!ignored)
                {
                    m_RectChildren.Add(child);
                }
            }
        }

        public abstract void CalculateLayoutInputVertical();

        public virtual float minWidth { get { return GetTotalMinSize(0); } }
        public virtual float preferredWidth { get { return GetTotalPreferredSize(0); } }
        public virtual float flexibleWidth { get { return GetTotalFlexibleSize(0); } }
        public virtual float minHeight { get { return GetTotalMinSize(1); } }
        public virtual float preferredHeight { get { return GetTotalPreferredSize(1); } }
        public virtual float flexibleHeight { get { return GetTotalFlexibleSize(1); } }
        public virtual int layoutPriority { get { return 0; } }

        protected float GetTotalMinSize(int axis)
        {
            return axis == 0 ? m_TotalMinSize.x : m_TotalMinSize.y;
        }

        protected float GetTotalPreferredSize(int axis)
        {
            return axis == 0 ? m_TotalPreferredSize.x : m_TotalPreferredSize.y;
        }

        protected float GetTotalFlexibleSize(int axis)
        {
            return axis == 0 ? m_TotalFlexibleSize.x : m_TotalFlexibleSize.y;
        }

        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
        {
            if (axis == 0)
            {
                m_TotalMinSize.x = totalMin;
                m_TotalPreferredSize.x = totalPreferred;
                m_TotalFlexibleSize.x = totalFlexible;
            }
            else
            {
                m_TotalMinSize.y = totalMin;
                m_TotalPreferredSize.y = totalPreferred;
                m_TotalFlexibleSize.y = totalFlexible;
            }
        }

        /// <summary>
        /// Empty in this stub, so setters that call it schedule nothing; Unity marks the layout for
        /// rebuild while the component is active.
        /// </summary>
        protected void SetDirty()
        {
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        protected float m_Spacing = 0;
        [SerializeField]
        protected bool m_ChildControlWidth = true;
        [SerializeField]
        protected bool m_ChildControlHeight = true;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; SetDirty(); } }

        protected void CalcAlongAxis(int axis, bool isVertical)
        {
            float combinedPadding = axis == 0 ? padding.horizontal : padding.vertical;
            bool controlSize = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
            bool alongOtherAxis = isVertical ^ (axis == 1);
            float totalMin = combinedPadding;
            float totalPreferred = combinedPadding;
            float totalFlexible = 0;
            foreach (RectTransform child in rectChildren)
            {
                float min;
                float preferred;
                float flexible;
                if (controlSize)
                {
                    min = LayoutUtility.GetMinSize(child, axis);
                    preferred = LayoutUtility.GetPreferredSize(child, axis);
                    flexible = LayoutUtility.GetFlexibleSize(child, axis);
                }
                else
                {
                    // Unity reads the child's sizeDelta here rather than its rect, so the two
                    // differ for children with stretched anchors.
                    min = axis == 0 ? child.rect.width : child.rect.height;
                    preferred = min;
                    flexible = 0;
                }
                // Unity's group also has child force expand, on by default, which raises each
                // child's flexible size to at least 1 before summing; this stub has no such
                // setting.
                if (alongOtherAxis)
                {
                    totalMin = Mathf.Max(min + combinedPadding, totalMin);
                    totalPreferred = Mathf.Max(preferred + combinedPadding, totalPreferred);
                    totalFlexible = Mathf.Max(flexible, totalFlexible);
                }
                else
                {
                    totalMin += min + spacing;
                    totalPreferred += preferred + spacing;
                    totalFlexible += flexible;
                }
            }
            if (!alongOtherAxis && rectChildren.Count > 0)
            {
                totalMin -= spacing;
                totalPreferred -= spacing;
            }
            totalPreferred = Mathf.Max(totalMin, totalPreferred);
            SetLayoutInputForAxis(totalMin, totalPreferred, totalFlexible, axis);
        }
    }

    [AddComponentMenu("Layout/Horizontal Layout Group", 150)]
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, false);
        }

        public override void CalculateLayoutInputVertical()
        {
            CalcAlongAxis(1, false);
        }
    }

    [AddComponentMenu("Layout/Vertical Layout Group", 151)]
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, true);
        }

        public override void CalculateLayoutInputVertical()
        {
            CalcAlongAxis(1, true);
        }
    }

    [AddComponentMenu("Layout/Grid Layout Group", 152)]
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner
        {
        }

        public enum Axis
        {
        }

        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2
        }

        [SerializeField]
        protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField]
        protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField]
        protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField]
        protected int m_ConstraintCount = 2;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; SetDirty(); } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; SetDirty(); } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; SetDirty(); } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); SetDirty(); } }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            int count = rectChildren.Count;
            int minColumns;
            int preferredColumns;
            if (m_Constraint == Constraint.FixedColumnCount)
            {
                minColumns = preferredColumns = m_ConstraintCount;
            }
            else if (m_Constraint == Constraint.FixedRowCount)
            {
                minColumns = preferredColumns = Mathf.CeilToInt(count / (float)m_ConstraintCount - 0.001f);
            }
            else
            {
                minColumns = 1;
                preferredColumns = Mathf.CeilToInt(Mathf.Sqrt(count));
            }
            SetLayoutInputForAxis(
                padding.horizontal + (cellSize.x + spacing.x) * minColumns - spacing.x,
                padding.horizontal + (cellSize.x + spacing.x) * preferredColumns - spacing.x,
                -1, 0);
        }

        public override void CalculateLayoutInputVertical()
        {
            int count = rectChildren.Count;
            int minRows;
            if (m_Constraint == Constraint.FixedColumnCount)
            {
                minRows = Mathf.CeilToInt(count / (float)m_ConstraintCount - 0.001f);
            }
            else if (m_Constraint == Constraint.FixedRowCount)
            {
                minRows = m_ConstraintCount;
            }
            else
            {
                float width = rectTransform.rect.width;
                int cellCountX = Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
                minRows = Mathf.CeilToInt(count / (float)cellCountX);
            }
            float minSpace = padding.vertical + (cellSize.y + spacing.y) * minRows - spacing.y;
            SetLayoutInputForAxis(minSpace, minSpace, -1, 1);
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField]
        private bool m_IgnoreLayout = false;
        [SerializeField]
        private float m_MinWidth = -1;
        [SerializeField]
        private float m_MinHeight = -1;
        [SerializeField]
        private float m_PreferredWidth = -1;
        [SerializeField]
        private float m_PreferredHeight = -1;
        [SerializeField]
        private float m_FlexibleWidth = -1;
        [SerializeField]
        private float m_FlexibleHeight = -1;
        [SerializeField]
        private int m_LayoutPriority = 1;

        /// <summary>
        /// These setters only store the value; Unity's LayoutElement also marks the layout dirty
        /// when a value changes.
        /// </summary>
        public virtual bool ignoreLayout { get { return m_IgnoreLayout; } set { m_IgnoreLayout = value; } }
        public virtual float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
        public virtual float flexibleWidth { get { return m_FlexibleWidth; } set { m_FlexibleWidth = value; } }
        public virtual float flexibleHeight { get { return m_FlexibleHeight; } set { m_FlexibleHeight = value; } }
        public virtual int layoutPriority { get { return m_LayoutPriority; } set { m_LayoutPriority = value; } }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        [SerializeField]
        protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField]
        protected FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }

        private void HandleSelfFittingAlongAxis(int axis)
        {
            FitMode fitting = axis == 0 ? m_HorizontalFit : m_VerticalFit;
            RectTransform rect = transform as RectTransform;
            if (fitting == FitMode.Unconstrained || rect == null)
            {
                return;
            }
            float size = fitting == FitMode.MinSize ? LayoutUtility.GetMinSize(rect, axis) : LayoutUtility.GetPreferredSize(rect, axis);
            rect.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
        }

        /// <summary>
        /// Only the horizontal pass exists; Unity also has SetLayoutVertical, so the vertical fit
        /// mode is never applied in this stub.
        /// </summary>
        public virtual void SetLayoutHorizontal()
        {
            HandleSelfFittingAlongAxis(0);
        }
    }

    /// <summary>
    /// Empty in this stub; Unity's rebuilder queues and performs layout rebuilds.
    /// </summary>
    public class LayoutRebuilder
    {
    }

    public static class LayoutUtility
    {
        /// <summary>
        /// Not in Unity, whose getters read stored layout input as the rebuilder left it; here each
        /// size query first makes every layout element on the rect recompute, horizontal always and
        /// vertical too for axis 1.
        /// </summary>
        private static void CalculateInput(RectTransform rect, int axis)
        {
            foreach (Component component in rect.GetComponents<Component>())
            {
                ILayoutElement element = component as ILayoutElement;
                if (element == null)
                {
                    continue;
                }
                element.CalculateLayoutInputHorizontal();
                if (axis == 1)
                {
                    element.CalculateLayoutInputVertical();
                }
            }
        }

        public static float GetMinSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect);
        }

        public static float GetPreferredSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
        }

        public static float GetFlexibleSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetFlexibleWidth(rect) : GetFlexibleHeight(rect);
        }

        public static float GetMinWidth(RectTransform rect)
        {
            if (rect == null)
            {
                return 0;
            }
            CalculateInput(rect, 0);
            return GetLayoutProperty(rect, e => e.minWidth, 0);
        }

        public static float GetPreferredWidth(RectTransform rect)
        {
            if (rect == null)
            {
                return 0;
            }
            CalculateInput(rect, 0);
            return Mathf.Max(GetLayoutProperty(rect, e => e.minWidth, 0), GetLayoutProperty(rect, e => e.preferredWidth, 0));
        }

        public static float GetFlexibleWidth(RectTransform rect)
        {
            if (rect == null)
            {
                return 0;
            }
            CalculateInput(rect, 0);
            return GetLayoutProperty(rect, e => e.flexibleWidth, 0);
        }

        public static float GetMinHeight(RectTransform rect)
        {
            if (rect == null)
            {
                return 0;
            }
            CalculateInput(rect, 1);
            return GetLayoutProperty(rect, e => e.minHeight, 0);
        }

        public static float GetPreferredHeight(RectTransform rect)
        {
            if (rect == null)
            {
                return 0;
            }
            CalculateInput(rect, 1);
            return Mathf.Max(GetLayoutProperty(rect, e => e.minHeight, 0), GetLayoutProperty(rect, e => e.preferredHeight, 0));
        }

        public static float GetFlexibleHeight(RectTransform rect)
        {
            if (rect == null)
            {
                return 0;
            }
            CalculateInput(rect, 1);
            return GetLayoutProperty(rect, e => e.flexibleHeight, 0);
        }

        public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
        {
            ILayoutElement dummy;
            return GetLayoutProperty(rect, property, defaultValue, out dummy);
        }

        public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue, out ILayoutElement source)
        {
            source = null;
            // Unity also returns 0 when the rect's game object is inactive in the hierarchy; this
            // stub goes on to read its elements.
            if (rect == null)
            {
                return 0;
            }
            float result = defaultValue;
            int maxPriority = int.MinValue;
            foreach (Component component in rect.GetComponents<Component>())
            {
                ILayoutElement element = component as ILayoutElement;
                Behaviour behaviour = component as Behaviour;
                if (element == null || (behaviour != null && !behaviour.isActiveAndEnabled))
                {
                    continue;
                }
                int priority = element.layoutPriority;
                if (priority < maxPriority)
                {
                    continue;
                }
                float value = property(element);
                if (value < 0)
                {
                    continue;
                }
                if (priority > maxPriority)
                {
                    result = value;
                    maxPriority = priority;
                    source = element;
                }
                else if (value > result)
                {
                    result = value;
                    source = element;
                }
            }
            return result;
        }
    }
}
