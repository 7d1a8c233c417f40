/*
 * Drives one camera through scripted moves and shakes on top of its Animator, and copies the
 * camera pose to the sound system's player audio listener while enabled. MoveToTarget and MoveBack
 * disable the Animator and set State. Update then eases the transform toward a point set by the
 * chosen ECamearMoveEffect, or back to the parent's pose, and re-enables the Animator once it
 * arrives. PlayShakeEffect runs a coroutine that offsets the position along the camera's own axes
 * through a fade-in, alternating swings and a fade-out, then snaps back to the pose saved at its
 * start. Awake publishes the instance through the static Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using Norribex;

namespace Framework
{
    public class CameraEffecct : MonoBehaviour
    {
        public enum ECameraEffectType {
            Zoom,
            Shake,

        }
        /// <summary>
        /// Presets chosen by the index passed to MoveToTarget; Update reads the entry every frame
        /// while following, so the index must stay within the array the whole time.
        /// </summary>
        [FormerlySerializedAs("m_cameraMoveEffect")]
        public ECamearMoveEffect[] CameraMoveEffect;
        /// <summary>
        /// Presets chosen by the index passed to PlayShakeEffect; the coroutine copies the struct's
        /// fields once at its start, so editing an entry does not change a shake already running.
        /// </summary>
        [FormerlySerializedAs("m_cameraShakeEffect")]
        public CamearShakeEffect[] CamearShakeEffects;
        /// <summary>
        /// Update acts only on FollowTarget and MoveBack; Normal and Free get no handling there.
        /// Starting a shake forces it back to Normal.
        /// </summary>
        [FormerlySerializedAs("m_state")]
        public EState State;
        public enum EState
        {
            Normal,
            FollowTarget,
            MoveBack,
            Free
        }

        /// <summary>
        /// Index into CameraMoveEffect stored by MoveToTarget.
        /// </summary>
        private int _data_index;

        private Transform _target;

        /// <summary>
        /// Seeded in Awake with the camera's starting field of view and overwritten by
        /// SetTargetFov.
        /// </summary>
        private float _target_fov;

        /// <summary>
        /// Pose saved when a shake starts, kept in fields rather than coroutine locals so
        /// PlayShakeEffect can restore it if a new shake interrupts the running one.
        /// </summary>
        private bool _is_shaking;
        private Vector3 _shake_origin_position;
        private Quaternion _shake_origin_rotation;

        /// <summary>
        /// True while the component is enabled; gates the audio listener copy at the end of Update.
        /// </summary>
        bool updateAudioListener = false;

        /// <summary>
        /// Each Awake overwrites this, so with several instances it points to the one that woke
        /// most recently.
        /// </summary>
        public static CameraEffecct Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// _camera must be fetched before SetTargetFov reads its fieldOfView; without a Camera
        /// component on this object that read throws.
        /// </summary>
        internal void Awake()
        {
            Instance = this;
            _animator = GetComponent<Animator>();
            _camera = GetComponent<Camera>();
            SetTargetFov(_camera.fieldOfView);
        }
        void OnEnable()
        {
            if (this!=null)
                updateAudioListener = true;
        }
        void OnDisable()
        {
            updateAudioListener = false;
        }
        internal void Update()
        {
            // FollowTarget needs _target set by MoveToTarget; the chosen preset decides between a
            // one-frame jump and a per-frame ease.
            if (State == EState.FollowTarget)
            {
                var index = _data_index;
                var p = _target.position;
                var angleZ = CameraMoveEffect[index].AngleFromTargetV;
                var angleN = CameraMoveEffect[index].AngleFromTargetH;
                var is_instant = CameraMoveEffect[index].IsInstant;
                var distance = CameraMoveEffect[index].Distance;
                var smooth_rotation = CameraMoveEffect[index].SmoothRotation;
                var smooth_move = CameraMoveEffect[index].SmoothMove;

                // Pitch comes from AngleFromTargetV and yaw from AngleFromTargetH; only the
                // instant path uses these angles.
                var euler = new Vector3(angleZ, angleN, 0);
                if (is_instant)
                {
                    transform.eulerAngles = euler;
                    // Places the camera Distance units behind the target along its new facing, so
                    // the target sits straight ahead. Example: euler (0,0,0) faces +Z, so with
                    // Distance 5 and the target at the origin the camera lands at (0,0,-5).
                    transform.position = p + (-transform.forward) * distance;
                    State = EState.Normal;
                    if (_animator != null) _animator.enabled = true;
                }
                else
                {
                    // Keeps the current line from target to camera and only corrects the range.
                    // Example: target at the origin, camera at (0,0,-10), Distance 4 gives vt
                    // (0,0,10) and s (0,0,-4).
                    var vt = p - transform.position;
                    var s = p - vt.normalized * distance;
                    // Squared lengths are compared, so the 0.01 tolerance is in squared units:
                    // with Distance 4 the ease stops once the squared range is between 15.99 and
                    // 16.01.
                    if (Mathf.Abs(vt.sqrMagnitude - distance * distance) > 0.01F)
                    {
                        // Lerping by smooth_move*deltaTime covers a fixed fraction of the
                        // remaining gap each frame, an ease that slows near the goal; since Lerp
                        // clamps its factor, a product of 1 or more snaps straight to s.
                        transform.position = Vector3.Lerp(transform.position, s, smooth_move * Time.deltaTime);
                    }
                    else
                    {
                        // Arrival is judged by distance alone, so rotation easing stops here even
                        // if the camera is not yet fully facing the target.
                        State = EState.Normal;
                        if (_animator != null) _animator.enabled = true;
                    }

                    // At zero distance the camera sits on the target and looking at p would give a
                    // zero view vector, so it aims 100 units along the target's forward instead.
                    if (Norribex.Mathy.IsZero(distance))
                    {
                        _SmoothLookAt(p + _target.transform.forward * 100, smooth_rotation);
                    }
                    else
                    {
                        _SmoothLookAt(p, smooth_rotation);
                    }
                }
            }
            else if(State == EState.MoveBack)
            {
                // MoveBack returns to the parent's pose, so the camera must have a parent
                // transform.
                var camera_position = transform.parent.transform.position;
                var camera_rotation = transform.parent.transform.rotation;
                const float moveSpeed = 8f;
                const float rotateSpeed = 5f;
                var lsq = camera_position - transform.position;
                var s = camera_position;
                // Rotation eases at a rate of 8 per second (moveSpeed) and position at 5 per
                // second (rotateSpeed).
                transform.rotation = Quaternion.Lerp(transform.rotation, camera_rotation, moveSpeed * Time.deltaTime);

                // Arrival is checked on position only; once within range, both position and
                // rotation snap exactly to the parent's and the Animator resumes.
                if (Mathf.Abs(lsq.sqrMagnitude) > 0.01F)
                {
                    transform.position = Vector3.Lerp(transform.position, s, rotateSpeed * Time.deltaTime);
                }
                else
                {
                    transform.rotation = camera_rotation;
                    transform.position = camera_position;
                    State = EState.Normal;
                    if (_animator != null) _animator.enabled = true;
                }
            }

            // Runs after the state handling so the listener gets this frame's final pose;
            // GlobalClient.SoundSystem and its PlayerAudioListener must exist.
            if (updateAudioListener)
            {
                GlobalClient.SoundSystem.PlayerAudioListener.transform.position = transform.position;
                GlobalClient.SoundSystem.PlayerAudioListener.transform.rotation = transform.rotation;
            }

        }

        /// <summary>
        /// 将角度(欧拉角)转换为一个方向向量
        /// </summary>
        /// <param name="pitch">Y取负 注意参数的顺序</param>
        /// <param name="yaw">X的正方向就是0  Y的正方向就是90 (取值越大,就越朝右转)</param>
        /// <returns>对应的XY的方向向量</returns>
        public Vector3 ConvertEulerToVector(float pitch, float yaw)
        {
            // Negating pitch makes positive pitch point downward, as Unity's X rotation does.
            // Examples: pitch 0, yaw 0 gives (0,0,1); pitch 0, yaw 90 gives (1,0,0); pitch 30, yaw
            // 0 gives y = -0.5.
            pitch = -pitch;
            Vector3 v;
            v.z = Mathf.Cos(Mathf.Deg2Rad * yaw) * Mathf.Cos(Mathf.Deg2Rad * pitch);
            v.y = Mathf.Sin(Mathf.Deg2Rad * (pitch));
            v.x = Mathf.Sin(Mathf.Deg2Rad * yaw) * Mathf.Cos(Mathf.Deg2Rad * pitch);
            return v.normalized;
        }

        /// <summary>
        /// Each call turns the fraction smooth_rotation*deltaTime of the way toward facing
        /// target_position, keeping world up, the same per-frame ease as the position lerp.
        /// </summary>
        void _SmoothLookAt(Vector3 target_position, float smooth_rotation)
        {
            var vt = target_position - transform.position;
            var quat = Quaternion.LookRotation(vt,Vector3.up);
            transform.rotation = Quaternion.Lerp(transform.rotation, quat, smooth_rotation * Time.deltaTime);
        }

        /// <summary>
        /// The Animator is disabled so it does not overwrite the transform while Update drives it;
        /// Update re-enables it on arrival. index is not range-checked here.
        /// </summary>
        public void MoveToTarget(Transform target,int index)
        {
            if (_animator != null) _animator.enabled = false;
            _data_index = index;
            _target = target;
            State = EState.FollowTarget;
        }

        public void SetTargetFov(float target_fov)
        {
            _target_fov = target_fov;
        }

        /// <summary>
        /// Starts easing back to the parent's pose; Update returns State to Normal on arrival.
        /// </summary>
        public void MoveBack()
        {
            if (_animator != null) _animator.enabled = false;
            State = EState.MoveBack;
        }

        /// <summary>
        /// Dollies along forward: Begin moves at DEFAULT_SPEED (40/3, about 13.33 units per second)
        /// for 0.6 s, about 8 units; Hold waits HOLD_TIME (1.0 s); Back returns at the same speed
        /// for 0.6 s. Each phase's last frame runs whole, so the end point only roughly matches the
        /// start and depends on frame timing.
        /// </summary>
        IEnumerator _PlayZoomEffect(int index)
        {
            var time = 0f;
            var zoom_state = EZoomState.Begin;
            while (true)
            {
                //距离变化
                var speed = zoom_state == EZoomState.Begin ? +DEFAULT_SPEED :
                                            (zoom_state == EZoomState.Back ? -DEFAULT_SPEED : ZERO);
                transform.position = transform.position + transform.forward * speed * Time.deltaTime;

                //处理下一个状态
                time += Time.deltaTime;
                if (zoom_state == EZoomState.Begin)
                {
                    if (time >= HOLD_SINGLE_TIME)
                    {
                        zoom_state = EZoomState.Hold;
                        time = 0;
                    }
                }
                else if (zoom_state == EZoomState.Back)
                {
                    if (time >= HOLD_SINGLE_TIME)
                        break;
                }
                else if (zoom_state == EZoomState.Hold)
                {
                    if (time >= HOLD_TIME)
                    {
                        zoom_state = EZoomState.Back;
                        time = 0;
                    }
                }
                yield return null;
            }
        }

        /// <summary>
        /// Stopping all coroutines first stops any running shake, so two shakes never add up. A
        /// stopped shake has its saved pose restored first.
        /// </summary>
        public void PlayShakeEffect(int index)
        {
            if (_is_shaking)
            {
                transform.position = _shake_origin_position;
                transform.rotation = _shake_origin_rotation;
                _is_shaking = false;
            }
            StopAllCoroutines();
            // The new coroutine captures its origin after the restore above, so it starts from the
            // pose the camera had before any shake.
            StartCoroutine(_PlayShakeEffectCoroutine(index));
        }


	
        //显示缩放
        const float DEFAULT_SPEED = 10f * 4 / 3f;
        const float HOLD_SINGLE_TIME = 0.6f;
        //运动时间
        const float HOLD_TIME = HOLD_SINGLE_TIME + 0.4f;
        const float ZERO = 0.0f;
        private enum EZoomState
        {
            Begin,
            Hold,					//保持状态
            Back
        }

        /// <summary>
        /// The cycle runs Hold_1, Shake_1, Hold_2, Shake_2 and back to Hold_1, swinging backward
        /// then forward; FadeIn and FadeOut each shift by half the amplitude.
        /// </summary>
        private enum EShakeState
        {
            FadeIn,					//淡入
            Hold_1,					//保持状态_1（第奇数次抖动）
            Shake_1,				//第一次抖动
            Hold_2,					//保持状态_2（第偶数次抖动）
            Shake_2,				//第二次抖动
            FadeOut					//淡出
        }

        [Serializable]
        public struct CamearShakeEffect
        {
            /// <summary>
            /// Per-axis distance in camera-local right, up and forward units that one swing covers
            /// at the starting speed.
            /// </summary>
            [FormerlySerializedAs("shakeAmpltude")]
            public Vector3 ShakeAmpltude;
            /// <summary>
            /// Swings per second: each swing lasts 1/Frequency seconds; zero or negative aborts the
            /// shake.
            /// </summary>
            [FormerlySerializedAs("frequency")]
            public int Frequency;
            [FormerlySerializedAs("fadeInTime")]
            public float FadeInTime;
            [FormerlySerializedAs("fadeOutTime")]
            public float FadeOutTime;
            /// <summary>
            /// Pause in seconds before each swing, applied in both Hold phases.
            /// </summary>
            [FormerlySerializedAs("sustainTime")]
            public float SustainTime;
            /// <summary>
            /// Number of full back-and-forth cycles before fading out; 0 goes straight from the
            /// first hold to FadeOut.
            /// </summary>
            [FormerlySerializedAs("maxCount")]
            public int MaxCount;
            /// <summary>
            /// Factor applied to swing speed after every swing.
            /// </summary>
            [FormerlySerializedAs("accelerate")]
            public float Accelerate;
            /// <summary>
            /// Delay in seconds before the shake starts moving.
            /// </summary>
            [FormerlySerializedAs("activationTime")]
            public float ActivationTime;
        }

        IEnumerator _PlayShakeEffectCoroutine(int index)
        {

            // A shake takes over from any follow or move-back in progress.
            State = EState.Normal;
            Vector3 origin_camera_position = transform.position;
            Quaternion origin_camera_rotation = transform.rotation;
            Vector3 shake_ampltude = CamearShakeEffects[index].ShakeAmpltude;
            int frequency = CamearShakeEffects[index].Frequency;
            float fade_in_time = CamearShakeEffects[index].FadeInTime;
            float fade_out_time = CamearShakeEffects[index].FadeOutTime;
            float sustain_time = CamearShakeEffects[index].SustainTime;
            int max_count = CamearShakeEffects[index].MaxCount;
            float accelerate = CamearShakeEffects[index].Accelerate;
            float activation_time = CamearShakeEffects[index].ActivationTime;

            // Frequency is a divisor below, so zero or negative stops here, before the pose is
            // saved and before _is_shaking is set.
            if (frequency <= 0)
            {
                Debug.LogWarning("PlayShakeEffect() frequency should not equal or less zero!");
                yield break;
            }

            _shake_origin_position = origin_camera_position;
            _shake_origin_rotation = origin_camera_rotation;
            _is_shaking = true;

            Vector3 fade_in_speed;
            if (!IsFloatZero(fade_in_time))
            {
                // Fade-in covers half the amplitude: amplitude (0,2,0) over 0.5 s gives (0,2,0)
                // per second, a 1-unit shift. A zero time gives zero speed, so the phase ends on
                // its first frame without moving.
                fade_in_speed = shake_ampltude * 1f / 2 / fade_in_time;
            }
            else
            {
                fade_in_speed = new Vector3(0, 0, 0);
            }

            Vector3 fade_out_speed;
            if (!IsFloatZero(fade_out_time))
            {
                // Reversed sign, so the fade-out undoes a half-amplitude shift over FadeOutTime.
                fade_out_speed = -shake_ampltude * 1f / 2 / fade_out_time;
            }
            else
            {
                fade_out_speed = new Vector3(0, 0, 0);
            }

            // Each swing runs 1/frequency seconds at amplitude*frequency per second, covering one
            // full amplitude; frequency 4 gives 0.25 s swings at four times the amplitude per
            // second.
            Vector3 shake_speed = shake_ampltude * frequency;
            var shake_time = 1f / frequency;
            var count = 0;

            var time = 0f;
            var shake_state = EShakeState.FadeIn;

            Vector3 speed = new Vector3();

            // During this wait the pose is already saved and _is_shaking is set, so an
            // interrupting PlayShakeEffect restores a pose that has not moved yet.
            if (!IsFloatZero(activation_time)) yield return new WaitForSeconds(activation_time);

            while (true)
            {
                speed.Set(0, 0, 0);
                bool is_end = false;

                time += Time.deltaTime;
                // The frame's offset is speed*off_time; off_time starts as the frame length and
                // phase changes adjust it.
                var off_time = Time.deltaTime;
                switch (shake_state)
                {
                    case EShakeState.FadeIn:
                        {
                            speed = fade_in_speed;

                            // On a phase change this frame moves only for the part of it inside
                            // the phase, so the phase ends on its target length.
                            if (time >= fade_in_time)
                            {
                                off_time += fade_in_time - time;
                                time = 0f;

                                shake_state = EShakeState.Hold_1;
                            }
                            break;
                        }
                    case EShakeState.Hold_1:
                        {
                            // Hold phases leave speed at zero, so the off_time set here moves
                            // nothing.
                            if (time >= sustain_time)
                            {
                                off_time = sustain_time - time;
                                time = 0f;
                                count++;
                                // With MaxCount 2, the first two Hold_1 ends (count 1 and 2) start
                                // Shake_1; the third (count 3) leads to FadeOut.
                                if (count < max_count + 1)
                                {
                                    shake_state = EShakeState.Shake_1;
                                }
                                else
                                {
                                    shake_state = EShakeState.FadeOut;
                                }
                            }
                            break;
                        }
                    case EShakeState.Shake_1:
                        {
                            speed = -shake_speed;
                            if (time >= shake_time)
                            {
                                // Speed is scaled while shake_time stays fixed, so each swing is
                                // Accelerate times as long as the previous one (0.5 halves it).
                                // The forward swing thus differs from the backward one, and the
                                // camera only returns to its start through the final restore.
                                shake_speed = shake_speed * accelerate;
                                off_time += shake_time - time;
                                time = 0f;
                                shake_state = EShakeState.Hold_2;
                            }
                            break;
                        }
                    case EShakeState.Hold_2:
                        {
                            if (time >= sustain_time)
                            {
                                off_time = sustain_time - time;
                                time = 0f;
                                shake_state = EShakeState.Shake_2;
                            }
                            break;
                        }
                    case EShakeState.Shake_2:
                        {
                            speed = shake_speed;

                            if (time >= shake_time)
                            {
                                shake_speed = shake_speed * accelerate;
                                off_time += shake_time - time;
                                time = 0f;
                                shake_state = EShakeState.Hold_1;
                            }
                            break;
                        }
                    case EShakeState.FadeOut:
                        speed = fade_out_speed;
                        if (time >= fade_out_time)
                        {
                            off_time = fade_out_time - time;
                            time = 0f;
                            // Breaking skips this frame's offset and goes straight to restoring
                            // the saved pose.
                            is_end = true;
                        }
                        break;
                }

                if (is_end) break;

                // Offsets follow the camera's current local axes, so turning the camera mid-shake
                // changes the direction of later offsets.
                transform.position = transform.position + transform.right * speed.x * off_time
                                                        + transform.up * speed.y * off_time
                                                        + transform.forward * speed.z * off_time;

                yield return null;
            }

            // The restore also brings back rotation, undoing any turn made during the shake.
            transform.position = origin_camera_position;
            transform.rotation = origin_camera_rotation;
            _is_shaking = false;
        }

        private const float EPSINON = 0.000001f;

        /// <summary>
        /// Treats values within 0.000001 of zero, inclusive at both ends, as zero.
        /// </summary>
        public static bool IsFloatZero(float value)
        {
            if (value <= EPSINON && value >= -EPSINON)
                return true;
            return false;
        }

        Camera _camera;

        private Animator _animator;

        [System.Serializable]
        public struct ECamearMoveEffect
        {

            /// <summary>
            /// Pitch and yaw for the instant placement; the smooth path keeps the current direction
            /// and ignores both.
            /// </summary>
            [FormerlySerializedAs("angleFromTargetV")]
            public float AngleFromTargetV;
            [FormerlySerializedAs("angleFromTargetH")]
            public float AngleFromTargetH;
            [FormerlySerializedAs("distance")]
            public float Distance;
            /// <summary>
            /// True places the camera in one frame; false eases it using the two rates below.
            /// </summary>
            [FormerlySerializedAs("isInstant")]
            public bool IsInstant;
            /// <summary>
            /// Per-second lerp rates: each frame moves the fraction rate*deltaTime of the remaining
            /// gap.
            /// </summary>
            [FormerlySerializedAs("smoothRotation")]
            public float SmoothRotation;
            [FormerlySerializedAs("smoothMove")]
            public float SmoothMove;
        }
    }
}
