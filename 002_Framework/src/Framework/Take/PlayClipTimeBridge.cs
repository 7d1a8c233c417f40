/*
 * Gives one take clip its own Chronos LocalClock, parented to the take's clock and scaled by the
 * clip's TimeScale, and drives the animation and particle components registered on it. The owning
 * TakePlayClip builds it in its constructor and forwards its lifecycle. OnEnter wakes the clock
 * and starts each component timeline, Update advances the clock, and UpdateComponent steps the
 * timelines. OnExit, OnInterrupt, OnDestroy and Reset wind them down.
 */
using System;
using System.Collections.Generic;
using Chronos;
using Framework.Battle;
using UnityEngine;

namespace Framework.Take
{
    public class PlayClipTimeBridge
    {
        public LocalClock LocalClock { get; private set; }

        public PlayClipTimeBridge(TakePlayClip play_clip)
        {
            // Created with ScriptableObject.CreateInstance rather than as a scene component, so
            // its awake, enable and start hooks are called by hand in OnEnter.
            LocalClock = ScriptableObject.CreateInstance<LocalClock>();
            TakePlayClip = play_clip;
            // Nesting under the take's clock lets a change to the take's time scale reach this
            // clip's clock as well.
            LocalClock.parent = Timekeeper.instance.GetTakeClock(TakePlayClip.TakePlay);
            LocalClock.localTimeScale = TakePlayClip.ClipData.TimeScale;
            Components = new List<IComponentTimeline>();
        }

        public List<IComponentTimeline> Components { get; private set; }

        public TakePlayClip TakePlayClip { get; private set; }

        /// <summary>
        /// Wraps the object in the timeline type that matches its Unity component type or a
        /// subclass of it; any other type throws NotSupportedException. Animators get
        /// AnimatorWithClipTimeline only when the clock carries BridgeData.
        /// </summary>
        public void AddWeakObject(object obj)
        {
            var type = obj.GetType();
            if (type == typeof(Animator) || type.IsSubclassOf(typeof(Animator)))
            {
                if (LocalClock.BridgeData != null)
                {
                    AnimatorWithClipTimeline timeline = TimelineFactory.Create<AnimatorWithClipTimeline>(LocalClock, obj as Animator);
                    timeline.Initialize();
                    Components.Add(timeline);
                }
                else
                {
                    AnimatorTimeline timeline = TimelineFactory.Create<AnimatorTimeline>(LocalClock, obj as Animator);
                    timeline.Initialize();
                    Components.Add(timeline);
                }
            }
            else if (type == typeof(Animation) || type.IsSubclassOf(typeof(Animation)))
            {
                AnimationTimeline timeline = TimelineFactory.Create<AnimationTimeline>(LocalClock, obj as Animation);
                timeline.Initialize();
                Components.Add(timeline);
            }
            else if (type == typeof(ParticleSystem) || type.IsSubclassOf(typeof(ParticleSystem)))
            {
                NonRewindableParticleSystemTimeline timeline = TimelineFactory.Create<NonRewindableParticleSystemTimeline>(LocalClock, obj as ParticleSystem);
                timeline.Initialize();
                Components.Add(timeline);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public void OnEnter()
        {
            LocalClock.IAwake();
            LocalClock.IOnEnable();
            LocalClock.Start();

            // Runs after the clock has started, so each timeline starts against a live clock.
            foreach (IComponentTimeline timeline in Components)
            {
                timeline.OnStartOrReEnable();
            }
        }

        public void OnExit()
        {
            LocalClock.IOnDisable();

            foreach (IComponentTimeline timeline in Components)
            {
                timeline.OnDisable();
            }
        }

        public void OnInterrupt()
        {
            // Unlike OnExit, this empties the component list, so components must be added again
            // before the clip can drive them on its next entry.
            LocalClock.Reset();

            foreach (IComponentTimeline timeline in Components)
            {
                timeline.OnDisable();
            }

            //暂停时清除attachprojectiles或者效果会残留
            Components.Clear();
        }

        public void OnDestroy()
        {
            LocalClock.IOnDestroy();

            foreach (IComponentTimeline timeline in Components)
            {
                timeline.OnDisable();
            }
        }

        public void FixedUpdate()
        {
            LocalClock.FixedUpdate();
        }

        public void Reset()
        {
            LocalClock.Reset();

            foreach (IComponentTimeline timeline in Components)
            {
                timeline.Reset();
            }
        }

        public void Update()
        {
            LocalClock.Update();
            // Each clock update is followed by the clock's FixedUpdate, so the fixed step advances
            // once per frame here.
            FixedUpdate();
        }

        public void UpdateComponent()
        {
            // Each timeline gets Update and then FixedUpdate in one pass, matching the
            // once-per-frame clock step above.
            foreach (IComponentTimeline timeline in Components)
            {
                timeline.Update();
                timeline.FixedUpdate();
            }
        }

        public void AdjustProperties()
        {
            foreach (IComponentTimeline timeline in Components)
            {
                timeline.AdjustProperties();
            }
        }

        public float TimeScale
        {
            get { return LocalClock.timeScale; }
        }
    }
}
