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
    public class FrameworkILoopScrollRectItemBridge : LuaBase, Framework.ILoopScrollRectItem
    {
        public FrameworkILoopScrollRectItemBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {

        }

        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new FrameworkILoopScrollRectItemBridge(reference, luaenv);
        }

        public UnityEngine.RectTransform GetRectTransform()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushasciistring(L, "GetRectTransform");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            if(!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function GetRectTransform");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                UnityEngine.RectTransform __gen_ret = (UnityEngine.RectTransform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.RectTransform));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
		}
		
        public void SetIndex(int index)
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef) ;
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushasciistring(L, "SetIndex");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            if(!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function SetIndex");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            LuaAPI.xlua_pushinteger(L, index);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc) ;
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1) ;
		}
		
        public int GetIndex()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushasciistring(L, "GetIndex");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            if(!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function GetIndex");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            
                int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
		}
		
	}
	
}
