/*
 * Makes GCloud.Dolphin.MessageBoxType usable from Lua. Registration leaves instances without
 * methods or fields and puts the two named values plus __CastFrom into the class table between
 * BeginClassRegister and EndClassRegister. __CastFrom accepts a Lua integer or one of the two
 * member names and pushes the matching enum. Any other argument raises a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GCloudDolphinMessageBoxTypeWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(GCloud.Dolphin.MessageBoxType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(GCloud.Dolphin.MessageBoxType), L, translator, null, null, null, null, null);

            // The 3 counts the class fields added below: two values and __CastFrom.
            Utils.BeginClassRegister(typeof(GCloud.Dolphin.MessageBoxType), L, null, 3, 0, 0);
			
			
            Utils.RegisterObject(L, translator, -4, "MessageBoxType_Normal", GCloud.Dolphin.MessageBoxType.MessageBoxType_Normal);
            Utils.RegisterObject(L, translator, -4, "MessageBoxType_Retry", GCloud.Dolphin.MessageBoxType.MessageBoxType_Retry);
			
			
            
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(GCloud.Dolphin.MessageBoxType), L, translator);
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// The integer is cast directly, so values outside the two named members pass
				// through unchecked.
				translator.PushGCloudDolphinMessageBoxType(L, (GCloud.Dolphin.MessageBoxType)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if((lua_type == LuaTypes.LUA_TSTRING))
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "MessageBoxType_Normal"))
				{
					translator.PushGCloudDolphinMessageBoxType(L, GCloud.Dolphin.MessageBoxType.MessageBoxType_Normal);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "MessageBoxType_Retry"))
				{
					translator.PushGCloudDolphinMessageBoxType(L, GCloud.Dolphin.MessageBoxType.MessageBoxType_Retry);
				}
                else
				{
					// luaL_error raises the Lua error. Its result is returned only to satisfy the
					// callback's int signature.
					return LuaAPI.luaL_error(L, "invalid string for GCloud.Dolphin.MessageBoxType!");
				}
			}
            
            else
				return LuaAPI.luaL_error(L, "invalid lua type for GCloud.Dolphin.MessageBoxType! Expect number or string, got + " + lua_type);
            // This is reached only after a push, so exactly one value is returned to Lua.
            return 1;
        }
    }
}
