/*
 * Exposes Unity's UnityEngine.Rendering.ReflectionProbeUsage enum to Lua. __Register places its
 * four members on the Lua class table as constants and registers __CastFrom. __CastFrom turns a
 * Lua number or member-name string into the enum value. Both methods look up the state's
 * ObjectTranslator by the state pointer. The result is pushed with that translator's typed push
 * method.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#pragma warning disable 219
namespace XLua.CSObjectWrap
{
    public class UnityEngineRenderingReflectionProbeUsageWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Lua sees no instance members of this enum, so the object registration carries zero
			// counts and null arrays.
			Utils.BeginObjectRegister(typeof(UnityEngine.Rendering.ReflectionProbeUsage), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(UnityEngine.Rendering.ReflectionProbeUsage), L, translator, null, null, null, null, null);

		    // The 5 counts the four constants plus __CastFrom.
		    Utils.BeginClassRegister(typeof(UnityEngine.Rendering.ReflectionProbeUsage), L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Off", UnityEngine.Rendering.ReflectionProbeUsage.Off);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BlendProbes", UnityEngine.Rendering.ReflectionProbeUsage.BlendProbes);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BlendProbesAndSkybox", UnityEngine.Rendering.ReflectionProbeUsage.BlendProbesAndSkybox);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Simple", UnityEngine.Rendering.ReflectionProbeUsage.Simple);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(UnityEngine.Rendering.ReflectionProbeUsage), L, translator);
        }

        /// <summary>
        /// Allows native Lua to call this static method as a C function under ahead-of-time
        /// compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // The integer is cast with no range check, so a value outside the four members is
			    // still pushed.
			    translator.PushUnityEngineRenderingReflectionProbeUsage(L, (UnityEngine.Rendering.ReflectionProbeUsage)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    // "Off" and "BlendProbes" are also member names of LightProbeUsage. Which enum is
			    // produced depends on which __CastFrom Lua calls; here it is always
			    // ReflectionProbeUsage.
			    if (LuaAPI.xlua_is_eq_str(L, 1, "Off")) {
                    translator.PushUnityEngineRenderingReflectionProbeUsage(L, UnityEngine.Rendering.ReflectionProbeUsage.Off);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "BlendProbes")) {
                    translator.PushUnityEngineRenderingReflectionProbeUsage(L, UnityEngine.Rendering.ReflectionProbeUsage.BlendProbes);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "BlendProbesAndSkybox")) {
                    translator.PushUnityEngineRenderingReflectionProbeUsage(L, UnityEngine.Rendering.ReflectionProbeUsage.BlendProbesAndSkybox);
			    } 
			    else if(LuaAPI.xlua_is_eq_str(L, 1, "Simple")) {
                    translator.PushUnityEngineRenderingReflectionProbeUsage(L, UnityEngine.Rendering.ReflectionProbeUsage.Simple);
			    } 
			    else
			    {
			        return LuaAPI.luaL_error(L, "invalid string for UnityEngine.Rendering.ReflectionProbeUsage!");
			    }
			}
			else
			{
			    // Types other than number and string raise a Lua error that reports the received
			    // type.
			    return LuaAPI.luaL_error(L, "invalid lua type for UnityEngine.Rendering.ReflectionProbeUsage! Expect number or string, got + " + lua_type);
			}
            
            // One result, the enum value, is left on the stack.
            return 1;
        }
    }
}
