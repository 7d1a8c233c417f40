/*
 * Builds a camera shake offset each frame from a shake curve, a sine wave and Perlin noise. It
 * registers itself with TakeCameraManager as the active shake processor until exit or interrupt.
 * OnEnter resets the accumulated phase and picks a random noise start. OnUpdate then rebuilds
 * ShakeOffset, which is exposed through ICameraShakeProcessor.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take
{
    public class RFX4_CameraShakePlayClip : TakePlayClip, ICameraShakeProcessor
    {
        private CameraShakePlayTrack _track;
        private float _time;
        private float _random_start;
        private float _distance_damper;
        private Transform _target_transform;
        private Vector3 _original_cam_position;
        private Vector3 _original_cam_rotation;
        private Vector3 _position_offset = Vector3.zero;
        private Vector3 _rotation_offset = Vector3.zero;
        private Vector3 _direction;
        private Vector3 _old_rotation;


        public RFX4_CameraShakePlayClip(TakePlay take_play, TakePlayTrack track, RFX4_CameraShakeClipData data) : base(take_play, track, data)
        {
        }

        [NotNull]
        private RFX4_CameraShakeClipData _data => (RFX4_CameraShakeClipData)ClipData;

        public override float StartTime => _data.StartTime;

        public override float Length => _data.Duration;

        public AnimationCurve ShakeCurve => _data.ShakeCurve;

        public float Speed => _data.Speed;

        public float Magnitude => _data.Magnitude;

        public float RotationDamper => _data.RotationDamper;

        public float DistanceForce => _data.DistanceForce;

        /// <summary>
        /// Base OnEnter is called here, so IsEnter is set and the time bridge is started for
        /// this clip.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();
            _track = (CameraShakePlayTrack)parent;
            _time = 0;
            // A random starting point in the noise field keeps successive shakes from repeating
            // the same pattern.
            _random_start = Random.Range(-1000f, 1000f);
            _distance_damper = 1;
        }

        protected override void OnUpdate()
        {
            // This is the raw frame delta that TakePlayClip.Update writes onto the clock, not
            // multiplied by the clip's time scale.
            float delta_time = time_bridge.LocalClock.deltaTime;

            float time_ratio = PlayTime / Length;

            float anim_speed = _data.ShakeCurve.Evaluate(time_ratio) * _distance_damper;

            // The phase advances faster where the shake curve is high, so the curve shapes both
            // the frequency and the amplitude.
            _time += delta_time * anim_speed;

            _position_offset = _direction * delta_time * Mathf.Sin(_time * _data.Speed) * anim_speed * _data.Magnitude / 2;

            float dx = 0;
            float dy = 0;
            float drx = 0;

            // Noise is sampled along a line that advances by Speed times progress divided by 10.
            // With Speed 10, halfway through the clip it has moved 0.5 from the random start.
            float anim_ratio = _random_start + _data.Speed * time_ratio / 10.0f;
            // Each PerlinNoise result, roughly 0 to 1, is mapped to about -1 to 1.
            dy = Mathf.PerlinNoise(anim_ratio, 0) * 2 - 1;
            drx = Mathf.PerlinNoise(1000.0f + anim_ratio, anim_ratio + 1000.0f) * 2 - 1;
            dx = Mathf.PerlinNoise(0, anim_ratio) * 2 - 1;

            // Per-axis weights are 0.5, 0.3 and 0.3 plus noise, so the x rotation tends to be the
            // largest.
            _rotation_offset = Mathf.Sin(_time * _data.Speed) * anim_speed * _data.Magnitude * new Vector3(0.5f + drx, 0.3f + dy, 0.3f + dx) * _data.RotationDamper;

            ShakeOffset = new CameraInfo()
            {
                Position = -_position_offset,
                Rotation = Quaternion.Euler(_rotation_offset),
                FOV = 0,
            };

            // Registered on every update rather than once, so the processor stays set for as long
            // as the clip updates.
            TakeCameraManager.SetShakeProcessor(this);
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();

            TakeCameraManager.SetShakeProcessor(null);
        }

        public override void OnExit()
        {
            base.OnExit();

            TakeCameraManager.SetShakeProcessor(null);
        }

        public CameraInfo ShakeOffset { get; private set; }
    }
}
