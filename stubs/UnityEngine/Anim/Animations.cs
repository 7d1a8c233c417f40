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

        public static AnimationClipPlayable Create(PlayableGraph graph, AnimationClip clip)
        {
            var handle = graph.CreateNode(typeof(AnimationClipPlayable), 0);
            handle.m_Node.userData = new ClipData { clip = clip, applyFootIK = true };
            return new AnimationClipPlayable(handle);
        }

        private class ClipData
        {
            public AnimationClip clip;
            public bool applyFootIK;
            public bool applyPlayableIK;
        }

        private ClipData Data
        {
            get { return (ClipData)m_Handle.Node.userData; }
        }

        public PlayableHandle GetHandle()
        {
            return m_Handle;
        }

        public AnimationClip GetAnimationClip()
        {
            return Data.clip;
        }

        public bool GetApplyFootIK()
        {
            return Data.applyFootIK;
        }

        public void SetApplyFootIK(bool value)
        {
            Data.applyFootIK = value;
        }

        public bool GetApplyPlayableIK()
        {
            return Data.applyPlayableIK;
        }

        public void SetApplyPlayableIK(bool value)
        {
            Data.applyPlayableIK = value;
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

        public static AnimationMixerPlayable Null
        {
            get { return new AnimationMixerPlayable(); }
        }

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

    public struct AnimationLayerMixerPlayable : IPlayable, IEquatable<AnimationLayerMixerPlayable>
    {
        private PlayableHandle m_Handle;

        internal AnimationLayerMixerPlayable(PlayableHandle handle)
        {
            if (handle.IsValid() && handle.m_Node.type != typeof(AnimationLayerMixerPlayable))
            {
                throw new InvalidCastException("Can't set handle: the playable is not an AnimationLayerMixerPlayable.");
            }
            m_Handle = handle;
        }

        public static AnimationLayerMixerPlayable Null
        {
            get { return new AnimationLayerMixerPlayable(); }
        }

        public static AnimationLayerMixerPlayable Create(PlayableGraph graph, int inputCount = 0)
        {
            return new AnimationLayerMixerPlayable(graph.CreateNode(typeof(AnimationLayerMixerPlayable), inputCount));
        }

        public PlayableHandle GetHandle()
        {
            return m_Handle;
        }

        public bool IsLayerAdditive(uint layerIndex)
        {
            return false;
        }

        public void SetLayerAdditive(uint layerIndex, bool value)
        {
        }

        public void SetLayerMaskFromAvatarMask(uint layerIndex, AvatarMask mask)
        {
        }

        public static implicit operator Playable(AnimationLayerMixerPlayable playable)
        {
            return new Playable(playable.GetHandle());
        }

        public static explicit operator AnimationLayerMixerPlayable(Playable playable)
        {
            return new AnimationLayerMixerPlayable(playable.GetHandle());
        }

        public bool Equals(AnimationLayerMixerPlayable other)
        {
            return GetHandle() == other.GetHandle();
        }

        public override bool Equals(object obj)
        {
            return obj is AnimationLayerMixerPlayable && Equals((AnimationLayerMixerPlayable)obj);
        }

        public override int GetHashCode()
        {
            return m_Handle.GetHashCode();
        }
    }

    public struct AnimatorControllerPlayable : IPlayable, IEquatable<AnimatorControllerPlayable>
    {
        private PlayableHandle m_Handle;

        internal AnimatorControllerPlayable(PlayableHandle handle)
        {
            if (handle.IsValid() && handle.m_Node.type != typeof(AnimatorControllerPlayable))
            {
                throw new InvalidCastException("Can't set handle: the playable is not an AnimatorControllerPlayable.");
            }
            m_Handle = handle;
        }

        public static AnimatorControllerPlayable Null
        {
            get { return new AnimatorControllerPlayable(); }
        }

        public static AnimatorControllerPlayable Create(PlayableGraph graph, RuntimeAnimatorController controller)
        {
            var handle = graph.CreateNode(typeof(AnimatorControllerPlayable), 0);
            handle.m_Node.userData = controller;
            return new AnimatorControllerPlayable(handle);
        }

        public PlayableHandle GetHandle()
        {
            return m_Handle;
        }

        public static implicit operator Playable(AnimatorControllerPlayable playable)
        {
            return new Playable(playable.GetHandle());
        }

        public static explicit operator AnimatorControllerPlayable(Playable playable)
        {
            return new AnimatorControllerPlayable(playable.GetHandle());
        }

        public bool Equals(AnimatorControllerPlayable other)
        {
            return GetHandle() == other.GetHandle();
        }

        public override bool Equals(object obj)
        {
            return obj is AnimatorControllerPlayable && Equals((AnimatorControllerPlayable)obj);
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

        public static AnimationPlayableOutput Null
        {
            get { return new AnimationPlayableOutput(); }
        }

        public static AnimationPlayableOutput Create(PlayableGraph graph, string name, Animator target)
        {
            var handle = graph.CreateOutput(typeof(AnimationPlayableOutput), name);
            handle.m_Node.target = target;
            return new AnimationPlayableOutput(handle);
        }

        public PlayableOutputHandle GetHandle()
        {
            return m_Handle;
        }

        public Animator GetTarget()
        {
            return m_Handle.Node.target as Animator;
        }

        public void SetTarget(Animator value)
        {
            m_Handle.Node.target = value;
        }

        public static implicit operator PlayableOutput(AnimationPlayableOutput output)
        {
            return new PlayableOutput(output.GetHandle());
        }

        public static explicit operator AnimationPlayableOutput(PlayableOutput output)
        {
            return new AnimationPlayableOutput(output.GetHandle());
        }
    }

    public static class AnimationPlayableBinding
    {
        public static PlayableBinding Create(string name, Object key)
        {
            return PlayableBinding.Create(name, key, typeof(Animator));
        }
    }
}
