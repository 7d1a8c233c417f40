/*
 * Moves a camera along a path by scrubbing a single clip of an Animation component instead of
 * playing it, so the clip time acts as the camera position. Drag callbacks from the
 * TouchInputController only set target_drag_time. Each frame, Update calls UpdatePosition, which
 * eases the sampled time toward that target while dragging. After release it slides on with
 * momentum and then settles back inside an ElasticTime margin from the clip ends.
 * current_slide_time keeps the last sampled time so OnEnable can restore the pose, and static
 * events tell listeners when a drag starts, when the pose changes and when a slide ends.
 */
using UnityEngine;
using SyvoTra;
using System.Collections.Generic;
using UnityEngine.EventSystems;
namespace Framework
{
    [RequireComponent(typeof(TouchInputController))]
    [RequireComponent(typeof(Camera))]
    public class CameraOrbit : MonoBehaviour
    {
        public Camera OrbitCamera;
        /// <summary>
        /// Holds the clip named by slide_animation_name; Awake looks up its state, so this must be
        /// assigned before Awake runs.
        /// </summary>
        public Animation camera_animation;
        /// <summary>
        /// When true, the pose eases toward the drag target at CameraFollowFactor; when false, it
        /// jumps straight to the target.
        /// </summary>
        public bool IsSmothingEnable;
        private TouchInputController _touch_input_controller;
        /// <summary>
        /// Screen position where the current drag began; drag offsets are measured from here, not
        /// from the start position passed to the update callback.
        /// </summary>
        private Vector3 _drag_position;
        private float _target_rotate_xangle;

        private bool _draging = false;
        private bool _elastic = false;
        private bool _sliding = false;
        private AnimationState slide_animation_state;

        /// <summary>
        /// Margin at each end of the clip. Slide targets are clamped to [ElasticTime, length -
        /// ElasticTime], while drags may reach [0, length], so a drag can overshoot into the margin
        /// and spring back after release.
        /// </summary>
        public float ElasticTime = 0.2f;
        public float Elastic_Speed = 8f;
        public float Sliding_Speed = 5f;
        public float CameraFollowFactor = 5f;
        public float Slide_End = 4f;
        /// <summary>
        /// Seconds of clip per full screen width of horizontal drag.
        /// </summary>
        public float Darg_Factor = 8f;

        private string slide_animation_name = "zhuchenganimation";
        /// <summary>
        /// The first enable samples the clip at this time before any input has arrived.
        /// </summary>
        private float current_slide_time = 4;
        private float target_drag_time = 1;
        private float drag_start_time = 1;
        /// <summary>
        /// When false, UpdatePosition cancels any drag or slide every frame, leaving the camera to
        /// RotateTo.
        /// </summary>
        private bool isNotInAutoMove = true;
        public static event DragUpdateDelegate UpdateEvent;
        public static event InitTitleDelegate InitTitleEvent;
        public static event DragStartDelegate DragStartEvent;
        public static event DragStopDelegate DragStopEvent;

        public delegate void DragUpdateDelegate();
        public delegate void InitTitleDelegate();
        public delegate void DragStartDelegate();
        public delegate void DragStopDelegate();


        public void Awake()
        {
            _touch_input_controller = GetComponent<TouchInputController>();
            slide_animation_state = _GetAnimationState(camera_animation, slide_animation_name);
        }
        /// <summary>
        /// Poses the camera at an exact clip time without letting the clip advance. It enables the
        /// state at full weight, sets its time and applies the pose at once with Sample. It then
        /// disables the state again so the clip does not keep playing from that time. If either
        /// argument is null, it logs and returns.
        /// </summary>
        private void _PlaySample(Animation animation, AnimationState animation_state, string clip_name, float time)
        {
            if (animation == null || animation_state == null)
            {
                Develop.LogError("animation or animation_state is null ");
                return;
            }
            animation.Play(clip_name);
            animation_state.enabled = true;
            animation_state.weight = 1f;
            animation_state.time = time;
            animation.Sample();
            animation_state.enabled = false;
        }
        /// <summary>
        /// Linear search of the Animation's states by name; returns null when no state matches.
        /// </summary>
        private AnimationState _GetAnimationState(Animation animation, string name)
        {
            foreach (AnimationState state in animation)
            {
                if (state.name.Equals(name))
                {
                    return state;
                }
            }
            return null;
        }
        /// <summary>
        /// Awake runs before this, so the state is already found; re-enabling returns the camera to
        /// the last recorded pose.
        /// </summary>
        public void OnEnable()
        {
            _PlaySample(camera_animation, slide_animation_state, slide_animation_name, current_slide_time);
        }
        public void Start()
        {

            // Each handler added here is removed in OnDestroy.
            _touch_input_controller.OnDragStart += _InputTouchDragStart;
            _touch_input_controller.OnDragUpdate += _InputTouchDragUpdate;
            _touch_input_controller.OnDragStop += _InputTouchDragStop;
        }

