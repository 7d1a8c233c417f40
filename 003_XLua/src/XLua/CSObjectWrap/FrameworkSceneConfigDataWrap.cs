/*
 * Lets Lua create SceneConfigData objects, call GetConfig, and read or assign the three camera
 * config fields. __Register fills the instance metatable with one method, three getters and three
 * setters, and gives the class table a constructor. Each callback finds the ObjectTranslator for
 * the Lua state, takes self from stack slot 1, and wraps its work in try/catch so a C# exception
 * becomes a Lua error carrying the exception text. Getters push one value and return 1, while
 * setters read the value from slot 2 and return 0.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    public class FrameworkSceneConfigDataWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.SceneConfigData);
            // The counts are metamethods, methods, getters and setters (0, 1, 3, 3), matching the
            // RegisterFunc calls made before EndObjectRegister.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 3, 3, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetConfig", _m_GetConfig);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "PvxCameraConfig", _g_get_PvxCameraConfig);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BossCameraConfig", _g_get_BossCameraConfig);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SiegeCameraConfig", _g_get_SiegeCameraConfig);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "PvxCameraConfig", _s_set_PvxCameraConfig);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BossCameraConfig", _s_set_BossCameraConfig);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SiegeCameraConfig", _s_set_SiegeCameraConfig);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // The class table gets __CreateInstance as its constructor and has no static getters
            // or setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // When Lua calls the class as a constructor, the class table itself is the only
                // stack item, so a count of 1 means no arguments. A call with one argument leaves
                // two items and falls through to the invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.SceneConfigData result = new Framework.SceneConfigData();
                    // The new object is handed to Lua as the single return value, hence return 1.
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error raises the Lua error and does not return normally; its result is
                // returned only to satisfy the lua_CSFunction signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.SceneConfigData constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // FastGetCSObj reads the receiver at slot 1, the object before the colon in a Lua
                // method call. A receiver of another C# type makes the cast throw, and the catch
                // handles it.
                Framework.SceneConfigData self = (Framework.SceneConfigData)translator.FastGetCSObj(L, 1);
                Framework.CameraCfgType cameraType;
                // Get converts the Lua value at slot 2 to the enum.
                translator.Get(L, 2, out cameraType);
                // For Default, None or an unlisted value the result is null.
                Framework.SceneCameraConfig result = self.GetConfig(cameraType);
                translator.Push(L, result);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_PvxCameraConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SceneConfigData self = (Framework.SceneConfigData)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.PvxCameraConfig);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Returned after the try block, since one value, the field, was pushed on the stack.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_BossCameraConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SceneConfigData self = (Framework.SceneConfigData)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.BossCameraConfig);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_SiegeCameraConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SceneConfigData self = (Framework.SceneConfigData)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.SiegeCameraConfig);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_PvxCameraConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SceneConfigData self = (Framework.SceneConfigData)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to SceneCameraConfig, and the converted object
                // replaces the field.
                self.PvxCameraConfig = (Framework.SceneCameraConfig)translator.GetObject(L, 2, typeof(Framework.SceneCameraConfig));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Nothing is pushed, so the setter returns 0 results.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_BossCameraConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SceneConfigData self = (Framework.SceneConfigData)translator.FastGetCSObj(L, 1);
                self.BossCameraConfig = (Framework.SceneCameraConfig)translator.GetObject(L, 2, typeof(Framework.SceneCameraConfig));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_SiegeCameraConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.SceneConfigData self = (Framework.SceneConfigData)translator.FastGetCSObj(L, 1);
                self.SiegeCameraConfig = (Framework.SceneCameraConfig)translator.GetObject(L, 2, typeof(Framework.SceneCameraConfig));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
