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
using System.Collections.Generic;
using XLua;
using System.Collections;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    public class NorribexMainWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Norribex.Main);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);

			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 18, 11, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Initialize", _m_Initialize_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Startup", _m_Startup_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "PrintPathInfo", _m_PrintPathInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddToUILayer", _m_AddToUILayer_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "StartCoroutine", _m_StartCoroutine_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "StopCoroutine", _m_StopCoroutine_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "StopAllCoroutines", _m_StopAllCoroutines_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Add_OnApplicationFocus", _m_Add_OnApplicationFocus_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Remove_OnApplicationFocus", _m_Remove_OnApplicationFocus_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Add_OnApplicationPause", _m_Add_OnApplicationPause_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Remove_OnApplicationPause", _m_Remove_OnApplicationPause_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Add_Update", _m_Add_Update_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Remove_Update", _m_Remove_Update_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Add_FixedUpdate", _m_Add_FixedUpdate_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Remove_FixedUpdate", _m_Remove_FixedUpdate_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Add_LateUpdate", _m_Add_LateUpdate_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Remove_LateUpdate", _m_Remove_LateUpdate_xlua_st_);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActivePlatform", _g_get_ActivePlatform);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "InitializeState", _g_get_InitializeState);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsBooted", _g_get_IsBooted);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Entity", _g_get_Entity);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsCompiling", _g_get_IsCompiling);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsPlaying", _g_get_IsPlaying);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsEditing", _g_get_IsEditing);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsPlayChanging", _g_get_IsPlayChanging);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsPlayingOrWillPlaying", _g_get_IsPlayingOrWillPlaying);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsEditingOrWillEditing", _g_get_IsEditingOrWillEditing);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ActiveSceneName", _g_get_ActiveSceneName);
			
			Utils.EndClassRegister(type, L, translator);
        }
        
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "Norribex.Main does not have a constructor!");
        }
        
		
		
		
		
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Initialize_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                
                
                    bool _headlessMode = LuaAPI.lua_toboolean(L, 1);
                    
                    Norribex.Main.Initialize( _headlessMode );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Startup_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                
                
                    Norribex.Main.Startup(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_PrintPathInfo_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                
                
                    Norribex.Main.PrintPathInfo(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_AddToUILayer_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UnityEngine.GameObject _view = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    
                    Norribex.Main.AddToUILayer( _view );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_StartCoroutine_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Collections.IEnumerator _routine = (System.Collections.IEnumerator)translator.GetObject(L, 1, typeof(System.Collections.IEnumerator));
                    
                        UnityEngine.Coroutine gen_ret = Norribex.Main.StartCoroutine( _routine );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_StopCoroutine_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UnityEngine.Coroutine _routine = (UnityEngine.Coroutine)translator.GetObject(L, 1, typeof(UnityEngine.Coroutine));
                    
                    Norribex.Main.StopCoroutine( _routine );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_StopAllCoroutines_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                
                
                    Norribex.Main.StopAllCoroutines(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Add_OnApplicationFocus_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action<bool> value = translator.GetDelegate<System.Action<bool>>(L, 1);
                    
                    Norribex.Main.Add_OnApplicationFocus( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Remove_OnApplicationFocus_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action<bool> value = translator.GetDelegate<System.Action<bool>>(L, 1);
                    
                    Norribex.Main.Remove_OnApplicationFocus( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Add_OnApplicationPause_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action<bool> value = translator.GetDelegate<System.Action<bool>>(L, 1);
                    
                    Norribex.Main.Add_OnApplicationPause( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Remove_OnApplicationPause_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action<bool> value = translator.GetDelegate<System.Action<bool>>(L, 1);
                    
                    Norribex.Main.Remove_OnApplicationPause( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Add_Update_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action value = translator.GetDelegate<System.Action>(L, 1);
                    
                    Norribex.Main.Add_Update( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Remove_Update_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action value = translator.GetDelegate<System.Action>(L, 1);
                    
                    Norribex.Main.Remove_Update( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Add_FixedUpdate_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action value = translator.GetDelegate<System.Action>(L, 1);
                    
                    Norribex.Main.Add_FixedUpdate( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Remove_FixedUpdate_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action value = translator.GetDelegate<System.Action>(L, 1);
                    
                    Norribex.Main.Remove_FixedUpdate( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Add_LateUpdate_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action value = translator.GetDelegate<System.Action>(L, 1);
                    
                    Norribex.Main.Add_LateUpdate( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Remove_LateUpdate_xlua_st_(RealStatePtr L)
        {
		    
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    System.Action value = translator.GetDelegate<System.Action>(L, 1);
                    
                    Norribex.Main.Remove_LateUpdate( value );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_ActivePlatform(RealStatePtr L)
        {
		    
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, Norribex.Main.ActivePlatform);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_InitializeState(RealStatePtr L)
        {
		    
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, Norribex.Main.InitializeState);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsBooted(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushboolean(L, Norribex.Main.IsBooted);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_Entity(RealStatePtr L)
        {
		    
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, Norribex.Main.Entity);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsCompiling(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushboolean(L, false);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsPlaying(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushboolean(L, true);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsEditing(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushboolean(L, false);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsPlayChanging(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushboolean(L, false);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsPlayingOrWillPlaying(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushboolean(L, true);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_IsEditingOrWillEditing(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushboolean(L, false);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_ActiveSceneName(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushstring(L, Norribex.Main.ActiveSceneName);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
		
		
		
		
    }
}
