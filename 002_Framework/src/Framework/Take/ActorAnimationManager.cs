/*
 * Builds a Unity PlayableGraph for one Animator and keeps a singly linked list of ClipWrapper
 * nodes, headed by _root and ordered by ascending Priority, whose playables feed one mixer.
 * InitGraph must run before SetDefaultIdle or AddAnimation, since both create playables in _graph.
 * Every insert or delete rebuilds the mixer with one input per node in list order.
 * _RearrangeWeight then hands out a weight budget of 1 from the front of the list, so nodes with
 * lower Priority values are served first and the int.MaxValue idle base gets whatever is left.
 */
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Playables;

namespace Framework.Take
{
    /// <summary>
    /// 演员动画管理
    /// </summary>
    public class ActorAnimationManager
    {
        /// <summary>
        /// Owned here: InitGraph destroys any earlier graph before creating a new one, and Release
        /// destroys it.
        /// </summary>
        private PlayableGraph           _graph;

        /// <summary>
        /// Bound to the Animator once per graph; _RefreshGraph points its source at each newly
        /// built mixer.
        /// </summary>
        private AnimationPlayableOutput _animation_output;

        /// <summary>
        /// Head of the list, holding the lowest Priority value; among equal priorities the most
        /// recently inserted node comes first.
        /// </summary>
        private ClipWrapper _root;

        /// <summary>
        /// Stays invalid until the first node is linked, then is replaced on every insert or delete
        /// by a mixer with exactly one input per list node.
        /// </summary>
        private Playable    _animation_mixer;

        // 基础动画
        private ClipWrapper _base;

        /// <summary>
        /// 初始化动画图表
        /// </summary>
        public void InitGraph(Animator animator)
        {
            if (_graph.IsValid())
            {
                _graph.Destroy();
            }
            _graph = PlayableGraph.Create();
            // GameTime mode makes the graph advance with scaled game time.
            _graph.SetTimeUpdateMode(DirectorUpdateMode.GameTime);
            
            _animation_output = AnimationPlayableOutput.Create(_graph, "Aniamtion", animator);
            _graph.Play();
        }

        /// <summary>
        /// 设置基础动画(默认的动画)
        /// </summary>
        public void SetDefaultIdle(AnimationClip clip)
        {
            if (clip == null)
            {
                Develop.LogError("invalid animation clip");
                return;
            }

            if (!_graph.IsValid())
            {
                Develop.LogError("init your graph correctly");
                return;
            }

            // Only a warning: a non-looping base clip is still installed.
            if (!clip.isLooping)
            {
                Develop.LogWarning("your base animation clip [Not Looping]");
            }

            // Removing the previous base first keeps a single idle node; with no previous base
            // this returns at once.
            _DeleteAnimationWrapper(_base);

            // int.MaxValue places the base after every other linked node, so it only receives
            // weight the nodes ahead of it leave unused.
            _base         = AnimationClipWrapper.Create(clip, int.MaxValue);
            _base.InitPlayable(_graph);
            _base.Weight = 1;

            _InsertAnimationWrapper(_base);
            _RearrangeWeight();
        }

        public void AddAnimation(ClipWrapper wrapper)
        {
            if (IsExist(wrapper))
            {
                Develop.LogError("already exit");
                return;
            }
            
            // A wrapper with a negative Priority (the default -1 from AnimationClipWrapper.Create)
            // gets its playable here but is not linked, so IsExist stays false for it.
            wrapper.InitPlayable(_graph);

            _InsertAnimationWrapper(wrapper);
        }

        public void UpdateAnimation(ClipWrapper wrapper)
        {
            if (!IsExist(wrapper))
            {
                Develop.LogError("not exist");
                return;
            }
            // Reapplies the budget only; call this after changing wrapper.Weight.
            _RearrangeWeight();
        }

        public void UpdateAnimation(ClipWrapper wrapper, float t)
        {
            if (!IsExist(wrapper))
            {
                Develop.LogError("not exist");
                return;
            }
            if (!_animation_mixer.IsValid())
            {
                return;
            }

            // Pausing both the mixer and the wrapper holds the pose at time t, and Evaluate(0)
            // applies it immediately without advancing time.
            _animation_mixer.SetPlayState(PlayState.Paused);
            _animation_mixer.SetTime(0);

            wrapper.AnimationPlayable.SetPlayState(PlayState.Paused);
            wrapper.AnimationPlayable.SetTime(t);

            _graph.Evaluate(0);

            _RearrangeWeight();
        }

