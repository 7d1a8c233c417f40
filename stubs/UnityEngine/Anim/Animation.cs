// Stand-in for the legacy UnityEngine.Animation, AnimationClip and AnimationState (Unity engine): keeps names, lengths and play flags, samples nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public enum AnimationBlendMode
    {
        Blend = 0,
        Additive = 1
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1
    }

    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference exists)
        {
            return !ReferenceEquals(exists, null);
        }
    }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName = string.Empty;
        public string stringParameter = string.Empty;
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
        public SendMessageOptions messageOptions = SendMessageOptions.RequireReceiver;
        internal AnimationState m_State;
        internal AnimatorStateInfo m_StateInfo;
        internal AnimatorClipInfo m_ClipInfo;

        public AnimationState animationState { get { return m_State; } }
        public AnimatorStateInfo animatorStateInfo { get { return m_StateInfo; } }
        public AnimatorClipInfo animatorClipInfo { get { return m_ClipInfo; } }
        public bool isFiredByLegacy { get { return m_State != null; } }
        public bool isFiredByAnimator { get { return m_State == null; } }
    }

    public sealed class AnimationClip : Motion
    {
        private readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
        internal float m_Length;

        public float frameRate = 60f;
        public WrapMode wrapMode = WrapMode.Default;
        public bool legacy;
        public Bounds localBounds;

        public float length
        {
            get { return m_Length; }
        }

        public bool empty
        {
            get { return m_Length <= 0f; }
        }

        public AnimationEvent[] events
        {
            get { return m_Events.ToArray(); }
            set
            {
                m_Events.Clear();
                if (value != null)
                {
                    m_Events.AddRange(value);
                }
            }
        }

        internal override bool IsLoopingMotion()
        {
            return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong;
        }

        public void AddEvent(AnimationEvent evt)
        {
            m_Events.Add(evt);
        }

        public void SampleAnimation(GameObject go, float time)
        {
        }

        public void EnsureQuaternionContinuity()
        {
        }

        public void ClearCurves()
        {
        }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal AnimationClip m_Clip;
        internal string m_Name;

        public bool enabled;
        public float weight;
        public WrapMode wrapMode;
        public float time;
        public float speed = 1f;
        public int layer;
        public AnimationBlendMode blendMode;

        public string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public AnimationClip clip
        {
            get { return m_Clip; }
        }

        public float length
        {
            get { return m_Clip == null ? 0f : m_Clip.length; }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

        public float normalizedSpeed
        {
            get { return length > 0f ? speed / length : 0f; }
            set { speed = value * length; }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> m_States = new List<AnimationState>();
        private AnimationClip m_Clip;

        public bool playAutomatically = true;
        public WrapMode wrapMode = WrapMode.Default;
        public bool animatePhysics;
        public AnimationCullingType cullingType;
        public Bounds localBounds;

        // An instantiated copy gets its own states for the same clips, none of them playing.
        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            var states = m_States;
            m_States = new List<AnimationState>();
            foreach (var state in states)
            {
                m_States.Add(new AnimationState { m_Name = state.m_Name, m_Clip = state.m_Clip, wrapMode = state.wrapMode, speed = state.speed, layer = state.layer, blendMode = state.blendMode });
            }
        }

        public AnimationClip clip
        {
            get { return m_Clip; }
            set
            {
                m_Clip = value;
                if (value != null && GetState(value.name) == null)
                {
                    AddClip(value, value.name);
                }
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (var state in m_States)
                {
                    if (state.enabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public AnimationState this[string name]
        {
            get { return GetState(name); }
        }

        private AnimationState GetState(string name)
        {
            foreach (var state in m_States)
            {
                if (state.name == name)
                {
                    return state;
                }
            }
            return null;
        }

        public int GetClipCount()
        {
            return m_States.Count;
        }

        public AnimationClip GetClip(string name)
        {
            var state = GetState(name);
            return state == null ? null : state.clip;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null)
            {
                return;
            }
            var state = GetState(newName);
            if (state == null)
            {
                state = new AnimationState { m_Name = newName, wrapMode = clip.wrapMode };
                m_States.Add(state);
            }
            state.m_Clip = clip;
        }

        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
        {
            AddClip(clip, newName);
        }

        public void RemoveClip(string clipName)
        {
            m_States.RemoveAll(s => s.name == clipName);
        }

        public void RemoveClip(AnimationClip clip)
        {
            m_States.RemoveAll(s => s.clip == clip);
        }

        public bool Play()
        {
            return Play(PlayMode.StopSameLayer);
        }

        public bool Play(PlayMode mode)
        {
            return m_Clip != null && Play(m_Clip.name, mode);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        public bool Play(string animation, PlayMode mode)
        {
            var target = GetState(animation);
            if (target == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (var state in m_States)
            {
                if (state != target && (mode == PlayMode.StopAll || state.layer == target.layer))
                {
                    state.enabled = false;
                    state.weight = 0f;
                }
            }
            target.enabled = true;
            target.weight = 1f;
            return true;
        }

        public void CrossFade(string animation)
        {
            Play(animation, PlayMode.StopSameLayer);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation, PlayMode.StopSameLayer);
        }

        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            Play(animation, mode);
        }

        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f)
        {
            var state = GetState(animation);
            if (state != null)
            {
                state.enabled = true;
                state.weight = targetWeight;
            }
        }

        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
        {
            var state = GetState(animation);
            if (state != null && (queue == QueueMode.PlayNow || !isPlaying))
            {
                Play(animation, mode);
            }
            return state;
        }

        public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
        {
            return PlayQueued(animation, queue, mode);
        }

        public bool IsPlaying(string name)
        {
            var state = GetState(name);
            return state != null && state.enabled;
        }

        public void Stop()
        {
            foreach (var state in m_States)
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        public void Stop(string name)
        {
            var state = GetState(name);
            if (state != null)
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        public void Rewind()
        {
            foreach (var state in m_States)
            {
                state.time = 0f;
            }
        }

        public void Rewind(string name)
        {
            var state = GetState(name);
            if (state != null)
            {
                state.time = 0f;
            }
        }

        public void Sample()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return new List<AnimationState>(m_States).GetEnumerator();
        }
    }
}
