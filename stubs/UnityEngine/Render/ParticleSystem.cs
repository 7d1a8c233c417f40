// Stand-in for UnityEngine.ParticleSystem, its modules and ParticleSystemRenderer (Unity engine): keeps the play state and main settings against the frame clock; simulates and draws no particles.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public enum ParticleSystemScalingMode
    {
        Hierarchy = 0,
        Local = 1,
        Shape = 2
    }

    public enum ParticleSystemSimulationSpace
    {
        Local = 0,
        World = 1,
        Custom = 2
    }

    public enum ParticleSystemStopAction
    {
        None = 0,
        Disable = 1,
        Destroy = 2,
        Callback = 3
    }

    public enum ParticleSystemCurveMode
    {
        Constant = 0,
        Curve = 1,
        TwoCurves = 2,
        TwoConstants = 3
    }

    public enum ParticleSystemGradientMode
    {
        Color = 0,
        Gradient = 1,
        TwoColors = 2,
        TwoGradients = 3,
        RandomColor = 4
    }

    public enum ParticleSystemRenderMode
    {
        Billboard = 0,
        Stretch = 1,
        HorizontalBillboard = 2,
        VerticalBillboard = 3,
        Mesh = 4,
        None = 5
    }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 velocity { get; set; }
        public Component colliderComponent { get; set; }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public Mesh mesh { get; set; }
        public float minParticleSize { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
        public float sortingFudge { get; set; }
        public Material trailMaterial { get; set; }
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
            public AnimationCurve curve { get; set; }
            public AnimationCurve curveMin { get; set; }
            public AnimationCurve curveMax { get; set; }

            public MinMaxCurve(float constant) : this()
            {
                mode = ParticleSystemCurveMode.Constant;
                constantMax = constant;
                curveMultiplier = 1f;
            }

            public MinMaxCurve(float min, float max) : this()
            {
                mode = ParticleSystemCurveMode.TwoConstants;
                constantMin = min;
                constantMax = max;
                curveMultiplier = 1f;
            }

            public float Evaluate(float time)
            {
                return Evaluate(time, 1f);
            }

            public float Evaluate(float time, float lerpFactor)
            {
                switch (mode)
                {
                    case ParticleSystemCurveMode.TwoConstants:
                        return Mathf.Lerp(constantMin, constantMax, lerpFactor);
                    case ParticleSystemCurveMode.Curve:
                        return curve != null ? curve.Evaluate(time) * curveMultiplier : 0f;
                    case ParticleSystemCurveMode.TwoCurves:
                        float min = curveMin != null ? curveMin.Evaluate(time) : 0f;
                        float max = curveMax != null ? curveMax.Evaluate(time) : 0f;
                        return Mathf.Lerp(min, max, lerpFactor) * curveMultiplier;
                    default:
                        return constant;
                }
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode { get; set; }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public Color color { get { return colorMax; } set { colorMax = value; } }
            public Gradient gradient { get; set; }

            public MinMaxGradient(Color color) : this()
            {
                mode = ParticleSystemGradientMode.Color;
                colorMax = color;
            }

            public MinMaxGradient(Color min, Color max) : this()
            {
                mode = ParticleSystemGradientMode.TwoColors;
                colorMin = min;
                colorMax = max;
            }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient(color);
            }
        }

        public struct Burst
        {
            public float time { get; set; }
            public MinMaxCurve count { get; set; }
            public int cycleCount { get; set; }
            public float repeatInterval { get; set; }

            public Burst(float time, short count) : this()
            {
                this.time = time;
                this.count = count;
                cycleCount = 1;
            }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            public Color32 startColor { get; set; }
            public float startSize { get; set; }
            public float rotation { get; set; }
        }

        public struct EmitParams
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float startLifetime { get; set; }
            public float startSize { get; set; }
            public Color32 startColor { get; set; }
        }

        private sealed class MainSettings
        {
            public float duration = 5f;
            public bool loop = true;
            public bool prewarm;
            public MinMaxCurve startDelay = 0f;
            public MinMaxCurve startLifetime = 5f;
            public MinMaxCurve startSpeed = 5f;
            public MinMaxCurve startSize = 1f;
            public MinMaxCurve startRotation = 0f;
            public MinMaxGradient startColor = Color.white;
            public MinMaxCurve gravityModifier = 0f;
            public ParticleSystemSimulationSpace simulationSpace;
            public float simulationSpeed = 1f;
            public bool useUnscaledTime;
            public ParticleSystemScalingMode scalingMode = ParticleSystemScalingMode.Local;
            public bool playOnAwake = true;
            public int maxParticles = 1000;
            public ParticleSystemStopAction stopAction;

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

            public float duration { get { return Settings.duration; } set { Settings.duration = value; } }
            public bool loop { get { return Settings.loop; } set { Settings.loop = value; } }
            public bool prewarm { get { return Settings.prewarm; } set { Settings.prewarm = value; } }
            public MinMaxCurve startDelay { get { return Settings.startDelay; } set { Settings.startDelay = value; } }
            public float startDelayMultiplier { get { return Multiplier(Settings.startDelay); } set { Settings.startDelay = WithMultiplier(Settings.startDelay, value); } }
            public MinMaxCurve startLifetime { get { return Settings.startLifetime; } set { Settings.startLifetime = value; } }
            public float startLifetimeMultiplier { get { return Multiplier(Settings.startLifetime); } set { Settings.startLifetime = WithMultiplier(Settings.startLifetime, value); } }
            public MinMaxCurve startSpeed { get { return Settings.startSpeed; } set { Settings.startSpeed = value; } }
            public float startSpeedMultiplier { get { return Multiplier(Settings.startSpeed); } set { Settings.startSpeed = WithMultiplier(Settings.startSpeed, value); } }
            public MinMaxCurve startSize { get { return Settings.startSize; } set { Settings.startSize = value; } }
            public float startSizeMultiplier { get { return Multiplier(Settings.startSize); } set { Settings.startSize = WithMultiplier(Settings.startSize, value); } }
            public MinMaxCurve startRotation { get { return Settings.startRotation; } set { Settings.startRotation = value; } }
            public MinMaxGradient startColor { get { return Settings.startColor; } set { Settings.startColor = value; } }
            public MinMaxCurve gravityModifier { get { return Settings.gravityModifier; } set { Settings.gravityModifier = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return Settings.simulationSpace; } set { Settings.simulationSpace = value; } }
            public bool useUnscaledTime { get { return Settings.useUnscaledTime; } set { Settings.useUnscaledTime = value; } }
            public ParticleSystemScalingMode scalingMode { get { return Settings.scalingMode; } set { Settings.scalingMode = value; } }
            public bool playOnAwake { get { return Settings.playOnAwake; } set { Settings.playOnAwake = value; } }
            public int maxParticles { get { return Settings.maxParticles; } set { Settings.maxParticles = value; } }
            public ParticleSystemStopAction stopAction { get { return Settings.stopAction; } set { Settings.stopAction = value; } }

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
            _state = _main.playOnAwake ? State.Playing : State.Stopped;
            _played = 0f;
            _since = Now;
        }

        private float Now
        {
            get { return _main.useUnscaledTime ? Time.unscaledTime : Time.time; }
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

        public float duration
        {
            get { return _main.duration; }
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

        public bool isEmitting
        {
            get { return isPlaying; }
        }

        public int particleCount
        {
            get { return 0; }
        }

        public uint randomSeed { get; set; }
        public bool useAutoRandomSeed { get; set; } = true;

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

        public void Play()
        {
            Play(true);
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

        public void Pause()
        {
            Pause(true);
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

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (var ps in Systems(withChildren))
            {
                ps._state = State.Stopped;
                ps._played = 0f;
            }
        }

        public void Clear()
        {
            Clear(true);
        }

        public void Clear(bool withChildren)
        {
        }

        public void Simulate(float t)
        {
            Simulate(t, true, true);
        }

        public void Simulate(float t, bool withChildren)
        {
            Simulate(t, withChildren, true);
        }

        // Advances the clock by t and leaves the systems paused, as Unity does.
        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (var ps in Systems(withChildren))
            {
                ps._played = (restart ? 0f : ps.Played) + t;
                ps._since = ps.Now;
                ps._state = State.Paused;
            }
        }

        public void Emit(int count)
        {
        }

        public void Emit(EmitParams emitParams, int count)
        {
        }

        public int GetParticles(Particle[] particles)
        {
            return 0;
        }

        public void SetParticles(Particle[] particles, int size)
        {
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
