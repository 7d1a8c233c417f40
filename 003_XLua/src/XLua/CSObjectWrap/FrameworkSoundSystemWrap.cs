/*
 * Exposes Framework.SoundSystem to Lua scripts under xLua. __Register installs a constructor,
 * three instance methods and two read-only property getters into the type's Lua tables. Each
 * static callback converts values on the Lua stack into C# arguments, calls the matching member on
 * the instance in stack slot 1, and pushes any result back. Every callback turns a thrown C#
 * exception into a Lua error carrying the exception text, so a failure in the sound code reaches
 * the calling script.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using RuntimeStateHolder = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class FrameworkSoundSystemWrap 
    {
        public FrameworkSoundSystemWrap()
        {
        }

		public static void __Register(RuntimeStateHolder L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Type type = typeof(Framework.SoundSystem);
			// The counts given here (no meta functions, 3 methods, 2 getters, no setters)
			// correspond to the RegisterFunc calls that follow.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 2, 0);
			// Index -3 addresses the method table and -2 the getter table that BeginObjectRegister
			// leaves on the stack, so methods and property getters land in separate tables.
			Utils.RegisterFunc(L, -3, "PostEvent", _m_PostEvent);
			Utils.RegisterFunc(L, -3, "SetRTPCValue", _m_SetRTPCValue);
			Utils.RegisterFunc(L, -3, "Initialize", _m_Initialize);
			Utils.RegisterFunc(L, -2, "PlayerAudioListener", _g_get_PlayerAudioListener);
			Utils.RegisterFunc(L, -2, "PlayerAudioFunction", _g_get_PlayerAudioFunction);
			Utils.EndObjectRegister(type, L, translator, (LuaCSFunction)null, (LuaCSFunction)null, null, null, null);
			LuaCSFunction ctor = __CreateInstance;
			// The class side registers only the constructor, with no static getters or setters.
			Utils.BeginClassRegister(type, L, ctor, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
		}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A call such as Framework.SoundSystem() leaves only the class table on the stack,
                // so a count of 1 means there are no constructor arguments. Any extra argument
                // skips this branch and reaches the invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.SoundSystem instance = new Framework.SoundSystem();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                // Concatenating the exception uses its ToString, so the Lua message includes the
                // exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to Framework.SoundSystem constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_PostEvent(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SoundSystem target = (Framework.SoundSystem)translator.FastGetCSObj(L, 1);
                int paramCount = LuaAPI.lua_gettop(L);

                // The overload is chosen by argument count and by the Lua type of slot 2.
                // PostEvent(12) takes this uint branch, while PostEvent("12") is a Lua string and
                // takes the string branch even though its text is numeric.
                if(paramCount == 2 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    uint eventId = LuaAPI.xlua_touint(L, 2);
					target.PostEvent(eventId);
                    return 0;
                }
                // A nil event name also matches here and reaches the string overload as a null
                // string.
                if(paramCount == 2 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string eventName = LuaAPI.lua_tostring(L, 2);
					target.PostEvent(eventName);
                    return 0;
                }
                // The three-argument form also requires slot 3 to be assignable to a GameObject.
                // Any other shape, such as a boolean in slot 2, matches no branch and ends at the
                // invalid-arguments error.
                if(paramCount == 3 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.GameObject>(L, 3))
                {
                    string eventName = LuaAPI.lua_tostring(L, 2);
                    UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.GetObject(L, 3, typeof(UnityEngine.GameObject));
					target.PostEvent(eventName, gameObject);
                    return 0;
                }
                
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.SoundSystem.PostEvent!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_SetRTPCValue(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SoundSystem target = (Framework.SoundSystem)translator.FastGetCSObj(L, 1);
                // Neither the argument count nor the types are checked here. A missing or
                // non-numeric third argument is read by lua_tonumber as 0, and the Lua double is
                // narrowed to float.
                string rtpcName = LuaAPI.lua_tostring(L, 2);
                float rtpcValue = (float)LuaAPI.lua_tonumber(L, 3);
                
                target.SetRTPCValue( rtpcName, rtpcValue );
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Initialize(RuntimeStateHolder L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SoundSystem target = (Framework.SoundSystem)translator.FastGetCSObj(L, 1);
                target.Initialize(  );
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_PlayerAudioListener(RuntimeStateHolder L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SoundSystem target = (Framework.SoundSystem)translator.FastGetCSObj(L, 1);
                // The property value is pushed as the single result, which the return of 1 below
                // reports to Lua. No setter is registered, so Lua can only read it.
                translator.Push(L, target.PlayerAudioListener);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_PlayerAudioFunction(RuntimeStateHolder L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SoundSystem target = (Framework.SoundSystem)translator.FastGetCSObj(L, 1);
                translator.Push(L, target.PlayerAudioFunction);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
    }
}
