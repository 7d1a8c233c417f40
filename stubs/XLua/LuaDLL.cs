// Stand-in for xLua's LuaDLL (xLua runtime): the Lua 5.4 C API of KeraLua's native lua54, plus the xlua_* helpers written in C#.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = -1001000;
    }
}

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    internal static unsafe class Native
    {
        /// <summary>
        /// The imports bind to the plain lua54 library, while xLua's LuaDLL imports its own xlua
        /// native library, so every xlua_* call below is built in C# from the standard C API.
        /// </summary>
        const string DLL = "lua54";

        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr luaL_newstate();
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_close(IntPtr L);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_checkstack(IntPtr L, int n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_type(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_isinteger(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_isstring(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern double lua_tonumberx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern long lua_tointegerx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_toboolean(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_topointer(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern UIntPtr lua_rawlen(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_pushlstring(IntPtr L, byte* s, UIntPtr len);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushboolean(IntPtr L, int b);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawgetp(IntPtr L, int idx, IntPtr p);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawsetp(IntPtr L, int idx, IntPtr p);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_next(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_setupvalue(IntPtr L, int funcindex, int n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_loadbufferx(IntPtr L, byte* buff, UIntPtr sz, string name, string mode);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_unref(IntPtr L, int t, int r);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_getmetafield(IntPtr L, int obj, string e);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gc(IntPtr L, int what, int data);
    }

    public static unsafe class Lua
    {
        const int REG = LuaIndexes.LUA_REGISTRYINDEX;

        // Registry keys (light userdata) of the Lua helpers the protected calls run.
        internal static readonly IntPtr KEY_WRAP = (IntPtr)0x584C0001;
        internal static readonly IntPtr KEY_PGET = (IntPtr)0x584C0002;
        internal static readonly IntPtr KEY_PSET = (IntPtr)0x584C0003;
        internal static readonly IntPtr KEY_PGETPATH = (IntPtr)0x584C0004;
        internal static readonly IntPtr KEY_BYTEARRAY_META = (IntPtr)0x584C0005;

        internal const int OBJ_MAGIC = 0x424F5343;
        internal const int BYTES_MAGIC = 0x53455942;

        // Every C# function reachable from Lua lives here, so no delegate handed out is ever collected.
        static volatile lua_CSFunction[] funcs = new lua_CSFunction[64];
        static int funcCount;
        static readonly Dictionary<lua_CSFunction, int> funcIds = new Dictionary<lua_CSFunction, int>();
        static readonly object funcLock = new object();
        static readonly lua_CSFunction dispatcher = Dispatch;
        static readonly IntPtr dispatcherPtr = Marshal.GetFunctionPointerForDelegate(dispatcher);

        [ThreadStatic] static bool errorPending;
        [ThreadStatic] static string errorMessage;

        // One native entry point for all C# functions: upvalue 1 is the function's id. It always
        // returns normally; an error comes back as (false, message) and the Lua wrapper raises it.
        static int Dispatch(IntPtr L)
        {
            string err = null;
            int n = 0;
            try
            {
                int id = (int)Native.lua_tointegerx(L, REG - 1, IntPtr.Zero);
                errorPending = false;
                n = funcs[id](L);
                if (errorPending)
                {
                    err = errorMessage;
                }
            }
            catch (Exception e)
            {
                err = "c# exception:" + e;
            }
            errorPending = false;
            errorMessage = null;
            if (err != null)
            {
                Native.lua_settop(L, 0);
                Native.lua_pushboolean(L, 0);
                lua_pushstring(L, err);
                return 2;
            }
            int top = Native.lua_gettop(L);
            if (n < 0 || n > top)
            {
                n = n < 0 ? 0 : top;
            }
            Native.lua_checkstack(L, 2);
            Native.lua_pushboolean(L, 1);
            Native.lua_rotate(L, top + 1 - n, 1);
            return n + 1;
        }

        internal static int RegisterFunction(lua_CSFunction f)
        {
            lock (funcLock)
            {
                int id;
                if (funcIds.TryGetValue(f, out id))
                {
                    return id;
                }
                if (funcCount == funcs.Length)
                {
                    var grown = new lua_CSFunction[funcs.Length * 2];
                    Array.Copy(funcs, grown, funcCount);
                    funcs = grown;
                }
                id = funcCount;
                funcs[id] = f;
                funcCount++;
                funcIds[f] = id;
                return id;
            }
        }

        // Pushes a Lua function that calls f and raises its error from Lua.
        internal static void PushCSFunction(IntPtr L, lua_CSFunction f)
        {
            if (f == null)
            {
                Native.lua_pushnil(L);
                return;
            }
            int id = RegisterFunction(f);
            Native.lua_checkstack(L, 4);
            Native.lua_rawgetp(L, REG, KEY_WRAP);
            Native.lua_pushinteger(L, id);
            Native.lua_pushcclosure(L, dispatcherPtr, 1);
            if (Native.lua_pcallk(L, 1, 1, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                string msg = lua_tostring(L, -1);
                Native.lua_settop(L, -2);
                throw new LuaException("cannot wrap a C# function: " + msg);
            }
        }

        public static int luaL_error(IntPtr L, string message)
        {
            errorPending = true;
            errorMessage = message;
            return -1;
        }

        public static int lua_gettop(IntPtr L) { return Native.lua_gettop(L); }
        public static void lua_settop(IntPtr L, int newTop) { Native.lua_settop(L, newTop); }
        public static void lua_pop(IntPtr L, int amount) { Native.lua_settop(L, -amount - 1); }
        public static void lua_pushvalue(IntPtr L, int idx) { Native.lua_pushvalue(L, idx); }
        public static void lua_remove(IntPtr L, int idx) { Native.lua_rotate(L, idx, -1); Native.lua_settop(L, -2); }
        public static void lua_insert(IntPtr L, int idx) { Native.lua_rotate(L, idx, 1); }
        public static int lua_absindex(IntPtr L, int idx) { return Native.lua_absindex(L, idx); }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)Native.lua_type(L, idx); }
        public static bool lua_isnil(IntPtr L, int idx) { return Native.lua_type(L, idx) == (int)LuaTypes.LUA_TNIL; }
        public static bool lua_isfunction(IntPtr L, int idx) { return Native.lua_type(L, idx) == (int)LuaTypes.LUA_TFUNCTION; }
        public static bool lua_isstring(IntPtr L, int idx) { return Native.lua_isstring(L, idx) != 0; }
        public static void lua_pushnil(IntPtr L) { Native.lua_pushnil(L); }
        public static void lua_pushboolean(IntPtr L, bool value) { Native.lua_pushboolean(L, value ? 1 : 0); }
        public static bool lua_toboolean(IntPtr L, int idx) { return Native.lua_toboolean(L, idx) != 0; }
        public static void lua_pushnumber(IntPtr L, double number) { Native.lua_pushnumber(L, number); }
        public static double lua_tonumber(IntPtr L, int idx) { return Native.lua_tonumberx(L, idx, IntPtr.Zero); }
        public static void lua_pushlightuserdata(IntPtr L, IntPtr udata) { Native.lua_pushlightuserdata(L, udata); }
        public static void lua_createtable(IntPtr L, int narr, int nrec) { Native.lua_createtable(L, narr, nrec); }
        public static void lua_rawset(IntPtr L, int idx) { Native.lua_rawset(L, idx); }
        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) { return Native.lua_pcallk(L, nArgs, nResults, errfunc, IntPtr.Zero, IntPtr.Zero); }
        public static int luaL_ref(IntPtr L, int t) { return Native.luaL_ref(L, t); }
        public static void lua_getref(IntPtr L, int reference) { Native.lua_rawgeti(L, REG, reference); }
        public static int luaL_getmetafield(IntPtr L, int obj, string field) { return Native.luaL_getmetafield(L, obj, field); }

        public static int load_error_func(IntPtr L, int reference)
        {
            Native.lua_rawgeti(L, REG, reference);
            return Native.lua_gettop(L);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null)
            {
                Native.lua_pushnil(L);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            fixed (byte* p = bytes)
            {
                Native.lua_pushlstring(L, p, (UIntPtr)bytes.Length);
            }
        }

        public static void lua_pushstring(IntPtr L, byte[] str)
        {
            if (str == null)
            {
                Native.lua_pushnil(L);
                return;
            }
            fixed (byte* p = str)
            {
                Native.lua_pushlstring(L, p, (UIntPtr)str.Length);
            }
        }

        public static void xlua_pushasciistring(IntPtr L, string str)
        {
            lua_pushstring(L, str);
        }

        public static string lua_tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = Native.lua_tolstring(L, idx, out len);
            return p == IntPtr.Zero ? null : Encoding.UTF8.GetString((byte*)p, (int)len);
        }

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            if (Native.lua_type(L, idx) != (int)LuaTypes.LUA_TSTRING)
            {
                return null;
            }
            UIntPtr len;
            IntPtr p = Native.lua_tolstring(L, idx, out len);
            var bytes = new byte[(int)len];
            Marshal.Copy(p, bytes, 0, bytes.Length);
            return bytes;
        }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string str)
        {
            if (Native.lua_type(L, idx) != (int)LuaTypes.LUA_TSTRING || str == null)
            {
                return false;
            }
            UIntPtr len;
            IntPtr p = Native.lua_tolstring(L, idx, out len);
            byte[] other = Encoding.UTF8.GetBytes(str);
            return new ReadOnlySpan<byte>((byte*)p, (int)len).SequenceEqual(other);
        }

        static long ToLong(IntPtr L, int idx)
        {
            if (Native.lua_isinteger(L, idx) != 0)
            {
                return Native.lua_tointegerx(L, idx, IntPtr.Zero);
            }
            double d = Native.lua_tonumberx(L, idx, IntPtr.Zero);
            return double.IsNaN(d) ? 0 : (long)d;
        }

        public static int xlua_tointeger(IntPtr L, int idx) { return unchecked((int)ToLong(L, idx)); }
        public static uint xlua_touint(IntPtr L, int idx) { return unchecked((uint)ToLong(L, idx)); }
        public static void xlua_pushinteger(IntPtr L, int n) { Native.lua_pushinteger(L, n); }
        public static void xlua_pushuint(IntPtr L, uint n) { Native.lua_pushinteger(L, n); }
        public static long lua_toint64(IntPtr L, int idx) { return ToLong(L, idx); }
        public static void lua_pushint64(IntPtr L, long n) { Native.lua_pushinteger(L, n); }
        public static bool lua_isint64(IntPtr L, int idx) { return Native.lua_isinteger(L, idx) != 0; }

        public static ulong lua_touint64(IntPtr L, int idx)
        {
            if (Native.lua_isinteger(L, idx) != 0)
            {
                return unchecked((ulong)Native.lua_tointegerx(L, idx, IntPtr.Zero));
            }
            double d = Native.lua_tonumberx(L, idx, IntPtr.Zero);
            return d <= 0 || double.IsNaN(d) ? 0 : (ulong)d;
        }

        public static void lua_pushuint64(IntPtr L, ulong n) { Native.lua_pushinteger(L, unchecked((long)n)); }
        public static bool lua_isuint64(IntPtr L, int idx) { return Native.lua_isinteger(L, idx) != 0; }

        // t[k] with the table at idx and the key on top; the key is replaced by the value, or by the
        // error message when a non-zero status comes back.
        public static int xlua_pgettable(IntPtr L, int idx)
        {
            idx = Native.lua_absindex(L, idx);
            Native.lua_checkstack(L, 3);
            Native.lua_rawgetp(L, REG, KEY_PGET);
            Native.lua_pushvalue(L, idx);
            Native.lua_pushvalue(L, -3);
            int status = Native.lua_pcallk(L, 2, 1, 0, IntPtr.Zero, IntPtr.Zero);
            lua_remove(L, -2);
            return status;
        }

        // t[k] = v with the table at idx and key, value on top; both are popped.
        public static int xlua_psettable(IntPtr L, int idx)
        {
            idx = Native.lua_absindex(L, idx);
            Native.lua_checkstack(L, 3);
            Native.lua_rawgetp(L, REG, KEY_PSET);
            Native.lua_rotate(L, -3, 1);
            Native.lua_pushvalue(L, idx);
            Native.lua_rotate(L, -3, 1);
            return Native.lua_pcallk(L, 3, 0, 0, IntPtr.Zero, IntPtr.Zero);
        }

        // Pushes t.a.b.c for the dotted path (nil when a step is missing).
        public static int xlua_pgettable_bypath(IntPtr L, int idx, string path)
        {
            idx = Native.lua_absindex(L, idx);
            Native.lua_checkstack(L, 3);
            Native.lua_rawgetp(L, REG, KEY_PGETPATH);
            Native.lua_pushvalue(L, idx);
            lua_pushstring(L, path);
            return Native.lua_pcallk(L, 2, 1, 0, IntPtr.Zero, IntPtr.Zero);
        }

        public static int luaL_loadbuffer(IntPtr L, byte[] buff, string name)
        {
            int offset = buff.Length >= 3 && buff[0] == 0xEF && buff[1] == 0xBB && buff[2] == 0xBF ? 3 : 0;
            fixed (byte* p = buff)
            {
                return Native.luaL_loadbufferx(L, p + offset, (UIntPtr)(buff.Length - offset), name, null);
            }
        }

        // A userdata over a pinned managed byte[] shared with Lua: [magic][length][GCHandle][data].
        public static void new_bytearray(IntPtr L, byte[] bytes, int length, int meta_ref)
        {
            IntPtr p = Native.lua_newuserdatauv(L, (UIntPtr)24, 0);
            SetByteArray(p, bytes, length);
            if (meta_ref > 0)
            {
                Native.lua_rawgeti(L, REG, meta_ref);
            }
            else
            {
                Native.lua_rawgetp(L, REG, KEY_BYTEARRAY_META);
            }
            Native.lua_setmetatable(L, -2);
        }

        internal static void SetByteArray(IntPtr p, byte[] bytes, int length)
        {
            int* header = (int*)p;
            IntPtr* slots = (IntPtr*)(p + 8);
            header[0] = BYTES_MAGIC;
            header[1] = bytes == null ? 0 : (length < 0 || length > bytes.Length ? bytes.Length : length);
            GCHandle handle = GCHandle.Alloc(bytes ?? new byte[0], GCHandleType.Pinned);
            slots[0] = GCHandle.ToIntPtr(handle);
            slots[1] = handle.AddrOfPinnedObject();
        }

        internal static void FreeByteArray(IntPtr p)
        {
            IntPtr* slots = (IntPtr*)(p + 8);
            if (slots[0] != IntPtr.Zero)
            {
                GCHandle.FromIntPtr(slots[0]).Free();
                slots[0] = IntPtr.Zero;
                slots[1] = IntPtr.Zero;
                ((int*)p)[1] = 0;
            }
        }

        internal static IntPtr ToByteArray(IntPtr L, int idx)
        {
            if (Native.lua_type(L, idx) != (int)LuaTypes.LUA_TUSERDATA || (int)Native.lua_rawlen(L, idx) != 24)
            {
                return IntPtr.Zero;
            }
            IntPtr p = Native.lua_touserdata(L, idx);
            return *(int*)p == BYTES_MAGIC ? p : IntPtr.Zero;
        }
    }
}
