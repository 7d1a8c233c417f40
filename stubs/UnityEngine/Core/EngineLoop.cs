// Stand-in for Unity's player loop (Unity engine): the stand-in's own driver that sends script messages, runs coroutines and deferred destroys frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Nothing here runs by itself: the host calls RunInitializeOnLoadMethods and then Frame or
    /// RunFrames, unlike Unity, which drives both on its own. Each Frame runs deferred actions,
    /// Start calls, the fixed steps the clock allows, Update, frame and timer coroutines,
    /// LateUpdate, end-of-frame coroutines and due destroys, in that order. UpdateState turns
    /// enabled and activeInHierarchy changes into Awake, OnEnable and OnDisable and keeps s_Live,
    /// the list each phase snapshots.
    /// </summary>
    public static class EngineLoop
    {
        public static bool QuitRequested { get; internal set; }

        // ---------------------------------------------------------------- public driver

        public static void RunInitializeOnLoadMethods(RuntimeInitializeLoadType when, params Assembly[] assemblies)
        {
            foreach (var asm in assemblies)
            {
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    if (type.IsGenericTypeDefinition)
                        continue;
                    foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var attr = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>(false);
                        if (attr == null || attr.loadType != when || m.GetParameters().Length != 0 || m.IsGenericMethodDefinition)
                            continue;
                        InvokeMethod(null, m, null);
                    }
                }
            }
        }

        public static void RunFrames(int count, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < count; i++)
                Frame(deltaTime);
        }

        static int s_MainThreadId;

        internal static bool IsMainThread
        {
            get { return s_MainThreadId == 0 || s_MainThreadId == Environment.CurrentManagedThreadId; }
        }

        public static void Frame(float deltaTime = 1f / 30f)
        {
            s_MainThreadId = Environment.CurrentManagedThreadId;
            Time.BeginFrame(deltaTime);
            Application.DeliverOtherThreadLogs();
            CompactLive();
            RunDeferred();
            RunStarts();

            int steps = 0;
            // Unlike Unity, which bounds catch-up with Time.maximumDeltaTime, this loop stops
            // after 50 fixed steps in one frame and leaves the remaining time to later frames; the
            // 1e-5 slack keeps float rounding from dropping a step that is due exactly now.
            while (Time.fixedDeltaTime > 0f && Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-5 && steps++ < 50)
            {
                Time.s_FixedTime += Time.fixedDeltaTime;
                Time.s_InFixedStep = true;
                try
                {
                    // Coroutines that yield WaitForFixedUpdate during this step get a sequence
                    // number above seq, so they resume after the next fixed step rather than this
                    // one.
                    long seq = s_Seq;
                    foreach (var mb in LiveSnapshot())
                    {
                        if (mb.m_Live && mb.m_Started)
                            Call(mb, MessagesOf(mb.GetType()).FixedUpdate);
                    }
                    ResumeWaiting(Wait.FixedUpdate, seq);
                }
                finally
                {
                    Time.s_InFixedStep = false;
                }
            }

            foreach (var mb in LiveSnapshot())
            {
                if (mb.m_Live && mb.m_Started)
                    Call(mb, MessagesOf(mb.GetType()).Update);
            }

            RunCoroutines();

            foreach (var mb in LiveSnapshot())
            {
                if (mb.m_Live && mb.m_Started)
                    Call(mb, MessagesOf(mb.GetType()).LateUpdate);
            }

            ResumeWaiting(Wait.EndOfFrame, s_Seq);
            RunDestroys();
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---------------------------------------------------------------- messages

        internal sealed class Messages
        {
            public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
            public MethodInfo OnApplicationQuit;
        }

        static readonly Dictionary<Type, Messages> s_Messages = new Dictionary<Type, Messages>();

        internal static Messages MessagesOf(Type type)
        {
            Messages m;
            lock (s_Messages)
            {
                if (s_Messages.TryGetValue(type, out m))
                    return m;
            }
            m = new Messages
            {
                Awake = FindMessage(type, "Awake", null),
                OnEnable = FindMessage(type, "OnEnable", null),
                Start = FindMessage(type, "Start", null),
                Update = FindMessage(type, "Update", null),
                LateUpdate = FindMessage(type, "LateUpdate", null),
                FixedUpdate = FindMessage(type, "FixedUpdate", null),
                OnDisable = FindMessage(type, "OnDisable", null),
                OnDestroy = FindMessage(type, "OnDestroy", null),
                OnApplicationQuit = FindMessage(type, "OnApplicationQuit", null),
            };
            lock (s_Messages)
                s_Messages[type] = m;
            return m;
        }

        // A script method by name at any access level, declared on the script's own classes
        // (not on MonoBehaviour or above), taking nothing or one argument that fits.
        static readonly Dictionary<Tuple<Type, string, Type>, MethodInfo> s_Found = new Dictionary<Tuple<Type, string, Type>, MethodInfo>();

        internal static MethodInfo FindMessage(Type type, string name, object arg)
        {
            var key = Tuple.Create(type, name, arg == null ? null : arg.GetType());
            MethodInfo found;
            lock (s_Found)
            {
                if (s_Found.TryGetValue(key, out found))
                    return found;
            }
            found = LookUpMessage(type, name, arg);
            lock (s_Found)
                s_Found[key] = found;
            return found;
        }

        static MethodInfo LookUpMessage(Type type, string name, object arg)
        {
            // Messages declared on MonoBehaviour or the engine base classes are never found, and
            // the most derived script class with a match decides: given an argument, a fitting
            // one-parameter overload beats a parameterless one; given none, the parameterless one
            // wins, else a one-parameter method taking a reference type.
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo none = null, one = null;
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                        continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 0)
                        none = m;
                    else if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
                        one = m;
                }
                if (arg == null && none != null)
                    return none;
                if (one != null)
                    return one;
                if (none != null)
                    return none;
            }
            return null;
        }

        internal static object InvokeMethod(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        static object Call(Object target, MethodInfo method)
        {
            if (method == null || target.m_Destroyed)
                return null;
            return InvokeMethod(target, method, null);
        }

        static void CallWithArg(Object target, MethodInfo method, object arg)
        {
            if (method == null || target.m_Destroyed)
                return;
            InvokeMethod(target, method, method.GetParameters().Length == 0 ? null : new[] { arg });
        }

        static void SendToAll(Func<Messages, MethodInfo> pick, object arg)
        {
            foreach (var go in SceneManager.AllGameObjects().ToArray())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (var c in go.m_Components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_Awoken && !mb.m_Destroyed)
                        CallWithArg(mb, pick(MessagesOf(mb.GetType())), arg);
                }
            }
        }

        internal static void SendApplicationQuit()
        {
            QuitRequested = true;
            SendToAll(m => m.OnApplicationQuit, null);
        }

        // ---------------------------------------------------------------- script states

        static readonly List<MonoBehaviour> s_Live = new List<MonoBehaviour>();

        internal static void RefreshComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if ((object)mb != null)
                UpdateState(mb);
        }

        internal static void RefreshHierarchy(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
                RefreshComponent(c);
            if ((object)go.m_Transform == null)
                return;
            foreach (var child in go.m_Transform.m_Children.ToArray())
                RefreshHierarchy(child.m_GameObject);
        }

        /// <summary>
        /// As in Unity, Awake is sent once on the first activation even while the script is
        /// disabled, and coroutines stop when the game object goes inactive but not when only the
        /// script is disabled.
        /// </summary>
        static void UpdateState(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || (object)mb.m_GameObject == null)
                return;
            var go = mb.m_GameObject;
            var msgs = MessagesOf(mb.GetType());
            if (!mb.m_Awoken && go.activeInHierarchy)
            {
                mb.m_Awoken = true;
                Call(mb, msgs.Awake);
                if (mb.m_Destroyed)
                    return;
            }
            bool want = mb.m_Enabled && go.activeInHierarchy;
            if (want && !mb.m_Live)
            {
                mb.m_Live = true;
                if (!mb.m_InLiveList)
                {
                    mb.m_InLiveList = true;
                    s_Live.Add(mb);
                }
                Call(mb, msgs.OnEnable);
            }
            else if (!want && mb.m_Live)
            {
                mb.m_Live = false;
                Call(mb, msgs.OnDisable);
                if (!go.activeInHierarchy)
                    StopCoroutines(mb, c => true);
            }
        }

        static void CompactLive()
        {
            s_Live.RemoveAll(mb =>
            {
                if (mb.m_Live && !mb.m_Destroyed)
                    return false;
                mb.m_InLiveList = false;
                return true;
            });
        }

        static MonoBehaviour[] LiveSnapshot()
        {
            return s_Live.ToArray();
        }

        static void RunStarts()
        {
            // Further passes give Start to scripts that became live during another Start, up to
            // 100 passes per frame; an IEnumerator returned by Start runs as a coroutine.
            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                foreach (var mb in LiveSnapshot())
                {
                    if (!mb.m_Live || mb.m_Started || mb.m_Destroyed)
                        continue;
                    any = true;
                    mb.m_Started = true;
                    var result = Call(mb, MessagesOf(mb.GetType()).Start) as IEnumerator;
                    if (result != null && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
                        StartCoroutine(mb, result, null);
                }
                if (!any)
                    return;
            }
        }

        internal static void SendScriptableCreated(ScriptableObject so)
        {
            so.m_Awoken = true;
            var msgs = MessagesOf(so.GetType());
            Call(so, msgs.Awake);
            Call(so, msgs.OnEnable);
        }

        // ---------------------------------------------------------------- destroy

        struct PendingDestroy
        {
            public Object Target;
            public double Due;
        }

        static readonly List<PendingDestroy> s_PendingDestroy = new List<PendingDestroy>();

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroy.Add(new PendingDestroy { Target = obj, Due = Time.s_Time + Math.Max(0f, delay) });
        }

        static void RunDestroys()
        {
            var now = Time.s_Time;
            var due = s_PendingDestroy.Where(p => p.Due <= now).ToArray();
            s_PendingDestroy.RemoveAll(p => p.Due <= now);
            foreach (var p in due)
                DestroyNow(p.Target);
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return;
            var go = obj as GameObject;
            if ((object)go != null)
            {
                DestroyGameObject(go);
                return;
            }
            var t = obj as Transform;
            if ((object)t != null && (object)t.m_GameObject != null)
            {
                Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed.");
                return;
            }
            var c = obj as Component;
            if ((object)c != null)
            {
                var mb = c as MonoBehaviour;
                if ((object)mb != null)
                {
                    var msgs = MessagesOf(mb.GetType());
                    if (mb.m_Live)
                    {
                        mb.m_Live = false;
                        Call(mb, msgs.OnDisable);
                    }
                    if (mb.m_Awoken)
                        Call(mb, msgs.OnDestroy);
                    StopCoroutines(mb, co => true);
                }
                if ((object)c.m_GameObject != null)
                    c.m_GameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
                return;
            }
            var so = obj as ScriptableObject;
            if ((object)so != null && so.m_Awoken)
            {
                var msgs = MessagesOf(so.GetType());
                Call(so, msgs.OnDisable);
                Call(so, msgs.OnDestroy);
            }
            obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            // m_Destroying keeps a Destroy called from inside an OnDestroy from running this
            // again; every awoken script in the hierarchy gets OnDestroy before the tree is
            // detached and marked destroyed.
            if (go.m_Destroying)
                return;
            go.m_Destroying = true;
            RefreshHierarchy(go);
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (var g in all)
            {
                foreach (var c in g.m_Components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if ((object)mb == null || mb.m_Destroyed)
                        continue;
                    if (mb.m_Awoken)
                        Call(mb, MessagesOf(mb.GetType()).OnDestroy);
                    StopCoroutines(mb, co => true);
                }
            }
            if ((object)go.m_Transform != null)
                go.m_Transform.Detach();
            foreach (var g in all)
            {
                foreach (var c in g.m_Components)
                    c.m_Destroyed = true;
                g.m_Destroyed = true;
            }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            if ((object)go.m_Transform == null)
                return;
            foreach (var child in go.m_Transform.m_Children)
                Collect(child.m_GameObject, all);
        }

        // ---------------------------------------------------------------- coroutines

        internal enum Wait
        {
            NextFrame,
            Seconds,
            EndOfFrame,
            FixedUpdate,
            Coroutine,
            Operation
        }

        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static long s_Seq;

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.m_Destroyed || (object)owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (var co in s_Coroutines)
            {
                if (!co.m_Done && (object)co.m_Owner == owner && match(co))
                    Finish(co);
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            co.m_Stack.Clear();
        }

        /// <summary>
        /// A yielded IEnumerator is pushed and stepped in this same call, costing no frame, while a
        /// yielded Coroutine or AsyncOperation is waited on until done; an IEnumerator already on
        /// the stack counts as a one-frame wait.
        /// </summary>
        static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0)
                {
                    Finish(co);
                    return;
                }
                var top = co.m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.m_Done)
                    return;
                if (!moved)
                {
                    co.m_Stack.Pop();
                    continue;
                }
                var y = top.Current;
                co.m_YieldFrame = Time.frameCount;
                co.m_YieldSeq = ++s_Seq;
                co.m_WaitFor = null;
                if (y == null)
                {
                    co.m_Wait = Wait.NextFrame;
                }
                else if (y is WaitForSeconds)
                {
                    co.m_Wait = Wait.Seconds;
                    co.m_ResumeTime = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
                }
                else if (y is WaitForEndOfFrame)
                {
                    co.m_Wait = Wait.EndOfFrame;
                }
                else if (y is WaitForFixedUpdate)
                {
                    co.m_Wait = Wait.FixedUpdate;
                }
                else if (y is Coroutine)
                {
                    co.m_Wait = Wait.Coroutine;
                    co.m_WaitFor = y;
                }
                else if (y is AsyncOperation)
                {
                    co.m_Wait = Wait.Operation;
                    co.m_WaitFor = y;
                }
                else if (y is IEnumerator && !co.m_Stack.Contains((IEnumerator)y))
                {
                    co.m_Stack.Push((IEnumerator)y);
                    continue;
                }
                else
                {
                    co.m_Wait = Wait.NextFrame;
                }
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.m_Wait)
            {
                case Wait.NextFrame:
                    return co.m_YieldFrame < Time.frameCount;
                case Wait.Seconds:
                    return co.m_YieldFrame < Time.frameCount && Time.s_Time >= co.m_ResumeTime;
                case Wait.Coroutine:
                    return ((Coroutine)co.m_WaitFor).m_Done;
                case Wait.Operation:
                    return ((AsyncOperation)co.m_WaitFor).isDone;
                default:
                    return false;
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done)
                    continue;
                if (co.m_Owner.m_Destroyed)
                {
                    Finish(co);
                    continue;
                }
                if (Ready(co))
                    Step(co);
            }
        }

        static void ResumeWaiting(Wait kind, long beforeSeq)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_Wait != kind || co.m_YieldSeq > beforeSeq)
                    continue;
                if (co.m_Owner.m_Destroyed)
                {
                    Finish(co);
                    continue;
                }
                Step(co);
            }
        }

        // ---------------------------------------------------------------- asynchronous operations

        static readonly List<Action> s_Deferred = new List<Action>();

        // Runs an action at the start of the next frame (asynchronous loads complete there).
        internal static void Defer(Action action)
        {
            s_Deferred.Add(action);
        }

        static void RunDeferred()
        {
            var actions = s_Deferred.ToArray();
            s_Deferred.Clear();
            foreach (var a in actions)
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
