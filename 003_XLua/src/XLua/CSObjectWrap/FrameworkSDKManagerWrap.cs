using System;
#if USE_UNI_LUAJIT
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CsFunction;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class FrameworkSDKManagerWrap
    {
        
		public FrameworkSDKManagerWrap()
		{
			
		}

		
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Framework.SDKManager);
			Utils.BeginObjectRegister(type, L, translator, 0, 48, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShopEvaluation", _m_ShopEvaluation);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AutoLogin", _m_AutoLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowLogin", _m_ShowLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SwitchListener", _m_SwitchListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Pay", _m_Pay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTranslateData", _m_GetTranslateData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RegisterPush", _m_RegisterPush);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GameEvent", _m_GameEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnInitSuccess", _m_OnInitSuccess);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAutoLoginFinish", _m_OnAutoLoginFinish);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLoginFinish", _m_OnLoginFinish);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSwitch", _m_OnSwitch);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPaySuccess", _m_OnPaySuccess);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPayCancel", _m_OnPayCancel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFail", _m_OnFail);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SocialFbPicPlugin", _m_SocialFbPicPlugin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSocialFbPicSuccess", _m_OnSocialFbPicSuccess);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGetScreenShotPathCallBack", _m_OnGetScreenShotPathCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TranslateDataCallBack", _m_TranslateDataCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartScreenShotListen", _m_StartScreenShotListen);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopScreenShotListen", _m_StopScreenShotListen);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitVoice", _m_InitVoice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VoiceLogin", _m_VoiceLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VoiceLogout", _m_VoiceLogout);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartRecordAudio", _m_StartRecordAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopAndSendAudio", _m_StopAndSendAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DownloadVoice", _m_DownloadVoice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartPlayAudio", _m_StartPlayAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopPlayAudio", _m_StopPlayAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "JoinChatRoom", _m_JoinChatRoom);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LeaveChatRoom", _m_LeaveChatRoom);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReceiveVoiceMsg", _m_ReceiveVoiceMsg);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSendAudioMessageSuccessCallBack", _m_OnSendAudioMessageSuccessCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnSendAudioMessageFailureCallBack", _m_OnSendAudioMessageFailureCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDownloadCallBack", _m_OnDownloadCallBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VoiceLoginSuccessCallback", _m_VoiceLoginSuccessCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VoiceLoginFailureCallback", _m_VoiceLoginFailureCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "VoiceLogoutCallback", _m_VoiceLogoutCallback);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OpenPersonalCenter", _m_OpenPersonalCenter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAccount", _m_GetAccount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLoginWay", _m_GetLoginWay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetServerId", _m_GetServerId);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetServerName", _m_GetServerName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoleId", _m_GetRoleId);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoleName", _m_GetRoleName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoleLevel", _m_GetRoleLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVIPLevel", _m_GetVIPLevel);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
			
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Instance", _s_set_Instance);
			
			
			Utils.EndClassRegister(type, L, translator);
		}

        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Framework.SDKManager gen_ret = new Framework.SDKManager();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.SDKManager constructor!");
            
        }
        
		
        
		
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    Framework.IChannelSDKManager __channelSdkManager = (Framework.IChannelSDKManager)translator.GetObject(L, 2, typeof(Framework.IChannelSDKManager));
                    Framework.ILuaSDKManager __luaSdkManager = (Framework.ILuaSDKManager)translator.GetObject(L, 3, typeof(Framework.ILuaSDKManager));
                    
                    gen_to_be_invoked.Init( __channelSdkManager, __luaSdkManager );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ShopEvaluation(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.ShopEvaluation(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AutoLogin(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.AutoLogin(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ShowLogin(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string callbackFunctionName = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.ShowLogin( callbackFunctionName );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SwitchListener(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.SwitchListener(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Pay(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string channelOrder = LuaAPI.lua_tostring(L, 2);
                    string playerOrder = LuaAPI.lua_tostring(L, 3);
                    string productId = LuaAPI.lua_tostring(L, 4);
                    string productName = LuaAPI.lua_tostring(L, 5);
                    int price = LuaAPI.xlua_tointeger(L, 6);
                    string serverId = LuaAPI.lua_tostring(L, 7);
                    string roleId = LuaAPI.lua_tostring(L, 8);
                    int count = LuaAPI.xlua_tointeger(L, 9);
                    string extraData = LuaAPI.lua_tostring(L, 10);
                    string sign = LuaAPI.lua_tostring(L, 11);
                    int coinRate = LuaAPI.xlua_tointeger(L, 12);
                    
                    gen_to_be_invoked.Pay( channelOrder, playerOrder, productId, productName, price, serverId, roleId, count, extraData, sign, coinRate );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetTranslateData(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string functionName = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.GetTranslateData( functionName );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RegisterPush(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string callbackFunctionName = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.RegisterPush( callbackFunctionName );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GameEvent(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    int eventId = LuaAPI.xlua_tointeger(L, 2);
                    string eventData = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.GameEvent( eventId, eventData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnInitSuccess(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.OnInitSuccess(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnAutoLoginFinish(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.OnAutoLoginFinish(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnLoginFinish(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.OnLoginFinish(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnSwitch(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string callParam = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.OnSwitch( callParam );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnPaySuccess(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string callParam = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.OnPaySuccess( callParam );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnPayCancel(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.OnPayCancel(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnFail(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    Framework.SDKFailType type;translator.Get(L, 2, out type);
                    int code = LuaAPI.xlua_tointeger(L, 3);
                    int subCode = LuaAPI.xlua_tointeger(L, 4);
                    string message = LuaAPI.lua_tostring(L, 5);
                    
                    gen_to_be_invoked.OnFail( type, code, subCode, message );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SocialFbPicPlugin(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string callParam = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.SocialFbPicPlugin( callParam );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnSocialFbPicSuccess(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.OnSocialFbPicSuccess(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnGetScreenShotPathCallBack(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.OnGetScreenShotPathCallBack( path );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TranslateDataCallBack(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string args = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.TranslateDataCallBack( args );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartScreenShotListen(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.StartScreenShotListen(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StopScreenShotListen(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.StopScreenShotListen(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitVoice(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.InitVoice(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_VoiceLogin(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string appId = LuaAPI.lua_tostring(L, 2);
                    string appKey = LuaAPI.lua_tostring(L, 3);
                    string openId = LuaAPI.lua_tostring(L, 4);
                    
                    gen_to_be_invoked.VoiceLogin( appId, appKey, openId );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_VoiceLogout(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.VoiceLogout(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartRecordAudio(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string openId = LuaAPI.lua_tostring(L, 2);
                    int maxTime = LuaAPI.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.StartRecordAudio( openId, maxTime );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StopAndSendAudio(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string description = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.StopAndSendAudio( description );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DownloadVoice(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    long msgId = LuaAPI.lua_toint64(L, 2);
                    string reservedData = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.DownloadVoice( msgId, reservedData );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartPlayAudio(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.StartPlayAudio( path );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StopPlayAudio(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.StopPlayAudio(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_JoinChatRoom(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string roomID = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.JoinChatRoom( roomID );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_LeaveChatRoom(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string roomID = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.LeaveChatRoom( roomID );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReceiveVoiceMsg(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    zaltelix.VoiceMsg msg = (zaltelix.VoiceMsg)translator.GetObject(L, 2, typeof(zaltelix.VoiceMsg));
                    
                    gen_to_be_invoked.ReceiveVoiceMsg( msg );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnSendAudioMessageSuccessCallBack(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.OnSendAudioMessageSuccessCallBack(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnSendAudioMessageFailureCallBack(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.OnSendAudioMessageFailureCallBack(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnDownloadCallBack(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    long messageId = LuaAPI.lua_toint64(L, 2);
                    string path = LuaAPI.lua_tostring(L, 3);
                    int time = LuaAPI.xlua_tointeger(L, 4);
                    
                    gen_to_be_invoked.OnDownloadCallBack( messageId, path, time );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_VoiceLoginSuccessCallback(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.VoiceLoginSuccessCallback(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_VoiceLoginFailureCallback(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.VoiceLoginFailureCallback(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_VoiceLogoutCallback(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    string teamId = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.VoiceLogoutCallback( teamId );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OpenPersonalCenter(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                    gen_to_be_invoked.OpenPersonalCenter(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAccount(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                        string gen_ret = gen_to_be_invoked.GetAccount(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetLoginWay(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                        string gen_ret = gen_to_be_invoked.GetLoginWay(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetServerId(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                        string gen_ret = gen_to_be_invoked.GetServerId(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetServerName(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                        string gen_ret = gen_to_be_invoked.GetServerName(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoleId(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                        string gen_ret = gen_to_be_invoked.GetRoleId(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoleName(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                        string gen_ret = gen_to_be_invoked.GetRoleName(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoleLevel(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                        int gen_ret = gen_to_be_invoked.GetRoleLevel(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetVIPLevel(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Framework.SDKManager gen_to_be_invoked = (Framework.SDKManager)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    
                        int gen_ret = gen_to_be_invoked.GetVIPLevel(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
				translator.Push(L, Framework.SDKManager.Instance);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Instance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Framework.SDKManager.Instance = (Framework.SDKManager)translator.GetObject(L, 1, typeof(Framework.SDKManager));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