        bool canMove;
        public void Update()
        {
            // The UI check runs only on the press frame; canMove then holds for the whole gesture,
            // so a touch that starts on UI never moves the camera; a slide under way goes on.
            if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
            {
                if (IsPointerOverGameObject(Input.mousePosition))
                {
                    canMove = false;
                }
                else canMove = true;

            }
            if (canMove || _sliding)
                UpdatePosition();
        }
        private void UpdatePosition()
        {
            if (!isNotInAutoMove)
            {
                _draging = false;
                _sliding = false;
                return;
            }
            // Lerp factor example: at 60 fps with CameraFollowFactor 5, t is about 0.083, so a gap
            // from 2.0 to 3.0 closes to about 2.083 this frame.
            if (_draging)
            {
                if (IsSmothingEnable)
                {
                    float target_pos = Mathf.Lerp(slide_animation_state.time, target_drag_time, Time.deltaTime * CameraFollowFactor);
                    _PlaySample(camera_animation, slide_animation_state, slide_animation_name, target_pos);
                }
                else
                {
                    _PlaySample(camera_animation, slide_animation_state, slide_animation_name, target_drag_time);
                }
                current_slide_time = slide_animation_state.time;
                if (UpdateEvent != null)
                    UpdateEvent();
            }
            // Two phases: ease toward the momentum target at Sliding_Speed, and once within 0.02
            // s, settle at Elastic_Speed onto a margin-limited target. Both Lerps can run in one
            // frame.
            if (_sliding)
            {
                float target_pos = Mathf.Lerp(slide_animation_state.time, target_drag_time, Time.deltaTime * Sliding_Speed);
                _PlaySample(camera_animation, slide_animation_state, slide_animation_name, target_pos);
                if (Mathf.Abs(slide_animation_state.time - target_drag_time) <= 0.02f)
                {
                    _elastic = true;
                    // Pins the settle target to the current time, pulled into the margin range;
                    // for example, a time of 0.1 with ElasticTime 0.2 gives a target of 0.2.
                    target_drag_time = Mathf.Clamp(slide_animation_state.time, ElasticTime, slide_animation_state.clip.length - ElasticTime);
                }
                if (_elastic)
                {
                    target_pos = Mathf.Lerp(slide_animation_state.time, target_drag_time, Time.deltaTime * Elastic_Speed);
                    _PlaySample(camera_animation, slide_animation_state, slide_animation_name, target_pos);
                    // Reaching the settle target ends the slide, and only this path raises
                    // DragStopEvent.
                    if (Mathf.Abs(slide_animation_state.time - target_drag_time) <= 0.02f)
                    {
                        _elastic = false;
                        _sliding = false;
                        if (DragStopEvent != null)
                            DragStopEvent();
                    }
                }
                current_slide_time = slide_animation_state.time;
                if (UpdateEvent != null)
                    UpdateEvent();
            }
        }
        public void OnDestroy()
        {
            _touch_input_controller.OnDragStart -= _InputTouchDragStart;
            _touch_input_controller.OnDragUpdate -= _InputTouchDragUpdate;
            _touch_input_controller.OnDragStop -= _InputTouchDragStop;
        }

