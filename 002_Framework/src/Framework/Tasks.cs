/*
 * Queue of actions that run oldest first, at most one per Update call.
 */
using System;
using System.Collections.Generic;

namespace Framework
{
    /// <summary>
    /// 简易的任务管理器
    /// </summary>
    public class Tasks
    {
        private readonly Queue<Action> _task_queue = new Queue<Action>();

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="action"></param>
        public void AddTask(Action action)
        {
            // Null actions are ignored and never enter the queue.
            if (action != null)
            {
                _task_queue.Enqueue(action);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            // An empty queue does nothing. An action is dequeued before it runs, so one that
            // throws will not run again.
            if (_task_queue.Count > 0)
            {
                Action a = _task_queue.Dequeue();
                if (a != null)
                {
                    a();
                }
            }
        }
    }
}
