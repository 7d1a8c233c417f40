/*
 * Wraps one AnimationClip as a graph node whose weight fades in from 0 to 1, holds, then fades out
 * before the clip ends. Timing uses Time.realtimeSinceStartup measured from the last Start,
 * Interrupt or Stop, so Time.timeScale does not stretch the fades. When a non-looping clip runs
 * out, Dispose asks the owning AnimationManager to remove it by Key and then runs the callback.
 * Looping clips leave only through the manager, or fade to 0 after Stop.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Animations;
using System;
namespace Framework.PlayerAnimationManager
{
    public class AnimationClipWrapper: ClipWrapper
    {
        public AnimationClip Clip;

        private AnimationManager clipmanager;

        /// <summary>
        /// 渐入
        /// </summary>
        private const int BLEND_IN = 1;
        /// <summary>
        /// 权重渐出
        /// </summary>
        private const int BLEND_OUT = 2;
        /// <summary>
        /// Seconds since _startTime, recomputed in UpdateWeight.
        /// </summary>
        private float cost;
        /// <summary>
        /// 标记：状态 渐变入 渐变出
        /// </summary>
        private int blend_flag = 0;
        /// <summary>
        /// 标记：是否播放需要过渡效果
        /// </summary>
        public bool NeedBlend = true; 
        private Action _callback;
        private bool _auto_remove = true;

        public override void InitPlayable(PlayableGraph graph)
        {
            // Needs Clip to be set, so Create must run first; the manager connects the playable to
            // its mixer.
            AnimationPlayable = AnimationClipPlayable.Create(graph, Clip);
        }

        public static AnimationClipWrapper Create(AnimationManager manager, clipdata data)
        {
            var source= new AnimationClipWrapper()
            {
                Clip = data.clip,
                _blendin_time = data.blendin,
                _blendout_time = data.blendout,
                Priority = data.priority,
                _auto_remove = data.autodelete,
                Next = null
            };
            source.clipmanager = manager;
            // A non-looping clip is disposed once this many seconds have passed since the last
            // Start or Interrupt; Stop replaces it with the fade-out time.
            source._clip_time = source.Clip.length;
            // The fade-in clock starts at creation, before the wrapper is inserted into the graph.
            source.Start();
            return source;
        }

        private void Start()
        {
            blend_flag = BLEND_IN;
            _startTime = Time.realtimeSinceStartup;
        }

        public override void SetWeight(float weight)
        {
            Weight = weight;
        }

        public override void SetAction(Action action)
        {
            _callback = action;
        }

        public override void Stop(float time)
        {
            // A second Stop during a fade-out does not restart it.
            if (blend_flag == BLEND_OUT)
            {
                return;
            }
            blend_flag = BLEND_OUT;
            _startTime = Time.realtimeSinceStartup;
            // Setting the clip time to the fade time makes the fade reach 0 exactly when a
            // non-looping clip is disposed.
            _blendout_time = time;
            _clip_time = time;
        }

        public override void UpdateWeight()
        {
            cost = Time.realtimeSinceStartup - _startTime;
            // A non-looping clip is disposed as soon as its clip time is used up. Dispose may
            // remove this node from the manager's list, so nothing else runs this frame.
            if (Clip.isLooping == false)
            {
                if (_clip_time - cost <= 0f)
                {
                    Dispose();
                    return;
                }
                // Only the handler matching blend_flag acts. The exception is when _BlendInd
                // switches to fade-out, in which case _BlendOut applies in the same frame.
                _BlendInd(cost);
                _BlendOut(cost);
            }
            else
            {
                _BlendInd(cost);
                _BlendOut(cost);
            }
        }

        /// <summary>
        /// 渐变入处理
        /// </summary>
        /// <param name="cost"></param>
        private void _BlendInd(float cost)
        {
            if (blend_flag != BLEND_IN)
            {
                return;
            }

            //需要渐变效果
            if (NeedBlend == true)
            {
                // With a 0.2 s fade-in, cost 0.05 gives weight 0.25, and the weight reaches 1 at
                // 0.2 s.
                Weight = cost/ _blendin_time;
                Weight = Mathf.Min(1, Weight);
            }
            else
            {
                Weight = 1;
            }

            // Switches to fade-out once less than the fade-out time is left. With a 1.0 s clip and
            // a 0.3 s fade-out, that happens after 0.7 s. Looping clips stay here until Stop.
            if (_clip_time - cost < _blendout_time && Clip.isLooping == false)
            {
                blend_flag = BLEND_OUT;
            }
        }

        /// <summary>
        /// 渐变出处理
        /// </summary>
        /// <param name="cost"></param>
        private void _BlendOut(float cost)
        {
            if (blend_flag != BLEND_OUT)
            {
                return;
            }
            // The fade-out weight is measured from clip end, or from Stop, which makes the
            // fade-out time the time left. For example, with a 1.0 s clip, a 0.3 s fade-out and
            // cost 0.85, the weight is 0.5.
            Weight = _blendout_time > 0 ? (_clip_time - cost) / _blendout_time : 0;
            // Clamped so the weight never drops below 0 once the end time has passed.
            Weight = Mathf.Max(0, Weight);
        }

        public override void Interrupt()
        {
            // Restarts the fade-in and the full clip time and rewinds the playable, as if the clip
            // were played anew.
            blend_flag = BLEND_IN;
            _startTime = Time.realtimeSinceStartup;
            _clip_time = Clip.length;
            AnimationPlayable.SetTime(0);
        }

        public override void Dispose()
        {
            // With auto-remove off nothing happens, so the node stays in the list, and a finished
            // non-looping clip calls Dispose again each frame.
            if (_auto_remove)
            {
                
                if (this.clipmanager != null)
                {
                    // Removing the node before running the callback lets the callback play the
                    // same key again without IsExit finding this node.
                    this.clipmanager.StopAction(this.Key);
                }
                if (_callback != null)
                {
                    _callback();
                }
            }
            
        }
    }
}
