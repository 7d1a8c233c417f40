// Stand-in for UnityEngine.UI.Selectable and ColorBlock (Unity UI package): keeps interactable and selection state; tints through Graphic.CrossFadeColor.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color pressedColor;
        public Color selectedColor;
        public Color disabledColor;
        public float colorMultiplier;
        public float fadeDuration;

        public static ColorBlock defaultColorBlock
        {
            get
            {
                ColorBlock c = new ColorBlock();
                c.normalColor = new Color32(255, 255, 255, 255);
                c.pressedColor = new Color32(200, 200, 200, 255);
                c.selectedColor = new Color32(245, 245, 245, 255);
                c.disabledColor = new Color32(200, 200, 200, 128);
                c.colorMultiplier = 1.0f;
                c.fadeDuration = 0.1f;
                return c;
            }
        }
    }

    [DisallowMultipleComponent]
    public class Selectable : UIBehaviour, IPointerDownHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition
        {
            None,
            ColorTint
        }

        protected enum SelectionState
        {
            Normal,
            Highlighted,
            Pressed,
            Selected,
            Disabled
        }

        [SerializeField]
        private Transition m_Transition = Transition.ColorTint;
        [SerializeField]
        private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField]
        private bool m_Interactable = true;
        [SerializeField]
        private Graphic m_TargetGraphic;

        private bool isPointerDown;
        private bool hasSelection;

        public Graphic targetGraphic
        {
            get { return m_TargetGraphic; }
            set
            {
                m_TargetGraphic = value;
                OnSetProperty();
            }
        }

        /// <summary>
        /// Unity also returns false when an enclosing CanvasGroup disallows interaction; this stub
        /// checks only m_Interactable.
        /// </summary>
        public virtual bool IsInteractable()
        {
            return m_Interactable;
        }

        protected SelectionState currentSelectionState
        {
            // This stub never yields Highlighted, because it handles no pointer enter or exit. It
            // also has no pointer-up handler, so Pressed lasts until the component is disabled or
            // re-enabled, whereas Unity clears it on pointer up.
            get
            {
                if (!IsInteractable())
                {
                    return SelectionState.Disabled;
                }
                if (isPointerDown)
                {
                    return SelectionState.Pressed;
                }
                if (hasSelection)
                {
                    return SelectionState.Selected;
                }
                return SelectionState.Normal;
            }
        }

        protected override void Awake()
        {
            if (m_TargetGraphic == null)
            {
                m_TargetGraphic = GetComponent<Graphic>();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
            {
                hasSelection = true;
            }
            isPointerDown = false;
            DoStateTransition(currentSelectionState, true);
        }

        protected override void OnDisable()
        {
            isPointerDown = false;
            hasSelection = false;
            base.OnDisable();
        }

        private void OnSetProperty()
        {
            DoStateTransition(currentSelectionState, true);
        }

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            // Only ColorTint does anything here. Unity's Transition also offers SpriteSwap and
            // Animation, which this stub lacks.
            if (!gameObject.activeInHierarchy || m_Transition != Transition.ColorTint || m_TargetGraphic == null)
            {
                return;
            }
            Color tint;
            switch (state)
            {
                case SelectionState.Pressed: tint = m_Colors.pressedColor; break;
                case SelectionState.Selected: tint = m_Colors.selectedColor; break;
                case SelectionState.Disabled: tint = m_Colors.disabledColor; break;
                default: tint = m_Colors.normalColor; break;
            }
            m_TargetGraphic.CrossFadeColor(tint * m_Colors.colorMultiplier, instant ? 0f : m_Colors.fadeDuration, true, true);
        }

        private void EvaluateAndTransitionToSelectionState()
        {
            if (!IsActive() || !IsInteractable())
            {
                return;
            }
            DoStateTransition(currentSelectionState, false);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            if (IsInteractable() && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }
            isPointerDown = true;
            EvaluateAndTransitionToSelectionState();
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            hasSelection = true;
            EvaluateAndTransitionToSelectionState();
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            hasSelection = false;
            EvaluateAndTransitionToSelectionState();
        }
    }
}
