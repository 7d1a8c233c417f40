/*
 * Exposes Framework.Take.ActorAnimationManager to Lua through xLua. __Register binds a no-argument
 * constructor and seven instance methods. Each callback takes the instance from stack slot 1, uses
 * the shared ObjectTranslator to convert the remaining Lua arguments into Animator, AnimationClip
 * or ClipWrapper objects, and forwards the call. Only UpdateAnimation picks between overloads by
 * argument count and type, and only IsExist returns a value to Lua. Exceptions thrown by the
 * manager come back to the script as Lua errors carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using RuntimeStateHolder = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class FrameworkTakeActorAnimationManagerWrap 
    {
        public FrameworkTakeActorAnimationManagerWrap()
        {
        }

		public static void __Register(RuntimeStateHolder L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Type type = typeof(Framework.Take.ActorAnimationManager);
			// The counts declare no meta functions, seven methods and no getters or setters,
			// matching the seven RegisterFunc calls that target the method table at index -3.
			Utils.BeginObjectRegister(type, L, translator, 0, 7, 0, 0);
			Utils.RegisterFunc(L, -3, "InitGraph", _m_InitGraph);
			Utils.RegisterFunc(L, -3, "SetDefaultIdle", _m_SetDefaultIdle);
			Utils.RegisterFunc(L, -3, "AddAnimation", _m_AddAnimation);
			Utils.RegisterFunc(L, -3, "UpdateAnimation", _m_UpdateAnimation);
			Utils.RegisterFunc(L, -3, "StopAnimation", _m_StopAnimation);
			Utils.RegisterFunc(L, -3, "Release", _m_Release);
			Utils.RegisterFunc(L, -3, "IsExist", _m_IsExist);
			Utils.EndObjectRegister(type, L, translator, (LuaCSFunction)null, (LuaCSFunction)null, null, null, null);
			LuaCSFunction ctor = __CreateInstance;
			// Only the constructor is registered on the class side, with no static members.
			Utils.BeginClassRegister(type, L, ctor, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Construction happens only for a bare call, where the stack holds just the class
                // table. Passing any argument skips this branch and reports invalid constructor
                // arguments.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.Take.ActorAnimationManager instance = new Framework.Take.ActorAnimationManager();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                // An exception thrown by the constructor is converted here into a Lua error
                // instead of escaping into the Lua runtime.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.ActorAnimationManager constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_InitGraph(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.ActorAnimationManager target = (Framework.Take.ActorAnimationManager)translator.FastGetCSObj(L, 1);
                // Unlike UpdateAnimation, the single-argument methods here check neither the
                // argument count nor the type of slot 2 before converting it through GetObject.
                UnityEngine.Animator animator = (UnityEngine.Animator)translator.GetObject(L, 2, typeof(UnityEngine.Animator));
                target.InitGraph( animator );
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetDefaultIdle(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.ActorAnimationManager target = (Framework.Take.ActorAnimationManager)translator.FastGetCSObj(L, 1);
                UnityEngine.AnimationClip idleClip = (UnityEngine.AnimationClip)translator.GetObject(L, 2, typeof(UnityEngine.AnimationClip));
                target.SetDefaultIdle( idleClip );
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_AddAnimation(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.ActorAnimationManager target = (Framework.Take.ActorAnimationManager)translator.FastGetCSObj(L, 1);
                Framework.Take.ClipWrapper clipWrapper = (Framework.Take.ClipWrapper)translator.GetObject(L, 2, typeof(Framework.Take.ClipWrapper));
                target.AddAnimation( clipWrapper );
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_UpdateAnimation(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.ActorAnimationManager target = (Framework.Take.ActorAnimationManager)translator.FastGetCSObj(L, 1);
                // paramCount includes the instance in slot 1, so 2 means a ClipWrapper alone and 3
                // means a ClipWrapper plus a value.
                int paramCount = LuaAPI.lua_gettop(L);
                
                // UpdateAnimation(clip) fills two slots and calls the one-argument overload.
                // UpdateAnimation(clip, 0.5) has a number in slot 3 and calls the two-argument
                // overload with 0.5 converted to float. A string in slot 3 matches neither branch.
                if(paramCount == 2 && translator.Assignable<Framework.Take.ClipWrapper>(L, 2))
                {
                    Framework.Take.ClipWrapper clipWrapper = (Framework.Take.ClipWrapper)translator.GetObject(L, 2, typeof(Framework.Take.ClipWrapper));
                    target.UpdateAnimation( clipWrapper );
                    return 0;
                }
                if(paramCount == 3 && translator.Assignable<Framework.Take.ClipWrapper>(L, 2) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                {
                    Framework.Take.ClipWrapper clipWrapper = (Framework.Take.ClipWrapper)translator.GetObject(L, 2, typeof(Framework.Take.ClipWrapper));
                    float value = (float)LuaAPI.lua_tonumber(L, 3);
                    target.UpdateAnimation( clipWrapper, value );
                    return 0;
                }
                
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // This is reached only when no overload branch matched, so no C# method was called.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.ActorAnimationManager.UpdateAnimation!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_StopAnimation(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.ActorAnimationManager target = (Framework.Take.ActorAnimationManager)translator.FastGetCSObj(L, 1);
                Framework.Take.ClipWrapper clipWrapper = (Framework.Take.ClipWrapper)translator.GetObject(L, 2, typeof(Framework.Take.ClipWrapper));
                target.StopAnimation( clipWrapper );
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Release(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.ActorAnimationManager target = (Framework.Take.ActorAnimationManager)translator.FastGetCSObj(L, 1);
                // Release takes nothing beyond the instance, and extra Lua arguments are ignored
                // because the count is not checked.
                target.Release(  );
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_IsExist(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.Take.ActorAnimationManager target = (Framework.Take.ActorAnimationManager)translator.FastGetCSObj(L, 1);
                Framework.Take.ClipWrapper clipWrapper = (Framework.Take.ClipWrapper)translator.GetObject(L, 2, typeof(Framework.Take.ClipWrapper));

                // The bool result is pushed as a Lua boolean, and returning 1 tells Lua there is
                // one result. The other methods in this file return 0 and give the caller nothing.
                bool exists = target.IsExist( clipWrapper );
                LuaAPI.lua_pushboolean(L, exists);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
