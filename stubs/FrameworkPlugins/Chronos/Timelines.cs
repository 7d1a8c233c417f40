// Stand-in for the Chronos component timelines (Chronos, modified copy): each timeline scales its component's speed by its clock's time scale.
using System;
using UnityEngine;

namespace Chronos
{
    public abstract class ComponentTimeline<T> : IComponentTimeline<T> where T : Component
    {
        protected ComponentTimeline(Clock clock, T component)
        {
            this.clock = clock;
            this.component = component;
        }

        public Clock clock { get; private set; }

        public T component { get; private set; }

        public float timeScale
        {
            get { return clock == null ? 1f : clock.timeScale; }
        }

        public virtual void Initialize()
        {
        }

        public virtual void OnStartOrReEnable()
        {
            AdjustProperties();
        }

        public virtual void Update()
        {
        }

        public virtual void FixedUpdate()
        {
        }

        public virtual void OnDisable()
        {
        }

        public virtual void AdjustProperties()
        {
        }

        public virtual void Reset()
        {
        }
    }

    public class AnimatorTimeline : ComponentTimeline<Animator>
    {
        float _speed = 1f;

        public AnimatorTimeline(Clock clock, Animator component) : base(clock, component)
        {
        }

        public override void Initialize()
        {
            _speed = component.speed;
        }

        public override void AdjustProperties()
        {
            component.speed = _speed * timeScale;
        }

        public override void OnDisable()
        {
            component.speed = _speed;
        }
    }

    public class AnimationTimeline : ComponentTimeline<Animation>
    {
        float _speed = 1f;

        public AnimationTimeline(Clock clock, Animation component) : base(clock, component)
        {
        }

        public override void AdjustProperties()
        {
            SetSpeed(_speed * timeScale);
        }

        public override void OnDisable()
        {
            SetSpeed(_speed);
        }

        void SetSpeed(float value)
        {
            foreach (AnimationState state in component)
            {
                state.speed = value;
            }
        }
    }

    public class NonRewindableParticleSystemTimeline : ComponentTimeline<ParticleSystem>, IParticleSystemTimeline
    {
        float _playbackSpeed = 1f;

        public NonRewindableParticleSystemTimeline(Clock clock, ParticleSystem component) : base(clock, component)
        {
        }

        public float playbackSpeed
        {
            get { return _playbackSpeed; }
            set
            {
                _playbackSpeed = value;
                AdjustProperties();
            }
        }

        public float time
        {
            get { return component.time; }
            set { component.time = value; }
        }

        public bool enableEmission { get; set; } = true;

        public bool isPlaying
        {
            get { return component.isPlaying; }
        }

        public bool isPaused
        {
            get { return component.isPaused; }
        }

        public bool isStopped
        {
            get { return component.isStopped; }
        }

        public override void Initialize()
        {
            _playbackSpeed = component.main.simulationSpeed;
        }

        public override void AdjustProperties()
        {
            ParticleSystem.MainModule main = component.main;
            main.simulationSpeed = _playbackSpeed * timeScale;
        }

        public override void OnDisable()
        {
            ParticleSystem.MainModule main = component.main;
            main.simulationSpeed = _playbackSpeed;
        }

        public void Play(bool withChildren = true)
        {
            component.Play(withChildren);
        }

        public void Pause(bool withChildren = true)
        {
            component.Pause(withChildren);
        }

        public void Stop(bool withChildren = true)
        {
            component.Stop(withChildren);
        }

        public bool IsAlive(bool withChildren = true)
        {
            return component.IsAlive(withChildren);
        }
    }

    public static class TimelineFactory
    {
        public static T Create<T>(Clock clock, Component component) where T : IComponentTimeline
        {
            return (T)Activator.CreateInstance(typeof(T), clock, component);
        }
    }
}
