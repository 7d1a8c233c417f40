// Stand-in for xLua's LuaEnv (xLua runtime): one Lua 5.4 state with the CS namespace, require loaders and the C# error bridge.
using System;
using System.Collections.Generic;
using System.Text;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public enum LuaEnvState
    {
        Player,
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        const int REG = LuaIndexes.LUA_REGISTRYINDEX;

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();

        public IntPtr L;
        public IntPtr rawL;
        public ObjectTranslator translator;
        public int errorFuncRef = -1;
        public Action<Exception> ErrorAction;
        public LuaEnvState State { get; private set; }

        internal readonly List<CustomLoader> customLoaders = new List<CustomLoader>();
        readonly Queue<int> releaseQueue = new Queue<int>();
        LuaTable _G;
        private int max_check_per_tick = 20;
        int tickCount;

        // Turns a C# function's error marker into a Lua error raised from Lua.
        const string WRAP_CHUNK = @"
local error = error
local function check(ok, ...)
    if ok then return ... end
    error((...), 0)
end
return function(f)
    return function(...) return check(f(...)) end
end";

        const string INIT_CHUNK = @"
local cs = ...
local type, rawget, rawset, pairs, setmetatable = type, rawget, rawset, pairs, setmetatable
local traceback, gmatch = debug.traceback, string.gmatch

local function pget(t, k) return t[k] end
local function pset(t, k, v) t[k] = v end
local function pgetpath(t, path)
    for key in gmatch(path, '[^%.]+') do
        if t == nil then return nil end
        t = t[key]
    end
    return t
end
local function errfunc(msg)
    if type(msg) == 'string' then return traceback(msg, 2) end
    return msg
end

local common = {
    __gc = cs.obj_gc, __tostring = cs.obj_tostring, __eq = cs.obj_eq, __len = cs.obj_len, __call = cs.obj_call,
    __add = cs.op_add, __sub = cs.op_sub, __mul = cs.op_mul, __div = cs.op_div, __unm = cs.op_unm,
    __lt = cs.op_lt, __le = cs.op_le,
}
local obj_index, obj_newindex = cs.obj_index, cs.obj_newindex
local function make_obj_meta(meta, methods, getters, setters, csindexer, csnewindexer, arrindexer, arrnewindexer)
    meta.__index = function(o, k)
        local v = methods[k]
        if v ~= nil then return v end
        v = getters[k]
        if v ~= nil then return v(o) end
        if arrindexer ~= nil and type(k) == 'number' then return arrindexer(o, k) end
        if csindexer ~= nil then return csindexer(o, k) end
        return obj_index(o, k, methods, getters)
    end
    meta.__newindex = function(o, k, v)
        local s = setters[k]
        if s ~= nil then return s(o, v) end
        if arrnewindexer ~= nil and type(k) == 'number' then return arrnewindexer(o, k, v) end
        if csnewindexer ~= nil then return csnewindexer(o, k, v) end
        return obj_newindex(o, k, v, setters)
    end
    for name, f in pairs(common) do
        if rawget(meta, name) == nil then meta[name] = f end
    end
end

local cls_index, cls_newindex, cls_ctor = cs.cls_index, cs.cls_newindex, cs.cls_ctor
local function make_class(cls, meta, getters, setters, tid)
    meta.__index = function(t, k)
        local g = getters[k]
        if g ~= nil then return g() end
        return cls_index(tid, t, k, getters)
    end
    meta.__newindex = function(t, k, v)
        local s = setters[k]
        if s ~= nil then return s(v) end
        return cls_newindex(tid, t, k, v, setters)
    end
    if rawget(meta, '__call') == nil then
        meta.__call = function(t, ...) return cls_ctor(tid, ...) end
    end
    setmetatable(cls, meta)
end

local load_type = cs.load_type
local function namespace(prefix)
    return setmetatable({}, { __index = function(t, k)
        if type(k) ~= 'string' then return nil end
        local name = prefix and (prefix .. '.' .. k) or k
        local v = load_type(name)
        if v == nil then v = namespace(name) end
        rawset(t, k, v)
        return v
    end })
end
CS = namespace(nil)

function typeof(cls)
    return cls.UnderlyingSystemType
end

xlua = xlua or {}
function xlua.sethook(f)
    if f == nil then
        debug.sethook()
        return
    end
    debug.sethook(function(event)
        local info = debug.getinfo(2, 'nS')
        if info == nil then return end
        local source = info.what == 'C' and '[C]' or (info.short_src .. ':' .. info.linedefined)
        f(event, '[' .. (info.name or '?') .. ']', source)
    end, 'cr')
end

local load_module = cs.load_module
table.insert(package.searchers, 2, function(name)
    local f, path = load_module(name)
    if f == nil then return path end
    return f, path
end)

local bytes_meta = { __index = cs.ba_get, __newindex = cs.ba_set, __len = cs.ba_len, __gc = cs.ba_gc }
local cache = setmetatable({}, { __mode = 'v' })
return pget, pset, pgetpath, errfunc, make_obj_meta, make_class, bytes_meta, cache";

        public LuaEnv(LuaEnvState state)
        {
            State = state;
            L = rawL = Native.luaL_newstate();
            Native.luaL_openlibs(L);
            translator = new ObjectTranslator(this, L);
            ObjectTranslatorPool.Instance.Add(L, translator);

            RunBoot(WRAP_CHUNK, "xlua_wrap", 0, 1);
            Native.lua_rawsetp(L, REG, LuaAPI.KEY_WRAP);

            Native.lua_createtable(L, 0, 32);
            foreach (var pair in RuntimeFunctions.All)
            {
                LuaAPI.lua_pushstring(L, pair.Key);
                LuaAPI.PushCSFunction(L, pair.Value);
                Native.lua_rawset(L, -3);
            }
            RunBoot(INIT_CHUNK, "xlua_init", 1, 8);
            translator.cacheRef = Native.luaL_ref(L, REG);
            Native.lua_rawsetp(L, REG, LuaAPI.KEY_BYTEARRAY_META);
            translator.makeClassRef = Native.luaL_ref(L, REG);
            translator.makeObjMetaRef = Native.luaL_ref(L, REG);
            errorFuncRef = Native.luaL_ref(L, REG);
            Native.lua_rawsetp(L, REG, LuaAPI.KEY_PGETPATH);
            Native.lua_rawsetp(L, REG, LuaAPI.KEY_PSET);
            Native.lua_rawsetp(L, REG, LuaAPI.KEY_PGET);

            Native.lua_rawgeti(L, REG, 2);
            _G = new LuaTable(Native.luaL_ref(L, REG), this);

            List<Action<LuaEnv, ObjectTranslator>> list;
            lock (initers)
            {
                list = new List<Action<LuaEnv, ObjectTranslator>>(initers);
            }
            foreach (var initer in list)
            {
                initer(this, translator);
            }
        }

        void RunBoot(string chunk, string name, int nargs, int nresults)
        {
            if (LuaAPI.luaL_loadbuffer(L, Encoding.UTF8.GetBytes(chunk), name) != 0)
            {
                throw new LuaException(LuaAPI.lua_tostring(L, -1));
            }
            if (nargs > 0)
            {
                LuaAPI.lua_insert(L, -nargs - 1);
            }
            if (LuaAPI.lua_pcall(L, nargs, nresults, 0) != 0)
            {
                throw new LuaException(LuaAPI.lua_tostring(L, -1));
            }
        }

        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer)
        {
            lock (initers)
            {
                initers.Add(initer);
            }
        }

        public LuaTable Global
        {
            get { return _G; }
        }

        public void AddLoader(CustomLoader loader)
        {
            customLoaders.Add(loader);
        }

        public object[] DoString(byte[] chunk, string chunkName = "chunk", LuaTable env = null)
        {
            int oldTop = LuaAPI.lua_gettop(L);
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            if (LuaAPI.luaL_loadbuffer(L, chunk, chunkName) != 0)
            {
                ThrowExceptionFromError(oldTop);
            }
            if (env != null)
            {
                env.push(L);
                if (Native.lua_setupvalue(L, -2, 1) == IntPtr.Zero)
                {
                    LuaAPI.lua_settop(L, -2);
                }
            }
            if (LuaAPI.lua_pcall(L, 0, -1, errFunc) != 0)
            {
                ThrowExceptionFromError(oldTop);
            }
            LuaAPI.lua_remove(L, errFunc);
            return translator.PopValues(L, oldTop, null);
        }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            return DoString(Encoding.UTF8.GetBytes(chunk), chunkName, env);
        }

        internal object[] CallReference(IntPtr L, int reference, object[] args, Type[] returnTypes)
        {
            int oldTop = LuaAPI.lua_gettop(L);
            int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
            LuaAPI.lua_getref(L, reference);
            int n = args == null ? 0 : args.Length;
            Native.lua_checkstack(L, n + 2);
            for (int i = 0; i < n; i++)
            {
                translator.PushAny(L, args[i]);
            }
            if (LuaAPI.lua_pcall(L, n, -1, errFunc) != 0)
            {
                ThrowExceptionFromError(oldTop);
            }
            LuaAPI.lua_remove(L, errFunc);
            return translator.PopValues(L, oldTop, returnTypes);
        }

        public void ThrowExceptionFromError(int oldTop)
        {
            object err = translator.GetObject(L, -1, typeof(object));
            LuaAPI.lua_settop(L, oldTop);
            Exception ex = err as Exception ?? new LuaException(err == null ? "unknown Lua error" : err.ToString());
            if (ErrorAction != null)
            {
                ErrorAction(ex);
            }
            throw ex;
        }

        public LuaTable NewTable()
        {
            Native.lua_createtable(L, 0, 0);
            return new LuaTable(Native.luaL_ref(L, REG), this);
        }

        public LuaByteArray NewByteArray(byte[] bytes)
        {
            LuaAPI.new_bytearray(L, bytes, -1, LuaByteArray.TypeID);
            return new LuaByteArray(Native.luaL_ref(L, REG), this);
        }

        public void ChangeByteArray(byte[] bytes, LuaByteArray bytearray)
        {
            if (bytearray == null)
            {
                return;
            }
            bytearray.push(L);
            IntPtr p = LuaAPI.ToByteArray(L, -1);
            if (p != IntPtr.Zero)
            {
                LuaAPI.FreeByteArray(p);
                LuaAPI.SetByteArray(p, bytes, -1);
            }
            LuaAPI.lua_settop(L, -2);
        }

        internal void EnqueueRelease(int reference)
        {
            lock (releaseQueue)
            {
                if (L != IntPtr.Zero)
                {
                    releaseQueue.Enqueue(reference);
                }
            }
        }

        public void Tick()
        {
            if (L == IntPtr.Zero)
            {
                return;
            }
            lock (releaseQueue)
            {
                while (releaseQueue.Count > 0)
                {
                    Native.luaL_unref(L, REG, releaseQueue.Dequeue());
                }
            }
            if (++tickCount % 100 == 0)
            {
                translator.PruneBridges();
            }
            translator.CheckObjects(max_check_per_tick);
        }

        public void TestLog()
        {
            UnityEngine.Debug.Log("[XLua] " + translator.Stats() + ", Lua memory " + Native.lua_gc(L, 3, 0) + " KB");
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero)
            {
                return;
            }
            // This stub closes the state without checking for Lua functions still held as C#
            // delegates, unlike xLua, whose Dispose throws an InvalidOperationException while such
            // callbacks remain.
            IntPtr state = L;
            lock (releaseQueue)
            {
                releaseQueue.Clear();
            }
            Native.lua_close(state);
            ObjectTranslatorPool.Instance.Remove(state);
            L = rawL = IntPtr.Zero;
        }
    }
}
