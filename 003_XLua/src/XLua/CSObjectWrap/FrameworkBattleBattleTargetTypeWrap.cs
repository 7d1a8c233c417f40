/*
 * Exposes the Framework.Battle.BattleTargetType enum to Lua. __Register puts its four members on
 * the Lua class table as constants and adds __CastFrom. __CastFrom converts a Lua number or an
 * exact member name into the enum value. Both methods find the state's ObjectTranslator by the
 * state pointer, and the converted value is pushed through its typed push method.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#pragma warning disable 219
namespace XLua.CSObjectWrap
{
    public class FrameworkBattleBattleTargetTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// No instance members are exposed, so the object registration is empty.
			Utils.BeginObjectRegister(typeof(Framework.Battle.BattleTargetType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Battle.BattleTargetType), L, translator, null, null, null, null, null);

		    // The 5 is the four constants below plus __CastFrom.
		    Utils.BeginClassRegister(typeof(Framework.Battle.BattleTargetType), L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BattleActor", Framework.Battle.BattleTargetType.BattleActor);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BattleScene", Framework.Battle.BattleTargetType.BattleScene);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ActorSpot", Framework.Battle.BattleTargetType.ActorSpot);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CampSpotCenter", Framework.Battle.BattleTargetType.CampSpotCenter);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(Framework.Battle.BattleTargetType), L, translator);
        }

        /// <summary>
        /// Marks the static method so native Lua can call it as a C function under ahead-of-time
        /// compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // The integer is cast directly, so any number Lua passes becomes a
			    // BattleTargetType value, including ones that match no member.
			    translator.PushFrameworkBattleBattleTargetType(L, (Framework.Battle.BattleTargetType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    if (LuaAPI.xlua_is_eq_str(L, 1, "BattleActor")) {
                    translator.PushFrameworkBattleBattleTargetType(L, Framework.Battle.BattleTargetType.BattleActor);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "BattleScene")) {
                    translator.PushFrameworkBattleBattleTargetType(L, Framework.Battle.BattleTargetType.BattleScene);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "ActorSpot")) {
                    translator.PushFrameworkBattleBattleTargetType(L, Framework.Battle.BattleTargetType.ActorSpot);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "CampSpotCenter")) {
                    translator.PushFrameworkBattleBattleTargetType(L, Framework.Battle.BattleTargetType.CampSpotCenter);
			    } 
			    else
			    {
			        // A string that names no member, such as "Actor", raises a Lua error instead
			        // of pushing a value.
			        return LuaAPI.luaL_error(L, "invalid string for Framework.Battle.BattleTargetType!");
			    }
			}
			else
			{
			    return LuaAPI.luaL_error(L, "invalid lua type for Framework.Battle.BattleTargetType! Expect number or string, got + " + lua_type);
			}
            
            // Exactly one value, the pushed enum, is returned to Lua.
            return 1;
        }
    }
}
