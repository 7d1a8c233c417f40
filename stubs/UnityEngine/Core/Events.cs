// Stand-in for UnityEngine.Events (Unity engine): UnityEvent listener lists and UnityAction delegates.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_Listeners.Clear();
        }

        internal void Add(Delegate d)
        {
            if (d != null)
                m_Listeners.Add(d);
        }

        internal Delegate[] Snapshot()
        {
            return m_Listeners.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }

        public void Invoke()
        {
            foreach (UnityAction d in Snapshot())
                d();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> d in Snapshot())
                d(arg0);
        }
    }

    /// <summary>
    /// Declares no AddListener, RemoveListener or Invoke in this stub, unlike Unity's
    /// three-argument UnityEvent, which has all three.
    /// </summary>
    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
    }
}
