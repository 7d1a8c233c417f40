/*
 * Exposes CameraInfo objects to Lua through XLua, so Lua code can construct one with no arguments
 * and read or write each of its five fields by name. __Register builds a getter table and a setter
 * table for the type and installs __CreateInstance as the class constructor. Every accessor
 * fetches the target object from Lua stack slot 1 through GetSelf and converts between the C#
 * field type and a Lua integer or number. Any C# exception becomes a Lua error instead of crossing
 * the native boundary. Getters return one pushed value, and setters read the new value from slot 2
 * and return nothing.
 */
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class DalvivikBigWorldCameraInfoWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Dalvivik.BigWorld.CameraInfo);
            // After this call the getter table sits at stack index -2 and the setter table at -1,
            // which the RegisterFunc calls below rely on. The two 5 arguments size those tables
            // for the five getters and five setters.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 5, 5, -1);

            Utils.RegisterFunc(L, -2, "Faction", _g_get_Faction);
            Utils.RegisterFunc(L, -2, "HAngle", _g_get_HAngle);
            Utils.RegisterFunc(L, -2, "VAngle", _g_get_VAngle);
            Utils.RegisterFunc(L, -2, "Distance", _g_get_Distance);
            Utils.RegisterFunc(L, -2, "FOV", _g_get_FOV);

            Utils.RegisterFunc(L, -1, "Faction", _s_set_Faction);
            Utils.RegisterFunc(L, -1, "HAngle", _s_set_HAngle);
            Utils.RegisterFunc(L, -1, "VAngle", _s_set_VAngle);
            Utils.RegisterFunc(L, -1, "Distance", _s_set_Distance);
            Utils.RegisterFunc(L, -1, "FOV", _s_set_FOV);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Makes the class table callable from Lua, routing such calls to __CreateInstance.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The class table itself occupies slot 1, so a top of exactly 1 means the Lua call
                // passed no arguments. A call like CameraInfo(x) leaves the top at 2 and falls
                // through to the argument error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    var instance = new Dalvivik.BigWorld.CameraInfo();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error raises a Lua error, so the exception surfaces to the Lua caller as an
                // error carrying the exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Dalvivik.BigWorld.CameraInfo constructor!");
        }

        /// <summary>
        /// Slot 1 holds the object being accessed. If it is not a CameraInfo the cast throws, and
        /// every caller catches that and reports it as a Lua error.
        /// </summary>
        private static Dalvivik.BigWorld.CameraInfo GetSelf(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            return (Dalvivik.BigWorld.CameraInfo)translator.FastGetCSObj(L, 1);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_Faction(IntPtr L)
        {
            try
            {
                // Faction is pushed as a Lua integer, while the four float fields go out as Lua
                // numbers. Returning 1 tells Lua that one value was pushed.
                LuaAPI.xlua_pushinteger(L, GetSelf(L).Faction);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_HAngle(IntPtr L)
        {
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(L).HAngle);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_VAngle(IntPtr L)
        {
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(L).VAngle);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_Distance(IntPtr L)
        {
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(L).Distance);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_FOV(IntPtr L)
        {
            try
            {
                LuaAPI.lua_pushnumber(L, GetSelf(L).FOV);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_Faction(IntPtr L)
        {
            try
            {
                // Slot 2 holds the value being assigned, and setters return 0 because they push
                // nothing back.
                GetSelf(L).Faction = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_HAngle(IntPtr L)
        {
            try
            {
                // Lua numbers arrive as doubles, so the cast to float rounds them: 0.1 from Lua is
                // stored as the nearest float, about 0.100000001.
                GetSelf(L).HAngle = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_VAngle(IntPtr L)
        {
            try
            {
                GetSelf(L).VAngle = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_Distance(IntPtr L)
        {
            try
            {
                GetSelf(L).Distance = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_FOV(IntPtr L)
        {
            try
            {
                GetSelf(L).FOV = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
