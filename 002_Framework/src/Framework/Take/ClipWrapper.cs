/*
 * Defines the list node used by ActorAnimationManager. Each node holds a playable, a Priority that
 * sets its place in the list, a Next link, a requested Weight, and the mixer input Port, which is
 * -1 until the manager assigns it. Two kinds of node are provided. One plays a single clip. The
 * other creates a mixer playable with one input slot per clip.
 */
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Playables;

namespace Framework.Take
{
    /// <summary>
    /// 动画包裹类
    /// </summary>
    public abstract class ClipWrapper
    {
        /// <summary>
        /// Playable 对象
        /// </summary>
        public Playable AnimationPlayable;

        /// <summary>
        /// 优先级
        /// </summary>
        public int           Priority;
        public ClipWrapper   Next;
        /// <summary>
        /// This is a requested share; the manager caps it by whatever weight the nodes ahead of
        /// this one leave unused.
        /// </summary>
        public float         Weight;
        public int           Port   = -1;

        // 初始化Playable
        public abstract void InitPlayable(PlayableGraph graph);
    }


    /// <summary>
    /// 单个动画片段包裹
    /// </summary>
    public class AnimationClipWrapper : ClipWrapper
    {
        public AnimationClip Clip;

        public override void InitPlayable(PlayableGraph graph)
        {
            // Requires Clip to be set first; Create does this.
            AnimationPlayable = AnimationClipPlayable.Create(graph, Clip);
        }

        public static AnimationClipWrapper Create(AnimationClip clip, int priority = -1)
        {
            var wrapper = new AnimationClipWrapper
            {
                Clip     = clip,
                Priority = priority,
                Next     = null
            };
            return wrapper;
        }
    }

    public class AnimationMixerClipWrapper:ClipWrapper
    {
        public AnimationClip[] Clips;

        public override void InitPlayable(PlayableGraph graph)
        {
            // With no clips the method logs an error and returns, so AnimationPlayable is not
            // created.
            if (Clips == null || Clips.Length == 0)
            {
                Develop.LogError("no animation clips to this mixer");
                return;
            }
            AnimationPlayable = AnimationMixerPlayable.Create(graph, Clips.Length, true);
        }

        public static AnimationMixerClipWrapper Create(PlayableGraph graph, AnimationClip clip, int priority,
            params AnimationClip[] clips)
        {
            // The first clip goes at index 0 and the params clips follow it; one extra clip gives
            // a 2-element array.
            var all_clips = new AnimationClip[clips.Length + 1];
            all_clips[0] = clip;
            clips.CopyTo(all_clips, 1);
            var wrapper = new AnimationMixerClipWrapper
            {
                Priority = priority,
                Next     = null,
                Clips    = all_clips
            };
            return wrapper;
        }
    }
}
