/*
 * Base for the clips of a take: it holds the clip's data, its track and take, and a
 * PlayClipTimeBridge that gives the clip its own clock. The hooks keep the bridge in step. OnEnter
 * starts it, Update advances its clock before OnUpdate runs, and OnExit, OnInterrupt, OnReset and
 * OnDestroy wind it down, so subclasses that override them must call the base versions.
 * GetClipWeight turns a time within the clip into a blend weight from the blend-in and blend-out
 * lengths.
 */
using Norribex;

using UnityEngine;

namespace Framework.Take
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
    public abstract class TakePlayClip : ITakeDirectable
    {
        [JetBrains.Annotations.NotNull]
        protected readonly TakePlay take_play;

        [JetBrains.Annotations.NotNull]
        protected readonly TakePlayTrack parent;

        public BaseClipData ClipData;

        [JetBrains.Annotations.NotNull]
        protected readonly PlayClipTimeBridge time_bridge;

        protected TakePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data)
        {
            this.take_play = take_play;

            parent = track;
            ClipData = data;

            // Built last because the bridge's constructor reads TakePlay and ClipData.TimeScale
            // from this clip.
            time_bridge = new PlayClipTimeBridge(this);
        }

        public virtual GameObject Actor
        {
            get { return parent.Actor.gameObject; }
        }

        public virtual ITakeActor TakeActor
        {
            get { return parent.TakeActor; }
        }

        public virtual float Length
        {
            get { return ClipData.Length; }
        }

        protected virtual float blend_in { get { return ClipData.BlendIn; } }

        protected virtual float blend_out { get { return ClipData.BlendOut; } }

        public TakePlay TakePlay
        {
            get { return this.take_play; }
        }

        /// <summary>
        /// Measures time from StartTime on the take's clock, not from PlayTime.
        /// </summary>
        public float GetClipWeight()
        {
            return GetClipWeight(take_play.CurrentTime - StartTime);
        }

        public float GetClipWeight(float time)
        {
            return GetClipWeight(time, this.blend_in, this.blend_out);
        }

        public float GetClipWeight(float time, float blend_in_out)
        {
            return GetClipWeight(time, blend_in_out, blend_in_out);
        }

        /// <summary>
        /// The weight ramps from 0 to 1 over blend_in_in, holds at 1, then falls to 0 over the last
        /// blend_out_in of Length. With Length 2 and both blends 0.5: time 0.25 gives 0.5, time 1
        /// gives 1, and time 1.8 gives 0.4.
        /// </summary>
        public float GetClipWeight(float time, float blend_in_in, float blend_out_in)
        {
            // At or beyond either edge the weight is 1 only when that side has no blend, so a clip
            // without blending is fully on at its boundaries.
            if (time <= 0)
            {
                return Mathy.IsZero(blend_in_in) ? 1 : 0;
            }

            if (time >= Length)
            {
                return Mathy.IsZero(blend_out_in) ? 1 : 0;
            }

            if (time < blend_in_in)
            {
                return time / blend_in_in;
            }

            //权重数值计算时的初步条件判断
            if (time > Length - blend_out_in)
            {
                // When the two blends together exceed Length, the blend-in branch above wins where
                // they overlap.
                return (Length - time) / blend_out_in;
            }

            return 1f;
        }

        #region Time bridge

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
        protected void AddComponent(Component component)
        {
            time_bridge.AddWeakObject(component);
        }

        protected void AddComponent(Animator[] components)
        {
            foreach (var component in components)
            {
                time_bridge.AddWeakObject(component);
            }
        }

        protected void AddComponent(System.Collections.Generic.IEnumerable<Component> components)
        {
            foreach (var component in components)
            {
                time_bridge.AddWeakObject(component);
            }
        }

        #endregion

        #region Common interface

        public virtual float StartTime
        {
            get
            {
                return ClipData.StartTime;
            }
        }

        public float EndTime
        {
            get
            {
                // The end on the take timeline allows for the clip playing faster or slower:
                // StartTime 1, Length 2 and TimeScale 0.5 give 5. The 0.0001 floor keeps a zero or
                // negative scale from dividing by zero.
                return StartTime + Length / Mathf.Max(0.0001f, ClipData.TimeScale);
            }
        }

        public bool IsEnter { get; set; }

        public bool IsExit { get; set; }

        public float PlayTime { get; private set; }
        public float UnscaledPlayTime { get; private set; }

        public virtual void OnInitialize()
        {
            IsEnter = false;
            IsExit = false;
        }

        /// <summary>
        /// The bridge is started before AdjustProperties, so the timelines adjust against a running
        /// clock.
        /// </summary>
        public virtual void OnEnter()
        {
            IsEnter = true;
            time_bridge.OnEnter();
            time_bridge.AdjustProperties();
        }

        public virtual void OnTick()
        {
        }

        public void Update(float delta_time)
        {
            // Read before the clock update, so a change in time scale during this frame can be
            // detected below.
            float last_time_scale = time_bridge.TimeScale;
            time_bridge.Update();

            // UnscaledPlayTime adds the raw delta, while PlayTime adds it times the clock's scale:
            // at scale 0.5 a 0.02 second frame adds 0.01.
            UnscaledPlayTime += delta_time;

            //数值计算
            PlayTime += delta_time * time_bridge.TimeScale;
            // The clip's own times are written onto the clock, replacing what it computed, so the
            // components follow the clip's timeline.
            time_bridge.LocalClock.time = PlayTime;
            time_bridge.LocalClock.unscaledTime = UnscaledPlayTime;
            time_bridge.LocalClock.deltaTime = delta_time;

            OnUpdate();
            // OnLastUpdate runs after OnUpdate in the same frame, before the components are
            // stepped.
            OnLastUpdate();

            // Timelines are re-adjusted only when the scale moved by more than 0.0001 during this
            // frame.
            if (System.Math.Abs(last_time_scale - time_bridge.TimeScale) > 0.0001f)
            {
                time_bridge.AdjustProperties();
            }

            time_bridge.UpdateComponent();
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnLastUpdate()
        {
        }

        public virtual void OnExit()
        {
            time_bridge.OnExit();
        }

        public virtual void OnReset()
        {
            // Both play times restart from zero; OnExit leaves them as they are.
            PlayTime = UnscaledPlayTime = 0;
            time_bridge.Reset();
        }

        public virtual void OnInterrupt()
        {
            // Unlike OnReset, the bridge's OnInterrupt also empties its component list.
            PlayTime = UnscaledPlayTime = 0;
            time_bridge.OnInterrupt();
        }

        public virtual void OnDestroy()
        {
            time_bridge.OnDestroy();
        }

        #endregion
    }
}
