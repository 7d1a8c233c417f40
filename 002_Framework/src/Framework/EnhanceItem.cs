/*
 * Base behaviour for one slot of an EnhanceScrollView. The view's Start writes the item's indices,
 * CenterOffSet and ScrollView. The view then calls UpdateScrollViewItems again and again to place
 * the item, and calls SetSelectState or SetUnSelectedState as the center changes. Subclasses hook
 * in through OnAwake, OnStart, SetItemDepth, SetUnSelectedState and SetItemCurve, which do little
 * or nothing here. OnClickEnhanceItem asks the view to center this item.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System;

namespace Framework
{
    /// <summary>
    /// a enhance view item for EnhanceScrollView
    /// ScrollView 子节点基类
    /// </summary>
    public class EnhanceItem : MonoBehaviour
    {
        /// <summary>
        /// current curve offset index in scroll view
        /// </summary>
        [NonSerialized]
        public int CurveOffSetIndex;

        /// <summary>
        /// item index in scroll view
        /// </summary>
        [NonSerialized]
        public int RealIndex;

        /// <summary>
        /// item center offset with curve
        /// </summary>
        [NonSerialized]
        public float CenterOffSet;

        //item transform
        protected Transform item_transform;

        /// <summary>
        /// Delegate type of SelectedCallBack; it takes no arguments and returns nothing.
        /// </summary>
        [Serializable]
        public delegate void VoidFunCall();

        //scroll view container
        [FormerlySerializedAs("mScrollView")]
        public EnhanceScrollView ScrollView;

        //selected call func
        [FormerlySerializedAs("selectedCallBack")]
        public VoidFunCall SelectedCallBack;

        //selected state
        public bool IsSelectedState;

        //是否回播动画状态
        private bool _is_un_selected_ani_state = false;

        #region MonoBehaviour funcs

        /// <summary>
        /// Awake this instance.
        /// </summary>
        void Awake()
        {
            // item_transform is cached before OnAwake runs, so subclasses can already use it
            // there; UpdateScrollViewItems also refreshes it on every call.
            item_transform = transform;
            OnAwake();
        }

        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {
            OnStart();
        }

        #endregion

        #region method

        /// <summary>
        /// Update the enhance view item data
        /// </summary>
        public virtual void UpdateScrollViewItems(float x_value, float depth_curve_value, int depth_factor, float item_count, float y_value, float scale_value)
        {
            item_transform = transform;

            // The vector starts at (1,1,1) and only x and y are overwritten, so the item's local z
            // is always set to 1.
            var update_pos = Vector3.one;
            var update_rotation = Vector3.one;
            float current_rotation = 0.0f;
            // In horizontal layout x_value is the scroll position along the row and y_value the
            // fixed cross offset; vertical layout swaps the two.
            if (ScrollView.ScrollMethod == EnhanceScrollView.EScrollMethod.Horizon)
            {
                update_pos.x = x_value;
                update_pos.y = y_value;
            }
            else
            {
                update_pos.x = y_value;

                // In vertical mode a selected item keeps its current local x, so only its y
                // follows the scroll.
                if (IsSelectedState)
                {
                    update_pos.x = item_transform.localPosition.x;
                }
                update_pos.y = x_value;
            }
            if (item_transform != null)
            {
                item_transform.localPosition = update_pos;
                // Depth is passed on after positioning; the base SetItemDepth does nothing, so any
                // depth ordering comes from subclasses.
                SetItemDepth(depth_curve_value, depth_factor, item_count);
                // update_rotation holds the scale: x and y take scale_value and z stays 1.
                update_rotation.x = update_rotation.y = scale_value;
                item_transform.localScale = update_rotation;
            }
        }

        protected virtual void OnClickEnhanceItem()
        {
            // Clicks are ignored while the view reports a drag in progress, and also when no
            // ScrollView has been assigned yet.
            if (ScrollView != null && !ScrollView.IsDragging)
            {
                ScrollView.SetHorizontalTargetItemIndex(this);
            }
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnAwake()
        {
            // Items start unselected; the view's Start also calls SetSelectState(false) on each
            // one.
            IsSelectedState = false;
        }

        protected virtual void SetItemDepth(float depth_curve_value, int depth_factor, float item_count)
        {
        }

        /// <summary>
        /// Sets the state of the select.
        /// </summary>
        public virtual void SetSelectState(bool is_center, bool is_ani = true)
        {
            IsSelectedState = is_center;
            // The callback fires every time the item is made the center, including repeats of the
            // same item, and never when it is deselected; is_ani is not used in the base class.
            if (is_center && SelectedCallBack != null)
            {
                SelectedCallBack();
            }
        }

        public virtual void SetUnSelectedState(bool is_un_select)
        {
        }

        public virtual void SetItemCurve(AnimationCurve curve, float duration)
        {
        }

        #endregion
    }
}
