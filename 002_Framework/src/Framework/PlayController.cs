/*
 * Drives the local player each LateUpdate from the on-screen joystick while
 * OutLandManager.isEndLoad is set, turning the input into a facing and a move on the ground plane.
 * Moveto runs a coroutine that walks straight through each waypoint of a clicked route, and any
 * joystick input cancels it. Both paths report standing or moving through SetSpeed. When
 * networking is on, SetSpeed sends at most once per interval_time and otherwise keeps the old
 * state so that a later frame retries. Turns larger than rotate_speed degrees are spread over a
 * short rotation coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;

namespace Framework
{
	/// <summary>
	///  玩家控制器
	/// </summary>
	public class PlayController : BasePersonController
	{
        /// <summary>
        /// 直接CharacterController引用（运行时缓存用）
        /// </summary>
        private CharacterController directCharacterController;
        /// <summary>
        /// 命令行是否点击移动(点击地图或者GPS寻路结束后用协程平缓移动)
        /// </summary>
        public bool is_click_move;
        /// <summary>
        /// 更新相机时回调
        /// </summary>
        public static Action<Vector3> OnUpdateCenterCallBack;
        /// <summary>
        /// 绘制Gizmos时回调
        /// </summary>
        public static Action OnDrawGizmosCallBack;

        /// <summary>
        /// 两次发送之间的最小时间间隔
        /// </summary>
        private float interval_time = 1f;

        /// <summary>
        /// 上次发送开始现实时间
        /// </summary>
        private float last_send_time = 0f;

        /// <summary>
        /// 是否站立
        /// </summary>
        private bool is_stand = true;
        /// <summary>
        /// 当前速度
        /// </summary>
        Vector2 speed = Vector2.zero;
        /// <summary>
        /// 点击移动时的移动速度
        /// </summary>
        public float tmSpeed = 1f;
        /// <summary>
        /// 点击移动速度曲线
        /// </summary>
        public AnimationCurve tmMoveCurve;
        /// <summary>
        /// 额外旋转角度
        /// </summary>
        public float tmAdditionnalRotation = 0;

        /// <summary>
        /// 缓存的最后一次移动向量，用于空中移动的矢量
        /// </summary>
        Vector3 tmLastMove;

        /// <summary>
        /// 转向协程
        /// </summary>
        private IEnumerator _dir_step;

        /// <summary>
        /// 移动协程
        /// </summary>
        private IEnumerator _move_step;

        /// <summary>
        /// 转向速度
        /// </summary>
        private float rotate_speed = 5f;

        protected override void Awake()
        {
            base.Awake();
            // Cached once; when it is absent, DoTurnAndMove falls back to moving the transform
            // directly.
            directCharacterController = this.GetComponent<CharacterController>();
        }

        public override void OnEnable()
        {
            base.OnEnable();
            // Each enable starts in the standing state, so the first movement counts as a change
            // in SetSpeed.
            is_stand = true;
        }

        protected void LateUpdate()
        {
            // 当关闭页面时 无效
            if (OutLandManager.isEndLoad)
            {
                // x is sideways and y is forward; the input is applied every frame, even during a
                // click move.
                speed = EasyTouchInput.Instance.Input;
                DoTurnAndMove(speed.x, speed.y);

                // SetSpeed runs here unless a click move is running with no joystick input. Input
                // above 0.01 first stops the click-move coroutine, so the joystick takes over.
                if (!is_click_move || speed.magnitude > 0.01f)
                {
                    if (is_click_move)
                    {
                        if (_move_step != null)
                        {
                            StopCoroutine(_move_step);
                            _move_step = null;
                        }
                        is_click_move = false;
                    }
                    SetSpeed(Mathf.Abs(speed.x), Mathf.Abs(speed.y));
                }
            }
            // Runs every frame, even while isEndLoad is false, so listeners always get the current
            // position.
            if (OnUpdateCenterCallBack != null) { OnUpdateCenterCallBack(transform.position); }
        }

        /// <summary>
        /// 设置状态，降低发包次数
        /// </summary>
        /// <param name="speed_x"></param>
        /// <param name="speed_y"></param>
        protected override void SetSpeed(float speed_x, float speed_y)
        {
            base.SetSpeed(speed_x, speed_y);

            // Example with isNet on and interval_time 1: a switch to moving at 0.5 s after a send
            // at 0 s is reverted to standing. The change is then retried every frame until 1 s has
            // passed, when it is sent.
            bool was_stand = is_stand;
            // Standing only when both values are at most 0.00001; callers in this class pass
            // absolute values or fixed 0 and 1.
            is_stand = speed_x > 0.00001f || speed_y > 0.00001f ? false : true;
            if (OutLandManager.isNet)
            {
                if (is_stand != was_stand)
                {
                    if (Time.time - last_send_time > interval_time)
                    {
                        OutLandManager.SendSpeed(is_stand);
                        last_send_time = Time.time;
                    }
                    else
                    {
                        is_stand = was_stand;
                    }
                }
                else
                {
                    // While moving with no change, the moving state is re-sent once per interval;
                    // staying in the standing state sends nothing.
                    if (!is_stand)
                    {
                        if (Time.time - last_send_time > interval_time)
                        {
                            OutLandManager.SendSpeed(is_stand);
                            last_send_time = Time.time;
                        }
                        else
                        {
                            is_stand = was_stand;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 转向移动
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        void DoTurnAndMove(float x, float y)
        {
            bool heaven = false;
            //具体转的角度
            float tmRotationY = Mathf.Atan2(x, y) * Mathf.Rad2Deg;
            if (this.transform != null)
            {
                // Atan2(x, y) measures from forward (+z): input (0, 1) gives 0°, (1, 0) gives 90°
                // and (0, -1) gives 180°. Turning happens only for input longer than 0.001, so
                // releasing the stick keeps the last facing.
                if (Mathf.Abs(Mathf.Sqrt(x * x + y * y)) > 0.001f)
                {
                    Vector3 tmRotation = new Vector3(0, tmRotationY + tmAdditionnalRotation, 0);
                    // A difference under rotate_speed (5°) snaps at once and drops any queued or
                    // running turn; a larger one goes through Dirto's coroutine.
                    if (Mathf.Abs(tmRotation.y - this.transform.eulerAngles.y) < rotate_speed)
                    {
                        _dir_queter_que.Clear();
                        if (_dir_step != null)
                        {
                            StopCoroutine(_dir_step);
                            _dir_step = null;
                        }
                        transform.rotation = Quaternion.Euler(new Vector3(0, tmRotationY + tmAdditionnalRotation, 0));
                    }
                    else
                    {
                        Dirto(Quaternion.Euler(tmRotation));
                    }
                }

                if (directCharacterController != null)
                {
                    if (directCharacterController.isGrounded || !heaven)
                    {
                        Vector3 tmMove = Vector3.zero;
                        tmMove.x = x;
                        tmMove.z = y;
                        tmMove.y = 0;

                        // Normalizing makes the speed independent of stick tilt: (0.3, 0.4)
                        // becomes (0.6, 0.8) times runFixSpeed. Zero input stays zero, so the
                        // controller does not move.
                        tmMove = tmMove.normalized * runFixSpeed;

                        directCharacterController.Move(tmMove * Time.deltaTime);
                        // Kept so that the other branch can repeat the last ground move.
                        tmLastMove = tmMove;
                    }
                    else
                    {
                        directCharacterController.Move(tmLastMove * Time.deltaTime);
                    }
                }
                else if (Mathf.Abs(Mathf.Sqrt(x * x + y * y)) > 0.001f)
                {
                    // Without a CharacterController, the player moves along its own facing, which
                    // the rotation above has just set.
                    this.transform.Translate(Vector3.forward * runFixSpeed * Time.deltaTime, Space.Self);
                }
                Vector3 oldpos = this.transform.position;
                // Height is forced back to 0 after every move, which keeps the player on the flat
                // ground plane.
                if (oldpos.y > 0.0001f || oldpos.y < -0.0001f)
                {
                    oldpos.y = 0;
                    this.transform.position = oldpos;
                }
            }
        }

        #region 转向相关

        #region quater
        /// <summary>
        /// 转向 seconds 后面跟的方向
        /// </summary>
        /// <param name="move"></param>
        public override void Dirto(Quaternion move)
        {
            // Any running turn is stopped, so only the newest target is followed.
            base.Dirto(move);
            if (_dir_step != null)
            {
                StopCoroutine(_dir_step);
                _dir_step = null;
            }
            _dir_step = TrueRotate(move);
            StartCoroutine(_dir_step);
        }

        protected IEnumerator TrueRotate(Quaternion move)
        {
            Quaternion last_dir = this.transform.rotation;
            float time_fly = 0f;
            // 防止360 向下转
            float deta = Quaternion.Angle(last_dir, move);
            while (deta > 180) { deta -= 360f; }
            while (deta < -180) { deta += 360f; }
            float sign = 1;
            if (Mathf.Abs(deta) > 0.0001f)
            {
                sign = deta / Mathf.Abs(deta);
            }
            float real_rotate_speed = rotate_speed;
            // Each frame adds 0.333 to the blend factor, so a turn takes about three frames
            // whatever the frame time. After factors 0.333, 0.666 and 0.999, the remaining angle
            // falls under rotate_speed and the rotation snaps to the target.
            while (true)
            {
                yield return null;
                deta = Quaternion.Angle(this.transform.rotation, move);
                if (deta < rotate_speed)
                {
                    transform.rotation = move;
                    break;
                }
                time_fly += 0.333f;
                Quaternion aim = Quaternion.Lerp(last_dir, move, time_fly);
                this.transform.rotation = aim;
            }
            // Cleared when done, so _StepQueterDir can start the next queued turn.
            _dir_step = null;
        }

        /// <summary>
        /// Pending turns stored as boxed Quaternions; DoTurnAndMove empties it whenever it snaps.
        /// </summary>
        Queue<object> _dir_queter_que = new Queue<object>();
        void _StepQueterDir()
        {
            // Starts a queued turn only when no turn is running.
            if (_dir_step == null && _dir_queter_que.Count > 0)
            {
                object move = _dir_queter_que.Dequeue();
                _dir_step = TrueRotate((Quaternion)move);
                StartCoroutine(_dir_step);
            }
        }

        #endregion

        #endregion

        #region move to

        /// <summary>
        /// 移动到指定地点,指定方向
        /// </summary>
        /// <param name="move"></param>
        public void Moveto(List<Vector3> move)
        {
            // Waypoints are copied into a reused list, so the caller may change its own list
            // afterwards.
            _move_data_list.Clear();
            foreach (Vector3 move_data in move)
            {
                _move_data_list.Add(move_data);
            }
            // Set before the coroutine starts, so LateUpdate skips SetSpeed while the route runs
            // without joystick input.
            is_click_move = true;
            if (_move_step != null)
            {
                StopCoroutine(_move_step);
                _move_step = null;
            }
            _move_step = TrueMove(_move_data_list);
            StartCoroutine(_move_step);
        }

        List<Vector3> _move_data_list = new List<Vector3>(16);

        /// <summary>
        /// 点击地面的移动，主角直线移动到目标
        /// </summary>
        /// <param name="move"></param>
        /// <returns></returns>
        protected IEnumerator TrueMove(List<Vector3> move)
        {
            if (move == null)
            {
                yield break;
            }
            Vector3 last_pos = this.transform.position;     // 第一点开始
            float time_fly = 0f;
            float deta_rotate = 0f;
            Vector3 target_pos = transform.position;
            Vector3 deta = target_pos - this.transform.position;
            Vector3 mag_deta = deta.normalized;
            // Route speed is tmSpeed times runFixSpeed. A waypoint 6 units away with tmSpeed 1 and
            // runFixSpeed 3 gets cost_time = 6 / 3 = 2 s below.
            float click_move_speed = tmSpeed * runFixSpeed;
            int count = 30000;
            // Reports moving at the start; a throttled send is retried each frame of the route until it goes out.
            SetSpeed(1f, 1f);
            float cost_time = 1f;
            foreach (Vector3 item in move)
            {
                count = 30000;
                target_pos = item;
                
                time_fly = 0f;
                deta_rotate = 0f;   // 角色转动时差
                last_pos = transform.position;     // 第一点开始
                deta = target_pos - this.transform.position;
                mag_deta = deta.normalized;

                // A waypoint at the current position ends on the distance check after one frame,
                // before this zero cost_time is used.
                cost_time = deta.magnitude / click_move_speed;
                

                // 角色转动需要的目标
                Quaternion source_rotation = this.transform.rotation;
                Quaternion destination_rotation = Quaternion.identity;

                // LookRotation needs a non-zero direction; a zero direction keeps the identity
                // rotation.
                if (mag_deta != Vector3.zero)
                {
                    destination_rotation = Quaternion.LookRotation(mag_deta);
                }

                // The turn style is chosen once per waypoint: under rotate_speed it snaps,
                // otherwise it blends 0.333 per frame from the starting rotation.
                float deta_f = Quaternion.Angle(this.transform.rotation, destination_rotation);
                while (true)
                {
                    yield return null;

                    deta = target_pos - this.transform.position;
                    mag_deta = deta.normalized;


                    if (deta.magnitude < 0.0001f)
                    {
                        break;
                    }
                    time_fly += Time.deltaTime;
                    if (is_stand)
                    {
                        SetSpeed(1f, 1f);
                    }
                    
                    // 位置插值
                    Vector3 aim = Vector3.Lerp(last_pos, target_pos, Mathf.Clamp01(time_fly / cost_time));
                    // Once elapsed time passes cost_time, the segment ends before this frame's aim
                    // is applied, and the next waypoint starts from wherever the player is.
                    if (time_fly > cost_time)
                    {
                        time_fly -= cost_time;
                        break;
                    }
                    transform.position = aim;

                    // 转向
                    if (deta_f < rotate_speed)
                    {
                        transform.rotation = destination_rotation;
                    }
                    else
                    {
                        deta_rotate += 0.333f;
                       
                        transform.rotation = Quaternion.Lerp(source_rotation, destination_rotation, Mathf.Clamp01(deta_rotate));
                    }
                    // Caps each waypoint at 30000 frames; reaching the cap logs both positions and
                    // moves on to the next waypoint.
                    if (count-- < 0)
                    {
                        Develop.LogErrorF("sample postion error!now pos {0},target pos:{1}", this.transform.position, target_pos);
                        break;
                    }
                }
            }
            // Reached only when the route finishes: the player reports standing, is_click_move is
            // cleared and pathfindingcallback runs. A route stopped by Moveto or by joystick input
            // skips all of this.
            SetSpeed(0f, 0f);
            _move_step = null;
            is_click_move = false;
            if (this.pathfindingcallback != null) { this.pathfindingcallback(); }
        }

        #endregion

        // debug
        protected override void OnDrawGizmos()
        {
            // Lets outside code draw debug shapes after the base class has drawn.
            base.OnDrawGizmos();
            if (OnDrawGizmosCallBack != null)
            {
                OnDrawGizmosCallBack();
            }
        }
    }
}
