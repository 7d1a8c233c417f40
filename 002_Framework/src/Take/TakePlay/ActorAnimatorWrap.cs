/*
 * Blends AnimationClipPlayables for one Animator through a single mixer, creating the graph and
 * its output on first use. The list _clip_graph keeps clips sorted by descending priority, and
 * _clip_dic maps each playable back to its entry. Every add or remove reconnects all mixer inputs
 * in list order through ResetPort, then reapplies weights through RefreshWeight. Weights are
 * handed out from a budget of 1, starting at the front of the list.
 */
using System;
using System.Collections.Generic;
using Framework;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Playables;

namespace Take.TakePlay
{
    public class ActorAnimatorWrap
    {
        public class AnimationClipPlayableWrap
        {
            public AnimationClipPlayable ClipPlayable;
            public int  PortIndex;
            public float Weight;
            public int  Priority;
            public string Name;
        }

        public Animator                                          Animator;
        public PlayableGraph                                     PlayableGraph;
        /// <summary>
        /// Order here equals mixer input order once ResetPort has run.
        /// </summary>
        private readonly List<AnimationClipPlayableWrap>         _clip_graph = new List<AnimationClipPlayableWrap>();
        private readonly Dictionary<AnimationClipPlayable, AnimationClipPlayableWrap> _clip_dic =
            new Dictionary<AnimationClipPlayable, AnimationClipPlayableWrap>();

        /// <summary>
        /// weight is the requested share; the share actually applied depends on the clips that sit
        /// ahead of this one in the list.
        /// </summary>
        public AnimationClipPlayable AddClipPlayable(AnimationClip clip, int priority, float weight = 0)
        {
            // 初始化图表相关数据
            var graph = PlayableGraph;
            var anim = Animator;
            if(!graph.IsValid())
            {
                // Creates the graph lazily, in GameTime mode, and plays it.
                graph = PlayableGraph = UnityEngine.Playables.PlayableGraph.Create();
                graph.SetTimeUpdateMode(DirectorUpdateMode.GameTime);
                graph.Play();
            }
            var output = graph.GetOutput(0);
            var clip_playable = AnimationClipPlayable.Create(graph, clip);
            if (!output.IsOutputValid())
            {
                output = AnimationPlayableOutput.Create(graph, "Output", anim);
            }
            // 添加进去图表set
            var mixers = output.GetSourcePlayable();
            AnimationMixerPlayable mixer;
            // If the output's source is missing or is not a mixer, a new 1-input mixer is created
            // and later set as the output's source.
            if (!mixers.IsValid() || mixers.GetPlayableType() != typeof(AnimationMixerPlayable))
            {
                mixer = AnimationMixerPlayable.Create(graph, 1, true);
            }
            else
            {
                mixer = (AnimationMixerPlayable) (mixers);
            }

            var port_index = 0;
            // 插入数组，按优先级排序
            for (port_index = 0; port_index < _clip_graph.Count; port_index++)
            {
                if (_clip_graph[port_index].Priority <= priority)
                    break;
            }

            var clip_playable_wrap = new AnimationClipPlayableWrap
            {
                ClipPlayable = clip_playable,
                PortIndex    = -1,
                Priority     = priority,
                Weight       = weight,
                Name         = clip.name,
            };
            _clip_graph.Insert(port_index, clip_playable_wrap);
            _clip_dic.Add(clip_playable,clip_playable_wrap);
            // The input count is raised before ResetPort, which connects one input per list entry.
            mixer.SetInputCount(_clip_graph.Count);
            output.SetSourcePlayable(mixer);
            
            // 重新设置端口
            ResetPort();
            // 设置权重
            RefreshWeight(false);
            return clip_playable;
        }

        public void RemoveClipPlayable(AnimationClipPlayable clip_playable)
        {
            var mixer = PlayableGraph.GetOutput(0).GetSourcePlayable();
              
            AnimationClipPlayableWrap wrap;
            if (_clip_dic.TryGetValue(clip_playable, out wrap))
            {
                if (clip_playable.IsValid())
                {
                    // The disconnect uses the entry's current port, before the remaining entries
                    // are renumbered.
                    PlayableGraph.Disconnect(mixer, wrap.PortIndex);    
                }
                
                _clip_dic.Remove(clip_playable);
                _clip_graph.Remove(wrap);

                ResetPort();
                // 设置权重
                RefreshWeight(false);
                // The input count is shrunk only after the remaining entries have been reconnected
                // at ports 0 to Count-1.
                mixer.SetInputCount(_clip_graph.Count);
            }
        }

        public void SetClipWeight(AnimationClipPlayable clip_playable,float weight)
        {
            AnimationClipPlayableWrap wrap;
            if (_clip_dic.TryGetValue(clip_playable, out wrap))
            {
                // Only stores the value; it takes effect at the next RefreshWeight.
                wrap.Weight = weight;
            }
        }

        public void RefreshWeight(bool need_evaluate)
        {
            if (!PlayableGraph.IsValid())
            {
                return;
            }
            var left_weight = 1f;
            var index = 0;
            var mixer = PlayableGraph.GetOutput(0).GetSourcePlayable();
            for (index = 0; index < _clip_graph.Count; index++)
            {
                var clip_wrap = _clip_graph[index];
                mixer.SetInputWeight(clip_wrap.PortIndex, Mathf.Min(left_weight, clip_wrap.Weight));
                // The leftover budget is computed from the weight read back from the mixer; for
                // example, requested weights 0.5, 0.8 and 1 give 0.5, 0.5 and 0.
                left_weight = Mathf.Max(0, left_weight - mixer.GetInputWeight(clip_wrap.PortIndex));
            }

            if (need_evaluate)
            {
                // A zero-delta Evaluate applies the new weights at once without advancing time.
                PlayableGraph.Evaluate(0f);
            }
        }

        public void ResetPort()
        {
            var index = 0;
            var mixer = PlayableGraph.GetOutput(0).GetSourcePlayable();
            for (index = 0; index < _clip_graph.Count; index++)
            {
                var wrap = _clip_graph[index];
                // Entries added since the last reset still carry PortIndex -1 and have nothing to
                // disconnect.
                if (wrap.PortIndex >= 0)
                {
                    PlayableGraph.Disconnect(mixer, wrap.PortIndex);
                }
            }
            
            for (index = 0; index < _clip_graph.Count; index++)
            {
                var wrap = _clip_graph[index];
                // Each entry is reconnected at its list index, which then becomes its PortIndex.
                mixer.ConnectInput(index, wrap.ClipPlayable,0);
                wrap.PortIndex = index;
            }
        }
        public void Dispose()
        {
            if (PlayableGraph.IsValid())
            {
                PlayableGraph.Destroy();
            }
        }
    }
}
