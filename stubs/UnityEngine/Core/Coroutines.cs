// Stand-in for Unity's coroutine and asynchronous-operation types (Unity engine): handles the stand-in frame loop waits on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Yield types carry only what EngineLoop reads: WaitForSeconds keeps its duration, which the
    /// loop adds to its frame time when a coroutine yields it, and an AsyncOperation becomes done
    /// only when engine code calls Complete, which raises completed once, so a handler added
    /// afterwards is run at once.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal EngineLoop.Wait m_Wait;
        internal object m_WaitFor;
        internal double m_ResumeTime;
        internal int m_YieldFrame;
        internal long m_YieldSeq;

        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_WaitUntil = -1f;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntil < 0f)
                    m_WaitUntil = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < m_WaitUntil)
                    return true;
                Reset();
                return false;
            }
        }

        public override void Reset()
        {
            m_WaitUntil = -1f;
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !m_Predicate(); }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool m_Done;
        bool m_Raised;
        Action<AsyncOperation> m_Completed;

        public bool isDone
        {
            get { return m_Done; }
        }

        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_Raised)
                    value(this);
                else
                    m_Completed += value;
            }
            remove
            {
                m_Completed -= value;
            }
        }

        // Marks the operation done and raises completed (main thread).
        internal void Complete()
        {
            m_Done = true;
            if (m_Raised)
                return;
            m_Raised = true;
            var handler = m_Completed;
            m_Completed = null;
            if (handler != null)
                handler(this);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset
        {
            get { return m_Asset; }
        }
    }
}
