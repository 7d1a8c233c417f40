// Stand-in for the legacy UnityEngine.Animation, AnimationClip and AnimationState (Unity engine): keeps names, lengths and play flags, samples nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference exists)
        {
            return !ReferenceEquals(exists, null);
        }
    }

    public sealed class AnimationClip : Motion
    {
        internal float m_Length;

        public WrapMode wrapMode = WrapMode.Default;

        public float length
        {
            get { return m_Length; }
        }

        internal override bool IsLoopingMotion()
        {
            return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong;
        }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal AnimationClip m_Clip;
        internal string m_Name;

        public bool enabled;
        public float weight;
        public WrapMode wrapMode;
        /// <summary>
        /// Nothing in this stub advances time, whereas in Unity it moves forward while the state
        /// plays.
        /// </summary>
        public float time;
        public float speed = 1f;
        public int layer;

        public string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public AnimationClip clip
        {
            get { return m_Clip; }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> m_States = new List<AnimationState>();
        private AnimationClip m_Clip;

        // An instantiated copy gets its own states for the same clips, none of them playing.
        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            var states = m_States;
            m_States = new List<AnimationState>();
            foreach (var state in states)
            {
                m_States.Add(new AnimationState { m_Name = state.m_Name, m_Clip = state.m_Clip, wrapMode = state.wrapMode, speed = state.speed, layer = state.layer });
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
            // Unlike Unity, the state never plays out or ends here. It stays enabled with weight 1
            // until Stop, or until another Play on its layer or with StopAll, so isPlaying stays
            // true.
            target.enabled = true;
            target.weight = 1f;
            return true;
        }

        public void Stop()
        {
            foreach (var state in m_States)
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        /// <summary>
        /// Empty in this stub, whereas Unity's Sample applies the current time of each enabled
        /// state to the animated object.
        /// </summary>
        public void Sample()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return new List<AnimationState>(m_States).GetEnumerator();
        }
    }
}
