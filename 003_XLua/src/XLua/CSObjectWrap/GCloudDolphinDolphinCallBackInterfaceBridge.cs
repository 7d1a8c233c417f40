/*
 * Implements the Dolphin callback interface by forwarding every call to the function of the same
 * name in one Lua table, held through LuaBase as a registry reference. Each method pushes the
 * error handler, fetches the named field from the table, checks that it is a function, calls it
 * with the table as self followed by the converted arguments, then trims the Lua stack back to its
 * starting height. Any Lua failure, including a missing function, reaches C# as an exception
 * raised by ThrowExceptionFromError. All methods run on luaEnv's single state L and share its
 * stack.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GCloudDolphinDolphinCallBackInterfaceBridge : LuaBase, GCloud.Dolphin.DolphinCallBackInterface
    {
        /// <summary>
        /// Hands the table reference and its environment to LuaBase, which holds them as
        /// luaReference and luaEnv for the methods below.
        /// </summary>
        public GCloudDolphinDolphinCallBackInterfaceBridge(int reference, XLua.LuaEnv luaenv) : base(reference, luaenv)
        {
        }
        
        /// <summary>
        /// Static factory with the constructor's parameters that returns the new bridge typed as
        /// LuaBase.
        /// </summary>
        public static LuaBase __Create(int reference, XLua.LuaEnv luaenv)
        {
            return new GCloudDolphinDolphinCallBackInterfaceBridge(reference, luaenv);
        }
        
        public void OnNoticeNewVersionInfo(GCloud.Dolphin.NewVersionInfo newVersionInfo)
        {
            System.IntPtr L = luaEnv.L;
            // load_error_func pushes the environment's error handler and returns its stack index.
            // Everything this method pushes sits above it, so err_func - 1 is the stack height
            // from before the call; that height is what the error paths and the final settop use.
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            // After these two pushes the stack holds handler, table, method name.
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "OnNoticeNewVersionInfo");
            // xlua_pgettable looks the key up in protected mode, replaces the key with the value
            // it finds, and returns nonzero if the lookup raised a Lua error.
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            // A field that is nil or not a function fails here with a pushed message instead of
            // failing later inside the call.
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function OnNoticeNewVersionInfo");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            // Copies the table above the function and removes the original below it, leaving
            // handler, function, table. The table becomes the first argument, which is Lua's self
            // for a method declared with a colon.
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
			// The translator converts the NewVersionInfo into a Lua value by its rules for that
			// type.
			translator.Push(L, newVersionInfo);
            
            // The argument count of 2 is the table as self plus newVersionInfo, and no results are
            // kept. A Lua error goes through the handler at err_func.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            // Pops everything down to the height before err_func was pushed, which removes the
            // handler as well.
            LuaDLL.Lua.lua_settop(L, err_func - 1);
        }
        
        public void OnUpdateProgressInfo(string msg, uint nowSize, uint totalSize, bool isDownloading)
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "OnUpdateProgressInfo");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function OnUpdateProgressInfo");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
			LuaDLL.Lua.lua_pushstring(L, msg);
            // Both sizes use the unsigned push that matches their uint type.
            LuaDLL.Lua.xlua_pushuint(L, nowSize);
            LuaDLL.Lua.xlua_pushuint(L, totalSize);
            LuaDLL.Lua.lua_pushboolean(L, isDownloading);
            
            // The count 5 is self plus msg, nowSize, totalSize and isDownloading. It must stay
            // equal to the number of pushes after the function.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
        }
        
        public void OnUpdateMessageBoxInfo(string msg, GCloud.Dolphin.MessageBoxType msgBoxType, bool isError, uint errorCode)
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "OnUpdateMessageBoxInfo");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function OnUpdateMessageBoxInfo");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
			LuaDLL.Lua.lua_pushstring(L, msg);
			// The MessageBoxType enum goes through a translator method dedicated to that type
			// instead of the generic Push.
			translator.PushGCloudDolphinMessageBoxType(L, msgBoxType);
            LuaDLL.Lua.lua_pushboolean(L, isError);
            LuaDLL.Lua.xlua_pushuint(L, errorCode);
            
            // The count 5 is self plus msg, msgBoxType, isError and errorCode.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
        }
        
        public void OnNoticeInstallApk(string apkPath)
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "OnNoticeInstallApk");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function OnNoticeInstallApk");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
			// The path string is the only argument after self, so the count below is 2.
			LuaDLL.Lua.lua_pushstring(L, apkPath);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
        }
        
        public void OnNoticeUpdateSuccess()
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "OnNoticeUpdateSuccess");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function OnNoticeUpdateSuccess");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
            
            // With no arguments of its own, only the table is passed as self, so the count is 1.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
        }
        
        public void OnNoticeChangeSourceVersion(string newVersionStr)
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "OnNoticeChangeSourceVersion");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function OnNoticeChangeSourceVersion");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
			// The count below is again self plus this one string.
			LuaDLL.Lua.lua_pushstring(L, newVersionStr);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
        }
        
        public void OnNoticeFirstExtractSuccess()
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "OnNoticeFirstExtractSuccess");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function OnNoticeFirstExtractSuccess");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
            
            // As in OnNoticeUpdateSuccess, self is the only argument.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
        }
        
    }
}