        public void StopAnimation(ClipWrapper wrapper)
        {
            if (!IsExist(wrapper))
            {
                return;
            }
            // Destroys the wrapper's playable and rebuilds the mixer for the remaining nodes.
            _DeleteAnimationWrapper(wrapper);
        }

        public void Release()
        {
            if (_graph.IsValid())
            {
                _graph.Destroy();
            }
            _root = null;
        }

        // 是否已经存在动画
        public bool IsExist(ClipWrapper wrapper)
        {
            // Matches by reference while walking from the head.
            ClipWrapper c = _root;
            while (c != null)
            {
                if (c == wrapper)
                {
                    return true;
                }
                c = c.Next;
            }
            return false;
        }

        // 插入动画
        void _InsertAnimationWrapper(ClipWrapper wrapper)
        {
            if (wrapper == null)
            {
                return;
            }
            if (wrapper.Priority < 0)
            {
                return;
            }
            // Goes to the front when the list is empty or the newcomer's Priority is at or below
            // the head's; for example, a new 5 placed on a head of 5 becomes the head.
            if (_root == null || wrapper.Priority <= _root.Priority)
            {

                if (_root != null)
                {
                    wrapper.Next = _root;
                }
                _root = wrapper;

                _RefreshGraph();
                return;
            }

            // Walks to the first node whose Priority is at least the newcomer's and links it in
            // before that node; for example, a new 4 in the list 1, 4, 9 lands between 1 and the
            // old 4.
            ClipWrapper lastClip = null;
            ClipWrapper clip      = _root;
            while (clip != null)
            {
                if (wrapper.Priority <= clip.Priority)
                {
                    if (lastClip != null)
                    {
                        lastClip.Next = wrapper;
                    }
                    wrapper.Next = clip;
                    _RefreshGraph();
                    return;
                }

                lastClip = clip;
                clip     = lastClip.Next;
            }
            // No node had a higher or equal Priority, so the newcomer is appended after the last
            // node.
            if (lastClip != null)
            {
                lastClip.Next = wrapper;
                _RefreshGraph();
            }
        }

        // 删除动画
        void _DeleteAnimationWrapper(ClipWrapper wrapper)
        {
            if (wrapper == null)
            {
                return;
            }
            if (_root == wrapper)
            {
                // The head's playable is destroyed before the head moves to the next node.
                _graph.DestroyPlayable(_root.AnimationPlayable);
                _root = wrapper.Next;
                _RefreshGraph();
                return;
            }

            ClipWrapper last = null;
            ClipWrapper current     = _root;
            while (current != null)
            {
                if (current == wrapper)
                {
                    if (last != null)
                    {
                        last.Next = current.Next;
                    }
                    _graph.DestroyPlayable(current.AnimationPlayable);
                    break;
                }
                last    = current;
                current = current.Next;
            }
            // The mixer is rebuilt even when the wrapper was not found in the list.
            _RefreshGraph();
        }

        // 刷新动画
        void _RefreshGraph()
        {
            int count = 0;
            ClipWrapper c = _root;
            while (c != null)
            {
                count++;
                c = c.Next;
            }
            // With no nodes left there is nothing to connect, and the current mixer is left as it
            // is.
            if (count == 0)
            {
                return;
            }

            if (_animation_mixer.IsValid())
            {
                _graph.DestroyPlayable(_animation_mixer);
            }
            
            // The true argument turns on weight normalization in the mixer.
            _animation_mixer = AnimationMixerPlayable.Create(_graph, count, true);

            // connect mixer to output & update
            _animation_output.SetSourcePlayable(_animation_mixer);

            c     = _root;
            count = 0;
            while (c != null)
            {
                // Port records the mixer input index that _RearrangeWeight uses to address this
                // node; the third node gets port 2.
                c.Port = count;
                _graph.Connect(c.AnimationPlayable, 0, _animation_mixer, count++);
                c      = c.Next;
            }
            _RearrangeWeight();
        }

        // 重建权重
        void _RearrangeWeight()
        {
            if (!_animation_mixer.IsValid())
            {
                return;
            }

            var node = _root;
            // The budget shrinks down the list: with weights 0.7, 0.5 and a base of 1, the inputs
            // get 0.7, 0.3 and 0.
            var left_weight = 1f;
            while (node != null)
            {
                var weight = Mathf.Min(left_weight, node.Weight);
                _animation_mixer.SetInputWeight(node.Port, weight);
                left_weight -= weight;
                left_weight = Mathf.Max(0, left_weight);
                node = node.Next;
            }
        }
    }
}
