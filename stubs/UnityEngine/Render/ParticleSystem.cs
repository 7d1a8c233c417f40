// Stand-in for UnityEngine.ParticleSystem, its modules and ParticleSystemRenderer (Unity engine): keeps the play state and main settings against the frame clock; simulates and draws no particles.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior
    {
        StopEmitting = 1
    }

    /// <summary>
    /// This enum is empty here; Unity's has Hierarchy, Local and Shape.
    /// </summary>
    public enum ParticleSystemScalingMode
    {
    }

    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        TwoConstants = 3
    }

    public struct ParticleCollisionEvent
    {
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    public sealed class ParticleSystem : Component
    {
        private enum State
        {
            Stopped,
            Playing,
            Paused
        }

        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float constant { get { return constantMax; } set { constantMax = value; } }
            public float curveMultiplier { get; set; }

            public MinMaxCurve(float constant) : this()
            {
                mode = ParticleSystemCurveMode.Constant;
                constantMax = constant;
                curveMultiplier = 1f;
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public struct MinMaxGradient
        {
        }

        public struct Burst
        {
        }

        public struct Particle
        {
        }

        public struct EmitParams
        {
        }

        private sealed class MainSettings
        {
            public float duration = 5f;
            public bool loop = true;
            public MinMaxCurve startLifetime = 5f;
            public float simulationSpeed = 1f;

            public MainSettings Clone()
            {
                return (MainSettings)MemberwiseClone();
            }
        }

        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system)
            {
                _system = system;
            }

            private MainSettings Settings
            {
                get { return _system._main; }
            }

            public bool loop { get { return Settings.loop; } set { Settings.loop = value; } }
            public MinMaxCurve startLifetime { get { return Settings.startLifetime; } set { Settings.startLifetime = value; } }
            public float startLifetimeMultiplier { get { return Multiplier(Settings.startLifetime); } set { Settings.startLifetime = WithMultiplier(Settings.startLifetime, value); } }

            // Changing the speed keeps the time already played.
            public float simulationSpeed
            {
                get { return Settings.simulationSpeed; }
                set
                {
                    _system.Rebase();
                    Settings.simulationSpeed = value;
                }
            }

            // The multiplier of a constant curve is its constant, as in Unity.
            private static float Multiplier(MinMaxCurve curve)
            {
                switch (curve.mode)
                {
                    case ParticleSystemCurveMode.Constant:
                        return curve.constant;
                    case ParticleSystemCurveMode.TwoConstants:
                        return curve.constantMax;
                    default:
                        return curve.curveMultiplier;
                }
            }

            private static MinMaxCurve WithMultiplier(MinMaxCurve curve, float value)
            {
                switch (curve.mode)
                {
                    case ParticleSystemCurveMode.Constant:
                        curve.constant = value;
                        break;
                    case ParticleSystemCurveMode.TwoConstants:
                        float scale = curve.constantMax != 0f ? value / curve.constantMax : 0f;
                        curve.constantMin *= scale;
                        curve.constantMax = value;
                        break;
                    default:
                        curve.curveMultiplier = value;
                        break;
                }
                return curve;
            }
        }

        public struct EmissionModule { }
        public struct ShapeModule { }
        public struct VelocityOverLifetimeModule { }
        public struct LimitVelocityOverLifetimeModule { }
        public struct InheritVelocityModule { }
        public struct ForceOverLifetimeModule { }
        public struct ColorOverLifetimeModule { }
        public struct ColorBySpeedModule { }
        public struct SizeOverLifetimeModule { }
        public struct SizeBySpeedModule { }
        public struct RotationOverLifetimeModule { }
        public struct RotationBySpeedModule { }
        public struct ExternalForcesModule { }
        public struct NoiseModule { }
        public struct CollisionModule { }
        public struct TriggerModule { }
        public struct SubEmittersModule { }
        public struct TextureSheetAnimationModule { }
        public struct LightsModule { }
        public struct TrailModule { }
        public struct CustomDataModule { }

        private MainSettings _main = new MainSettings();
        private State _state = State.Playing;
        private float _played;
        private float _since = Time.time;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            _main = _main.Clone();
            _state = State.Playing;
            _played = 0f;
            _since = Now;
        }

        private float Now
        {
            get { return Time.time; }
        }

        // Time played since Play, frozen while paused or stopped.
        private float Played
        {
            get { return _state == State.Playing ? _played + (Now - _since) * _main.simulationSpeed : _played; }
        }

        private void Rebase()
        {
            _played = Played;
            _since = Now;
        }

        public float time
        {
            get
            {
                float played = Played;
                if (_main.duration <= 0f)
                {
                    return 0f;
                }
                return _main.loop ? played % _main.duration : Mathf.Min(played, _main.duration);
            }
            set
            {
                _played = value;
                _since = Now;
            }
        }

        public bool isPlaying
        {
            get { return _state == State.Playing && (_main.loop || Played < _main.duration); }
        }

        public bool isPaused
        {
            get { return _state == State.Paused; }
        }

        public bool isStopped
        {
            get { return !isPlaying && !isPaused; }
        }

        /// <summary>
        /// Always 0, because no particles are simulated here; Unity returns the number of particles
        /// that are alive.
        /// </summary>
        public int particleCount
        {
            get { return 0; }
        }

        public bool IsAlive()
        {
            return IsAlive(true);
        }

        public bool IsAlive(bool withChildren)
        {
            foreach (var ps in Systems(withChildren))
            {
                if (ps.isPlaying || ps.isPaused)
                {
                    return true;
                }
            }
            return false;
        }

        public void Play(bool withChildren)
        {
            foreach (var ps in Systems(withChildren))
            {
                if (ps._state == State.Paused)
                {
                    ps._since = ps.Now;
                }
                else if (!ps.isPlaying)
                {
                    ps._played = 0f;
                    ps._since = ps.Now;
                }
                ps._state = State.Playing;
            }
        }

        public void Pause(bool withChildren)
        {
            foreach (var ps in Systems(withChildren))
            {
                if (ps._state == State.Playing)
                {
                    ps.Rebase();
                    ps._state = State.Paused;
                }
            }
        }

        public void Stop()
        {
            Stop(true, ParticleSystemStopBehavior.StopEmitting);
        }

        public void Stop(bool withChildren)
        {
            Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);
        }

        /// <summary>
        /// stopBehavior is ignored and every system stops at once, so IsAlive turns false right
        /// away. In Unity, StopEmitting lets live particles finish and keeps the system alive until
        /// they die.
        /// </summary>
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (var ps in Systems(withChildren))
            {
                ps._state = State.Stopped;
                ps._played = 0f;
            }
        }

        private List<ParticleSystem> Systems(bool withChildren)
        {
            var list = new List<ParticleSystem>();
            if (withChildren && gameObject != null)
            {
                list.AddRange(GetComponentsInChildren<ParticleSystem>(true));
            }
            else
            {
                list.Add(this);
            }
            return list;
        }
    }
}
