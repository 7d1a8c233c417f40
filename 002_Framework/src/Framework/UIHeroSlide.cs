/*
 * Spins TargetItem about its local y axis when the first touch drags sideways, but a drag begins
 * only if the touch starts over a layer-8 collider within 1000 units of Camera. Update keeps the
 * previous touch x in _last_mouse_x, where float.MaxValue means no sample yet. On release, the
 * last horizontal step becomes _last_speed, and FixedUpdate keeps applying it while shrinking it
 * by _inertia until it falls below 0.01. RotateTo starts a timed interpolation that FixedUpdate
 * also advances.
 */
using UnityEngine;
using UnityEngine.Serialization;


namespace Framework
{
public class UIHeroSlide : MonoBehaviour
{
    public delegate void StartDragDgt();

    public delegate void StopMove();

    [FormerlySerializedAs("m_Camera")] public Camera Camera;
    [FormerlySerializedAs("m_TargetItem")] public GameObject TargetItem;

    [FormerlySerializedAs("BaseDis")] public float BaseDistance = 0.5f;
    public bool Lock_Drag_Slide = false;

    private bool _is_dragging = false;
    private bool _is_moving = false;
    private float _last_speed = 0f;
    [SerializeField]
    [FormerlySerializedAs("m_fInertia")]
    private float _inertia = 0;
    private float _last_mouse_x = float.MaxValue;

    private Quaternion _source_rotation;
    private Quaternion _dest_rotation;
    private float _rotate_time;
    private float _source_time;
    private bool _is_rotate = false;

    private float _rotate_angels;

    private bool _is_dizziness = false;
    private int _dizziness_time;

    [FormerlySerializedAs("m_Animator")] public Animator Animator;

    public StartDragDgt StartDratEvent;
    public StopMove StopMoveEvent;

    private bool _is_start_one_drag = false;
    
	internal void FixedUpdate()
	{
        if (_is_moving)
        {
            // The factor is capped at 1 so speed never grows. With _inertia 0 the coast stops
            // after one step; with 0.9, a speed of 20 becomes 18 and then 16.2. Each step turns y
            // by speed times BaseDistance, e.g. 18 × 0.5 = 9 degrees.
            _last_speed *= Mathf.Min(_inertia, 1);
            Vector3 ang = TargetItem.transform.localEulerAngles;
            TargetItem.transform.localEulerAngles = new Vector3(ang.x, ang.y -= (_last_speed * BaseDistance), ang.z);
            if (Mathf.Abs(_last_speed) < 0.01)
            {
                _is_moving = false;
            }
        }

        if (_is_rotate)
        {
            // Elapsed time over duration, so a 0.5 s rotation is halfway after 0.25 s. Lerp clamps
            // past 1, so the step that ends the rotation still lands on the destination.
            var current_rotate_process = (Time.time - _source_time) / _rotate_time;
            TargetItem.transform.localRotation = Quaternion.Lerp(_source_rotation, _dest_rotation, current_rotate_process);
            if (current_rotate_process > 1)
            {
                _is_rotate = false;
            }
        }
	}

    public void RotateTo(Quaternion quat, float time)
    {
        _is_rotate = true;
        // Starts from the current local rotation and replaces any rotation in progress. Coasting
        // writes the transform earlier in the same FixedUpdate, so the interpolation wins while
        // both run.
        _source_rotation = TargetItem.transform.localRotation;
        _dest_rotation = quat;
        _source_time = Time.time;
        _rotate_time = time;
    }

    public void SetAngle(Vector3 angle)
    {
        TargetItem.transform.localEulerAngles = angle;
    }
    
    public void ResetAngle()
    {
        TargetItem.transform.localEulerAngles = new Vector3(TargetItem.transform.localEulerAngles.x, 0, TargetItem.transform.localEulerAngles.z);
    }

    private Vector2 _GetMousePosition()
    {
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).position;
        }

        return Vector2.zero;
    }
    
    internal void Update()
	{
        Vector2 mouse_pos = _GetMousePosition();
        // 判断是否按下
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            // Rescales screen pixels to the camera's scaled pixel size, e.g. x 1000 on a 1920-wide
            // screen with scaledPixelWidth 960 becomes 500.
            float real_tx = mouse_pos.x * ((float)Camera.scaledPixelWidth / Screen.width);
            float real_ty = mouse_pos.y * ((float)Camera.scaledPixelHeight / Screen.height);
           if (Camera != null && Physics.Raycast(Camera.ScreenPointToRay(new Vector3(real_tx, real_ty)), out RaycastHit _hitInfo, 1000.0f, 1 << 8))
            {
                Debug.DrawLine(Camera.ScreenToWorldPoint(mouse_pos), Camera.ScreenPointToRay(mouse_pos).direction * 1000, Color.red);
                    _is_dragging = true;
            }
        }

        // 判断是否抬起
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            _is_start_one_drag = false;
            _is_dragging = false;
            _is_moving = true;


            if (Norribex.Mathy.IsNotSame(_last_mouse_x, float.MaxValue))
            {
                // Speed is the gap between the release position and the last Moved sample; without
                // a sample the previous _last_speed is kept.
                _last_speed = mouse_pos.x - _last_mouse_x;
            }

            // Only the upper bound is applied, so leftward (negative) speeds pass unchanged.
            _last_speed = Mathf.Min(_last_speed, 600);

            _last_mouse_x = float.MaxValue;
        }

        // 进行移动
        if (!Lock_Drag_Slide && _is_dragging && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            float dragOffset = 0.0f;
            // The first Moved frame after a reset has no sample, so it only records x. After that,
            // moving from 300 to 320 with BaseDistance 0.5 turns y down by 10 degrees.
            if (Norribex.Mathy.IsNotSame(_last_mouse_x, float.MaxValue))
            {
                dragOffset = mouse_pos.x - _last_mouse_x;
            }

            _last_mouse_x = mouse_pos.x;

            if (Norribex.Mathy.IsNotZero(dragOffset))
            {
                Vector3 ang = TargetItem.transform.localEulerAngles;
                TargetItem.transform.localEulerAngles = new Vector3(ang.x, ang.y -= (dragOffset * BaseDistance), ang.z);
                // _rotate_angels totals rotation in one direction, and a reversal resets it to 0
                // and discards that offset: +10 then +5 gives 15, then -3 gives 0.
                if (dragOffset > 0 && _rotate_angels >= 0)
                {
                    _rotate_angels += (dragOffset * BaseDistance);
                }
                else if (dragOffset < 0 && _rotate_angels <= 0)
                {
                    _rotate_angels += (dragOffset * BaseDistance);
                }
                else
                {
                    _rotate_angels = 0;
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this on both gaining and losing focus, so either one ends coasting.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        _is_moving = false;
        _last_speed = 0f;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        _is_moving = false;
        _last_speed = 0f;
    }

    /// <summary>
    /// Does not stop a RotateTo or clear _rotate_angels. The Unity editor also calls a method with
    /// this name when the component is reset.
    /// </summary>
    public void Reset()
    {
        _is_dragging = false;
        _is_moving = false;
        _last_speed = 0f;
        _last_mouse_x = float.MaxValue;
    }

}
}
