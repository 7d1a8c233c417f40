// Stand-in for xLua's LuaBase, LuaTable, LuaFunction and DelegateBridgeBase (xLua runtime): C# handles on Lua values held by registry reference.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public abstract class LuaBase : IDisposable
    {
        static readonly ConditionalWeakTable<LuaBase, object> alive = new ConditionalWeakTable<LuaBase, object>();

        protected bool disposed;
        protected readonly int luaReference;
        protected readonly LuaEnv luaEnv;

        public LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
            lock (alive)
            {
                // Each handle is also entered in a weak table so that DisposeLuaBase can reach it;
                // xLua's own LuaBase constructor only stores the reference and the environment.
                alive.AddOrUpdate(this, null);
            }
        }

        ~LuaBase()
        {
            Dispose(false);
        }

        internal bool IsDisposed
        {
            get { return disposed || luaEnv == null || luaEnv.L == IntPtr.Zero; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposeManagedResources)
        {
            if (!disposed)
            {
                disposed = true;
                if (luaEnv != null && luaReference > 0)
                {
                    luaEnv.EnqueueRelease(luaReference);
                }
            }
        }

        // Releases every live handle, before its environment goes away.
        public static void DisposeLuaBase()
        {
            var all = new List<LuaBase>();
            lock (alive)
            {
                foreach (var pair in alive)
                {
                    all.Add(pair.Key);
                }
            }
            foreach (var item in all)
            {
                item.Dispose();
            }
        }

        internal virtual void push(IntPtr L)
        {
            LuaAPI.lua_getref(L, luaReference);
        }

        internal IntPtr CheckedL()
        {
            if (IsDisposed)
            {
                throw new InvalidOperationException("the Lua value or its LuaEnv has been disposed");
            }
            return luaEnv.L;
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        internal object GetField(object key, Type type)
        {
            IntPtr L = CheckedL();
            var translator = luaEnv.translator;
            int top = LuaAPI.lua_gettop(L);
            push(L);
            translator.PushAny(L, key);
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(top);
            }
            object value = translator.GetObject(L, -1, type);
            LuaAPI.lua_settop(L, top);
            return value;
        }

        static T As<T>(object o)
        {
            return o == null ? default(T) : (T)o;
        }

        public T Get<T>(string key)
        {
            return As<T>(GetField(key, typeof(T)));
        }

        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            value = As<TValue>(GetField(key, typeof(TValue)));
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            IntPtr L = CheckedL();
            var translator = luaEnv.translator;
            int top = LuaAPI.lua_gettop(L);
            push(L);
            translator.PushAny(L, key);
            translator.PushAny(L, value);
            if (LuaAPI.xlua_psettable(L, -3) != 0)
            {
                luaEnv.ThrowExceptionFromError(top);
            }
            LuaAPI.lua_settop(L, top);
        }

        public T GetInPath<T>(string path)
        {
            IntPtr L = CheckedL();
            int top = LuaAPI.lua_gettop(L);
            push(L);
            if (LuaAPI.xlua_pgettable_bypath(L, -1, path) != 0)
            {
                luaEnv.ThrowExceptionFromError(top);
            }
            object value = luaEnv.translator.GetObject(L, -1, typeof(T));
            LuaAPI.lua_settop(L, top);
            return As<T>(value);
        }

        public T Cast<T>()
        {
            IntPtr L = CheckedL();
            push(L);
            object value = luaEnv.translator.GetObject(L, -1, typeof(T));
            LuaAPI.lua_settop(L, -2);
            return As<T>(value);
        }

        public bool IsNull()
        {
            if (IsDisposed)
            {
                return true;
            }
            IntPtr L = luaEnv.L;
            push(L);
            bool isNil = LuaAPI.lua_isnil(L, -1);
            LuaAPI.lua_settop(L, -2);
            return isNil;
        }

        // Calls self:name(args...) and converts the first result.
        internal object CallMethod(string name, object[] args, Type returnType)
        {
            IntPtr L = CheckedL();
            var translator = luaEnv.translator;
            int top = LuaAPI.lua_gettop(L);
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            push(L);
            LuaAPI.lua_pushstring(L, name);
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(top);
            }
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.lua_pushstring(L, "no such function " + name);
                luaEnv.ThrowExceptionFromError(top);
            }
            LuaAPI.lua_insert(L, -2);
            int n = args == null ? 0 : args.Length;
            Native.lua_checkstack(L, n + 2);
            for (int i = 0; i < n; i++)
            {
                translator.PushAny(L, args[i]);
            }
            bool wants = returnType != null && returnType != typeof(void);
            if (LuaAPI.lua_pcall(L, n + 1, wants ? 1 : 0, errFunc) != 0)
            {
                luaEnv.ThrowExceptionFromError(top);
            }
            object ret = wants ? translator.GetObject(L, -1, returnType) : null;
            LuaAPI.lua_settop(L, top);
            if (ret == null && wants && returnType.IsValueType)
            {
                ret = Activator.CreateInstance(returnType);
            }
            return ret;
        }

        public override string ToString()
        {
            return "table :" + luaReference;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public object[] Call(params object[] args)
        {
            return Call(args, null);
        }

        public object[] Call(object[] args, Type[] returnTypes)
        {
            return luaEnv.CallReference(CheckedL(), luaReference, args, returnTypes);
        }

        public void Action<T>(T a)
        {
            Call(new object[] { a }, null);
        }

        public override string ToString()
        {
            return "function :" + luaReference;
        }
    }

    public class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;
        readonly Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();

        public DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        public virtual Delegate GetDelegateByType(Type type)
        {
            return null;
        }

        internal Delegate GetDelegate(Type type)
        {
            Delegate d;
            if (!delegates.TryGetValue(type, out d))
            {
                d = GetDelegateByType(type) ?? DynamicDelegates.FromGenerated(type, this) ?? DynamicDelegates.Build(type, this);
                delegates[type] = d;
            }
            return d;
        }

        internal object InvokeDynamic(object[] args, Type returnType)
        {
            bool wants = returnType != typeof(void);
            object[] ret = luaEnv.CallReference(CheckedL(), luaReference, args, wants ? new[] { returnType } : null);
            object value = wants && ret != null ? ret[0] : null;
            if (value == null && wants && returnType.IsValueType)
            {
                value = Activator.CreateInstance(returnType);
            }
            return value;
        }
    }
}
