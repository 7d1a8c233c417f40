#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;

namespace XLua.CSObjectWrap
{
    public class SleekRenderSleekRenderSettingsWrap 
    {
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(SleekRender.SleekRenderSettings);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 29, 29, -1);
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "blurBufferType", _g_get_blurBufferType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "preserveAspectRatio", _g_get_preserveAspectRatio);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomTextureWidth", _g_get_bloomTextureWidth);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomTextureHeight", _g_get_bloomTextureHeight);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomExpanded", _g_get_bloomExpanded);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomEnabled", _g_get_bloomEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomThreshold", _g_get_bloomThreshold);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomIntensity", _g_get_bloomIntensity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomTint", _g_get_bloomTint);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomLumaCalculationType", _g_get_bloomLumaCalculationType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bloomLumaVector", _g_get_bloomLumaVector);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "colorizeExpanded", _g_get_colorizeExpanded);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "colorizeEnabled", _g_get_colorizeEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "colorize", _g_get_colorize);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "vignetteExpanded", _g_get_vignetteExpanded);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "vignetteEnabled", _g_get_vignetteEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "vignetteBeginRadius", _g_get_vignetteBeginRadius);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "vignetteExpandRadius", _g_get_vignetteExpandRadius);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "vignetteColor", _g_get_vignetteColor);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "brightnessContrastExpanded", _g_get_brightnessContrastExpanded);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "brightnessContrastEnabled", _g_get_brightnessContrastEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "contrast", _g_get_contrast);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "brightness", _g_get_brightness);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dofExpanded", _g_get_dofExpanded);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dofEnabled", _g_get_dofEnabled);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dofFocusDistance", _g_get_dofFocusDistance);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dofAperture", _g_get_dofAperture);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dofFocalLength", _g_get_dofFocalLength);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dofUseCameraFov", _g_get_dofUseCameraFov);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "blurBufferType", _s_set_blurBufferType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "preserveAspectRatio", _s_set_preserveAspectRatio);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomTextureWidth", _s_set_bloomTextureWidth);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomTextureHeight", _s_set_bloomTextureHeight);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomExpanded", _s_set_bloomExpanded);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomEnabled", _s_set_bloomEnabled);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomThreshold", _s_set_bloomThreshold);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomIntensity", _s_set_bloomIntensity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomTint", _s_set_bloomTint);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomLumaCalculationType", _s_set_bloomLumaCalculationType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bloomLumaVector", _s_set_bloomLumaVector);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "colorizeExpanded", _s_set_colorizeExpanded);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "colorizeEnabled", _s_set_colorizeEnabled);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "colorize", _s_set_colorize);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "vignetteExpanded", _s_set_vignetteExpanded);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "vignetteEnabled", _s_set_vignetteEnabled);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "vignetteBeginRadius", _s_set_vignetteBeginRadius);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "vignetteExpandRadius", _s_set_vignetteExpandRadius);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "vignetteColor", _s_set_vignetteColor);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "brightnessContrastExpanded", _s_set_brightnessContrastExpanded);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "brightnessContrastEnabled", _s_set_brightnessContrastEnabled);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "contrast", _s_set_contrast);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "brightness", _s_set_brightness);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dofExpanded", _s_set_dofExpanded);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dofEnabled", _s_set_dofEnabled);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dofFocusDistance", _s_set_dofFocusDistance);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dofAperture", _s_set_dofAperture);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dofFocalLength", _s_set_dofFocalLength);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "dofUseCameraFov", _s_set_dofUseCameraFov);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }

        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					SleekRender.SleekRenderSettings gen_ret = new SleekRender.SleekRenderSettings();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to SleekRender.SleekRenderSettings constructor!");
            
        }
        
		[MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_blurBufferType(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    translator.Push(L, gen_to_be_invoked.blurBufferType);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_preserveAspectRatio(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.preserveAspectRatio);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomTextureWidth(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.bloomTextureWidth);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomTextureHeight(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.bloomTextureHeight);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomExpanded(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bloomExpanded);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomEnabled(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bloomEnabled);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomThreshold(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.bloomThreshold);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomIntensity(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.bloomIntensity);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomTint(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    translator.PushUnityEngineColor(L, gen_to_be_invoked.bloomTint);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomLumaCalculationType(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    translator.Push(L, gen_to_be_invoked.bloomLumaCalculationType);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_bloomLumaVector(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    translator.PushUnityEngineVector3(L, gen_to_be_invoked.bloomLumaVector);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_colorizeExpanded(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.colorizeExpanded);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_colorizeEnabled(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.colorizeEnabled);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_colorize(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    translator.Push(L, gen_to_be_invoked.colorize);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_vignetteExpanded(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.vignetteExpanded);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_vignetteEnabled(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.vignetteEnabled);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_vignetteBeginRadius(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.vignetteBeginRadius);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_vignetteExpandRadius(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.vignetteExpandRadius);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_vignetteColor(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    translator.PushUnityEngineColor(L, gen_to_be_invoked.vignetteColor);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_brightnessContrastExpanded(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.brightnessContrastExpanded);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_brightnessContrastEnabled(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.brightnessContrastEnabled);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_contrast(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.contrast);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_brightness(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.brightness);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_dofExpanded(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.dofExpanded);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_dofEnabled(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.dofEnabled);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_dofFocusDistance(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.dofFocusDistance);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_dofAperture(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.dofAperture);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_dofFocalLength(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.dofFocalLength);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _g_get_dofUseCameraFov(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
			
                {
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.dofUseCameraFov);
			    }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_blurBufferType(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                SleekRender.RenderTextureFactory.BlurType gen_value;translator.Get<SleekRender.RenderTextureFactory.BlurType>(L, 2, out gen_value);
				gen_to_be_invoked.blurBufferType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_preserveAspectRatio(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.preserveAspectRatio = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomTextureWidth(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                int gen_value = LuaAPI.xlua_tointeger(L, 2);
				gen_to_be_invoked.bloomTextureWidth = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomTextureHeight(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                int gen_value = LuaAPI.xlua_tointeger(L, 2);
				gen_to_be_invoked.bloomTextureHeight = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomExpanded(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.bloomExpanded = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomEnabled(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.bloomEnabled = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomThreshold(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.bloomThreshold = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomIntensity(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.bloomIntensity = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomTint(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                UnityEngine.Color gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.bloomTint = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomLumaCalculationType(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                SleekRender.LumaVectorType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.bloomLumaCalculationType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_bloomLumaVector(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.bloomLumaVector = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_colorizeExpanded(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.colorizeExpanded = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_colorizeEnabled(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.colorizeEnabled = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_colorize(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                UnityEngine.Color32 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.colorize = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_vignetteExpanded(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.vignetteExpanded = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_vignetteEnabled(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.vignetteEnabled = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_vignetteBeginRadius(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.vignetteBeginRadius = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_vignetteExpandRadius(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.vignetteExpandRadius = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_vignetteColor(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                UnityEngine.Color gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.vignetteColor = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_brightnessContrastExpanded(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.brightnessContrastExpanded = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_brightnessContrastEnabled(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.brightnessContrastEnabled = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_contrast(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.contrast = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_brightness(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.brightness = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_dofExpanded(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.dofExpanded = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_dofEnabled(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.dofEnabled = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_dofFocusDistance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.dofFocusDistance = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_dofAperture(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.dofAperture = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_dofFocalLength(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                float gen_value = (float)LuaAPI.lua_tonumber(L, 2);
				gen_to_be_invoked.dofFocalLength = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback (typeof(LuaCSFunction))]
        static int _s_set_dofUseCameraFov(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    SleekRender.SleekRenderSettings gen_to_be_invoked = (SleekRender.SleekRenderSettings)translator.FastGetCSObj(L, 1);
                bool gen_value = LuaAPI.lua_toboolean(L, 2);
				gen_to_be_invoked.dofUseCameraFov = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
