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
    public class FrameworkILuaSDKManagerBridge : LuaBase, Framework.ILuaSDKManager
    {
        public FrameworkILuaSDKManagerBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new FrameworkILuaSDKManagerBridge(reference, luaenv);
        }
        
        public void OnInitSuccess()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnInitSuccess");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnInitSuccess");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnLoginFinish(string appId, string channelPackageId, string userId, string token, string exInfo)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnLoginFinish");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnLoginFinish");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
			LuaAPI.lua_pushstring(L, appId);
            LuaAPI.lua_pushstring(L, channelPackageId);
            LuaAPI.lua_pushstring(L, userId);
            LuaAPI.lua_pushstring(L, token);
            LuaAPI.lua_pushstring(L, exInfo);
            
            int __gen_error = LuaAPI.lua_pcall(L, 6, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnSwitch(string switchFlag)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnSwitch");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnSwitch");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
			LuaAPI.lua_pushstring(L, switchFlag);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnPaySuccess(string payType)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnPaySuccess");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnPaySuccess");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
			LuaAPI.lua_pushstring(L, payType);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnPayCancel()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnPayCancel");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnPayCancel");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnFail(Framework.SDKFailType failType, int type, int error_code, string error_msg)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnFail");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnFail");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
			translator.PushFrameworkSDKFailType(L, failType);
            LuaAPI.xlua_pushinteger(L, type);
            LuaAPI.xlua_pushinteger(L, error_code);
            LuaAPI.lua_pushstring(L, error_msg);
            
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);

		}
        
        public void OnSocialFbPicSuccess()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnSocialFbPicSuccess");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnSocialFbPicSuccess");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnGetScreenShotPathCallBack(string path)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnGetScreenShotPathCallBack");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnGetScreenShotPathCallBack");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
			LuaAPI.lua_pushstring(L, path);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public string GetServerId()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "GetServerId");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function GetServerId");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
        
        public string GetServerName()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "GetServerName");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function GetServerName");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
        
        public string GetRoleId()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "GetRoleId");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function GetRoleId");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
        
        public string GetRoleName()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "GetRoleName");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function GetRoleName");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
            string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
        
        public int GetRoleLevel()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "GetRoleLevel");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function GetRoleLevel");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
        
        public int GetVIPLevel()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "GetVIPLevel");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function GetVIPLevel");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
            int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
            LuaAPI.lua_settop(L, errFunc - 1);
            return __gen_ret;
		}
        
        public void ReceiveVoiceMsg(int chatType, string receiveId, string senderId, int createTime, int mAudioTime, string mParam, long msgId)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "ReceiveVoiceMsg");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function ReceiveVoiceMsg");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
			LuaAPI.xlua_pushinteger(L, chatType);
            LuaAPI.lua_pushstring(L, receiveId);
            LuaAPI.lua_pushstring(L, senderId);
            LuaAPI.xlua_pushinteger(L, createTime);
            LuaAPI.xlua_pushinteger(L, mAudioTime);
            LuaAPI.lua_pushstring(L, mParam);
            LuaAPI.lua_pushint64(L, msgId);
            
            int __gen_error = LuaAPI.lua_pcall(L, 8, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnSendAudioMessageSuccessCallBack()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnSendAudioMessageSuccessCallBack");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnSendAudioMessageSuccessCallBack");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnSendAudioMessageFailureCallBack()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnSendAudioMessageFailureCallBack");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnSendAudioMessageFailureCallBack");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void OnDownloadCallBack(long msgId, string msg, int mAudioTime)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnDownloadCallBack");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function OnDownloadCallBack");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            LuaAPI.lua_pushint64(L, msgId);
            LuaAPI.lua_pushstring(L, msg);
            LuaAPI.xlua_pushinteger(L, mAudioTime);
            
            int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void VoiceLoginSuccessCallback()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "VoiceLoginSuccessCallback");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function VoiceLoginSuccessCallback");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void VoiceLoginFailureCallback()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "VoiceLoginFailureCallback");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function VoiceLoginFailureCallback");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void VoiceLogoutCallback(string msg)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "VoiceLogoutCallback");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function VoiceLogoutCallback");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
			LuaAPI.lua_pushstring(L, msg);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
        
        public void TranslateDataCallBack(string values)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
			
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "TranslateDataCallBack");
			if(LuaAPI.xlua_pgettable(L, -2) != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
			if (!LuaAPI.lua_isfunction(L, -1))
			{
				LuaAPI.xlua_pushasciistring(L, "no such function TranslateDataCallBack");
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			}
			LuaAPI.lua_pushvalue(L, -2);
			LuaAPI.lua_remove(L,-3);
			LuaAPI.lua_pushstring(L, values);
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
				luaEnv.ThrowExceptionFromError(errFunc - 1);
			LuaAPI.lua_settop(L, errFunc - 1);
		}
	}
}
