/*
 * Exposes the enum ETCJoystick.RadiusBase to Lua. __Register gives instances no methods or fields.
 * It then fills the class table with each named value and the __CastFrom converter, so the
 * Begin/End register calls must stay paired and in this order. __CastFrom turns a Lua number or a
 * member-name string into the enum value and pushes it back to Lua.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class ETCJoystickRadiusBaseWrap 
    {
		
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(global::ETCJoystick.RadiusBase), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(global::ETCJoystick.RadiusBase), L, translator, null, null, null, null, null);

            // The 4 is the count of class fields registered below: three values plus __CastFrom.
            // Keep it in step when values are added or removed.
            Utils.BeginClassRegister(typeof(global::ETCJoystick.RadiusBase), L, null, 4, 0, 0);
			
			
            // -4 is the stack slot of the class table that BeginClassRegister leaves, and each
            // value is stored under its C# member name.
            Utils.RegisterObject(L, translator, -4, "Width", global::ETCJoystick.RadiusBase.Width);
            Utils.RegisterObject(L, translator, -4, "Height", global::ETCJoystick.RadiusBase.Height);
            Utils.RegisterObject(L, translator, -4, "UserDefined", global::ETCJoystick.RadiusBase.UserDefined);
			
			
            
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(global::ETCJoystick.RadiusBase), L, translator);
        }
        

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// Any integer is cast without a range check, so a number that matches no named
				// member still yields a RadiusBase.
				translator.PushETCJoystickRadiusBase(L, (global::ETCJoystick.RadiusBase)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if((lua_type == LuaTypes.LUA_TSTRING))
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "Width"))
				{
					translator.PushETCJoystickRadiusBase(L, global::ETCJoystick.RadiusBase.Width);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Height"))
				{
					translator.PushETCJoystickRadiusBase(L, global::ETCJoystick.RadiusBase.Height);
				}
                else if(LuaAPI.xlua_is_eq_str(L, 1, "UserDefined"))
				{
					translator.PushETCJoystickRadiusBase(L, global::ETCJoystick.RadiusBase.UserDefined);
				}
                else
				{
					// Strings must match a member name exactly, and a numeric string such as "1"
					// ends up here rather than in the number branch.
					return LuaAPI.luaL_error(L, "invalid string for ETCJoystick.RadiusBase!");
				}
			}
            
            else
				return LuaAPI.luaL_error(L, "invalid lua type for ETCJoystick.RadiusBase! Expect number or string, got + " + lua_type);
            // One result, the pushed enum, is left on the Lua stack.
            return 1;
        }
    }
}
