/*
 * Shakes the GameObject it is on by offsetting its local position and rotation with a decaying
 * sine wave, then puts it back. A shake starts either from a preset in CamearShakeEffects by index
 * or from explicit values. Both copy the settings into the actual* fields, stop any running shake
 * and start the Shake coroutine by name. The coroutine waits the start delay, disables any
 * Animator and saves the local pose. It then runs sine cycles, cutting the amplitude by the decay
 * factor after each one, and restores the pose when the cycles end.
 */
using UnityEngine;
using System.Collections;
using System;

namespace Framework
{
    public class Vibration : MonoBehaviour
    {
        [Serializable]
        /// <summary>
        /// 相机震动效果
        /// </summary>
        public struct CamearShakeEffect
        {
            /// <summary>
            /// FormerlySerializedAs lets data saved under the old lower-case names load into these
            /// fields.
            /// </summary>
            [UnityEngine.Serialization.FormerlySerializedAsAttribute("name")]
            public string Name;
            [UnityEngine.Serialization.FormerlySerializedAsAttribute("startingShakeDistance")]
            public Vector3 StartingShakeDistance;
            [UnityEngine.Serialization.FormerlySerializedAsAttribute("startingRotationAmount")]
            public Quaternion StartingRotationAmount;
            [UnityEngine.Serialization.FormerlySerializedAsAttribute("shakeSpeed")]
            public float ShakeSpeed;
            [UnityEngine.Serialization.FormerlySerializedAsAttribute("decreaseMultiplier")]
            public float DecreaseMultiplier;
            [UnityEngine.Serialization.FormerlySerializedAsAttribute("numberOfShakes")]
            public int NumberOfShakes;
            [UnityEngine.Serialization.FormerlySerializedAsAttribute("shakeContinuous")]
            public bool ShakeContinuous;
            [UnityEngine.Serialization.FormerlySerializedAsAttribute("startTime")]
            public float StartTime;
        }
        /// <summary>
        /// 在Awake时候开启震动
        /// </summary>
        public bool vibrateOnAwake = false;
        /// <summary>
        /// 震动效果
        /// </summary>
        public int vibrateOnAwakeIndex = 0;
        //本次震动X偏移量
        private Vector3 actualStartingShakeDistance;
        //本次震动X角度
        private Quaternion actualStartingRotationAmount;
        //震动速度
        private float actualShakeSpeed;
        //震动衰减系数
        private float actualDecreaseMultiplier;
        //震动次数
        private int actualNumberOfShakes;
        //持续震动
        private bool actualShakeContinuous = false;
        //震动开始时间
        private float actualStartTime;
        //坐标初始值
        private Vector3 originalPosition;
        //初始角度值
        private Quaternion originalRotation;
        //是否已保存初始值且震动进行中
        private bool _is_shaking = false;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("m_cameraShakeEffect")]
        public CamearShakeEffect[] CamearShakeEffects;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("m_cameraEffecct")]
        public CameraEffecct CameraEffecct;
        /// <summary>
        /// 震动结束之后是否恢复animator
        /// </summary>
        bool _is_resume_animator;
        internal void Awake()
        {
            // CameraEffecct may be absent; the StartShaking overloads check it for null before
            // setting its state.
            CameraEffecct = GetComponent<CameraEffecct>();

            //在Awake时候开启震动
            if (vibrateOnAwake)
            {
                StartShaking(vibrateOnAwakeIndex, true);
            }
        }

        public void StartShaking(int index)
        {
            // Shorthand that re-enables the Animator when the shake ends by its count.
            StartShaking(index, true);
        }
        /// <summary>
        /// 启动震动
        /// </summary>
        public void StartShaking(int index, bool isResumeAnimator)
        {
            // index must lie within CamearShakeEffects; isResumeAnimator decides whether the
            // Animator is turned back on after a count-limited end.
            if (CameraEffecct != null)
            {
                CameraEffecct.State = CameraEffecct.EState.Normal;
            }
            _is_resume_animator = isResumeAnimator;
            actualStartingShakeDistance = CamearShakeEffects[index].StartingShakeDistance;
            actualStartingRotationAmount = CamearShakeEffects[index].StartingRotationAmount;
            actualShakeSpeed = CamearShakeEffects[index].ShakeSpeed;
            actualDecreaseMultiplier = CamearShakeEffects[index].DecreaseMultiplier;
            actualNumberOfShakes = CamearShakeEffects[index].NumberOfShakes;
            actualShakeContinuous = CamearShakeEffects[index].ShakeContinuous;
            actualStartTime = CamearShakeEffects[index].StartTime;

            // StopShaking comes after the copy because Shake reads the actual* fields only once it
            // runs. It restores the pose of a shake that is past its delay, so the new shake saves
            // the resting pose as its origin.
            StopShaking();
            // Starting by name lets StopCoroutine("Shake") find and stop this coroutine.
            StartCoroutine("Shake");
        }

        /// <summary>
        /// 启动震动
        /// </summary>
        /// <param name="shakeDistance">震动X偏移量</param>
        /// <param name="rotationAmount">震动X角度</param>
        /// <param name="speed">震动速度</param>
        /// <param name="diminish">震动衰减系数</param>
        /// <param name="num_of_shakes">震动次数</param>
        /// <param name="shakeContinuous">持续震动</param>
        /// <param name="startTime">震动开始时间</param>
        public void StartShaking(Vector3 shakeDistance, Quaternion rotationAmount, float speed, float diminish, int num_of_shakes, bool shakeContinuous, float startTime)
        {
            // Unlike the preset overload, this one leaves _is_resume_animator as the last call set
            // it, which is false if none did.
            if (CameraEffecct != null)
            {
                CameraEffecct.State = CameraEffecct.EState.Normal;
            }
            actualStartingShakeDistance = shakeDistance;
            actualStartingRotationAmount = rotationAmount;
            actualShakeSpeed = speed;
            actualDecreaseMultiplier = diminish;
            actualNumberOfShakes = num_of_shakes;
            actualShakeContinuous = shakeContinuous;
            actualStartTime = startTime;

            StopShaking();
            StartCoroutine("Shake");
        }

        /// <summary>
        /// 停止震动
        /// </summary>
        void StopShaking()
        {
            // Only a shake past its start delay has saved a pose to restore.
            StopCoroutine("Shake");
            if (_is_shaking)
            {
                transform.localPosition = originalPosition;
                transform.localRotation = originalRotation;
                _is_shaking = false;
            }
        }

        /// <summary>
        /// 震动协同程序
        /// </summary>
        IEnumerator Shake()
        {
            // maxCount caps a continuous shake: the counter keeps dropping each cycle, and the
            // shake ends once it falls below −maxCount.
            int maxCount = 10;
            if (actualStartTime > 0)
            {
                yield return new WaitForSeconds(actualStartTime);
            }

            // The Animator is switched off while the shake writes the transform, so it does not
            // set the pose in the same frames.
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.enabled = false;
            }

            //初始值（摄像机原始位置）
            originalPosition = transform.localPosition;
            // The pose is saved after the delay, so any movement during the delay becomes the rest
            // pose.
            originalRotation = transform.localRotation;
            _is_shaking = true;

            float hitTime = Time.time;
            //震动次数
            float shake = actualNumberOfShakes;

            //本次震动偏移量
            float shakeDistanceX = actualStartingShakeDistance.x;
            float shakeDistanceY = actualStartingShakeDistance.y;
            float shakeDistanceZ = actualStartingShakeDistance.z;

            //本次震动角度
            float shakeRotationX = actualStartingRotationAmount.x;
            float shakeRotationY = actualStartingRotationAmount.y;
            float shakeRotationZ = actualStartingRotationAmount.z;

            // With NumberOfShakes 3 and ShakeContinuous off, the loop runs 3 cycles; with it on,
            // the counter must reach −11, which takes 3 + 11 = 14 cycles.
            while (shake > 0 || actualShakeContinuous)
            {
                //(相机实时时间-启动震动时间)*震动速度
                float timer = (Time.time - hitTime) * actualShakeSpeed;

                //相机初始坐标 + sin(timer) * 偏移量
                float x = originalPosition.x + Mathf.Sin(timer) * shakeDistanceX;
                float y = originalPosition.y + Mathf.Sin(timer) * shakeDistanceY;
                float z = originalPosition.z + Mathf.Sin(timer) * shakeDistanceZ;

                //相机初始角度 + sin(timer) * 角度
                float xr = originalRotation.x + Mathf.Sin(timer) * shakeRotationX;
                // Only the x, y and z parts of the quaternion are offset; w is taken from the
                // current local rotation each frame.
                float yr = originalRotation.y + Mathf.Sin(timer) * shakeRotationY;
                float zr = originalRotation.z + Mathf.Sin(timer) * shakeRotationZ;

                //设置相机实时坐标
                transform.localPosition = new Vector3(x, y, z);

                //设置相机实时角度
                transform.localRotation = new Quaternion(xr, yr, zr, transform.localRotation.w);

                //0~6.28,完成一次震动
                if (timer > Mathf.PI * 2)
                {
                    //重置为当前时间（相机开始启动震动的时间）
                    hitTime = Time.time;

                    //衰减位移距离
                    shakeDistanceX *= actualDecreaseMultiplier;
                    shakeDistanceY *= actualDecreaseMultiplier;
                    shakeDistanceZ *= actualDecreaseMultiplier;

                    //衰减旋转距离
                    shakeRotationX *= actualDecreaseMultiplier;
                    shakeRotationY *= actualDecreaseMultiplier;
                    shakeRotationZ *= actualDecreaseMultiplier;
                    // A cycle lasts 2π / speed seconds, about 0.31 s at speed 20. Each cycle
                    // scales every amplitude by the decay factor: 0.4 at factor 0.5 becomes 0.2,
                    // then 0.1.
                    shake--;
                }

                // This capped end re-enables the Animator whatever _is_resume_animator holds.
                if (shake < -maxCount)
                {
                    //重置相机坐标、角度
                    _is_shaking = false;
                    transform.localPosition = originalPosition;
                    transform.localRotation = originalRotation;
                    if (animator != null)
                    {
                        animator.enabled = true;
                    }

                    //退出震动
                    yield break;
                }
                // Yielding a plain value resumes next frame, so the pose changes once per frame.
                yield return true;
            }

            //退出震动前重置相机坐标、角度
            _is_shaking = false;
            transform.localPosition = originalPosition;
            transform.localRotation = originalRotation;

            // After a count-limited end, the Animator comes back only if the starting call asked
            // for it.
            if (animator != null && _is_resume_animator)
            {
                animator.enabled = true;
            }
        }
    }
}
