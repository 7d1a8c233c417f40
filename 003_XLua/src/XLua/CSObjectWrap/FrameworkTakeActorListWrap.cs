/*
 * Exposes Framework.Take.ActorList to Lua, so scripts can construct it, call GetEnumerator, and
 * read or assign its LstActor field. __Register fills the instance metatable with these callbacks
 * and sets up the class table with a constructor. Each callback finds the translator for the
 * state, converts values between stack slots and C#, and turns any C# exception into a Lua error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    public class FrameworkTakeActorListWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Framework.Take.ActorList);
            // The counts 0, 1, 1, 1 match the zero metamethods, one method, one getter and one
            // setter registered before EndObjectRegister.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 1, 1, -1);
            
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEnumerator", _m_GetEnumerator);
            
            
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LstActor", _g_get_LstActor);
            
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LstActor", _s_set_LstActor);
            
            
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            
            // Installs __CreateInstance as the constructor reached through the class table.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            
            
            Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a stack holding exactly one value, meaning no constructor arguments,
                // creates an instance. Any other count falls through to the invalid-arguments
                // error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Framework.Take.ActorList gen_ret = new Framework.Take.ActorList();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error, and returning its result follows the
                // lua_CFunction convention.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.ActorList constructor!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEnumerator(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                // Slot 1 holds the ActorList the method was called on.
                Framework.Take.ActorList gen_to_be_invoked = (Framework.Take.ActorList)translator.FastGetCSObj(L, 1);
                
                    var gen_ret = gen_to_be_invoked.GetEnumerator(  );
                    // PushAny pushes the enumerator according to its runtime type, and the
                    // callback reports one return value.
                    translator.PushAny(L, gen_ret);
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LstActor(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Framework.Take.ActorList gen_to_be_invoked = (Framework.Take.ActorList)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LstActor);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LstActor(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Framework.Take.ActorList gen_to_be_invoked = (Framework.Take.ActorList)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the assigned value, converted to List<Actor>. The setter leaves no
                // values for Lua.
                gen_to_be_invoked.LstActor = (System.Collections.Generic.List<Framework.Take.Actor>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Framework.Take.Actor>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
