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
    public class FrameworkIComponentFixtureBridge : LuaBase, Framework.IComponentFixture
    {
        public FrameworkIComponentFixtureBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {

        }

        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new FrameworkIComponentFixtureBridge(reference, luaenv);
        }

        public void OnFixtureLoad()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef) ;
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushasciistring(L, "OnFixtureLoad");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            if(!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnFixtureLoad");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc) ;
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1) ;
		}
		
        public void OnEnable()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef) ;
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushasciistring(L, "OnEnable");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            if(!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnEnable");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc) ;
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1) ;
		}
		
        public void OnDisable()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef) ;
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushasciistring(L, "OnDisable");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            if(!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnDisable");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc) ;
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1) ;
		}
		
        public void OnDestroy()
        {
            RealStatePtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef) ;
            LuaAPI.lua_getref(L, luaReference);
            
            LuaAPI.xlua_pushasciistring(L, "OnDestroy");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            
            if(!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnDestroy");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            
            
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc) ;
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1) ;
		}
		
	}
	
}
