/*
 * Exposes the Framework.Take.HitType enum to Lua. __Register places all nine members, from
 * HitType_Default through HitType_Count, on the Lua class table as constants. It also adds
 * __CastFrom, which converts a Lua number or member-name string into the enum value. Both methods
 * fetch the state's ObjectTranslator from the pool by the state pointer. The converted value goes
 * back to Lua through that translator's typed push method.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#pragma warning disable 219
namespace XLua.CSObjectWrap
{
    public class FrameworkTakeHitTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The object side is registered empty because Lua sees no instance members of this
			// enum.
			Utils.BeginObjectRegister(typeof(Framework.Take.HitType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Take.HitType), L, translator, null, null, null, null, null);

		    // The 10 is the nine constants plus __CastFrom.
		    Utils.BeginClassRegister(typeof(Framework.Take.HitType), L, null, 10, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_Default", Framework.Take.HitType.HitType_Default);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_1", Framework.Take.HitType.HitType_1);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_2", Framework.Take.HitType.HitType_2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_3", Framework.Take.HitType.HitType_3);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_4", Framework.Take.HitType.HitType_4);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_5", Framework.Take.HitType.HitType_5);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_6", Framework.Take.HitType.HitType_6);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_NoHurt", Framework.Take.HitType.HitType_NoHurt);
			// HitType_Count is registered like any other member, and __CastFrom accepts its name
			// as well.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HitType_Count", Framework.Take.HitType.HitType_Count);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(Framework.Take.HitType), L, translator);
        }

        /// <summary>
        /// Lets native Lua call this static method as a C function in ahead-of-time builds.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // The integer is cast with no check against the member list, so a number matching
			    // no member still yields a HitType and is pushed.
			    translator.PushFrameworkTakeHitType(L, (Framework.Take.HitType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    // Each member name is compared in turn. The first match pushes that member, and a
			    // string matching none of the nine raises an error.
			    if (LuaAPI.xlua_is_eq_str(L, 1, "HitType_Default")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_Default);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "HitType_1")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_1);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "HitType_2")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_2);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "HitType_3")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_3);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "HitType_4")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_4);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "HitType_5")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_5);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "HitType_6")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_6);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "HitType_NoHurt")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_NoHurt);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "HitType_Count")) {
                    translator.PushFrameworkTakeHitType(L, Framework.Take.HitType.HitType_Count);
			    } 
			    else
			    {
			        return LuaAPI.luaL_error(L, "invalid string for Framework.Take.HitType!");
			    }
			}
			else
			{
			    // Nil, booleans, tables and userdata end up here; luaL_error raises the Lua error,
			    // and the return only satisfies the signature.
			    return LuaAPI.luaL_error(L, "invalid lua type for Framework.Take.HitType! Expect number or string, got + " + lua_type);
			}
            
            // One value, the converted HitType, is returned to Lua.
            return 1;
        }
    }
}
