/*
 * Exposes UnityEngine.UI.ButtonToggle to Lua: __Register binds OnPointerClick and the onClick
 * getter and setter to the instance table, and sets __CreateInstance as the class constructor.
 * Each callback finds the ObjectTranslator for the calling Lua state, reads the receiver from
 * stack index 1 and any argument from index 2, then pushes results back. A C# exception is caught
 * and raised as a Lua error carrying its text, so it is reported on the Lua side instead of
 * leaving the callback.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class UnityEngineUIButtonToggleWrap
    {
        public UnityEngineUIButtonToggleWrap() { }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator ot = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UnityEngine.UI.ButtonToggle);
            // The three 1s after the leading 0 match the one method, one getter and one setter
            // registered before EndObjectRegister.
            Utils.BeginObjectRegister(type, L, ot, 0, 1, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPointerClick", _m_OnPointerClick);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onClick", _g_get_onClick);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onClick", _s_set_onClick);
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
                
                // Construction needs exactly one value on the Lua stack; with any other count
                // nothing is built and the error below is raised.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    UnityEngine.UI.ButtonToggle result = new UnityEngine.UI.ButtonToggle();
                    ot.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UnityEngine.UI.ButtonToggle constructor!");
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_OnPointerClick(System.IntPtr L)
        {
            try {
                ObjectTranslator ot = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.UI.ButtonToggle gen_to_be_invoked = (UnityEngine.UI.ButtonToggle)ot.FastGetCSObj(L, 1);
                UnityEngine.EventSystems.PointerEventData _eventData = (UnityEngine.EventSystems.PointerEventData)ot.GetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
                gen_to_be_invoked.OnPointerClick( _eventData );
                
                
                
                // Returns 0 because OnPointerClick gives nothing back to Lua.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_onClick(System.IntPtr L)
        {
            try {
                ObjectTranslator ot = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.UI.ButtonToggle gen_to_be_invoked = (UnityEngine.UI.ButtonToggle)ot.FastGetCSObj(L, 1);
                ot.Push(L, gen_to_be_invoked.onClick);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One result is returned to Lua: the onClick event object pushed inside the try.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_onClick(System.IntPtr L)
        {
            try {
                ObjectTranslator ot = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.UI.ButtonToggle gen_to_be_invoked = (UnityEngine.UI.ButtonToggle)ot.FastGetCSObj(L, 1);
                // The new event comes from stack index 2, converted to ButtonClickedEvent by
                // GetObject; the setter returns no values to Lua.
                gen_to_be_invoked.onClick = (UnityEngine.UI.Button.ButtonClickedEvent)ot.GetObject(L, 2, typeof(UnityEngine.UI.Button.ButtonClickedEvent));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
