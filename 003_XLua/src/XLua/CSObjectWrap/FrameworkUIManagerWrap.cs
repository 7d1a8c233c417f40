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
    public class FrameworkUIManagerWrap
    {
        private static LuaCSFunction cbl = null;
        private static LuaCSFunction cbm = null;
        private static LuaCSFunction cbn = null;
        private static LuaCSFunction cbo = null;
        private static LuaCSFunction cbp = null;
        private static LuaCSFunction cbq = null;
        private static LuaCSFunction cbr = null;
        private static LuaCSFunction cbs = null;
        private static LuaCSFunction cbt = null;
        private static LuaCSFunction cbu = null;
        private static LuaCSFunction cbv = null;
        private static LuaCSFunction cbw = null;
        private static LuaCSFunction cbx = null;
        private static LuaCSFunction cby = null;
        private static LuaCSFunction cbz = null;
        private static LuaCSFunction cca = null;
        private static LuaCSFunction ccb = null;
        private static LuaCSFunction ccc = null;
        private static LuaCSFunction ccd = null;
        private static LuaCSFunction cce = null;
        private static LuaCSFunction ccf = null;
        private static LuaCSFunction ccg = null;
        private static LuaCSFunction cch = null;
        private static LuaCSFunction cci = null;
        private static LuaCSFunction ccj = null;
        private static LuaCSFunction cck = null;
        private static LuaCSFunction ccl = null;
        private static LuaCSFunction ccm = null;
        private static LuaCSFunction ccn = null;
        private static LuaCSFunction cco = null;
        private static LuaCSFunction ccp = null;
        private static LuaCSFunction ccq = null;
        private static LuaCSFunction ccr = null;
        private static LuaCSFunction ccs = null;
        private static LuaCSFunction cct = null;
        private static LuaCSFunction ccu = null;
        private static LuaCSFunction ccv = null;
        private static LuaCSFunction ccw = null;
        private static LuaCSFunction ccx = null;
        private static LuaCSFunction ccy = null;
        private static LuaCSFunction ccz = null;
        private static LuaCSFunction cda = null;
        private static LuaCSFunction cdb = null;
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    return LuaAPI.luaL_error(L, "Framework.UIManager does not have a constructor!");
        }
        
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Framework.UIManager);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);

			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 34, 7, 3);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "SetScriptObject", _m_SetScriptObject_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "SetTipsCloseEvent", _m_SetTipsCloseEvent_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "AutoInitialize", _m_AutoInitialize_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "InitializeCamera", _m_InitializeCamera_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "InitializeCanvas", _m_InitializeCanvas_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "GetSubCanvas", _m_GetSubCanvas_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "SetUICameraActive", _m_SetUICameraActive_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "FadeIn", _m_FadeIn_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "GetCurrentActiveUIDef", _m_GetCurrentActiveUIDef_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "GetCurrentUIDef", _m_GetCurrentUIDef_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "CheckContainUIDef", _m_CheckContainUIDef_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "GetQueueLast", _m_GetQueueLast_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "AddQueueFirst", _m_AddQueueFirst_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "AddQueueLast", _m_AddQueueLast_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "PrintQueue", _m_PrintQueue_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "PopLast", _m_PopLast_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "Show", _m_Show_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "Hide", _m_Hide_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "Dispose", _m_Dispose_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "OnIsChangeUIBtnClick", _m_OnIsChangeUIBtnClick_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "GetActiveUI", _m_GetActiveUI_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "UnHide", _m_UnHide_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "FadeOutUI", _m_FadeOutUI_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "BlurUI", _m_BlurUI_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "HideAll", _m_HideAll_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "UnHideAll", _m_UnHideAll_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "PushShow", _m_PushShow_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "CloseScreenFade", _m_CloseScreenFade_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "PopShow", _m_PopShow_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "DisposeAll", _m_DisposeAll_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "ClearByInfo", _m_ClearByInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS___IDX, "Clear", _m_Clear_xlua_st_);
			
			Utils.RegisterObject(L, translator, Utils.CLS___IDX, "UI_CAMERA_DEF_DEPTH", Framework.UIManager.UI_CAMERA_DEF_DEPTH);
			
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "RootNode", _g_get_RootNode);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "MainCameraScript", _g_get_MainCameraScript);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Canvas", _g_get_Canvas);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "MainCanvas", _g_get_MainCanvas);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Is_Fade_Animation", _g_get_Is_Fade_Animation);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "TipBackButton", _g_get_TipBackButton);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Is_Clicked_Change_Btn", _g_get_Is_Clicked_Change_Btn);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Is_Fade_Animation", _s_set_Is_Fade_Animation);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "TipBackButton", _s_set_TipBackButton);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Is_Clicked_Change_Btn", _s_set_Is_Clicked_Change_Btn);
            
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetScriptObject_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIInfo[] _UIList = (Framework.UIInfo[])translator.GetObject(L, 1, typeof(Framework.UIInfo[]));
                    
                    Framework.UIManager.SetScriptObject( _UIList );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetTipsCloseEvent_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.SetTipsCloseEvent( _uiDef );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AutoInitialize_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.AutoInitialize(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitializeCamera_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 4&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& translator.Assignable<UnityEngine.GameObject>(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)) 
                {
                    UnityEngine.GameObject _cameraObj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    UnityEngine.GameObject _raycastMask = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    UnityEngine.GameObject _uiRootNode = (UnityEngine.GameObject)translator.GetObject(L, 3, typeof(UnityEngine.GameObject));
                    string _uiNodeName = LuaAPI.lua_tostring(L, 4);
                    
                        UnityEngine.Camera __gen_ret = Framework.UIManager.InitializeCamera( ref _cameraObj, _raycastMask, _uiRootNode, _uiNodeName );
                        translator.Push(L, __gen_ret);
                    
                        translator.Push(L, _cameraObj);
                    
                    
                    
                    return 2;
                }
                if(__gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& translator.Assignable<UnityEngine.GameObject>(L, 3)) 
                {
                    UnityEngine.GameObject _cameraObj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    UnityEngine.GameObject _raycastMask = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    UnityEngine.GameObject _uiRootNode = (UnityEngine.GameObject)translator.GetObject(L, 3, typeof(UnityEngine.GameObject));
                    
                        UnityEngine.Camera __gen_ret = Framework.UIManager.InitializeCamera( ref _cameraObj, _raycastMask, _uiRootNode );
                        translator.Push(L, __gen_ret);
                    
                        translator.Push(L, _cameraObj);
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.UIManager.InitializeCamera!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitializeCanvas_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    UnityEngine.GameObject _canvasObj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    UnityEngine.GameObject _uiRootNode = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    Framework.UIManager.InitializeCanvas( ref _canvasObj, _uiRootNode );
                    translator.Push(L, _canvasObj);
                        
                    
                    
                    return 1;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetSubCanvas_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIDepth _uiDepth;translator.Get(L, 1, out _uiDepth);
                    
                        UnityEngine.Transform __gen_ret = Framework.UIManager.GetSubCanvas( _uiDepth );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetUICameraActive_xlua_st_(RealStatePtr L)
        {
            try {
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TBOOLEAN) 
                {
                    bool _active = LuaAPI.lua_toboolean(L, 1);
                    
                    Framework.UIManager.SetUICameraActive( _active );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 0) 
                {
                    
                    Framework.UIManager.SetUICameraActive(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.UIManager.SetUICameraActive!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FadeIn_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.FadeIn(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetCurrentActiveUIDef_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    
                    {
                        
                            Framework.UIInfo[] __gen_ret = Framework.UIManager.GetCurrentActiveUIDef(  );
                            translator.Push(L, __gen_ret);
                        
                        
                        
                        return 1;
                    }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetCurrentUIDef_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    
                    {
                        
                            Framework.UIInfo __gen_ret = Framework.UIManager.GetCurrentUIDef(  );
                            translator.Push(L, __gen_ret);
                        
                        
                        
                        return 1;
                    }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckContainUIDef_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                        bool __gen_ret = Framework.UIManager.CheckContainUIDef( _uiDef );
                        LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetQueueLast_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    
                    {
                        
                            Framework.UIInfo __gen_ret = Framework.UIManager.GetQueueLast(  );
                            translator.Push(L, __gen_ret);
                        
                        
                        
                        return 1;
                    }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddQueueFirst_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.AddQueueFirst( _uiDef );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddQueueLast_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.AddQueueLast( _uiDef );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PrintQueue_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.PrintQueue(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PopLast_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    
                    {
                        
                            Framework.UIInfo __gen_ret = Framework.UIManager.PopLast(  );
                            translator.Push(L, __gen_ret);
                        
                        
                        
                        return 1;
                    }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Show_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& translator.Assignable<Framework.IUIBase>(L, 1)) 
                {
                    Framework.IUIBase _ui = (Framework.IUIBase)translator.GetObject(L, 1, typeof(Framework.IUIBase));
                    
                    Framework.UIManager.Show( _ui );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 3&& translator.Assignable<Framework.UIInfo>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<object>(L, 3)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    bool _backShow = LuaAPI.lua_toboolean(L, 2);
                    object _object = translator.GetObject(L, 3, typeof(object));
                    
                    Framework.UIManager.Show( _uiDef, _backShow, _object );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<Framework.UIInfo>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    bool _backShow = LuaAPI.lua_toboolean(L, 2);
                    
                    Framework.UIManager.Show( _uiDef, _backShow );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 1&& translator.Assignable<Framework.UIInfo>(L, 1)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.Show( _uiDef );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 4&& translator.Assignable<Framework.UIInfo>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN&& translator.Assignable<object>(L, 4)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    int _layer = LuaAPI.xlua_tointeger(L, 2);
                    bool _backShow = LuaAPI.lua_toboolean(L, 3);
                    object _object = translator.GetObject(L, 4, typeof(object));
                    
                    Framework.UIManager.Show( _uiDef, _layer, _backShow, _object );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 3&& translator.Assignable<Framework.UIInfo>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    int _layer = LuaAPI.xlua_tointeger(L, 2);
                    bool _backShow = LuaAPI.lua_toboolean(L, 3);
                    
                    Framework.UIManager.Show( _uiDef, _layer, _backShow );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<Framework.UIInfo>(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    int _layer = LuaAPI.xlua_tointeger(L, 2);
                    
                    Framework.UIManager.Show( _uiDef, _layer );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.UIManager.Show!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Hide_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& translator.Assignable<Framework.IUIBase>(L, 1)) 
                {
                    Framework.IUIBase _ui = (Framework.IUIBase)translator.GetObject(L, 1, typeof(Framework.IUIBase));
                    
                    Framework.UIManager.Hide( _ui );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 1&& translator.Assignable<Framework.UIInfo>(L, 1)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.Hide( _uiDef );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.UIManager.Hide!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Dispose_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& translator.Assignable<Framework.IUIBase>(L, 1)) 
                {
                    Framework.IUIBase _ui = (Framework.IUIBase)translator.GetObject(L, 1, typeof(Framework.IUIBase));
                    
                    Framework.UIManager.Dispose( _ui );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 1&& translator.Assignable<Framework.UIInfo>(L, 1)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.Dispose( _uiDef );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.UIManager.Dispose!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnIsChangeUIBtnClick_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                        bool __gen_ret = Framework.UIManager.OnIsChangeUIBtnClick(  );
                        LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetActiveUI_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                        Framework.IUIBase __gen_ret = Framework.UIManager.GetActiveUI( _uiDef );
                        translator.PushAny(L, __gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_UnHide_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.UnHide( _uiDef );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_FadeOutUI_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.FadeOutUI(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_BlurUI_xlua_st_(RealStatePtr L)
        {
            try {
            
            
            
                bool _isBlur = LuaAPI.lua_toboolean(L, 1);
                
                    Framework.UIManager.BlurUI( _isBlur );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_HideAll_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.HideAll(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_UnHideAll_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.UnHideAll(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PushShow_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 4&& translator.Assignable<Framework.UIInfo>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& translator.Assignable<object>(L, 4)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    bool _backShow = LuaAPI.lua_toboolean(L, 2);
                    float _delayTime = (float)LuaAPI.lua_tonumber(L, 3);
                    object _object = translator.GetObject(L, 4, typeof(object));
                    
                    Framework.UIManager.PushShow( _uiDef, _backShow, _delayTime, _object );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 3&& translator.Assignable<Framework.UIInfo>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    bool _backShow = LuaAPI.lua_toboolean(L, 2);
                    float _delayTime = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    Framework.UIManager.PushShow( _uiDef, _backShow, _delayTime );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 2&& translator.Assignable<Framework.UIInfo>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    bool _backShow = LuaAPI.lua_toboolean(L, 2);
                    
                    Framework.UIManager.PushShow( _uiDef, _backShow );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 1&& translator.Assignable<Framework.UIInfo>(L, 1)) 
                {
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.PushShow( _uiDef );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.UIManager.PushShow!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CloseScreenFade_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.CloseScreenFade(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PopShow_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& translator.Assignable<object>(L, 1)) 
                {
                    object _object = translator.GetObject(L, 1, typeof(object));
                    
                        Framework.UIInfo __gen_ret = Framework.UIManager.PopShow( _object );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 0) 
                {
                    
                        Framework.UIInfo __gen_ret = Framework.UIManager.PopShow(  );
                        translator.Push(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.UIManager.PopShow!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DisposeAll_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.DisposeAll(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ClearByInfo_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Framework.UIInfo _uiDef = (Framework.UIInfo)translator.GetObject(L, 1, typeof(Framework.UIInfo));
                    
                    Framework.UIManager.ClearByInfo( _uiDef );
                    
                    
                    
                    return 0;
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Clear_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    
                    Framework.UIManager.Clear(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_RootNode(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				translator.Push(L, Framework.UIManager.RootNode);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MainCameraScript(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				translator.Push(L, Framework.UIManager.MainCameraScript);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Canvas(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				translator.Push(L, Framework.UIManager.Canvas);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MainCanvas(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				translator.Push(L, Framework.UIManager.MainCanvas);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Is_Fade_Animation(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushboolean(L, Framework.UIManager.Is_Fade_Animation);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_TipBackButton(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				translator.Push(L, Framework.UIManager.TipBackButton);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Is_Clicked_Change_Btn(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushboolean(L, Framework.UIManager.Is_Clicked_Change_Btn);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Is_Fade_Animation(RealStatePtr L)
        {
		    try {
			    
				Framework.UIManager.Is_Fade_Animation = LuaAPI.lua_toboolean(L, 1);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_TipBackButton(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
				Framework.UIManager.TipBackButton = (UnityEngine.UI.Button)translator.GetObject(L, 1, typeof(UnityEngine.UI.Button));
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Is_Clicked_Change_Btn(RealStatePtr L)
        {
		    try {
			    
				Framework.UIManager.Is_Clicked_Change_Btn = LuaAPI.lua_toboolean(L, 1);
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
		
		
    }
}
