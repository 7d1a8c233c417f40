/*
 * Implements a C# interface of event callbacks by forwarding each call into a Lua table held by
 * registry reference. Every method follows the same protocol on the shared Lua state: push the
 * error handler, fetch the named field from the table, require it to be a function, call it with
 * the table as self plus the converted arguments, then pop everything it pushed. The table must
 * supply a function for each callback that actually fires, otherwise the call throws instead of
 * being skipped. Callers need no setup beyond constructing the bridge through the factory with a
 * live environment.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;

    /// <summary>
    /// Holds no state of its own; the Lua table reference and environment come from LuaBase, and
    /// every callback reads luaEnv.L, so calls must run on the thread that owns that Lua state.
    /// </summary>
    public class FrameworkTakeITakeEventReceiverBridge : LuaBase, Framework.Take.ITakeEventReceiver
    {
        /// <summary>
        /// The reference must be a registry reference to a Lua table; it is stored by the base
        /// class and looked up again on every callback rather than cached on the stack.
        /// </summary>
        public FrameworkTakeITakeEventReceiverBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>
        /// Static factory with the same signature as the constructor, returning the bridge typed as
        /// LuaBase.
        /// </summary>
        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new FrameworkTakeITakeEventReceiverBridge(reference, luaenv);
        }

        /// <summary>
        /// Stack trace with the handler at index e: after the field lookup it is e, table,
        /// function; after the self shuffle it is e, function, table; then the four arguments
        /// follow, so five values are passed to the call.
        /// </summary>
        public void OnHit(Framework.Take.HitType hit_type, string hit_point, int[] hit_effect, Framework.Take.Actor[] target)
        {
            IntPtr L = luaEnv.L;
            // Pushes the error handler and returns its absolute stack index, which both lua_pcall
            // and the cleanup below rely on; errFunc - 1 is therefore the stack height before this
            // method pushed anything.
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnHit");
            // xlua_pgettable replaces the key at the top with the looked-up value, so a metamethod
            // error on the table surfaces here as a C# exception rather than a raw Lua error.
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            // A missing or non-function field (for example nil when the table lacks OnHit) is
            // reported by pushing a message and throwing, so a receiver table must define every
            // callback it can receive.
            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnHit");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            // Copying the table above the function and then removing the original beneath it
            // leaves function, table in call order, which passes the table as the implicit self
            // argument of a colon-style method.
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.PushFrameworkTakeHitType(L, hit_type);
            LuaAPI.lua_pushstring(L, hit_point);
            translator.Push(L, hit_effect);
            translator.Push(L, target);

            // The argument count is the four C# parameters plus self; no results are requested, so
            // anything the Lua function returns is dropped.
            int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Restores the stack to exactly where it was on entry by also popping the error
            // handler, keeping repeated callbacks from growing the stack.
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        public void OnBlood(Framework.Take.BloodType blood_type)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnBlood");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnBlood");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            // The enum is boxed to object here, so it goes through the general object push path,
            // unlike OnHit, which uses a dedicated pusher for its enum.
            translator.Push(L, (object)blood_type);

            // Two values are passed: self plus the single blood type argument.
            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        public void OnLogicEnd(Framework.Take.TakePlay take_play)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnLogicEnd");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnLogicEnd");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, take_play);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        public void OnPlayFinish(Framework.Take.TakePlay take_play)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnPlayFinish");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnPlayFinish");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, take_play);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        public void OnWait(Framework.Take.TakePlay take_play)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnWait");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnWait");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            translator.Push(L, take_play);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// Uses only primitive pushes, so no translator is fetched; a single string argument plus
        /// self gives a count of two.
        /// </summary>
        public void OnQte(string qte_name)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnQte");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnQte");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushstring(L, qte_name);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        /// <summary>
        /// The boolean is pushed as a native Lua boolean, and the call passes self plus that flag.
        /// </summary>
        public void OnFireHeroSpiritUI(bool is_show)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnFireHeroSpiritUI");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnFireHeroSpiritUI");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushboolean(L, is_show);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        public void OnChangeToSpirit(bool is_back)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnChangeToSpirit");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnChangeToSpirit");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushboolean(L, is_back);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }

        public void OnPlayHeroSkill(bool is_back)
        {
            IntPtr L = luaEnv.L;
            int errFunc = LuaAPI.load_error_func(L, luaEnv.errorFuncRef);
            LuaAPI.lua_getref(L, luaReference);
            LuaAPI.xlua_pushasciistring(L, "OnPlayHeroSkill");
            if (0 != LuaAPI.xlua_pgettable(L, -2))
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }

            if (!LuaAPI.lua_isfunction(L, -1))
            {
                LuaAPI.xlua_pushasciistring(L, "no such function OnPlayHeroSkill");
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_remove(L, -3);
            LuaAPI.lua_pushboolean(L, is_back);

            int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaAPI.lua_settop(L, errFunc - 1);
        }
    }
}
