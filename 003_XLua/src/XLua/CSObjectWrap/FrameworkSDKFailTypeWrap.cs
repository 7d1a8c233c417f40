#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class FrameworkSDKFailTypeWrap 
    {
		
		
		static LuaCSFunction sm = null;
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Framework.SDKFailType);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, null, 13, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Init", Framework.SDKFailType.Init);
			Utils.RegisterObject(L, translator, -4, "Login", Framework.SDKFailType.Login);
			Utils.RegisterObject(L, translator, -4, "AutoLogin", Framework.SDKFailType.AutoLogin);
			Utils.RegisterObject(L, translator, -4, "SwitchAccount", Framework.SDKFailType.SwitchAccount);
			Utils.RegisterObject(L, translator, -4, "Binding", Framework.SDKFailType.Binding);
			Utils.RegisterObject(L, translator, -4, "Pay", Framework.SDKFailType.Pay);
			Utils.RegisterObject(L, translator, -4, "Achievement", Framework.SDKFailType.Achievement);
			Utils.RegisterObject(L, translator, -4, "CustomerService", Framework.SDKFailType.CustomerService);
			Utils.RegisterObject(L, translator, -4, "Evaluation", Framework.SDKFailType.Evaluation);
			Utils.RegisterObject(L, translator, -4, "PersonalCenter", Framework.SDKFailType.PersonalCenter);
			Utils.RegisterObject(L, translator, -4, "Push", Framework.SDKFailType.Push);
			Utils.RegisterObject(L, translator, -4, "Social", Framework.SDKFailType.Social);
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
		    Utils.EndClassRegister(type, L, translator);
        }
		
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			
			if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				translator.PushFrameworkSDKFailType(L, (Framework.SDKFailType)(int)LuaAPI.xlua_tointeger(L, 1));
            }
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if(LuaAPI.xlua_is_eq_str(L, 1, "Init"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.Init);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Login"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.Login);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "AutoLogin"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.AutoLogin);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "SwitchAccount"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.SwitchAccount);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Binding"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.Binding);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Pay"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.Pay);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Achievement"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.Achievement);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "CustomerService"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.CustomerService);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Evaluation"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.Evaluation);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "PersonalCenter"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.PersonalCenter);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Push"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.Push);
				}
				
				else if(LuaAPI.xlua_is_eq_str(L, 1, "Social"))
				{
					translator.PushFrameworkSDKFailType(L, Framework.SDKFailType.Social);
				}
				
				else
				{
					return LuaAPI.luaL_error(L, "invalid string for Framework.SDKFailType!");
				}
			}
            else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for Framework.SDKFailType! Expect number or string, got + " + lua_type);
			}
            
			return 1;
        }
    }
}
