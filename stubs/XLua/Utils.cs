// Stand-in for xLua's Utils registration helpers and MonoPInvokeCallbackAttribute (xLua runtime): the tables the generated wrappers fill.
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        /// <summary>
        /// The type argument is ignored in this stub; xLua's own attribute stores it.
        /// </summary>
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public static class Utils
    {
        // Stack slots between Begin*Register and End*Register.
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS___IDX = CLS_IDX;   // the name FrameworkUIManagerWrap registers under
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            LuaAPI.PushCSFunction(L, func);
            LuaAPI.lua_rawset(L, idx);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            translator.PushAny(L, obj);
            LuaAPI.lua_rawset(L, idx);
        }

        // Pushes the object metatable, method, getter and setter tables of the type. With a null
        // type the metatable is the registry reference type_id.
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
        {
            Native.lua_checkstack(L, 20);
            // A null type with type_id left at -1 goes unchecked here, unlike xLua, which throws.
            // For a given type this stub makes a fresh plain table, where xLua looks up or creates
            // the registry metatable named by the type's full name.
            if (type == null)
            {
                LuaAPI.lua_getref(L, type_id);
            }
            else
            {
                LuaAPI.lua_createtable(L, 0, meta_count + 8);
            }
            LuaAPI.lua_createtable(L, 0, method_count);
            LuaAPI.lua_createtable(L, 0, getter_count);
            LuaAPI.lua_createtable(L, 0, setter_count);
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            translator.FinishObjectMeta(L, type, csIndexer, csNewIndexer, arrayIndexer, arrayNewIndexer);
            LuaAPI.lua_pop(L, 4);
        }

        // Pushes the class table, its metatable, and the static getter and setter tables.
        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            Native.lua_checkstack(L, 20);
            LuaAPI.lua_createtable(L, 0, class_field_count);
            LuaAPI.lua_createtable(L, 0, 4);
            if (creator != null)
            {
                LuaAPI.lua_pushstring(L, "__call");
                LuaAPI.PushCSFunction(L, creator);
                LuaAPI.lua_rawset(L, -3);
            }
            LuaAPI.lua_createtable(L, 0, static_getter_count);
            LuaAPI.lua_createtable(L, 0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.FinishClassTable(L, type);
            LuaAPI.lua_pop(L, 4);
        }
    }
}
