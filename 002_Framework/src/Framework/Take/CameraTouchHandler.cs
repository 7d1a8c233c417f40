/*
 * Turns touch or mouse drags inside a screen rectangle into an orbit camera around the config's
 * focus point, tracked as horizontal angle, vertical angle and distance. InitCameraTouchHandler
 * must run first: it loads the config and the current camera info from TakeCameraManager and
 * derives the per-pixel steps, and OnUpdate then runs once per frame. A gesture starts by reading
 * the manager's custom info, converting it to angles with _CalFromPosition and registering a new
 * CameraTouchProcessor. While that processor is the manager's Current, each frame's movement
 * changes the angles, _CalPosition rebuilds the pose, and the pose is written back as the custom
 * info. ExecuteSnailCamera creates a SnailCameraMove, which OnUpdate then advances.
 */
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 手势处理并更新相机状态
    /// </summary>
    public class CameraTouchHandler
    {
        //相机配置
        private SceneCameraConfig _config;
        //运行时相机信息
        private CameraInfo _camera_info;
        //手指拖动平移偏量
        private bool _drag;
        //缩放开关
        private bool _zoom;
        //鼠标按下时的位置
        Vector3 _pre_pos;
        //屏幕平移到水平角度需要的系数
        private float _x_step;
        //屏幕平移到垂直角度需要的系数
        private float _y_step;
        //屏幕平移到相机距离需要的系数
        private float _z_step;
        //相机状态
        private Vector3 _current_state;
        public bool IsDrawTraceLine = true;
        //其他脚本动态操作控制
        [SerializeField]
        private float[] _archor = new float[16] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        //触摸控制屏幕有效区域
        private Rect _valid_rect = new Rect(0, 0, 500, 500);
        //触摸控制开关
        private bool _active = true;
        //触摸控制点状态
        private Vector2 _pre_touch_pos;
        //缩放时2个手指的间距
        private float _pre_pinch_dis;
        //触屏点的索引
        private int _touch_index;
        //缩放时2个手指的索引
        private int[] _pinch_index = new int[2];
        //当前状态处理器
        CameraTouchProcessor _current_porcessor;
        /// <summary>
        /// Does no setup. Until InitCameraTouchHandler runs, _config stays null and OnUpdate does
        /// nothing beyond the snail update.
        /// </summary>
        public CameraTouchHandler() { }
        /// <summary>
        /// Sets the screen area that gestures must start in and derives the pixel-to-value factors
        /// from it. The steps are computed only here, so call it again after the config or the
        /// screen area changes.
        /// </summary>
        public void InitCameraTouchHandler(Rect screen_rect)
        {
            _valid_rect = screen_rect;
            _config = TakeCameraManager.GetConfig();
            _camera_info = TakeCameraManager.GetCurrentInfo();
            // _current_state holds (horizontal degrees, degrees down from straight up, distance)
            // relative to CameraFocusPosition. It is recomputed from the manager's custom info
            // whenever a gesture starts.
            _current_state = _CalFromPosition(_camera_info.Position);
            _active = true;
            if (_config != null)
            {
                // Horizontal degrees per pixel, so a drag across the full rect width sweeps the
                // whole range. Example: a range of 0 to 360 over a 500 px wide rect gives 0.72
                // degrees per pixel.
                _x_step = (_config.HorizontalAngleRange.y - _config.HorizontalAngleRange.x) /
                          _valid_rect.width;
                // Vertical degrees per pixel, based on the rect height.
                _y_step = (_config.VerticalAngleRange.y - _config.VerticalAngleRange.x) /
                          _valid_rect.height;
                // Distance units per pixel, based on the rect width for both pinch spread and
                // Alt-mouse movement. Example: a range of 5 to 25 over 500 px gives 0.04.
                _z_step = (_config.DistanceRange.y - _config.DistanceRange.x) /
                          _valid_rect.width;
            }
            else
            {
                // The steps stay zero here, and OnUpdate returns early while _config is null.
                Debug.LogError("no camera config");
            }
        }
        public void SetTouchHandlerActive(bool active)
        {
            // Only gates OnUpdate. Turning it off neither ends a gesture in progress nor finishes
            // its processor.
            _active = active;
        }

        //蜗牛平移镜头滑动
        private SnailCameraMove SnailCamera;

        /// <summary>
        /// Same per-frame handling as OnUpdate(), except that the snail movement is skipped when
        /// closeSnail is true.
        /// </summary>
        public void OnUpdate(bool closeSnail)
        {
            if (SnailCamera != null && !closeSnail)
            {
                SnailCamera.OnUpdate();
            }

            // Nothing below runs without a config.
            if (_config == null)
                return;
            if (_active == false)
                return;

            // Devices that report touch support use only the touch path. Otherwise the left mouse
            // button drives the same state.
            if (Input.touchSupported)
            {
                //根据点击坐标确定水平角度，垂直角度，半径
                if (Input.touchCount > 0)
                {
                    var first_touch = Input.GetTouch(0);
                    // A gesture starts only when the first finger lands inside _valid_rect. Later
                    // frames keep following that finger by fingerId, even if it leaves the rect.
                    if (!_drag && _valid_rect.Contains(first_touch.position))
                    {
                        _drag = true;
                        _touch_index = first_touch.fingerId;
                        _pre_touch_pos = first_touch.position;
                        // Starts from the pose last stored with SetCustomInfo, so a new drag
                        // continues from where the previous one left the camera.
                        _camera_info = TakeCameraManager.GetCustomInfo();
                        _current_state = _CalFromPosition(_camera_info.Position);
                        // Each gesture registers its own processor. The update block below acts
                        // only while the manager still reports that processor as Current.
                        _current_porcessor = new CameraTouchProcessor(_config.TouchPriority,
                            _camera_info);
                        TakeCameraManager.SetProcessor(_current_porcessor);
                    }
                    // A pinch starts once exactly two fingers are down and the second is inside
                    // the rect. The starting spread becomes the zoom reference.
                    if (Input.touchCount == 2)
                    {
                        var second_touch = Input.GetTouch(1);
                        if (!_zoom && _valid_rect.Contains(second_touch.position))
                        {
                            _zoom = true;
                            _pinch_index[0] = first_touch.fingerId;
                            _pinch_index[1] = second_touch.fingerId;
                            _pre_pinch_dis = Vector2.Distance(second_touch.position,
                                first_touch.position);
                        }
                    }
                }
                if (Input.touchCount < 2)
                {
                    if (_zoom && Input.touchCount == 1)
                    {
                        // Rebases the rotate reference on the remaining finger, so the first
                        // rotate frame after a pinch does not jump by the distance that finger
                        // moved while zooming.
                        _pre_touch_pos = Input.GetTouch(0).position;
                    }
                    _zoom = false;
                    if (Input.touchCount < 1)
                    {
                        // This branch runs on every frame with no fingers down, not only on the
                        // release frame. FinishProcessor therefore receives the last gesture's
                        // processor (null before any gesture) on each idle frame.
                        _drag = false;
                        TakeCameraManager.FinishProcessor(_current_porcessor);
                    }
                }
                // If the manager's Current is another processor, this frame's movement is ignored
                // and no pose is written.
                if (_drag && TakeCameraManager.Current == _current_porcessor)
                {
                    if (_zoom && Input.touchCount >= 2)
                    {
                        var first = Input.GetTouch(0);
                        var second = Input.GetTouch(1);
                        // Skips the whole frame, including the pose update, unless the two touches
                        // are the fingers that began the pinch, in the same order.
                        if (first.fingerId != _pinch_index[0] ||
                            second.fingerId != _pinch_index[1])
                        {
                            return;
                        }
                        var disDelta = Vector2.Distance(second.position, first.position);
                        // Spreading the fingers lowers the distance and moves the camera toward
                        // the focus. Example: the spread grows from 200 to 300 px with _z_step
                        // 0.04, so z drops by 4 before the clamp.
                        var zoom = _current_state.z - (disDelta - _pre_pinch_dis) * _z_step;
                        zoom = Mathf.Clamp(zoom, _config.DistanceRange.x,
                            _config.DistanceRange.y);
                        _current_state = new Vector3(
                            _current_state.x,
                            _current_state.y,
                            zoom);
                        _pre_pinch_dis = disDelta;
                        // Keeps the rotate reference fresh, so a drop back to one finger starts
                        // from this point.
                        _pre_touch_pos = first.position;
                    }
                    else
                    {

                        var touch = Input.GetTouch(0);
                        // Only the finger that started the drag rotates the camera. If another
                        // finger is now at index 0, the frame is skipped.
                        if (touch.fingerId != _touch_index)
                        {
                            return;
                        }
                        var touchDelta = touch.position - _pre_touch_pos;
                        // Horizontal movement is negated: dragging right by 50 px at a 0.72 step
                        // lowers the horizontal angle by 36 degrees. Dragging up raises the
                        // vertical angle.
                        var viewDelta = new Vector2(
                            -touchDelta.x * _x_step,
                            touchDelta.y * _y_step);
                        float h_angle = _current_state.x + viewDelta.x;
                        float v_angle = _current_state.y + viewDelta.y;
                        // Wraps once upward for angles that fell below the range: with a range of
                        // 0 to 360, -10 becomes 350. Angles past the top are clamped, not wrapped.
                        // Values from 0 to 1 also get 360 added and then clamp to 360.
                        if (h_angle + 360 <= _config.HorizontalAngleRange.y + 1)
                        {
                            h_angle += 360;
                        }
                        h_angle = Mathf.Clamp(h_angle,
                            _config.HorizontalAngleRange.x, _config.HorizontalAngleRange.y);
                        // The vertical angle is measured from +Y, so this clamp keeps the camera
                        // within the configured polar band.
                        v_angle = Mathf.Clamp(v_angle,
                            _config.VerticalAngleRange.x, _config.VerticalAngleRange.y);
                        _current_state = new Vector3(
                            h_angle,
                            v_angle,
                            _current_state.z);
                        _pre_touch_pos = touch.position;

                    }
                    // Rebuilds the pose from the angles and aims the camera at the focus. FOV is
                    // reset to the manager's default every frame.
                    _camera_info.Position = _CalPosition(
                        _current_state.x,
                        _current_state.y,
                        _current_state.z);
                    _camera_info.Rotation = Quaternion.LookRotation(
                        _config.CameraFocusPosition - _camera_info.Position);
                    _camera_info.FOV = TakeCameraManager.GetDefaultInfo().FOV;
                    // The pose goes to the processor and is also stored as custom info, which the
                    // next gesture start reads back.
                    _current_porcessor.CameraInfo = _camera_info;
                    TakeCameraManager.SetProcessor(_current_porcessor);
                    TakeCameraManager.SetCustomInfo(_camera_info);
                }
            }
            else
            {
                // Mouse path: a press inside the rect starts a gesture exactly as the first touch
                // does.
                if (Input.GetMouseButtonDown(0))
                {
                    Debug.Log("CameraTouchHandler-------step1");
                    if (_valid_rect.Contains(Input.mousePosition))
                    {
                        Debug.Log("CameraTouchHandler-------step2");
                        _drag = true;
                        _pre_pos = Input.mousePosition;
                        _camera_info = TakeCameraManager.GetCustomInfo();
                        _current_state = _CalFromPosition(_camera_info.Position);
                        _current_porcessor = new CameraTouchProcessor(_config.TouchPriority,
                            _camera_info);
                        TakeCameraManager.SetProcessor(_current_porcessor);
                        Debug.Log("CameraTouchHandler-------step3");
                    }
                }
                // Any left-button release ends the gesture and finishes the current processor,
                // even if the press was outside the rect.
                if (Input.GetMouseButtonUp(0))
                {
                    Debug.Log("CameraTouchHandler-------step4");
                    _drag = false;
                    TakeCameraManager.FinishProcessor(_current_porcessor);
                }
                // Holding Left Alt turns mouse drags into zoom until the key is released.
                if (Input.GetKeyDown(KeyCode.LeftAlt))
                {

                    Debug.Log("CameraTouchHandler-------step5");
                    _zoom = true;
                }
                if (Input.GetKeyUp(KeyCode.LeftAlt))
                {
                    Debug.Log("CameraTouchHandler-------step6");
                    _zoom = false;
                }
                if (_drag && TakeCameraManager.Current == _current_porcessor)
                {
                    // Delta since the last applied frame. _pre_pos is updated only at the end of
                    // this block.
                    var pos_delta = Input.mousePosition - _pre_pos;
                    if (_zoom)
                    {
                        // Mouse zoom uses only horizontal movement: moving right shortens the
                        // distance. Example: 100 px at 0.04 per px brings the camera 4 units
                        // closer.
                        var zoom = _current_state.z - pos_delta.x * _z_step;
                        zoom = Mathf.Clamp(zoom, _config.DistanceRange.x,
                            _config.DistanceRange.y);
                        _current_state = new Vector3(
                            _current_state.x,
                            _current_state.y,
                            zoom);
                    }
                    else
                    {
                        var view_delta = new Vector2(
                            -pos_delta.x * _x_step,
                            pos_delta.y * _y_step);
                        float h_angle = _current_state.x + view_delta.x;
                        float v_angle = _current_state.y + view_delta.y;
                        // Same single upward wrap and clamp as the touch rotation.
                        if (h_angle + 360 <= _config.HorizontalAngleRange.y + 1)
                        {
                            h_angle += 360;
                        }
                        h_angle = Mathf.Clamp(h_angle,
                            _config.HorizontalAngleRange.x, _config.HorizontalAngleRange.y);
                        v_angle = Mathf.Clamp(v_angle,
                            _config.VerticalAngleRange.x, _config.VerticalAngleRange.y);
                        _current_state = new Vector3(
                            h_angle,
                            v_angle,
                            _current_state.z);
                    }
                    _camera_info.Position = _CalPosition(
                        _current_state.x,
                        _current_state.y,
                        _current_state.z);
                    _camera_info.Rotation = Quaternion.LookRotation(
                        _config.CameraFocusPosition - _camera_info.Position);
                    _camera_info.FOV = TakeCameraManager.GetDefaultInfo().FOV;
                    _current_porcessor.CameraInfo = _camera_info;
                    TakeCameraManager.SetProcessor(_current_porcessor);
                    TakeCameraManager.SetCustomInfo(_camera_info);
                    _pre_pos = Input.mousePosition;
                }
            }

        }

        /// <summary>
        /// 触控旋转镜头
        /// </summary>
        public void OnUpdate()
        {
            // Same logic as OnUpdate(bool) with closeSnail false. Changes to gesture handling have
            // to be made in both methods.
            if (SnailCamera != null)
            {
                SnailCamera.OnUpdate();
            }

            if (_config == null)
                return;
            if (_active == false)
                return;

            if (Input.touchSupported)
            {
                //根据点击坐标确定水平角度，垂直角度，半径
                if (Input.touchCount > 0)
                {
                    var first_touch = Input.GetTouch(0);
                    // Starts a gesture from the stored custom info, as in OnUpdate(bool).
                    if (!_drag && _valid_rect.Contains(first_touch.position))
                    {
                        _drag = true;
                        _touch_index = first_touch.fingerId;
                        _pre_touch_pos = first_touch.position;
                        _camera_info = TakeCameraManager.GetCustomInfo();
                        _current_state = _CalFromPosition(_camera_info.Position);
                        _current_porcessor = new CameraTouchProcessor(_config.TouchPriority,
                            _camera_info);
                        TakeCameraManager.SetProcessor(_current_porcessor);
                    }
                    if (Input.touchCount == 2)
                    {
                        var second_touch = Input.GetTouch(1);
                        if (!_zoom && _valid_rect.Contains(second_touch.position))
                        {
                            _zoom = true;
                            _pinch_index[0] = first_touch.fingerId;
                            _pinch_index[1] = second_touch.fingerId;
                            _pre_pinch_dis = Vector2.Distance(second_touch.position,
                                first_touch.position);
                        }
                    }
                }
                if (Input.touchCount < 2)
                {
                    if (_zoom && Input.touchCount == 1)
                    {
                        // Rebases rotation on the remaining finger after a pinch.
                        _pre_touch_pos = Input.GetTouch(0).position;
                    }
                    _zoom = false;
                    if (Input.touchCount < 1)
                    {
                        _drag = false;
                        TakeCameraManager.FinishProcessor(_current_porcessor);
                    }
                }
                if (_drag && TakeCameraManager.Current == _current_porcessor)
                {
                    if (_zoom && Input.touchCount >= 2)
                    {
                        var first = Input.GetTouch(0);
                        var second = Input.GetTouch(1);
                        // A change of pinch fingers or their order skips the frame.
                        if (first.fingerId != _pinch_index[0] ||
                            second.fingerId != _pinch_index[1])
                        {
                            return;
                        }
                        var disDelta = Vector2.Distance(second.position, first.position);
                        // A growing spread shortens the distance, scaled by _z_step.
                        var zoom = _current_state.z - (disDelta - _pre_pinch_dis) * _z_step;
                        zoom = Mathf.Clamp(zoom, _config.DistanceRange.x,
                            _config.DistanceRange.y);
                        _current_state = new Vector3(
                            _current_state.x,
                            _current_state.y,
                            zoom);
                        _pre_pinch_dis = disDelta;
                        _pre_touch_pos = first.position;
                    }
                    else
                    {
                        var touch = Input.GetTouch(0);
                        if (touch.fingerId != _touch_index)
                        {
                            return;
                        }
                        var touchDelta = touch.position - _pre_touch_pos;
                        var viewDelta = new Vector2(
                            -touchDelta.x * _x_step,
                            touchDelta.y * _y_step);
                        float h_angle = _current_state.x + viewDelta.x;
                        float v_angle = _current_state.y + viewDelta.y;
                        // Single upward wrap below the range, then clamp.
                        if (h_angle + 360 <= _config.HorizontalAngleRange.y + 1)
                        {
                            h_angle += 360;
                        }
                        h_angle = Mathf.Clamp(h_angle,
                            _config.HorizontalAngleRange.x, _config.HorizontalAngleRange.y);
                        v_angle = Mathf.Clamp(v_angle,
                            _config.VerticalAngleRange.x, _config.VerticalAngleRange.y);
                        _current_state = new Vector3(
                            h_angle,
                            v_angle,
                            _current_state.z);
                        _pre_touch_pos = touch.position;

                    }
                    _camera_info.Position = _CalPosition(
                        _current_state.x,
                        _current_state.y,
                        _current_state.z);
                    _camera_info.Rotation = Quaternion.LookRotation(
                        _config.CameraFocusPosition - _camera_info.Position);
                    // FOV always comes from the default info, not from the gesture.
                    _camera_info.FOV = TakeCameraManager.GetDefaultInfo().FOV;
                    _current_porcessor.CameraInfo = _camera_info;
                    TakeCameraManager.SetProcessor(_current_porcessor);
                    TakeCameraManager.SetCustomInfo(_camera_info);
                }
            }
            else
            {
                if (Input.GetMouseButtonDown(0))
                {
                    Debug.Log("CameraTouchHandler-------step1");
                    if (_valid_rect.Contains(Input.mousePosition))
                    {
                        Debug.Log("CameraTouchHandler-------step2");
                        _drag = true;
                        _pre_pos = Input.mousePosition;
                        _camera_info = TakeCameraManager.GetCustomInfo();
                        _current_state = _CalFromPosition(_camera_info.Position);
                        _current_porcessor = new CameraTouchProcessor(_config.TouchPriority,
                            _camera_info);
                        TakeCameraManager.SetProcessor(_current_porcessor);
                        Debug.Log("CameraTouchHandler-------step3");
                    }
                }
                if (Input.GetMouseButtonUp(0))
                {
                    Debug.Log("CameraTouchHandler-------step4");
                    _drag = false;
                    // Ends the gesture on any left-button release.
                    TakeCameraManager.FinishProcessor(_current_porcessor);
                }
                if (Input.GetKeyDown(KeyCode.LeftAlt))
                {

                    Debug.Log("CameraTouchHandler-------step5");
                    _zoom = true;
                }
                if (Input.GetKeyUp(KeyCode.LeftAlt))
                {

                    Debug.Log("CameraTouchHandler-------step6");
                    _zoom = false;
                }
                if (_drag && TakeCameraManager.Current == _current_porcessor)
                {
                    // Per-frame mouse delta. _pre_pos is refreshed at the end of the block.
                    var pos_delta = Input.mousePosition - _pre_pos;
                    if (_zoom)
                    {
                        var zoom = _current_state.z - pos_delta.x * _z_step;
                        zoom = Mathf.Clamp(zoom, _config.DistanceRange.x,
                            _config.DistanceRange.y);
                        _current_state = new Vector3(
                            _current_state.x,
                            _current_state.y,
                            zoom);
                    }
                    else
                    {
                        var view_delta = new Vector2(
                            -pos_delta.x * _x_step,
                            pos_delta.y * _y_step);
                        float h_angle = _current_state.x + view_delta.x;
                        float v_angle = _current_state.y + view_delta.y;
                        // Same wrap and clamp as the touch branch.
                        if (h_angle + 360 <= _config.HorizontalAngleRange.y + 1)
                        {
                            h_angle += 360;
                        }
                        h_angle = Mathf.Clamp(h_angle,
                            _config.HorizontalAngleRange.x, _config.HorizontalAngleRange.y);
                        v_angle = Mathf.Clamp(v_angle,
                            _config.VerticalAngleRange.x, _config.VerticalAngleRange.y);
                        _current_state = new Vector3(
                            h_angle,
                            v_angle,
                            _current_state.z);

                    }
                    _camera_info.Position = _CalPosition(
                        _current_state.x,
                        _current_state.y,
                        _current_state.z);
                    _camera_info.Rotation = Quaternion.LookRotation(
                        _config.CameraFocusPosition - _camera_info.Position);
                    _camera_info.FOV = TakeCameraManager.GetDefaultInfo().FOV;
                    _current_porcessor.CameraInfo = _camera_info;
                    TakeCameraManager.SetProcessor(_current_porcessor);
                    TakeCameraManager.SetCustomInfo(_camera_info);
                    _pre_pos = Input.mousePosition;
                }
            }

        }

        /// <summary>
        /// 根据三个状态量计算相机位置
        /// </summary>
        /// <param name="h_angle">水平角度</param>
        /// <param name="v_angle">垂直角度</param>
        /// <param name="radius">半径</param>
        /// <returns></returns>
        private Vector3 _CalPosition(float h_angle, float v_angle, float radius)
        {
            // Spherical to Cartesian: the vertical angle is measured from +Y, and the horizontal
            // angle turns from +X toward +Z in the XZ plane. Example: h 90, v 90, radius 10 gives
            // offset (0, 0, 10); v 0 puts the camera straight above the focus.
            float radihan = Mathf.PI / 180.0f * h_angle;
            float radivan = Mathf.PI / 180.0f * v_angle;
            var offset = new Vector3(
                radius * Mathf.Sin(radivan) * Mathf.Cos(radihan),
                radius * Mathf.Cos(radivan),
                radius * Mathf.Sin(radivan) * Mathf.Sin(radihan));
            return offset + _config.CameraFocusPosition;
        }

        /// <summary>
        /// 根据相机位置计算三个状态量
        /// </summary>
        /// <param name="position">位置</param>
        /// <returns></returns>
        private Vector3 _CalFromPosition(Vector3 position)
        {
            // Inverse of _CalPosition. The radius is the offset length, and the vertical angle is
            // the 0 to 180 angle from +Y.
            Vector3 offset = position - _config.CameraFocusPosition;
            float radius = Vector3.Magnitude(offset);
            var xOy = Vector3.ProjectOnPlane(offset, Vector3.up);
            float v_angle = Vector3.Angle(offset, Vector3.up);
            // Vector3.Angle is unsigned, so this gives 0 to 180 around the horizontal circle; the
            // cross-product sign below picks the half.
            float h_angle = Vector3.Angle(xOy, Vector3.right);
            // Projections toward -Z give a negative dot and map to 360 minus the angle. A -Z
            // offset gives 90, then 270, matching the sine term in _CalPosition, so results lie
            // between 0 and 360.
            bool is_mirROR = Vector3.Dot(Vector3.Cross(xOy, Vector3.right), Vector3.up) < 0;
            if (is_mirROR)
                h_angle = -h_angle + 360;
            return new Vector3(h_angle, v_angle, radius);
        }

        /// <summary>
        /// After this call, OnUpdate advances the mover every frame unless it is called with
        /// closeSnail true.
        /// </summary>
        public void ExecuteSnailCamera()
        {
            // Creates the mover once and re-initializes it on later calls.
            if (SnailCamera == null)
            {
                SnailCamera = new SnailCameraMove();
            }
            else
            {
                SnailCamera.Init();
            }

            // Draws the curve as a closed red loop lasting 1000 seconds; the modulo joins the last
            // point back to the first. An empty curve draws nothing.
            Vector3[] list = SnailCamera.pointsOnCurve.ToArray();
            int count = list.Length;

            for (int i = 0; i < count; i++)
            {
                Vector3 begin = list[i];
                int next = (i + 1) % count;

                Vector3 end = list[next];

                Debug.DrawLine(begin, end, Color.red, 1000f);
            }
        }


    }
}
