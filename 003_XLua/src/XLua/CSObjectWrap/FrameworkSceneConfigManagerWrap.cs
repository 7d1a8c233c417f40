/*
 * Exposes the static SceneConfigManager to Lua as a class table only, with a ReloadConfig function
 * and a read-only SceneConfig getter and no instance members. Calling the class as a constructor
 * raises an error because the type is static.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    public class FrameworkSceneConfigManagerWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.SceneConfigManager);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // One static getter and zero static setters: Lua can read SceneConfig but has no
            // registered setter for it.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 1, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReloadConfig", _m_ReloadConfig_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "SceneConfig", _g_get_SceneConfig);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaAPI.luaL_error(L, "Framework.SceneConfigManager does not have a constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ReloadConfig_xlua_st_(IntPtr L)
        {
            try
            {
                // Returns no values to Lua; the loaded data is read afterwards through
                // SceneConfig.
                Framework.SceneConfigManager.ReloadConfig();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_SceneConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Pushes whatever the last completed load stored; before any load callback has run
                // the property is still null.
                translator.Push(L, Framework.SceneConfigManager.SceneConfig);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
    }
}
