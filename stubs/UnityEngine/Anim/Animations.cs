// Stand-in for UnityEngine.Animations playables (Unity engine): clip, mixer and animator nodes of the playable graph; they pose nothing.
using System;
using UnityEngine.Playables;

namespace UnityEngine.Animations
{
    public struct AnimationClipPlayable : IPlayable, IEquatable<AnimationClipPlayable>
    {
        private PlayableHandle m_Handle;

        internal AnimationClipPlayable(PlayableHandle handle)
        {
            if (handle.IsValid() && handle.m_Node.type != typeof(AnimationClipPlayable))
            {
                throw new InvalidCastException("Can't set handle: the playable is not an AnimationClipPlayable.");
            }
            m_Handle = handle;
        }

        /// <summary>
        /// The clip argument is ignored, so the node carries no clip, unlike Unity, whose Create
        /// binds the clip to the new playable.
        /// </summary>
        public static AnimationClipPlayable Create(PlayableGraph graph, AnimationClip clip)
        {
            return new AnimationClipPlayable(graph.CreateNode(typeof(AnimationClipPlayable), 0));
        }

        public PlayableHandle GetHandle()
        {
            return m_Handle;
        }

        public static implicit operator Playable(AnimationClipPlayable playable)
        {
            return new Playable(playable.GetHandle());
        }

        public static explicit operator AnimationClipPlayable(Playable playable)
        {
            return new AnimationClipPlayable(playable.GetHandle());
        }

        public bool Equals(AnimationClipPlayable other)
        {
            return GetHandle() == other.GetHandle();
        }

        public override bool Equals(object obj)
        {
            return obj is AnimationClipPlayable && Equals((AnimationClipPlayable)obj);
        }

        public override int GetHashCode()
        {
            return m_Handle.GetHashCode();
        }
    }

    public struct AnimationMixerPlayable : IPlayable, IEquatable<AnimationMixerPlayable>
    {
        private PlayableHandle m_Handle;

        internal AnimationMixerPlayable(PlayableHandle handle)
        {
            if (handle.IsValid() && handle.m_Node.type != typeof(AnimationMixerPlayable))
            {
                throw new InvalidCastException("Can't set handle: the playable is not an AnimationMixerPlayable.");
            }
            m_Handle = handle;
        }

        /// <summary>
        /// normalizeWeights is ignored here, unlike Unity, where it makes the mixer normalize the
        /// weights of its inputs.
        /// </summary>
        public static AnimationMixerPlayable Create(PlayableGraph graph, int inputCount = 0, bool normalizeWeights = false)
        {
            return new AnimationMixerPlayable(graph.CreateNode(typeof(AnimationMixerPlayable), inputCount));
        }

        public PlayableHandle GetHandle()
        {
            return m_Handle;
        }

        public static implicit operator Playable(AnimationMixerPlayable playable)
        {
            return new Playable(playable.GetHandle());
        }

        public static explicit operator AnimationMixerPlayable(Playable playable)
        {
            return new AnimationMixerPlayable(playable.GetHandle());
        }

        public bool Equals(AnimationMixerPlayable other)
        {
            return GetHandle() == other.GetHandle();
        }

        public override bool Equals(object obj)
        {
            return obj is AnimationMixerPlayable && Equals((AnimationMixerPlayable)obj);
        }

        public override int GetHashCode()
        {
            return m_Handle.GetHashCode();
        }
    }

    public struct AnimationPlayableOutput : IPlayableOutput
    {
        private PlayableOutputHandle m_Handle;

        internal AnimationPlayableOutput(PlayableOutputHandle handle)
        {
            m_Handle = handle;
        }

        /// <summary>
        /// The name argument is dropped here, while Unity gives the new output that name.
        /// </summary>
        public static AnimationPlayableOutput Create(PlayableGraph graph, string name, Animator target)
        {
            var handle = graph.CreateOutput();
            handle.m_Node.target = target;
            return new AnimationPlayableOutput(handle);
        }

        public PlayableOutputHandle GetHandle()
        {
            return m_Handle;
        }

        public static implicit operator PlayableOutput(AnimationPlayableOutput output)
        {
            return new PlayableOutput(output.GetHandle());
        }
    }
}
