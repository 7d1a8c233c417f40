/*
 * Lays out the EnhanceItem children along one axis around a center slot and scrolls between them
 * by drag, by left/right buttons or by item clicks. Start gives each item a CenterOffSet spaced
 * 1/count apart and sets a clamp range. A single scroll value v then places each item at (v +
 * CenterOffSet) × total width and evaluates DepthCurve at the same sum. Update animates v while
 * EnableLerpTween is set. SetHorizontalTargetItemIndex, and the buttons that call it, refuse new
 * targets until the running tween ends. Drag moves shift v directly and re-pick the nearest item;
 * drag end tweens v so that this item sits exactly at the center.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Framework
{
    /// <summary>
    /// ListEnhanceItems must be filled before Start runs. Its order sets each item's
    /// CurveOffSetIndex, RealIndex and slot, and higher list indices get smaller offsets.
    /// </summary>
    public class EnhanceScrollView : MonoBehaviour
    {
        /// <summary>
        /// 横向排列或竖直排列
        /// </summary>
        public enum EScrollMethod
        {
            Horizon = 0,
            /// <summary>
            /// Vertical puts the scroll value on each item's y and YFixedPositionValue on its x.
            /// </summary>
            Vertical = 1,
        }

        /// <summary>
        /// The input type.
        /// </summary>
        public enum EInputSystemType
        {
            /// <summary>
            /// The ugui.
            /// world space canvas && NguiWorldCamera)
            /// </summary>
            NguiAndWorldInput = 0,

            /// <summary>
            /// Screen space overlay canvas， use a gaphic raycaster to monitor touch and mouse info
            /// image need raycast target
            /// </summary>
            UguiInput = 1,
        }

        //input type
        [FormerlySerializedAs("inputType")]
        public EInputSystemType InputType = EInputSystemType.NguiAndWorldInput;

        /// <summary>
        /// current curve
        /// </summary>
        [FormerlySerializedAs("scaleCurve")]
        public AnimationCurve ScaleCurve;

        /// <summary>
        /// position curve
        /// </summary>
        [FormerlySerializedAs("positionCurve")]
        public AnimationCurve PositionCurve;

        /// <summary>
        /// depth animation curve
        /// </summary>
        [FormerlySerializedAs("depthCurve")]
        public AnimationCurve DepthCurve = new AnimationCurve(new Keyframe(0f, 0f),
            new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));

        //current tween duration
        private float _current_duration;

        /// <summary>
        /// width of per item
        /// </summary>
        [FormerlySerializedAs("cellWidth")]
        public float CellWidth = 10.0f;

        public int _m_center_index;

        /// <summary>
        /// total width of scroll view
        /// </summary>
        public float _total_horizontal_width = 500.0f;

        /// <summary>
        /// current center item
        /// </summary>
        private EnhanceItem _current_center_item;

        /// <summary>
        /// previous center item
        /// </summary>
        private EnhanceItem _previous_center_item;

        /// <summary>
        /// y position for all items
        /// </summary>
        [FormerlySerializedAs("yFixedPositionValue")]
        public float YFixedPositionValue = 46f;

        /// <summary>
        /// lerp duration
        /// </summary>
        [FormerlySerializedAs("lerpDuration")]
        public float LerpDuration = 0.2f;

        /// <summary>
        /// is enable tween
        /// </summary>
        [FormerlySerializedAs("enableLerpTween")]
        public bool EnableLerpTween = true;

        //scroll method
        [FormerlySerializedAs("scrollMethod")]
        public EScrollMethod ScrollMethod = EScrollMethod.Horizon;

        /// <summary>
        /// the animation curve eval factor
        /// </summary>
        private const int _DEPTH_FACTOR = 5;

        //delta factor
        private bool _can_change_item = true;
        /// <summary>
        /// Spacing between neighbouring items in scroll units. Start sets it to 1/count rounded to
        /// four decimals, which is 0.2 for five items. It is also the step per item of distance in
        /// SetHorizontalTargetItemIndex and the cap on one drag move.
        /// </summary>
        private float _d_factor = 0.2f;
        /// <summary>
        /// Start value of the tween; after an instant jump or a drag move it equals the value shown
        /// on screen.
        /// </summary>
        private float _origin_horizontal_value = 0.1f;
        /// <summary>
        /// Current target scroll value v. Item x is (v + CenterOffSet) × _total_horizontal_width,
        /// so v = 0.5 − CenterOffSet puts that item at half the width.
        /// </summary>
        private float _current_horizontal_value = 0.5f;

        /// <summary>
        /// base offset node
        /// </summary>
        [FormerlySerializedAs("baseOffsetNode")]
        public Transform BaseOffsetNode;

        /// <summary>
        /// Awake falls back to UIManager.MainCameraScript when no camera is set; EnableDrag needs
        /// one in NguiAndWorldInput mode.
        /// </summary>
        [Tooltip("Camera for drag ray cast")]
        [FormerlySerializedAs("sourceCamera")]
        public Camera SourceCamera;

        //drag controller
        private EnhanceScrollViewDragController _drag_controller;

        /// <summary>
        /// Start reads this value. Outside [0, count), Start logs a warning and returns before it
        /// updates the sorted list, the width and the positions.
        /// </summary>
        public int StartCenterIndex { get; set; }

        /// <summary>
        /// Set on every drag move and cleared at drag end, in Awake and in OnDisable; EnhanceItem
        /// ignores clicks while it is set.
        /// </summary>
        public bool IsDragging { get; private set; }

        private float _begin_x_offset_percent = 0.5f;

	    /// <summary>
	    /// Called when a tween finishes, with the list index of the centered item, or −1 if that
	    /// item is not in the list.
	    /// </summary>
	    public Action<int> OnScrollToItem;

        /// <summary>
        /// item list
        /// </summary>
        [FormerlySerializedAs("listEnhanceItems")]
        public List<EnhanceItem> ListEnhanceItems;

        /// <summary>
        /// on change select state
        /// </summary>
        [FormerlySerializedAs("onChangeSelectState")]
        public Action OnChangeSelectState;

        #region method

        /// <summary>
        /// Enables the drag.
        /// </summary>
        public void EnableDrag(bool is_enabled)
        {
            // Enabling only acts in NguiAndWorldInput mode. The drag controller is added once,
            // reused after that, and given a ray mask built from the layer named UI. Enabling in
            // UguiInput mode does nothing here.
            if (is_enabled)
            {
                if (InputType == EInputSystemType.NguiAndWorldInput)
                {
                    if (SourceCamera == null)
                    {
                        Debug.LogError("## Source Camera for drag scroll view is null ##");
                        // Without a camera, the drag controller is left as it was.
                        return;
                    }

                    if (_drag_controller == null)
                    {
                        _drag_controller = gameObject.AddComponent<EnhanceScrollViewDragController>();
                    }

                    _drag_controller.enabled = true;
                    _drag_controller.SetTargetCameraAndMask(SourceCamera, 1 << LayerMask.NameToLayer("UI"));
                }
            }
            else
            {
                // Disabling only switches the controller off and keeps it, so a later
                // EnableDrag(true) reuses it.
                if (_drag_controller != null)
                    _drag_controller.enabled = false;
            }
        }

        #endregion

        #region MonoBehaviour functions

        /// <summary>
        /// Awake this instance.
        /// </summary>
        void Awake()
        {
            // The camera fallback happens before Start, because EnableDrag runs from Start and
            // needs a camera.
            if (SourceCamera == null)
            {
                SourceCamera = UIManager.MainCameraScript;
            }

            // A UDragEnhanceView on the view object itself is wired here whatever InputType is;
            // per-item drag handlers are wired in Start.
            UDragEnhanceView container = gameObject.GetComponent<UDragEnhanceView>();
            if (container != null)
            {
                container.SetScrollView(this);
            }

            // Clears IsDragging.
            _OnReset();
        }

        // Use this for initialization
        void Start()
        {
            // Start also serves Restart. It lifts the change lock and rebuilds all per-item data
            // from the list as it is now.
            _can_change_item = true;
            var count = ListEnhanceItems.Count;
            // Example: 5 items give 1/5 × 10000 = 2000, times 0.0001 = 0.2.
            _d_factor = Mathf.RoundToInt((1f / count) * 10000) * 0.0001f;
            // start is the middle position, (count − 1) / 2, so the offsets are spread evenly
            // around 0.
            var start = (count - 1) / 2.0f;

            var point_index = 0;
            _min_offset = float.MaxValue;
            _max_offset = float.MinValue;
            // Walking the list backwards gives the last item the most negative offset. With five
            // items, indices 4 down to 0 get −0.4, −0.2, 0, 0.2 and 0.4.
            for (var index = count - 1; index >= 0; --index)
            {
                // CurveOffSetIndex equals the list index; the left and right buttons step through
                // it.
                ListEnhanceItems[index].CurveOffSetIndex = index;
                var item_offset = _d_factor * (point_index - start);
                ListEnhanceItems[index].CenterOffSet = item_offset;
                // Each item is deselected and given this view as its ScrollView before anything is
                // positioned.
                ListEnhanceItems[index].SetSelectState(false, true);
                ListEnhanceItems[index].ScrollView = this;

                var go = ListEnhanceItems[index].gameObject;

                _min_offset = Mathf.Min(item_offset, _min_offset);
                _max_offset = Mathf.Max(item_offset, _max_offset);

                // Each item's drag forwarder is wired to match the input type: DragEnhanceView for
                // NguiAndWorldInput, UDragEnhanceView otherwise.
                if (InputType == EInputSystemType.NguiAndWorldInput)
                {
                    DragEnhanceView container = go.GetComponent<DragEnhanceView>();
                    if (container != null)
                    {
                        container.SetScrollView(this);
                    }
                }
                else
                {
                    UDragEnhanceView container = go.GetComponent<UDragEnhanceView>();
                    if (container != null)
                    {
                        container.SetScrollView(this);
                    }
                }

                ++point_index;
            }

            // The clamp range reaches a quarter spacing past the values that center the end items.
            // For five items, 0.1 and 0.9 center the ends, and −0.4 + 0.45 = 0.05 and 0.4 + 0.55 =
            // 0.95 are the bounds. In general the range is about 0.25/count to 1 − 0.25/count.
            _min_offset += _d_factor * (count - 0.5f) / 2;
            _max_offset += _d_factor * (count + 0.5f) / 2;

            if (StartCenterIndex < 0 || StartCenterIndex >= count)
            {
                Develop.LogWarningF("## startCenterIndex < 0 || startCenterIndex >= listEnhanceItems.Count  out of index ## {0}:{1}", StartCenterIndex, count);
                return;
            }

            // A copy of the current list order. _SortEnhanceItem numbers RealIndex from it, and
            // later Add or Insert calls do not change it until Restart.
            _list_sorted_items = new List<EnhanceItem>(ListEnhanceItems.ToArray());

            // Example: CellWidth 10 and five items give 50. One spacing (0.2) times 50 is 10, so
            // neighbours sit exactly one CellWidth apart.
            _total_horizontal_width = CellWidth * count;
            _current_center_item = ListEnhanceItems[StartCenterIndex];
            // Value that centers the start item, for example 0.5 − 0.4 = 0.1 for index 0 of five.
            _current_horizontal_value = 0.5f - _current_center_item.CenterOffSet;
            // Jumps without a tween, so the items are placed and the center is selected at once.
            _LerpTweenToTarget(0f, _current_horizontal_value, false);

            EnableDrag(true);

            // BaseOffsetNode is moved back by half the total width along the scroll axis, which is
            // the coordinate a centered item has.
            if (BaseOffsetNode != null)
            {
                // Any ScrollMethod value other than the two handled below keeps this vertical
                // default.
                Vector3 base_position = new Vector3(0, -_total_horizontal_width/2, 0);

                if (ScrollMethod == EScrollMethod.Vertical)
                {
                    base_position = new Vector3(0, -_total_horizontal_width / 2, 0);
                }
                else if (ScrollMethod == EScrollMethod.Horizon)
                {
                    base_position = new Vector3(-_total_horizontal_width / 2, 0, 0);
                }

                BaseOffsetNode.localPosition = base_position;
            }
        }

        //lerp tween
        private void _LerpTweenToTarget(float origin_value, float target_value, bool need_tween = false)
        {
            if (!need_tween)
            {
                // The instant path numbers RealIndex, places the items at the target, lifts the
                // change lock and applies selection states without animation.
                _SortEnhanceItem();
                _current_horizontal_value = target_value;
                _origin_horizontal_value = UpdateEnhanceScrollView(target_value);
                _can_change_item = true;
                _OnTweenOver(false);
            }
            else
            {
                // The tween path only stores the two ends and resets the timer; Update then runs
                // _TweenViewToTarget each frame.
                _origin_horizontal_value = origin_value;
                _current_horizontal_value = target_value;
                _current_duration = 0f;
            }

            // The instant path clears this flag, which also stops any tween that is running.
            EnableLerpTween = need_tween;
        }

        //disable lerp tween
        public void DisableLerpTween()
        {
            EnableLerpTween = false;
        }

        /// <summary>
        /// Places every item for scroll value v and returns v unchanged; callers store the result
        /// as the next tween origin. DepthCurve is read at v + CenterOffSet, which is 0.5 for the
        /// centered item, the peak of the default curve.
        /// </summary>
        public float UpdateEnhanceScrollView(float value)
        {
            for (int index = 0; index < ListEnhanceItems.Count; ++index)
            {
                EnhanceItem item = ListEnhanceItems[index];
                var x_pos = _GetXPosValue(value, item.CenterOffSet);
                var scale_rate = _GetScaleValue(value, item.CenterOffSet);
                var depth_eval_rate = DepthCurve.Evaluate(value + item.CenterOffSet);
                // _DEPTH_FACTOR and the item count are passed through to the item unchanged.
                item.UpdateScrollViewItems(x_pos, depth_eval_rate, _DEPTH_FACTOR, ListEnhanceItems.Count, YFixedPositionValue, scale_rate);
            }

            return value;
        }

        //update for tween position
        void Update()
        {
            if (EnableLerpTween)
            {
                _TweenViewToTarget();
            }
        }

        //tween view
        private void _TweenViewToTarget()
        {
            // The elapsed time is clamped to LerpDuration, so the last frame lands exactly on the
            // target.
            _current_duration += Time.deltaTime;
            if (_current_duration > LerpDuration)
                _current_duration = LerpDuration;

            // Example: with LerpDuration 0.4, after 0.1 s the factor is 0.25 and v is a quarter of
            // the way from origin to target.
            var factor = _current_duration / LerpDuration;
            var new_pos = Mathf.Lerp(_origin_horizontal_value,
                _current_horizontal_value, factor);

            UpdateEnhanceScrollView(new_pos);
            // When the tween completes it lifts the change lock, stops Update from tweening and
            // applies the animated selection.
            if (_current_duration >= LerpDuration)
            {
                _can_change_item = true;
                EnableLerpTween = false;
                _OnTweenOver(true);
                int index = -1;
                // The index is looked up in the list because items carry no list position of their
                // own apart from CurveOffSetIndex.
                index = ListEnhanceItems.IndexOf(_current_center_item);
                if(OnScrollToItem != null)
                {
                    OnScrollToItem(index);
                }
            }
        }

        //tween view
        private void _OnTweenOver(bool with_animation = false)
        {
            // With animation, only the previous center gets SetUnSelectedState(true); the other
            // items are left alone.
            if (with_animation)
            {
                if (_previous_center_item != null)
                {
                    _previous_center_item.SetUnSelectedState(true);
                }
            }
            else
            {
                // Without animation, every item except the center is set to unselected before the
                // center is selected.
                for (int index = 0; index < ListEnhanceItems.Count; ++index)
                {
                    if (ListEnhanceItems[index] != _current_center_item)
                    {
                        ListEnhanceItems[index].SetSelectState(false, true);
                    }
                }
            }

            // The center is selected in both paths, so its SelectedCallBack runs every time this
            // method is called.
            if (_current_center_item != null)
            {
                _current_center_item.SetSelectState(true, with_animation);
            }
        }

        //get scale value from slider
        private float _GetScaleValue(float slider_value, float added)
        {
            // Returns 1 whatever the inputs are, so every item gets scale (1,1,1).
            return 1;
        }

        //get x position from slider
        private float _GetXPosValue(float slider_value, float added)
        {
            // Example: width 50 and v 0.3. Offset 0.2 gives x = 25, the center; offset 0 gives 15,
            // one CellWidth to the left.
            float real_value = (slider_value + added) * _total_horizontal_width;

            return real_value;
        }

        /// <summary>
        /// Gets the move curve factor count.
        /// </summary>
        /// <returns>The move curve factor count.</returns>
        private int _GetMoveCurveFactorCount(EnhanceItem pre_center_item, EnhanceItem new_center_item)
        {
            // RealIndex is refreshed first. Because the sorted list keeps list order, the result
            // is the distance between the two list indices: index 1 to index 3 gives 2. If either
            // item is null, the result is 0.
            _SortEnhanceItem();

            int count = 0;
            if (new_center_item != null && pre_center_item != null)
            {
                count = Mathf.Abs(new_center_item.RealIndex) - Mathf.Abs(pre_center_item.RealIndex);
            }

            return Mathf.Abs(count);
        }

        /// <summary>
        /// Comparison usable with List.Sort to order items by local x; SortPositionY does the same
        /// by local y.
        /// </summary>
        public static int SortPosition(EnhanceItem a, EnhanceItem b)
        {
            Vector3 vec_a = a.transform.localPosition;
            return vec_a.x.CompareTo(b.transform.localPosition.x);
        }

        public static int SortPositionY(EnhanceItem a, EnhanceItem b)
        {
            Vector3 vec_a = a.transform.localPosition;
            return vec_a.y.CompareTo(b.transform.localPosition.y);
        }

        //sorted array
        private void _SortEnhanceItem()
        {
            // Only writes each item's position in _list_sorted_items into RealIndex; the list
            // itself is not reordered.
            for (int index = _list_sorted_items.Count - 1; index >= 0; --index)
            {
                _list_sorted_items[index].RealIndex = index;
            }
        }

        private List<EnhanceItem> _list_sorted_items = new List<EnhanceItem>();

        /// <summary>
        /// set target item by index
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="is_tween">If set to <c>true</c> is tween.</param>
        public void SetHorizontalTargetItemByIndex(int index, bool is_tween = true)
        {
            // index is a list index and is not range-checked here.
            SetHorizontalTargetItemIndex(ListEnhanceItems[index], is_tween);
        }

        /// <summary>
        /// Sets the horizontal target item index.
        /// </summary>
        /// <param name="select_item">Select item.</param>
        public void SetHorizontalTargetItemIndex(EnhanceItem select_item, bool is_tween = true)
        {
            // Refused while a tween is running, including the tween that follows a drag end.
            if (!_can_change_item)
            {
                return;
            }

            //if target index is already selected
            if (_current_center_item == select_item)
            {
                // Choosing the current center again moves nothing: the previous center replays its
                // unselect and the center is selected again.
                _OnTweenOver(true);
                return;
            }

            // The lock holds until the tween ends; with is_tween false, _LerpTweenToTarget lifts
            // it at once.
            _can_change_item = false;
            _previous_center_item = _current_center_item;
            _current_center_item = select_item;

            var center_pos = 0.5f * _total_horizontal_width;
            bool is_left = false;

            // is_left is set when the target lies past half the width along the scroll axis. v
            // then decreases, and since x = (v + offset) × width, that pulls the target back to
            // the center.
            if (ScrollMethod == EScrollMethod.Horizon)
            {
                if (select_item.transform.localPosition.x > center_pos)
                {
                    is_left = true;
                }
            }
            else
            {
                if (select_item.transform.localPosition.y > center_pos)
                {
                    is_left = true;
                }
            }

            int count = _GetMoveCurveFactorCount(_previous_center_item, select_item);
            float delta_offset = 0f;

            // The duration is 0.2 s per item of distance. It overwrites LerpDuration, and later
            // drag-end tweens reuse the new value.
            LerpDuration = 0.2f * count;

            //base x offset position
            if (is_left)
            {
                delta_offset = -_d_factor * count;
            }
            else
            {
                delta_offset = +_d_factor * count;
            }

            // Example, five items: moving the center from index 1 (v 0.3) to index 3 (offset
            // −0.2). The target is below the center, so v goes to 0.3 + 0.4 = 0.7, which equals
            // 0.5 − (−0.2).
            float origin_value = _current_horizontal_value;
            _LerpTweenToTarget(origin_value, _current_horizontal_value + delta_offset,is_tween);
        }

        /// <summary>
        /// ### 一级党务入口提供 ###
        /// Buttons the right click.
        /// </summary>
        public void OnButtonRightClick()
        {
            if (!_can_change_item)
            {
                return;
            }

            // Steps to the next list index and wraps from the last to 0. _current_center_item must
            // already be set, which Start does.
            int target_index = _current_center_item.CurveOffSetIndex + 1;
            if (target_index > ListEnhanceItems.Count - 1)
            {
                target_index = 0;
            }

            SetHorizontalTargetItemIndex(ListEnhanceItems[target_index]);
        }

        /// <summary>
        /// ### 一级党务入口提供 ###
        /// Buttons the left click.
        /// </summary>
        public void OnButtonLeftClick()
        {
            if (!_can_change_item)
            {
                return;
            }

            // Steps to the previous list index and wraps from 0 to the last.
            int target_index = _current_center_item.CurveOffSetIndex - 1;
            if (target_index < 0)
            {
                target_index = ListEnhanceItems.Count - 1;
            }

            SetHorizontalTargetItemIndex(ListEnhanceItems[target_index]);
        }

        /// <summary>
        /// backup
        /// Called when [drag enhance view move].
        /// </summary>
        /// <param name="delta">Delta.</param>
        public void OnDragEnhanceViewMove(Vector2 delta)
        {
            float move_value = 0f;
            // Only the drag component along the scroll axis is used.
            if (ScrollMethod == EScrollMethod.Horizon)
            {
                move_value = delta.x;
            }
            else
            {
                move_value = delta.y;
            }

            float new_value = 0f;
            if (Mathf.Abs(move_value) > 0)
            {
                // Example: a delta of 300 with Factor 0.001 gives 0.3, capped to 0.2 for five
                // items. Mathf.Min caps only positive steps.
                new_value = move_value * Factor;
                new_value = Mathf.Min(new_value, _d_factor);

                _current_horizontal_value += new_value;
                // v stays inside Start's range, so a drag cannot pull either end item more than a
                // quarter spacing past the center.
                if (_current_horizontal_value < _min_offset)
                {
                    _current_horizontal_value = _min_offset;
                }
                if (_current_horizontal_value > _max_offset)
                {
                    _current_horizontal_value = _max_offset;
                }
                // The center is picked again on every move, so OnChangeSelectState fires as soon
                // as another item becomes the nearest.
                _FindNearest();

                _SortEnhanceItem();
                // Redraws at once and cancels any running tween; the change lock is not touched
                // here.
                _origin_horizontal_value = UpdateEnhanceScrollView(_current_horizontal_value);
                // Runs on every move: the previous center gets SetUnSelectedState(true) and the
                // current center SetSelectState(true).
                _OnTweenOver(true);
                EnableLerpTween = false;
            }

            IsDragging = true;
        }

        /// <summary>
        /// Scroll units per unit of drag delta.
        /// </summary>
        public float Factor = 0.001f;

        /// <summary>
        /// Picks the item whose centering value, 0.5 − CenterOffSet, is closest to v; on a tie the
        /// lower list index wins. It only updates the center fields and fires OnChangeSelectState;
        /// it moves nothing.
        /// </summary>
        private void _FindNearest()
        {
            var center_index = 0;
            var slider_value = _current_horizontal_value - (int)_current_horizontal_value;
            var min_value = float.MaxValue;
            var change_start = 0.5f * (_current_horizontal_value < 0 ? -1 : 1);

            for (var index = 0; index < ListEnhanceItems.Count; ++index)
            {
                var tmp_off_set = Mathf.Abs(0.5f - ListEnhanceItems[index].CenterOffSet - _current_horizontal_value);
                if (tmp_off_set < min_value)
                {
                    center_index = index;
                    min_value = tmp_off_set;
                }
            }

            if (_current_center_item != ListEnhanceItems[center_index])
            {
                _previous_center_item = _current_center_item;
                _current_center_item = ListEnhanceItems[center_index];
                if (OnChangeSelectState != null)
                {
                    OnChangeSelectState();
                }
            }
        }
        /// <summary>
        /// Raises the drag enhance view end event.
        /// </summary>
        public void OnDragEnhanceViewEnd()
        {
            // Runs the same nearest search as _FindNearest, then tweens v to the value that
            // exactly centers the item it found.
            int center_index = 0;
            var slider_value = _current_horizontal_value - (int)_current_horizontal_value;
            var min_value = float.MaxValue;
            var change_start = 0.5f * (_current_horizontal_value < 0 ? -1 : 1);

            for (var index = 0; index < ListEnhanceItems.Count; ++index)
            {
                var tmp_off_set = Mathf.Abs(0.5f - ListEnhanceItems[index].CenterOffSet - _current_horizontal_value);
                if (tmp_off_set < min_value)
                {
                    center_index = index;
                    min_value = tmp_off_set;
                }
            }

            _origin_horizontal_value = _current_horizontal_value;
            // Only an empty list reaches this branch: center_index stays 0 and the method logs an
            // error and returns.
            if (center_index >= ListEnhanceItems.Count || center_index < 0)
            {
                Develop.LogErrorF("Enhance scroll error index :{0}, count :{1}", center_index, ListEnhanceItems.Count);
                return;

            }
            // While v lies in [0, 1), as the drag clamp keeps it, (int)v is 0 and change_start is
            // 0.5, so new_offset is 0.5 − CenterOffSet. Example, five items, v 0.62: offset −0.2
            // is 0.08 away and offset 0 is 0.12 away, so the target is 0.7.
            var new_offset = (int)_current_horizontal_value + (change_start - ListEnhanceItems[center_index].CenterOffSet);

            if (_current_center_item != ListEnhanceItems[center_index])
            {
                _previous_center_item = _current_center_item;
                _current_center_item = ListEnhanceItems[center_index];
                if (OnChangeSelectState != null)
                {
                    OnChangeSelectState();
                }
            }

            // The target is clamped to the same range as drag moves.
            if (new_offset < _min_offset)
            {
                new_offset = _min_offset;
            }
            if (new_offset > _max_offset)
            {
                new_offset = _max_offset;
            }

            _LerpTweenToTarget(_origin_horizontal_value, new_offset, true);
            // Locks selection changes until the tween finishes; the tween uses whatever
            // LerpDuration is at that moment.
            _can_change_item = false;

            IsDragging = false;
        }

        private IEnumerator _DragOverAnimation()
        {
            yield return null;
        }

        private void _OnReset()
        {
            IsDragging = false;
        }

        /// <summary>
        /// Disabling clears IsDragging, so a drag cut off by deactivation does not keep item clicks
        /// blocked.
        /// </summary>
        private void OnDisable()
        {
            _OnReset();
        }

        #endregion

        /// <summary>
        /// Runs Start again on the current list, for example after Add or Insert. It rebuilds
        /// offsets, range and the sorted copy and jumps back to StartCenterIndex.
        /// </summary>
        public void Restart()
        {
            this.Start();
        }

        /// <summary>
        /// Only appends the item; it gets no offset, indices or ScrollView until Restart.
        /// </summary>
        public void Add(EnhanceItem item)
        {
            this.ListEnhanceItems.Add(item);
        }

        /// <summary>
        /// Only inserts the item; indices and offsets of all items stay as they were until Restart.
        /// </summary>
        public void Insert(int index, EnhanceItem item)
        {
            this.ListEnhanceItems.Insert(index, item);
        }

        public int GetElementCount()
        {
            return ListEnhanceItems.Count;
        }

        /// <summary>
        /// Bounds for v used by drag moves and drag end, set by Start.
        /// </summary>
        private float _min_offset;
        private float _max_offset;
    }
}
