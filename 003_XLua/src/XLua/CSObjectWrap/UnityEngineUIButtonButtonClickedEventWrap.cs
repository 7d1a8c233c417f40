/*
 * Exposes UnityEngine.UI.Button.ButtonClickedEvent to Lua with only a constructor: __Register
 * finds the ObjectTranslator for the Lua state and registers an empty instance table plus a class
 * table whose constructor is __CreateInstance, which builds a new event and pushes it back to Lua.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class UnityEngineUIButtonButtonClickedEventWrap
    {
        public UnityEngineUIButtonButtonClickedEventWrap() { }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator ot = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UnityEngine.UI.Button.ButtonClickedEvent);
            // All counts are zero and all lists null because no instance members are exposed; only
            // the constructor is registered, on the class side.
            Utils.BeginObjectRegister(type, L, ot, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, ot, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, ot);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator ot = ObjectTranslatorPool.Instance.Find(L);
                
                // Exactly one stack value is accepted; any other count skips to the
                // invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    UnityEngine.UI.Button.ButtonClickedEvent result = new UnityEngine.UI.Button.ButtonClickedEvent();
                    ot.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.UI.Button.ButtonClickedEvent constructor!");
        }
    }
}