        void _InputTouchDragStart(Vector3 pos)
        {
            // A drag that starts over a UI element leaves _draging false, so it never moves the
            // camera.
            if (IsPointerOverGameObject(pos))
            {
                return;
            }
            _drag_position = pos;
            // Later drag offsets are added to this start time, so the drag is relative to the pose
            // at press time.
            drag_start_time = slide_animation_state.time;
            _draging = true;
            _sliding = false;
            _elastic = false;
            if (DragStartEvent != null)
                DragStartEvent();
        }
        void _InputTouchDragUpdate(Vector3 drag_pos_start, Vector3 drag_pos_current, Vector3 correction_offset)
        {
            // Only the target changes here; the pose catches up in UpdatePosition.
            target_drag_time = _GetTargetDragTime(drag_pos_start, drag_pos_current, correction_offset);
        }
        void _InputTouchDragStop(Vector3 drag_stop_pos, Vector3 drag_final_momentum)
        {
            _draging = false;
            _sliding = true;
            // Example: momentum.x 100 on a 1000-pixel screen, a clip 10 s long and Slide_End 4
            // give 0.1 * 10 * 4 = 4 s. Rightward momentum lowers the time, which matches the drag
            // direction.
            float drag_distance = (drag_final_momentum.x / Screen.width) * slide_animation_state.clip.length * Slide_End;
            float target = slide_animation_state.time - drag_distance;
            target = Mathf.Clamp(target, ElasticTime, slide_animation_state.clip.length - ElasticTime);
            target_drag_time = target;
        }
        float _GetTargetDragTime(Vector3 drag_pos_start, Vector3 drag_pos_current, Vector3 correction_offset)
        {
            // Leftward movement raises the time. Starting at x 800 and moving to 550 on a
            // 1000-wide screen with factor 8 adds 8 * 250 / 1000 = 2 s.
            float drag_distance = Darg_Factor * (_drag_position.x - drag_pos_current.x) / Screen.width;
            return _GetTargetTime(drag_distance);
        }
        float _GetTargetTime(float drag_distance)
        {
            float result = drag_distance + drag_start_time;
            // The limit is the full clip here; the slide later pulls the pose back out of the
            // ElasticTime margins.
            return Mathf.Clamp(result, 0, slide_animation_state.clip.length);
        }
        public Transform Gold_Bank_Building_Parent;
        public Transform MainBuilding_Building_Parent;
        public Transform Gold_Bank;
        public Transform AlchemyWorkShop;
        public Transform Expeditionary;
        public Transform MainBuilding;
        public Transform WarCollege;
        public Transform Pub;
        public Transform Supply_Center;
        public Transform Stable;
        public Transform City_Wall;
        public Transform War_Workshop;
        public Transform Inner_Lucky_Spring;
        public Transform Shop;

        /// <summary>
        /// Jumps at once, bypassing smoothing and isNotInAutoMove, and records the time so OnEnable
        /// restores it.
        /// </summary>
        public void RotateTo(float time)
        {
            current_slide_time = time;
            _PlaySample(camera_animation, slide_animation_state, slide_animation_name, time);
            if (UpdateEvent != null)
                UpdateEvent();
        }
        public float GetCurrentAnimationTime(float time)
        {
            return current_slide_time;
        }

        /// <summary>
        /// Passing false freezes touch-driven motion; passing true gives control back to drags.
        /// </summary>
        public void SetAutoMoveValue(bool value)
        {
            this.isNotInAutoMove = value;
        }

        public void SetElasticTime(float value)
        {
            this.ElasticTime = value;
        }
        public float GetElasticTime()
        {
            return ElasticTime;
        }
        public void SetElasticSpeed(float value)
        {
            this.Elastic_Speed = value;
        }
        public float GetElasticSpeed()
        {
            return Elastic_Speed;
        }
        public void SetSlidingSpeed(float value)
        {
            this.Sliding_Speed = value;
        }
        public float GetSlidingSpeed()
        {
            return Sliding_Speed;
        }
        public void SetCameraFollowFactor(float value)
        {
            this.CameraFollowFactor = value;
        }
        public float GetCameraFollowFactor()
        {
            return CameraFollowFactor;
        }
        public void SetSlideEnd(float value)
        {
            this.Slide_End = value;
        }
        public float GetSetSlideEnd()
        {
            return Slide_End;
        }
        public void SetIsSmothingEnable(bool value)
        {
            this.IsSmothingEnable = value;
        }
        public bool GetIsSmothingEnable()
        {
            return IsSmothingEnable;
        }
        public void SetDargFactor(float value)
        {
            this.Darg_Factor = value;
        }
        public float GetDargFacto()
        {
            return Darg_Factor;
        }

        /// <summary>
        /// Raycasts the point through every raycaster registered with the current EventSystem; any
        /// hit at all counts, whichever object it belongs to.
        /// </summary>
        public bool IsPointerOverGameObject(Vector2 screenPosition)
        {
            //实例化点击事件
            PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            //将点击位置的屏幕坐标赋值给点击事件
            eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);

            List<RaycastResult> results = new List<RaycastResult>();
            //向点击处发射射线
            EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

            bool iscollider = results.Count > 0;


            return iscollider;
        }

    }
}
