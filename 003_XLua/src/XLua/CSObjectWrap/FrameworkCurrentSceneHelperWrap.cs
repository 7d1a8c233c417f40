/*
 * Exposes Framework.CurrentSceneHelper to Lua through xLua callbacks that construct instances and
 * read or write its members. __Register builds the lookup tables: three instance getters and three
 * instance setters on the object side, then a constructor, two static getters and one static
 * setter on the class side. Each callback finds the ObjectTranslator for the Lua state, reads its
 * arguments from the Lua stack, and returns the number of values it pushed. C# exceptions are
 * caught inside each callback and reported as Lua errors through luaL_error.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public class FrameworkCurrentSceneHelperWrap
    {
        /// <summary>
        /// MonoPInvokeCallback marks this static method so it can be handed to native Lua code as a
        /// lua_CSFunction pointer under ahead-of-time compilation, as every callback here is.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The constructor is reached only when the stack holds exactly one value; any
                // other count skips this branch and reaches the invalid-arguments error below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    Framework.CurrentSceneHelper gen_ret = new Framework.CurrentSceneHelper();
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                // The exception's full ToString text, stack trace included, becomes the Lua error
                // message, so Lua callers see the C# failure instead of a crash.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Framework.CurrentSceneHelper constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Pushes whatever the static Instance property returns; it takes no stack
                // arguments.
                translator.Push(L, Framework.CurrentSceneHelper.Instance);
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Current_Scene(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The object is expected at stack index 1; a value of another type makes the cast
                // throw, which the catch turns into a Lua error, and a null target fails on the
                // member access the same way.
                Framework.CurrentSceneHelper gen_to_be_invoked = (Framework.CurrentSceneHelper)translator.FastGetCSObj(L, 1);
                // Type_Scene values go through the translator's dedicated push method rather than
                // the generic Push.
                translator.PushFrameworkType_Scene(L, gen_to_be_invoked.Current_Scene);
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get__instance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Reads the static _instance field directly, separately from the Instance property
                // above.
                translator.Push(L, Framework.CurrentSceneHelper._instance);
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SceneType(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.CurrentSceneHelper gen_to_be_invoked = (Framework.CurrentSceneHelper)translator.FastGetCSObj(L, 1);
                // SceneType is handed to Lua as a Lua integer.
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.SceneType);
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SceneId(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.CurrentSceneHelper gen_to_be_invoked = (Framework.CurrentSceneHelper)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.SceneId);
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Current_Scene(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.CurrentSceneHelper gen_to_be_invoked = (Framework.CurrentSceneHelper)translator.FastGetCSObj(L, 1);
                Framework.Type_Scene gen_value;
			    // For instance setters the new value sits at index 2, after the target object at
			    // index 1.
			    translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.Current_Scene = gen_value;
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they report zero results.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set__instance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // This static setter has no target object, so the new value is read from index 1
                // and converted to CurrentSceneHelper by GetObject.
                Framework.CurrentSceneHelper._instance = (Framework.CurrentSceneHelper)translator.GetObject(L, 1, typeof(Framework.CurrentSceneHelper));
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SceneType(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.CurrentSceneHelper gen_to_be_invoked = (Framework.CurrentSceneHelper)translator.FastGetCSObj(L, 1);
                // The Lua value at index 2 is converted with xlua_tointeger before assignment.
                gen_to_be_invoked.SceneType = LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SceneId(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.CurrentSceneHelper gen_to_be_invoked = (Framework.CurrentSceneHelper)translator.FastGetCSObj(L, 1);
                // Same pattern as SceneType: object at index 1, integer value at index 2, nothing
                // returned.
                gen_to_be_invoked.SceneId = LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Framework.CurrentSceneHelper);
            // The two 3 arguments match the three getters and three setters registered next.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 3, 3, -1);
            // After BeginObjectRegister the getter table sits at -2 and the setter table at -1,
            // which is why getters use -2 and setters use -1 below.
            Utils.RegisterFunc(L, -2, "Current_Scene", _g_get_Current_Scene);
            Utils.RegisterFunc(L, -2, "SceneType", _g_get_SceneType);
            Utils.RegisterFunc(L, -2, "SceneId", _g_get_SceneId);
            Utils.RegisterFunc(L, -1, "Current_Scene", _s_set_Current_Scene);
            Utils.RegisterFunc(L, -1, "SceneType", _s_set_SceneType);
            Utils.RegisterFunc(L, -1, "SceneId", _s_set_SceneId);
            // Passes null for every optional handler and closes the object-side registration
            // before the class side starts.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // __CreateInstance becomes the constructor; the 2 and 1 match the two static getters
            // and the one static setter registered below.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 2, 1);
            Utils.RegisterFunc(L, -2, "Instance", _g_get_Instance);
            Utils.RegisterFunc(L, -2, "_instance", _g_get__instance);
            Utils.RegisterFunc(L, -1, "_instance", _s_set__instance);
            // Closes the class-side registration; this must follow every RegisterFunc call that
            // targets the class tables.
            Utils.EndClassRegister(type, L, translator);
        }
    }
}
