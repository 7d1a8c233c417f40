/*
 * Exposes RuntimeWorldData objects to Lua through XLua, letting scripts create an empty instance
 * and read its six fields by name, five of which can also be assigned. __Register fills the getter
 * and setter tables and installs __CreateInstance as the constructor. Each accessor looks up the
 * ObjectTranslator for the Lua state and passes it to GetSelf, which reads the object at stack
 * slot 1. The integer fields move as Lua integers, and WorldRange moves as a Vector4 through the
 * translator. C# exceptions in any accessor are turned into Lua errors.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class DalvivikBigWorldRuntimeWorldDataWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Dalvivik.BigWorld.RuntimeWorldData);
            // After this call the getter table is at -2 and the setter table at -1. The counts 6
            // and 5 match six getters against five setters, because BlockCount is registered only
            // as a getter.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 6, 5, -1);

            Utils.RegisterFunc(L, -2, "BlockCount", _g_get_BlockCount);
            Utils.RegisterFunc(L, -2, "WorldRange", _g_get_WorldRange);
            Utils.RegisterFunc(L, -2, "Row", _g_get_Row);
            Utils.RegisterFunc(L, -2, "Column", _g_get_Column);
            Utils.RegisterFunc(L, -2, "SplitStep", _g_get_SplitStep);
            Utils.RegisterFunc(L, -2, "InstanceCount", _g_get_InstanceCount);

            // No setter is registered for BlockCount, so Lua can read it but the setter table has
            // no entry for assigning it.
            Utils.RegisterFunc(L, -1, "WorldRange", _s_set_WorldRange);
            Utils.RegisterFunc(L, -1, "Row", _s_set_Row);
            Utils.RegisterFunc(L, -1, "Column", _s_set_Column);
            Utils.RegisterFunc(L, -1, "SplitStep", _s_set_SplitStep);
            Utils.RegisterFunc(L, -1, "InstanceCount", _s_set_InstanceCount);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Makes the class table callable, routing such calls to __CreateInstance.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // When the call passes no arguments, only the class table is on the stack, so the
                // top must be exactly 1. A call like RuntimeWorldData(5) gives a top of 2 and ends
                // in the argument error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    var instance = new Dalvivik.BigWorld.RuntimeWorldData();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Dalvivik.BigWorld.RuntimeWorldData constructor!");
        }

        /// <summary>
        /// Takes the translator from the caller instead of looking it up again, so accessors that
        /// also need it for Vector4 conversion fetch it only once. A wrong object type in slot 1
        /// makes the cast throw, which callers report as a Lua error.
        /// </summary>
        private static Dalvivik.BigWorld.RuntimeWorldData GetSelf(ObjectTranslator translator, IntPtr L)
        {
            return (Dalvivik.BigWorld.RuntimeWorldData)translator.FastGetCSObj(L, 1);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_BlockCount(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Integer fields are pushed with xlua_pushinteger and read back with
                // xlua_tointeger, so they stay whole numbers on both sides.
                LuaAPI.xlua_pushinteger(L, GetSelf(translator, L).BlockCount);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_WorldRange(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Vector4 is not a plain Lua number, so it goes through the translator's Vector4
                // push rather than a LuaAPI push call.
                translator.PushUnityEngineVector4(L, GetSelf(translator, L).WorldRange);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_Row(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.xlua_pushinteger(L, GetSelf(translator, L).Row);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_Column(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.xlua_pushinteger(L, GetSelf(translator, L).Column);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_SplitStep(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.xlua_pushinteger(L, GetSelf(translator, L).SplitStep);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_InstanceCount(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.xlua_pushinteger(L, GetSelf(translator, L).InstanceCount);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_WorldRange(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The object is fetched before the new value is read, so a bad self in slot 1
                // throws before slot 2 is touched.
                Dalvivik.BigWorld.RuntimeWorldData self = GetSelf(translator, L);
                UnityEngine.Vector4 range;
                // Reads the Lua value in slot 2 into a local Vector4, which is then assigned to
                // the field as a whole.
                translator.Get(L, 2, out range);
                self.WorldRange = range;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Setters return 0 because nothing is pushed back to Lua.
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_Row(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).Row = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_Column(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).Column = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_SplitStep(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Row, Column and SplitStep take whatever integer Lua passes, so zero or negative
                // values are stored exactly as given.
                GetSelf(translator, L).SplitStep = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_InstanceCount(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).InstanceCount = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
