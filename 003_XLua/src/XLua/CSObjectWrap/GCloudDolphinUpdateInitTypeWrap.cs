/*
 * Exposes GCloud.Dolphin.UpdateInitType to Lua as a table of named values plus a converter.
 * __Register opens an object registration with no members, then a class registration that receives
 * the three values and __CastFrom before it is closed. __CastFrom reads its first argument and, by
 * its Lua type, either casts an integer or matches a member name, pushing one enum value. Nil,
 * booleans, tables and unknown names raise a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GCloudDolphinUpdateInitTypeWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(GCloud.Dolphin.UpdateInitType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(GCloud.Dolphin.UpdateInitType), L, translator, null, null, null, null, null);

            // The 4 is three values plus __CastFrom, which is the number of class fields
            // registered before EndClassRegister.
            Utils.BeginClassRegister(typeof(GCloud.Dolphin.UpdateInitType), L, null, 4, 0, 0);
			
			
            // Each value goes into the class table at stack slot -4 under its C# member name, and
            // these are the same strings __CastFrom accepts.
            Utils.RegisterObject(L, translator, -4, "UpdateInitType_OnlyProgram", GCloud.Dolphin.UpdateInitType.UpdateInitType_OnlyProgram);
            Utils.RegisterObject(L, translator, -4, "UpdateInitType_OnlySource", GCloud.Dolphin.UpdateInitType.UpdateInitType_OnlySource);
            Utils.RegisterObject(L, translator, -4, "UpdateInitType_Normal", GCloud.Dolphin.UpdateInitType.UpdateInitType_Normal);
			
			
            
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(GCloud.Dolphin.UpdateInitType), L, translator);
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Only the first argument is inspected, and any extra arguments are ignored.
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// No range check is made, so any integer becomes an UpdateInitType even if no
				// member has that value.
				translator.PushGCloudDolphinUpdateInitType(L, (GCloud.Dolphin.UpdateInitType)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if((lua_type == LuaTypes.LUA_TSTRING))
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "UpdateInitType_OnlyProgram"))
				{
					translator.PushGCloudDolphinUpdateInitType(L, GCloud.Dolphin.UpdateInitType.UpdateInitType_OnlyProgram);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "UpdateInitType_OnlySource"))
				{
					translator.PushGCloudDolphinUpdateInitType(L, GCloud.Dolphin.UpdateInitType.UpdateInitType_OnlySource);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "UpdateInitType_Normal"))
				{
					translator.PushGCloudDolphinUpdateInitType(L, GCloud.Dolphin.UpdateInitType.UpdateInitType_Normal);
				}
                else
				{
					// Only exact member names pass. A non-string, non-number argument skips this
					// chain and reaches the type error below instead.
					return LuaAPI.luaL_error(L, "invalid string for GCloud.Dolphin.UpdateInitType!");
				}
			}
            
            else
				return LuaAPI.luaL_error(L, "invalid lua type for GCloud.Dolphin.UpdateInitType! Expect number or string, got + " + lua_type);
            return 1;
        }
    }
}
