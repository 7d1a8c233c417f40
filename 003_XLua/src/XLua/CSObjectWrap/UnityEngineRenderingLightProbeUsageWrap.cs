/*
 * Exposes Unity's UnityEngine.Rendering.LightProbeUsage enum to Lua. __Register publishes its four
 * members as constants on the Lua class table and adds __CastFrom. __CastFrom converts a Lua
 * number or exact member name into the enum value. The value is pushed back through the
 * ObjectTranslator that the pool holds for the calling state.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#pragma warning disable 219
namespace XLua.CSObjectWrap
{
    public class UnityEngineRenderingLightProbeUsageWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The object side has no instance methods, fields or metamethods, so it is opened and
			// closed empty.
			Utils.BeginObjectRegister(typeof(UnityEngine.Rendering.LightProbeUsage), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(UnityEngine.Rendering.LightProbeUsage), L, translator, null, null, null, null, null);

		    // The 5 is the four constants below plus __CastFrom.
		    Utils.BeginClassRegister(typeof(UnityEngine.Rendering.LightProbeUsage), L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Off", UnityEngine.Rendering.LightProbeUsage.Off);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BlendProbes", UnityEngine.Rendering.LightProbeUsage.BlendProbes);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UseProxyVolume", UnityEngine.Rendering.LightProbeUsage.UseProxyVolume);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CustomProvided", UnityEngine.Rendering.LightProbeUsage.CustomProvided);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(UnityEngine.Rendering.LightProbeUsage), L, translator);
        }

        /// <summary>
        /// Marks the method as a native-callable Lua C function for ahead-of-time compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // A number is cast directly to LightProbeUsage, so any integer converts, including
			    // values that name no member.
			    translator.PushUnityEngineRenderingLightProbeUsage(L, (UnityEngine.Rendering.LightProbeUsage)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    if (LuaAPI.xlua_is_eq_str(L, 1, "Off")) {
                    translator.PushUnityEngineRenderingLightProbeUsage(L, UnityEngine.Rendering.LightProbeUsage.Off);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "BlendProbes")) {
                    translator.PushUnityEngineRenderingLightProbeUsage(L, UnityEngine.Rendering.LightProbeUsage.BlendProbes);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "UseProxyVolume")) {
                    translator.PushUnityEngineRenderingLightProbeUsage(L, UnityEngine.Rendering.LightProbeUsage.UseProxyVolume);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "CustomProvided")) {
                    translator.PushUnityEngineRenderingLightProbeUsage(L, UnityEngine.Rendering.LightProbeUsage.CustomProvided);
			    } 
			    else
			    {
			        // A string that names none of the four members raises a Lua error.
			        return LuaAPI.luaL_error(L, "invalid string for UnityEngine.Rendering.LightProbeUsage!");
			    }
			}
			else
			{
			    return LuaAPI.luaL_error(L, "invalid lua type for UnityEngine.Rendering.LightProbeUsage! Expect number or string, got + " + lua_type);
			}
            
            // The single pushed enum value is the function's one result.
            return 1;
        }
    }
}
