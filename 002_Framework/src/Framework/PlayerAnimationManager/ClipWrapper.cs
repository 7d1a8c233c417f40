using UnityEngine.Playables;
using UnityEngine;

namespace Framework.PlayerAnimationManager
{
    /// <summary>
    /// Base for nodes in AnimationManager's priority list. Next links the nodes, Port is the mixer
    /// input index, and Weight is the wanted weight before the priority cap.
    /// </summary>
    public abstract class ClipWrapper
    {
        /// <summary>
        /// Stays -1 until the node is connected to a mixer.
        /// </summary>
        public int Port = -1;
        public Playable AnimationPlayable;
        public ClipWrapper Next;
        public float Weight;
        /// <summary>
        /// 优先级
        /// </summary>
        public int Priority;

        protected bool lp = true;

        protected float _clip_time;
        /// <summary>
        /// 开始时间
        /// </summary>
        protected float _startTime;

        /// <summary>
        /// 过渡时间
        /// </summary>
        protected float _blendin_time;
        /// <summary>
        /// 结束过渡时间
        /// </summary>
        protected float _blendout_time;
        /// <summary>
        /// key
        /// </summary>
        public string Key;
        protected Coroutine _tick_coroutine;
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="graph"></param>
        public abstract void InitPlayable(PlayableGraph graph);


        public abstract void Stop(float time);

        public abstract void Dispose();

        /// <summary>
        /// 更新权值
        /// </summary>
        public abstract void UpdateWeight();

        public abstract void Interrupt();
        /// <summary>
        /// 设置动画结束后的回调
        /// </summary>
        /// <param name="action"></param>
        public abstract void SetAction(System.Action action);
        public abstract void SetWeight(float weight);

    }
}
