/*
 * Exposes the Framework.EFloatingTextType enum to Lua. __Register places its seven members on the
 * Lua class table as constants and registers __CastFrom. Lua code can read a member such as Normal
 * directly. It can also call __CastFrom with a number or a member-name string. The result is
 * pushed through the ObjectTranslator that belongs to the calling state.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#pragma warning disable 219
namespace XLua.CSObjectWrap
{
    public class FrameworkEFloatingTextTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The enum has no instance methods or fields visible from Lua, so this registration
			// carries zero counts and null arrays.
			Utils.BeginObjectRegister(typeof(Framework.EFloatingTextType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.EFloatingTextType), L, translator, null, null, null, null, null);

		    // The 8 counts the seven constants plus __CastFrom.
		    Utils.BeginClassRegister(typeof(Framework.EFloatingTextType), L, null, 8, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Normal", Framework.EFloatingTextType.Normal);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Block", Framework.EFloatingTextType.Block);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Heal", Framework.EFloatingTextType.Heal);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Crit", Framework.EFloatingTextType.Crit);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Bleed", Framework.EFloatingTextType.Bleed);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Poison", Framework.EFloatingTextType.Poison);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CritAndBlock", Framework.EFloatingTextType.CritAndBlock);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(Framework.EFloatingTextType), L, translator);
        }

        /// <summary>
        /// Allows native Lua to call this static method as a C function when the code is compiled
        /// ahead of time.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // A number becomes the enum by a plain cast, so a value outside the listed members
			    // still converts without error.
			    translator.PushFrameworkEFloatingTextType(L, (Framework.EFloatingTextType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    // Names are checked one after another in declaration order. "CritAndBlock"
			    // therefore fails the "Crit" test and matches only its own branch.
			    if (LuaAPI.xlua_is_eq_str(L, 1, "Normal")) {
                    translator.PushFrameworkEFloatingTextType(L, Framework.EFloatingTextType.Normal);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "Block")) {
                    translator.PushFrameworkEFloatingTextType(L, Framework.EFloatingTextType.Block);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "Heal")) {
                    translator.PushFrameworkEFloatingTextType(L, Framework.EFloatingTextType.Heal);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "Crit")) {
                    translator.PushFrameworkEFloatingTextType(L, Framework.EFloatingTextType.Crit);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "Bleed")) {
                    translator.PushFrameworkEFloatingTextType(L, Framework.EFloatingTextType.Bleed);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "Poison")) {
                    translator.PushFrameworkEFloatingTextType(L, Framework.EFloatingTextType.Poison);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "CritAndBlock")) {
                    translator.PushFrameworkEFloatingTextType(L, Framework.EFloatingTextType.CritAndBlock);
			    } 
			    else
			    {
			        return LuaAPI.luaL_error(L, "invalid string for Framework.EFloatingTextType!");
			    }
			}
			else
			{
			    // Any type other than number or string raises a Lua error, and the message
			    // includes the type that was received.
			    return LuaAPI.luaL_error(L, "invalid lua type for Framework.EFloatingTextType! Expect number or string, got + " + lua_type);
			}
            
            // One result, the enum value, is left on the Lua stack.
            return 1;
        }
    }
}
