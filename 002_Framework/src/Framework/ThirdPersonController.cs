/*
 * Plays back movement and turn commands for a character whose object has no PlayController. Moveto
 * and Dirto start a coroutine at once when idle and queue the command otherwise. Update then
 * starts the next queued move or turn whenever the matching coroutine has finished. Moves blend
 * from the start position to the target over about half a second whatever the distance, and a
 * move's mode decides whether the character stops or keeps its moving state. Disabling stops
 * everything and drops every queued command.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 玩家第三人称控制器，只可接受被控指令，不接受用户操作指令
    /// </summary>
	public class ThirdPersonController : BasePersonController
    {
        /// <summary>
        /// 直接CharacterController引用（运行时缓存用）
        /// </summary>
        private CharacterController directCharacterController;

        /// <summary>
        /// 是否是第三人称（运行时缓存使用）
        /// </summary>
        private bool isThirdPerson;

        /// <summary>
        /// Pending MoveData commands, stored as object and cast back in _StepMove.
        /// </summary>
        Queue<object> _move_que = new Queue<object>();

        /// <summary>
        /// 运动速度
        /// </summary>
        float move_speed = 2f;

        protected override void Awake()
        {
            base.Awake();
            directCharacterController = this.GetComponent<CharacterController>();
        }

        public override void OnEnable()
        {
            // Recomputed on each enable; only objects without a PlayController step their queues
            // in Update.
            isThirdPerson = this.GetComponent<PlayController>() == null;
        }

        public override void OnDisable()
        {
            // Clearing both queues and both coroutine handles lets the next Moveto or Dirto start
            // at once after re-enable.
            StopAllCoroutines();
            _move_que.Clear();
            _dir_que.Clear();
            _move_step = null;
            _dir_step = null;
        }

        void OnDestroy()
        {
            // Stops any running move or turn coroutine.
            StopAllCoroutines();
        }

        #region move to

        MoveData _move_data;
        IEnumerator _move_step;
        IEnumerator _dir_step;

        /// <summary>
        /// 移动到指定地点,指定方向
        /// </summary>
        /// <param name="move"></param>
        public override void Moveto(MoveData move_data)
        {
            base.Moveto(move_data);
            // While a move runs, new commands wait in _move_que in arrival order.
            if (_move_step != null)
            {
                _move_que.Enqueue(move_data);

                return;
            }
            _move_step = TrueMove(move_data);
            StartCoroutine(_move_step);
        }

        protected IEnumerator TrueMove(Vector3 move)
        {
            Vector3 last_pos = this.transform.position;
            float time_fly = 0f;
            Vector3 deta = move - this.transform.position;
            // Passes the raw x and z offset to the target to SetSpeed.
            SetSpeed(deta.x, deta.z);
            while (true)
            {
                yield return null;

                deta = move - this.transform.position;


                if (deta.magnitude < 0.0001)
                {
                    SetSpeed(0f, 0f);
                    this.transform.position = move;
                    break;
                }
                time_fly += Time.deltaTime;


                // The factor time_fly × move_speed (2) reaches 1 after 0.5 s, so the move lasts
                // half a second regardless of distance.
                Vector3 aim = Vector3.Lerp(last_pos, move, time_fly * move_speed);
                this.transform.position = aim;
            }

            _move_step = null;
        }

        protected IEnumerator TrueMove(MoveData move)
        {
            Vector3 last_pos = this.transform.position;
            float time_fly = 0f;
            Vector3 target_pos = move.pos;
            Vector3 deta = target_pos - this.transform.position;
            Vector3 mag_deta = deta.normalized;
            // Passes the raw x and z offset to SetSpeed, so a longer step passes larger values.
            SetSpeed(deta.x, deta.z);
            Quaternion quater = Quaternion.Euler(0, move.dir, 0);
            int count = 300;        // 当卡顿时可能久远看到没有移动时间太长
            while (true)
            {
                yield return null;

                deta = target_pos - this.transform.position;

                // On arrival, stand mode stops and snaps to the target. Target mode clears
                // _move_step at once and keeps the moving state, so the next queued move follows
                // without a stop. In every mode, the final facing is move.dir in degrees about the
                // y axis.
                if (deta.magnitude < 0.0001)
                {
                    // move wanguang
                    if (move.mod == OutLandManager.MoveMod_Stand)
                    {
                        SetSpeed(0f, 0f);
                        this.transform.position = target_pos;
                    }
                    else if (move.mod == OutLandManager.MoveMod_Target)
                    {
                        _move_step = null;
                    }
                    
                    this.transform.rotation = quater;
                    break;
                }
                time_fly += Time.deltaTime;

                // Example: 0.25 s after the start the character is halfway. At 0.5 s the clamped
                // factor reaches 1, and the next frame's distance check ends the move.
                Vector3 aim = Vector3.Lerp(last_pos, target_pos, Mathf.Clamp01(time_fly * move_speed));
                this.transform.position = aim;
                if (mag_deta != Vector3.zero)   // 使用 LookRotation 此向量不能为 0向量
                {
                    // Facing follows the direction to the target measured once before the loop.
                    this.transform.rotation = Quaternion.LookRotation(mag_deta);
                }
                // After 300 frames without arriving, the move logs both positions and ends.
                if (count-- < 0)
                {
                    Develop.LogErrorF("sample postion error!now pos {0},target pos:{1}", this.transform.position, target_pos);
                    break;
                }
            }
            _move_step = null;
        }



        #endregion

        #region Dirto

        #region vector3

        /// <summary>
        /// Pending direction-vector turns, started one at a time by _StepDir.
        /// </summary>
        Queue<Vector3> _dir_que = new Queue<Vector3>();
        /// <summary>
        /// 转向 seconds 后面跟的方向
        /// </summary>
        /// <param name="move"></param>
        public override void Dirto(Vector3 move)
        {
            base.Dirto(move);
            // Turns arriving mid-turn are queued; Update starts them through _StepDir/_StepQueterDir.
            if (_dir_step != null)
            {
                _dir_que.Enqueue(move);

                return;
            }
            _dir_step = TrueRotate(move);

            StartCoroutine(_dir_step);
        }

        public override void Dirto(Quaternion move)
        {
            base.Dirto(move);
            // Quaternion turns wait in their own queue but share _dir_step with vector turns, so
            // only one turn of either kind runs at a time.
            if (_dir_step != null)
            {
                _dir_queter_que.Enqueue(move);

                return;
            }
            _dir_step = TrueRotate(move);

            StartCoroutine(_dir_step);
        }

        protected IEnumerator TrueRotate(Vector3 move)
        {
            Vector3 last_dir = this.transform.forward;
            float time_fly = 0f;
            while (true)
            {
                yield return null;

                // 防止360 向下转
                Vector3 deta = move - this.transform.forward;

                if (deta.magnitude < 0.0001)
                {
                    this.transform.forward = move;
                    break;
                }
                time_fly += Time.deltaTime;
                // Blends the forward vector over 0.5 s, like the moves; assigning
                // transform.forward turns the object to face the blend.
                Vector3 aim = Vector3.Lerp(last_dir, move, time_fly * move_speed);
                this.transform.forward = aim;
            }
            _dir_step = null;
        }

        #endregion

        #region quater

        protected IEnumerator TrueRotate(Quaternion move)
        {
            Quaternion last_dir = this.transform.rotation;
            float time_fly = 0f;
            while (true)
            {
                yield return null;

                float deta = Quaternion.Angle(this.transform.rotation, move);
                // Ends within 0.0001° of the target; the blend itself reaches the target after 0.5
                // s.
                if (deta < 0.0001f)
                {
                    this.transform.rotation = move;
                    break;
                }

                time_fly += Time.deltaTime;

                Quaternion aim = Quaternion.Lerp(last_dir, move, time_fly * move_speed);
                this.transform.rotation = aim;
            }
            _dir_step = null;
        }

        Queue<Quaternion> _dir_queter_que = new Queue<Quaternion>();
        /// <summary>
        /// Returns whether a queued move was started; Update ignores the result.
        /// </summary>
        bool _StepMove()
        {
            if (_move_step == null && _move_que.Count > 0)
            {
                MoveData move = (MoveData)_move_que.Dequeue();
                _move_step = TrueMove(move);
                StartCoroutine(_move_step);

                return true;
            }
            return false;
        }

        void _StepDir()
        {
            if (_dir_step == null && _dir_que.Count > 0)
            {
                Vector3 move = _dir_que.Dequeue();
                _dir_step = TrueRotate(move);
                StartCoroutine(_dir_step);

            }
        }

        void _StepQueterDir()
        {
            if (_dir_step == null && _dir_queter_que.Count > 0)
            {
                Quaternion move = _dir_queter_que.Dequeue();
                _dir_step = TrueRotate(move);
                StartCoroutine(_dir_step);

            }
        }

        #endregion

        #endregion

        public void Update()
        {
            // Only remote characters advance their move and turn queues here.
            if (!isThirdPerson)
            {
                return;
            }
            // Steps moves, then vector turns, then quaternion turns, each starting at most one
            // queued command per frame. A vector turn started by _StepDir blocks a quaternion turn
            // in the same frame, since both need _dir_step to be empty.
            _StepMove();
            _StepDir();
            _StepQueterDir();
        }
    }
}
