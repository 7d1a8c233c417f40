/*
 * Implements the Dolphin data interface on a Lua table: each method calls the table's function of
 * the same name with the table as self and returns that function's single result as a string.
 * Every method pushes the error handler, fetches and verifies the function, makes a protected
 * call, then reads the result before restoring the stack. A Lua error or a missing function
 * becomes a C# exception instead of a return value.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GCloudDolphinDolphinDateInterfaceBridge : LuaBase, GCloud.Dolphin.DolphinDateInterface
    {
        /// <summary>
        /// LuaBase keeps the table reference and the environment, and every method below reads
        /// them.
        /// </summary>
        public GCloudDolphinDolphinDateInterfaceBridge(int reference, XLua.LuaEnv luaenv) : base(reference, luaenv)
        {
        }
        
        /// <summary>
        /// Static factory with the constructor's parameters that returns the new bridge typed as
        /// LuaBase.
        /// </summary>
        public static LuaBase __Create(int reference, XLua.LuaEnv luaenv)
        {
            return new GCloudDolphinDolphinDateInterfaceBridge(reference, luaenv);
        }
        
        public string GetUpdateTempPath()
        {
            System.IntPtr L = luaEnv.L;
            // Pushes the error handler and returns its index. err_func - 1 is the height before
            // this method, and the error paths and settop return the stack to it.
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "GetUpdateTempPath");
            // Looks up the method name in the table in protected mode; a nonzero result means the
            // lookup itself raised a Lua error.
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            // A missing or non-function field is reported with this message instead of being
            // called.
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function GetUpdateTempPath");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            // Moves the table above the function so it is passed as self, leaving handler,
            // function, table.
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
            
            // One argument (self) and exactly one result. Lua pads a missing return with nil and
            // drops extra returns, so the result slot always exists.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            // The call replaces function and self with the result, which lands directly above the
            // handler. For example, with the handler at index 5 the result is at 6 and settop(4)
            // clears both. The result must be read before settop pops it.
            string __gen_ret = LuaDLL.Lua.lua_tostring(L, err_func + 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
            return __gen_ret;
        }
        
        public string GetUpdateSourceSavePath()
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "GetUpdateSourceSavePath");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function GetUpdateSourceSavePath");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
            
            // Same layout as GetUpdateTempPath: one argument in and one result out.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            // Reads the returned value at err_func + 1 while it is still on the stack.
            string __gen_ret = LuaDLL.Lua.lua_tostring(L, err_func + 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
            return __gen_ret;
        }
        
        public string GetUserDateString()
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "GetUserDateString");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function GetUserDateString");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            // A non-string result goes through lua_tostring's conversion; a Lua number becomes its
            // string form.
            string __gen_ret = LuaDLL.Lua.lua_tostring(L, err_func + 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
            return __gen_ret;
        }
        
        public string GetCurrentSourceVersion()
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "GetCurrentSourceVersion");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function GetCurrentSourceVersion");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
            
            // The function receives only the table, so it must take its data from self or from its
            // own upvalues.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            string __gen_ret = LuaDLL.Lua.lua_tostring(L, err_func + 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
            return __gen_ret;
        }
        
        public string GetCurrentProgramVersion()
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "GetCurrentProgramVersion");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function GetCurrentProgramVersion");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            string __gen_ret = LuaDLL.Lua.lua_tostring(L, err_func + 1);
            // Restores the stack height before returning, so repeated calls do not grow the stack.
            LuaDLL.Lua.lua_settop(L, err_func - 1);
            return __gen_ret;
        }
        
        public string GetUpdateApolloPath()
        {
            System.IntPtr L = luaEnv.L;
            int err_func = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushasciistring(L, "GetUpdateApolloPath");
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function GetUpdateApolloPath");
                luaEnv.ThrowExceptionFromError(err_func - 1);
            }
            LuaDLL.Lua.lua_pushvalue(L, -2);
            LuaDLL.Lua.lua_remove(L, -3);
            
            // Same protected single-result call; a Lua error raised in the function surfaces as a
            // C# exception below.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, err_func);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(err_func - 1);
            string __gen_ret = LuaDLL.Lua.lua_tostring(L, err_func + 1);
            LuaDLL.Lua.lua_settop(L, err_func - 1);
            return __gen_ret;
        }
        
    }
}
