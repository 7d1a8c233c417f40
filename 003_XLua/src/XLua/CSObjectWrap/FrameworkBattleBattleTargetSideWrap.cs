/*
 * Exposes the Framework.Battle.BattleTargetSide enum to Lua. __Register publishes its three
 * members as constants on the Lua class table and adds a __CastFrom converter. __CastFrom turns a
 * Lua number or member-name string into the enum value and pushes it back through the state's
 * ObjectTranslator.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#pragma warning disable 219
namespace XLua.CSObjectWrap
{
    public class FrameworkBattleBattleTargetSideWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The enum gets no instance methods, fields or metamethods, so the object side is
			// opened and closed with zero counts and null arrays.
			Utils.BeginObjectRegister(typeof(Framework.Battle.BattleTargetSide), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Battle.BattleTargetSide), L, translator, null, null, null, null, null);

		    // The 4 matches the class entries registered below: three constants plus __CastFrom.
		    Utils.BeginClassRegister(typeof(Framework.Battle.BattleTargetSide), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Friendly", Framework.Battle.BattleTargetSide.Friendly);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hostile", Framework.Battle.BattleTargetSide.Hostile);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "All", Framework.Battle.BattleTargetSide.All);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(Framework.Battle.BattleTargetSide), L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			// A number is cast straight to the enum with no range check, so 5 gives a
			// BattleTargetSide holding 5 even if no member has that value.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    translator.PushFrameworkBattleBattleTargetSide(L, (Framework.Battle.BattleTargetSide)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    if (LuaAPI.xlua_is_eq_str(L, 1, "Friendly")) {
                    translator.PushFrameworkBattleBattleTargetSide(L, Framework.Battle.BattleTargetSide.Friendly);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "Hostile")) {
                    translator.PushFrameworkBattleBattleTargetSide(L, Framework.Battle.BattleTargetSide.Hostile);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "All")) {
                    translator.PushFrameworkBattleBattleTargetSide(L, Framework.Battle.BattleTargetSide.All);
			    } 
			    else
			    {
			        return LuaAPI.luaL_error(L, "invalid string for Framework.Battle.BattleTargetSide!");
			    }
			}
			else
			{
			    // Nil, booleans, tables and userdata end up here; luaL_error raises the Lua error,
			    // and returning its result only satisfies the C# signature.
			    return LuaAPI.luaL_error(L, "invalid lua type for Framework.Battle.BattleTargetSide! Expect number or string, got + " + lua_type);
			}
            
            return 1;
        }
    }
}
