/*
 * Gives a group of clips one mixer playable with one input per clip, so the group can sit in an
 * AnimationManager list like a single clip. Its weight changes only through SetWeight.
 * UpdateWeight, Stop, Interrupt, Dispose and SetAction do nothing, so the wrapper never fades or
 * removes itself.
 */
using UnityEngine.Playables;
using UnityEngine;
using UnityEngine.Animations;
using System;
using Framework;
using Framework.PlayerAnimationManager;

namespace Framework.PlayerAnimationManager
{
    public class AnimationMixerClipWrapper : ClipWrapper
    {
        public AnimationClip[] Clips;

        public override void InitPlayable(PlayableGraph graph)
        {
            // With no clips it logs an error and leaves AnimationPlayable unset.
            if (Clips == null || Clips.Length == 0)
            {
                Develop.LogError("no animation to mix");
                return;
            }
            AnimationPlayable = AnimationMixerPlayable.Create(graph, Clips.Length, true);
        }

        public override void SetWeight(float weight)
        {
            Weight = weight;
        }

        public override void Stop(float time)
        {

        }

        /// <summary>
        /// Only stores the clips; InitPlayable must then be called with a graph to create the
        /// playable.
        /// </summary>
        public static AnimationMixerClipWrapper Create(PlayableGraph graph, AnimationClip[] clip)
        {
            var source = new AnimationMixerClipWrapper()
            {
                Clips = clip,
                Next = null
            };
            return source;
        }

        public override void UpdateWeight()
        {
        }

        public override void Interrupt()
        {
        }

        public override void Dispose()
        {
        }

        public override void SetAction(System.Action action)
        {
        }
    }
}
