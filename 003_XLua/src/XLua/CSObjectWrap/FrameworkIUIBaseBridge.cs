/*
 * Lets C# code call a Lua table through the Framework.IUIBase and Framework.IComponentFixture
 * interfaces, by forwarding each interface method to the same-named function field of that table.
 * The base class supplies the registry reference to the table and the owning Lua environment.
 * Every method follows one pattern: push the environment's error handler, fetch the table and the
 * named field, check that the field is a function, call it method-style with the table as self
 * plus any arguments, and then restore the stack. Lua errors and missing functions become C#
 * exceptions. Nothing is cached, so each call looks the function up again.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no state of its own; the Lua table behind luaReference is the whole object, and all
    /// methods share luaEnv's single Lua state, so calls must come from the thread that owns that
    /// state.
    /// </summary>
    public class FrameworkIUIBaseBridge : LuaBase, Framework.IUIBase, Framework.IComponentFixture
    {
        /// <summary>
        /// The reference must name a table in the Lua registry of luaenv; the constructor only
        /// hands both values to the base class.
        /// </summary>
        public FrameworkIUIBaseBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>
        /// Factory with a LuaBase return type, so callers holding only a reference and an
        /// environment can build the bridge without naming this class.
        /// </summary>
        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new FrameworkIUIBaseBridge(reference, luaenv);
        }

        public void Initialize()
        {
    		// Everything below works on the raw Lua stack of the environment's state.
    		IntPtr L = luaEnv.L;
            // Pushes the error handler and returns its absolute stack index; errFunc - 1 is
            // therefore the stack height before this call started, which every exit path restores
            // to.
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    // Pushes the bridged table; with two items already on the stack, the handler sits at 3
		    // and the table at 4.
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "Initialize");
            // Protected lookup of table["Initialize"], so a failing __index metamethod reports an
            // error code instead of escaping; on success the key at 5 is replaced by the value.
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                // The lookup failed, so the error object is on the stack and is turned into a C#
                // exception, given the height from before the call.
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            // A missing field (nil) or any non-function value is rejected here rather than left
            // for pcall to report as an unclear error.
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                // Pushes the message so ThrowExceptionFromError sees it in the same place a Lua
                // error object would be.
                LuaAPI.xlua_pushasciistring(L, "no such function Initialize");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            // Copies the table as the self argument and then drops the original: stack goes from
            // handler 3, table 4, func 5 to handler 3, func 4, self 5, the layout lua_pcall
            // expects.
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            // One argument (self), no results kept, with errFunc as the message handler so a Lua
            // error is handled by the environment's handler before the exception is thrown.
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Drops the error handler; with zero results only the handler remains above the
            // original height, so the stack ends exactly as it was before the call.
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same lookup-and-call sequence as Initialize; only the field name differs.
        /// </summary>
        public void OnBack()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnBack");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                LuaAPI.xlua_pushasciistring(L, "no such function OnBack");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same sequence again, calling OnShow with the table as its only argument.
        /// </summary>
        public void OnShow()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnShow");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                LuaAPI.xlua_pushasciistring(L, "no such function OnShow");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Like the others, but passes two extra arguments after self, so the Lua function receives
        /// (self, enter_parm, tip_type).
        /// </summary>
        public void OnEnter(object enter_parm, int tip_type)
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            // The translator is needed only here, to convert the arbitrary object argument into a
            // Lua value.
            ObjectTranslator translator = luaEnv.translator;
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnEnter");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                LuaAPI.xlua_pushasciistring(L, "no such function OnEnter");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            // As in Initialize, leaves the function then self on the stack; the two arguments must
            // be pushed after this step so they follow self.
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            // Pushes enter_parm using the translator's general conversion for its runtime type.
            translator.PushAny(L, enter_parm);
            // tip_type becomes a Lua integer.
            LuaAPI.xlua_pushinteger(L, tip_type);
            // Argument count 3 covers self, enter_parm and tip_type; it must match the number of
            // values pushed after the function.
            int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same single-argument pattern, calling OnHide on the table.
        /// </summary>
        public void OnHide()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnHide");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                LuaAPI.xlua_pushasciistring(L, "no such function OnHide");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same pattern for OnExit; a Lua error raised inside it surfaces as an exception from this
        /// method.
        /// </summary>
        public void OnExit()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnExit");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                LuaAPI.xlua_pushasciistring(L, "no such function OnExit");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Calls OnDispose; this does not release luaReference, so the bridge and its table stay
        /// usable afterwards.
        /// </summary>
        public void OnDispose()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnDispose");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                LuaAPI.xlua_pushasciistring(L, "no such function OnDispose");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same pattern, forwarding to PlayEnter with only self.
        /// </summary>
        public void PlayEnter()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "PlayEnter");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                LuaAPI.xlua_pushasciistring(L, "no such function PlayEnter");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same pattern, forwarding to PlayExit with only self.
        /// </summary>
        public void PlayExit()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
		    LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "PlayExit");
            if (LuaAPI.xlua_pgettable(L, -2) != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            if(!LuaAPI.lua_isfunction(L, -1))
            { 
                LuaAPI.xlua_pushasciistring(L, "no such function PlayExit");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// OnFixtureLoad is looked up on the same table as the UI methods, so one Lua table serves
        /// both interfaces.
        /// </summary>
        public void OnFixtureLoad()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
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
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same pattern for OnEnable; the field is resolved at call time, so reassigning it in Lua
        /// changes what the next call runs.
        /// </summary>
        public void OnEnable()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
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
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same pattern for OnDisable, throwing when the table has no such function.
        /// </summary>
        public void OnDisable()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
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
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
        /// <summary>
        /// Same pattern for OnDestroy, the last of the forwarded methods; like the rest, it leaves
        /// the stack at its starting height on success.
        /// </summary>
        public void OnDestroy()
        {
    		IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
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
            int __gen_error = LuaAPI.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0) 
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Restores the pre-call height so repeated calls do not grow the Lua stack.
            LuaAPI.lua_settop(L, errFunc - 1);
        }
        
    }
}
