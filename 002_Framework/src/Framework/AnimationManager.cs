/*
 * Plays animation clips on one Animator through a PlayableGraph rather than an animator
 * controller. Each playing clip is a ClipWrapper in a singly linked list sorted by ascending
 * Priority. Every list change rebuilds one AnimationMixerPlayable with one input per node. Each
 * frame a coroutine on Norribex.Main lets every node update its own fade, then shares a total
 * weight of 1 from the head of the list downward. Clips load on demand from a base path plus a
 * relative path and stay cached until Release, which also destroys the graph. SetAnimator must
 * come first, or the play calls return early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Animations;
using System;
using System.Text;
using Framework.PlayerAnimationManager;
namespace Framework
{
    public class AnimationManager
    {
        /// <summary>
        /// playablegraph只能播放animationclip
        /// </summary>
        private PlayableGraph _graph;
        private AnimationPlayableOutput _animation_output;
        /// <summary>
        /// Rebuilt by _RefreshGraph whenever the list changes.
        /// </summary>
        private Playable _animation_mixer;

        /// <summary>
        /// Head of the clip list; the lowest Priority value comes first.
        /// </summary>
        private ClipWrapper _firstNode;

        /// <summary>
        /// The wrapper most recently created by SetDefaultAction.
        /// </summary>
        private ClipWrapper _base;

        private string _animation_basePath = string.Empty;

        private Coroutine _tick_coroutine;

        private Animator _animator;

        private Dictionary<string, AnimationClip> _clips = new Dictionary<string, AnimationClip>();

        /// <summary>
        /// Reused buffer for building cache keys in _GetClip.
        /// </summary>
        private StringBuilder path_key = new StringBuilder();

        /// <summary>
        /// Last segment of the model path, used in sound event names.
        /// </summary>
        private string soundObject;

        public AnimationManager()
        {
        }

        //初始化graph
        public void SetAnimator(Animator animator,string path)
        {
            _InitGraph(animator, path);
        }
        //初始化图
        private void _InitGraph(Animator animator, string path)
        {
            //先取下animator
            if (animator != null)
            {
                // The controller is removed so that only this graph's output animates the
                // Animator.
                animator.runtimeAnimatorController = null;
            }

            // Tears down any previous tick, graph and list, so calling SetAnimator again starts
            // from empty. The clip cache is not cleared here.
            if (_tick_coroutine != null)
            {
                Norribex.Main.StopCoroutine(_tick_coroutine);
                _tick_coroutine = null;
            }
            if (_graph.IsValid())
            {
                _graph.Destroy();
            }
            _firstNode = null;
            _base = null;

            _graph = PlayableGraph.Create();

            _graph.SetTimeUpdateMode(DirectorUpdateMode.GameTime);

            this._animator = animator;

            // A null animator or an empty path leaves a created but unplayed graph, with no output
            // and no tick.
            if (this._animator == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(path))
            {
               return;
            }

            _animation_basePath = path;

            this.GetSoundObjectFromModelPath(_animation_basePath);

            _animation_output = AnimationPlayableOutput.Create(_graph, "Animation", animator);
            _graph.Play();
            // The tick runs on Norribex.Main's coroutine host because this class is not a
            // MonoBehaviour.
            _tick_coroutine = Norribex.Main.StartCoroutine(_Update());
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <returns></returns>
        private IEnumerator _Update()
        {
            while (true)
            {
                // Leaving play mode releases everything and ends the loop.
                if (!Application.isPlaying)
                {
                    Release();
                    yield break;
                }
                _RearrangeWeight();
                yield return null;
            }
        }

        public void UpdateWeight()
        {
            _RearrangeWeight();
        }
        //设置基础动作
        public void SetDefaultAction(string path)
        {
            if (_animator == null)
            {
                return;
            }
            var clip = _GetClip(path);


            if (clip == null)
            {
                return;
            }

            if (_graph.IsValid() == false)
            {
                return;
            }

            if (clip.isLooping == false)
            {
                return;
            }

            // If the path is already in the list, IsExit restarts that clip and nothing new is
            // added.
            if (IsExit(path))
            {
                return;
            }
           

            // The base action has no fades and auto-remove on. Its Priority of Int32.MaxValue
            // sorts it after the other actions, so it only gets the weight they leave.
            clipdata data = _CreateData(clip, 0, 0,true, Int32.MaxValue);
            _base = AnimationClipWrapper.Create(this, data);

            _base.InitPlayable(_graph);

            _base.Weight = 1f;
            _base.Key = path;
            _InserAnimation(_base);
        }
        //播放一个动作
        public void PlayAction(string path, float blendin, float blendout, Action action = null, bool autoremove = true, bool needBlend = true, int priority = 0)
        {
            if (_animator == null)
            {
                return;
            }
            if (_graph.IsValid() == false)
            {
                return;
            }

            // Replaying a path already in the list restarts that node through IsExit instead of
            // adding a second one.
            if (IsExit(path))
            {
                return;
            }
            var clip = _GetClip(path);
            if (clip == null)
            {
                return;
            }

            //停止相同动画
            _DeleteAnimation(path);


            // Lower priority values sort earlier and claim weight first, and _InserAnimation drops
            // negative priorities.
            clipdata data = _CreateData(clip, blendin, blendout, autoremove, priority);
            AnimationClipWrapper wrapper = AnimationClipWrapper.Create(this, data);
            
            wrapper.InitPlayable(_graph);
            wrapper.SetAction(action);
            wrapper.Key = path;
            wrapper.NeedBlend = needBlend;
            _InserAnimation(wrapper);

        }

        //友好退出
        public void ExitAction(string key, float time)
        {
            // The time argument is not used; the action is removed at once.
            StopAction(key);
        }

        public void StopAction(string path)
        {
            _DeleteAnimation(path);
        }

        private void _InserAnimation(ClipWrapper wrapper)
        {
            if (wrapper == null)
            {
                return;
            }
            // A wrapper with negative priority is dropped and never connected.
            if (wrapper.Priority < 0)
            {
                return;
            }
            // Using <= places a new node ahead of existing nodes with the same priority, so the
            // newest node of equal priority is weighted first.
            if (_firstNode == null || wrapper.Priority <= _firstNode.Priority)
            {
                if (_firstNode != null)
                {
                    wrapper.Next = _firstNode;
                }
                _firstNode = wrapper;
                _RefreshGraph();
                return;
            }
            ClipWrapper pre = null;
            ClipWrapper temp = _firstNode;
            // Walks to the first node whose priority is at least the new one and links the new
            // node in before it. If there is none, the new node is appended after the last.
            while (temp != null)
            {
                if (wrapper.Priority <= temp.Priority)
                {
                    if (pre != null)
                    {
                        pre.Next = wrapper;
                    }
                    wrapper.Next = temp;
                    _RefreshGraph();
                    return;
                }
                pre = temp;
                temp = pre.Next;
            }
            if (pre != null)
            {
                pre.Next = wrapper;
                _RefreshGraph();
            }
        }

        private void _DeleteAnimation(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (_firstNode == null)
            {
                return;
            }
            ClipWrapper first = _firstNode;
            // Removes only the first node with this key and destroys its playable before the mixer
            // is rebuilt.
            if (first.Key == key)
            {
                _graph.DestroyPlayable(first.AnimationPlayable);
                _firstNode = first.Next;
            }
            else
            {
                ClipWrapper pre = null;
                for (ClipWrapper current = _firstNode; current != null; current = current.Next)
                {
                    if (current.Key == key)
                    {
                        if (pre != null)
                        {
                            pre.Next = current.Next;
                        }
                        _graph.DestroyPlayable(current.AnimationPlayable);
                        break;
                    }
                    pre = current;
                }
            }


            // The mixer is rebuilt on every call, even when no node matched.
            _RefreshGraph();
        }

        /// <summary>
        /// 移除没用的数据然后重新排列
        /// </summary>
        private void _RefreshGraph()
        {
            // The list is counted first because a mixer's input count is fixed when it is created.
            // An empty list leaves the current mixer and its weights as they are.
            int new_node_count = 0;
            ClipWrapper node = _firstNode;
            while (node != null)
            {
                new_node_count++;
                node = node.Next;
            }
            if (new_node_count == 0)
            {
                return;
            }
            if (_animation_mixer.IsValid())
            {
                _graph.DestroyPlayable(_animation_mixer);
            }
            // A fresh mixer with weight normalization on replaces the old one. Each node's Port is
            // set to its place in the list so that _RearrangeWeight can address its input.
            _animation_mixer = (Playable)AnimationMixerPlayable.Create(this._graph, new_node_count, true);

            _animation_output.SetSourcePlayable(_animation_mixer);

            node = _firstNode;
            new_node_count = 0;
            while (node != null)
            {
                node.Port = new_node_count;
                _graph.Connect(node.AnimationPlayable, 0, _animation_mixer, new_node_count);
                new_node_count++;
                node = node.Next;
            }
            _RearrangeWeight();
        }
        private void _RearrangeWeight()
        {
            // A destroyed animator releases the whole manager from inside the tick.
            if (_animator == null || _animator.gameObject == null)
            {
                Release();
                return;
            }

            if (_graph.IsValid() == false)
            {
                return;
            }
            if (_animation_mixer.IsValid() == false)
            {
                return;
            }
            //计算当前剩余权值
            float remainder = 1f;
            // Each node first updates its own fade, and a node that finishes may remove itself
            // from the list here.
            ClipWrapper _current = _firstNode;
            while (_current != null)
            {
                _current.UpdateWeight();
                _current = _current.Next;
            }

            _current = _firstNode;

            while (_current != null)
            {
                // Weight is handed out from the head: each node gets the smaller of its own weight
                // and what is left. With a head at 0.7 and a base clip at 1, the base gets 0.3 and
                // any later node gets 0.
                float real = Mathf.Min(remainder, _current.Weight);
                _animation_mixer.SetInputWeight(_current.Port, real);
                remainder -= real;
                remainder = Mathf.Max(0, remainder);
                _current = _current.Next;
            }
        }
        #region 清除动作

        //是否已经存在了相同动作
        private bool IsExit(string key)
        {
            // A match is also restarted through Interrupt, so every duplicate check rewinds that
            // clip.
            ClipWrapper exit_wrapper = _firstNode;
            while (exit_wrapper != null)
            {
                if (exit_wrapper.Key == key)
                {
                    exit_wrapper.Interrupt();
                    return true;
                }
                exit_wrapper = exit_wrapper.Next;
            }
            return false;
        }

        #endregion
        private AnimationClip _GetClip(string path)
        {
            // The cache key is the base path and the relative path joined with nothing between
            // them. Only successful loads are cached, so a clip that cannot be loaded is requested
            // again on every call.
            path_key.Length = 0;
            path_key.Append(_animation_basePath);
            path_key.Append(path);
            string _path = path_key.ToString();
            AnimationClip clip = null;
            if (!_clips.TryGetValue(_path, out clip))
            {
                clip = (AnimationClip)AssetManager.LoadSync(_path,typeof(AnimationClip), false, true);
                if(clip != null)
                    _clips.Add(_path,clip);
            }
            return clip;
        }

        public float GetClipTime(string path)
        {
            var clip = _GetClip(path);
            // Returns 0 when the clip cannot be loaded.
            return clip != null?clip.length:0f;
        }

        public AnimationClip GetAnimationClip(string path)
        {
            return _GetClip(path);
        }

        public void ClearStateExceptIdel()
        {
            // Stops before the last node, which keeps the final node in the list;
            // SetDefaultAction's Int32.MaxValue priority puts the base action there.
            var _current = _firstNode;
            while (_current != null)
            {
                if (_current.Next == null)
                {
                    break;
                }
                // _DeleteAnimation leaves the removed node's Next intact, so the walk can continue
                // from it.
                _DeleteAnimation(_current.Key);
                _current = _current.Next;
            } 
        }



        public void ClearState()
        {
            var _current = _firstNode;
            while (_current != null)
            {
                _DeleteAnimation(_current.Key);
                _current = _current.Next;
            }
        }

        /// <summary>
        /// 获取动画的总数，用于检测是否存在泄露
        /// </summary>
        /// <returns></returns>
        public int GetNodeCount()
        {
            int count = 0;

            var _current = _firstNode;
            while (_current != null)
            {
                _current = _current.Next;
                count++;
            }
            return count;
        }

        public void Release()
        {
            // Every cached clip is unloaded through AssetManager, so later plays load it again.
            foreach(var item in _clips)
            {
                AssetManager.UnLoad(item.Value);
            }
            _clips.Clear();
            path_key.Length = 0;
            if (_tick_coroutine != null)
            {
                Norribex.Main.StopCoroutine(_tick_coroutine);
                _tick_coroutine = null;
            }

            ClipWrapper tmp_node = _firstNode;
            while (tmp_node != null)
            {
                // Dispose on an auto-removing clip already stops it and runs its callback, so the
                // playable is checked before it is destroyed.
                tmp_node.Dispose();
                if (tmp_node.AnimationPlayable.IsValid())
                {
                    _graph.DestroyPlayable(tmp_node.AnimationPlayable);
                }
                tmp_node = tmp_node.Next;
            }

            if (_graph.IsValid())
            {
                _graph.Destroy();
            }
            _firstNode = null;
        }
        private clipdata _CreateData(AnimationClip clip, float blendin=0, float blendout=0,
            bool autodelete=true, int priority = Int32.MaxValue)
        {
            clipdata data;
            data.clip = clip;
            data.blendin = blendin;
            data.blendout = blendout;
            data.autodelete = autodelete;
            data.priority = priority;
            return data;
        }

        private void GetSoundObjectFromModelPath(string modelPath)
        {
            if(!string.IsNullOrEmpty(modelPath))
            {
                // Keeps the text after the last '/'. If the path has no slash, the previous value
                // stays.
                int index = modelPath.LastIndexOf('/');
                if(index >= 0)
                {
                    soundObject = modelPath.Substring(index+1);
                }
            }
        }

        public void PlayAnimationSound(UnityEngine.Object soundEmitter, string animationPath)
        {
            if(!string.IsNullOrEmpty(animationPath))
            {
                // Drops the first character of the animation path, then builds "ANI_" +
                // soundObject + "_" + the rest. With soundObject Hero and path "/Attack" the event
                // is ANI_Hero_Attack. soundEmitter must be a GameObject for the cast to succeed.
                string sub = animationPath.Substring(1);
                string soundName = "ANI_" + soundObject + "_" + sub;
                GlobalClient.SoundSystem.PostEvent(soundName, (GameObject)soundEmitter);
            }
        }
    }
}
