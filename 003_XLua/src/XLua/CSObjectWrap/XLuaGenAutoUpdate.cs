/*
 * Exposes two update-related C# types to Lua scripts through xLua: the fields of
 * GCloud.Dolphin.UpdateInitInfo and the members of GCloudUpdate.GCloudManager. Each wrapper class
 * has a __Register method that builds the Lua-side method, getter and setter tables for its type
 * and plugs in a constructor callback. Every other method is a native-callable callback that looks
 * up the ObjectTranslator for the Lua state, reads arguments by stack index, calls into C#, and
 * pushes results back. Callbacks return how many values they left on the Lua stack, and each one
 * catches any exception and turns it into a Lua error. An UpdateInitInfo built and filled in from
 * Lua is the object that GCloudManager.StartUpdate reads from its second argument.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using UnityEngine;
    using XLua;

    /// <summary>
    /// Lua binding for UpdateInitInfo: six fields, each with its own getter and setter callback,
    /// plus a no-argument constructor.
    /// </summary>
    public class GCloudDolphinUpdateInitInfoWrap
    {
        public GCloudDolphinUpdateInitInfoWrap()
        {
        }

        /// <summary>
        /// Builds the instance tables first and the class table second; the Begin and End calls
        /// must pair in that order because each Register call targets tables that the preceding
        /// Begin call left on the Lua stack.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator is looked up per Lua state, so the same wrapper can serve several
            // states without sharing object maps.
            ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
            Type t = typeof(GCloud.Dolphin.UpdateInitInfo);
            // The last two counts equal the six getters and six setters registered below; with no
            // metamethods and no methods, the first two are zero.
            Utils.BeginObjectRegister(t, L, scriptEnv, 0, 0, 6, 6);
            // Index -2 is the getter table, so reading obj.updateInitType in Lua dispatches to the
            // matching _g_get_ callback.
            Utils.RegisterFunc(L, -2, "updateInitType", _g_get_updateInitType);
            Utils.RegisterFunc(L, -2, "gameUpdateUrl", _g_get_gameUpdateUrl);
            Utils.RegisterFunc(L, -2, "updateChannelId", _g_get_updateChannelId);
            Utils.RegisterFunc(L, -2, "userId", _g_get_userId);
            Utils.RegisterFunc(L, -2, "worldId", _g_get_worldId);
            Utils.RegisterFunc(L, -2, "grayUpdate", _g_get_grayUpdate);
            // Index -1 is the setter table, so assigning obj.field = value in Lua dispatches to
            // the matching _s_set_ callback with the object at stack index 1 and the value at
            // index 2.
            Utils.RegisterFunc(L, -1, "updateInitType", _s_set_updateInitType);
            Utils.RegisterFunc(L, -1, "gameUpdateUrl", _s_set_gameUpdateUrl);
            Utils.RegisterFunc(L, -1, "updateChannelId", _s_set_updateChannelId);
            Utils.RegisterFunc(L, -1, "userId", _s_set_userId);
            Utils.RegisterFunc(L, -1, "worldId", _s_set_worldId);
            Utils.RegisterFunc(L, -1, "grayUpdate", _s_set_grayUpdate);
            // No custom index, newindex or base-type handlers are supplied, so lookups use only
            // the tables filled in above.
            Utils.EndObjectRegister(t, L, scriptEnv, null, null, null, null, null);
            // __CreateInstance becomes the class's constructor, so calling the class from Lua runs
            // it; this type has no static methods or static fields to register.
            Utils.BeginClassRegister(t, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(t, L, scriptEnv);
        }

        /// <summary>
        /// Creates a new UpdateInitInfo for Lua; returns 1 because the new object is the single
        /// value pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                // The only accepted call shape leaves exactly one value on the stack, so passing
                // any extra argument skips construction and reaches the invalid-arguments error
                // below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    GCloud.Dolphin.UpdateInitInfo obj = new GCloud.Dolphin.UpdateInitInfo();
                    scriptEnv.Push(L, obj);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                // The exception's full text, including type and stack trace, is appended to the
                // prefix, so the Lua side sees where the C# failure happened.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            // Reached only when the argument count check fails without an exception.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to GCloud.Dolphin.UpdateInitInfo constructor!");
        }

        /// <summary>
        /// Getter pattern: the object is read from stack index 1, one converted field value is
        /// pushed, and 1 is returned. A wrong or nil object makes the cast or field access throw,
        /// which becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_updateInitType(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                // The enum goes through the translator's dedicated push for this type instead of a
                // generic object push.
                scriptEnv.PushGCloudDolphinUpdateInitType(L, updateInitInfo.updateInitType);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_gameUpdateUrl(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                // A C# string is pushed as a Lua string.
                LuaDLL.Lua.lua_pushstring(L, updateInitInfo.gameUpdateUrl);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_updateChannelId(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                // The uint field is pushed through xLua's unsigned helper so values above
                // int.MaxValue keep their meaning, for example 3000000000 stays positive.
                LuaDLL.Lua.xlua_pushuint(L, updateInitInfo.updateChannelId);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_userId(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, updateInitInfo.userId);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_worldId(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, updateInitInfo.worldId);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_grayUpdate(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                // Pushed as a real Lua boolean, so Lua tests on it behave as true or false, not as
                // a number.
                LuaDLL.Lua.lua_pushboolean(L, updateInitInfo.grayUpdate);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Setter pattern: object at index 1, new value at index 2; nothing is pushed, hence the
        /// return of 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_updateInitType(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                // The enum value is read through the translator's typed Get overload, matching the
                // dedicated push used by the getter.
                scriptEnv.Get(L, 2, out GCloud.Dolphin.UpdateInitType updateInitType);
                updateInitInfo.updateInitType = updateInitType;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_gameUpdateUrl(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                // The Lua value at index 2 is read as a string and stored as is.
                updateInitInfo.gameUpdateUrl = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_updateChannelId(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                // Read as an unsigned 32-bit value, the counterpart of the unsigned push in the
                // getter.
                updateInitInfo.updateChannelId = LuaDLL.Lua.xlua_touint(L, 2);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_userId(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                updateInitInfo.userId = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_worldId(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                updateInitInfo.worldId = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_grayUpdate(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.FastGetCSObj(L, 1);
                // Uses Lua truthiness: nil and false store false, while any other value, including
                // 0 or an empty string, stores true.
                updateInitInfo.grayUpdate = LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }
    }

    /// <summary>
    /// Lua binding for the update manager: eight instance methods, an IsUpdating getter, two static
    /// methods, three static version strings and the static Instance.
    /// </summary>
    public class GCloudUpdateGCloudManagerWrap
    {
        public GCloudUpdateGCloudManagerWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
            Type t = typeof(GCloudUpdate.GCloudManager);
            // Counts match the registrations below: no metamethods, eight methods, one getter, no
            // setters.
            Utils.BeginObjectRegister(t, L, scriptEnv, 0, 8, 1, 0);
            // Index -3 is the method table, so Lua calls such as mgr:Update() reach these
            // callbacks with the manager at stack index 1.
            Utils.RegisterFunc(L, -3, "Update", _m_Update);
            Utils.RegisterFunc(L, -3, "ExitUpdate", _m_ExitUpdate);
            Utils.RegisterFunc(L, -3, "GetCurrentDownSpeed", _m_GetCurrentDownSpeed);
            Utils.RegisterFunc(L, -3, "StopUpdate", _m_StopUpdate);
            Utils.RegisterFunc(L, -3, "Continue", _m_Continue);
            Utils.RegisterFunc(L, -3, "StartUpdate", _m_StartUpdate);
            Utils.RegisterFunc(L, -3, "Initialize", _m_Initialize);
            Utils.RegisterFunc(L, -3, "InstallApk", _m_InstallApk);
            // IsUpdating is exposed read-only; no setter is registered for it.
            Utils.RegisterFunc(L, -2, "IsUpdating", _g_get_IsUpdating);
            Utils.EndObjectRegister(t, L, scriptEnv, null, null, null, null, null);
            // The third count equals the four static getters registered below; there are no static
            // setters, so Lua cannot assign the version strings or Instance.
            Utils.BeginClassRegister(t, L, __CreateInstance, 3, 4, 0);
            // Index -4 is the class table itself, so these static methods are called on the class
            // with no object argument.
            Utils.RegisterFunc(L, -4, "WriteResVersion", _m_WriteResVersion_xlua_st_);
            Utils.RegisterFunc(L, -4, "WriteAppVersion", _m_WriteAppVersion_xlua_st_);
            // Index -2 here is the class getter table, so reading the class field runs the getter
            // with no object on the stack.
            Utils.RegisterFunc(L, -2, "PROGRAM_VERSION", _g_get_PROGRAM_VERSION);
            Utils.RegisterFunc(L, -2, "PROGRAM_TXT_VERSION", _g_get_PROGRAM_TXT_VERSION);
            Utils.RegisterFunc(L, -2, "SOURCE_VERSION", _g_get_SOURCE_VERSION);
            Utils.RegisterFunc(L, -2, "Instance", _g_get_Instance);
            Utils.EndClassRegister(t, L, scriptEnv);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator scriptEnv;
            try
            {
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                // As in the other wrapper, exactly one value on the stack is the only shape that
                // constructs; anything else is reported as invalid arguments.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    GCloudUpdate.GCloudManager obj = new GCloudUpdate.GCloudManager();
                    scriptEnv.Push(L, obj);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to GCloudUpdate.GCloudManager constructor!");
        }

        /// <summary>
        /// A static call has no object slot, so the content string is the first stack value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_WriteResVersion_xlua_st_(IntPtr L)
        {
            try
            {
                // The string is passed through unchanged to WriteResVersion.
                string content = LuaDLL.Lua.lua_tostring(L, 1);
                GCloudUpdate.GCloudManager.WriteResVersion(content);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Takes no arguments; any values Lua passes are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_WriteAppVersion_xlua_st_(IntPtr L)
        {
            try
            {
                GCloudUpdate.GCloudManager.WriteAppVersion();
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Instance-method pattern: the manager comes from index 1 and methods with no result
        /// return 0 so Lua receives nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Update(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                gCloudManager.Update();
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ExitUpdate(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                gCloudManager.ExitUpdate();
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetCurrentDownSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                // The speed is pushed with the unsigned helper, so Lua gets a non-negative number.
                uint gCloudManager2 = gCloudManager.GetCurrentDownSpeed();
                LuaDLL.Lua.xlua_pushuint(L, gCloudManager2);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_StopUpdate(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                gCloudManager.StopUpdate();
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Continue(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                // The boolean result is handed back to Lua as its single return value.
                bool gCloudManager2 = gCloudManager.Continue();
                LuaDLL.Lua.lua_pushboolean(L, gCloudManager2);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Expected Lua stack: 1 manager, 2 UpdateInitInfo, 3 force flag, 4 callback object, 5 data
        /// object; the four arguments go to StartUpdate in that order.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_StartUpdate(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                // GetObject converts by the requested type, so an UpdateInitInfo built in Lua
                // through the wrapper above can be passed here.
                GCloud.Dolphin.UpdateInitInfo updateInitInfo = (GCloud.Dolphin.UpdateInitInfo)scriptEnv.GetObject(L, 2, typeof(GCloud.Dolphin.UpdateInitInfo));
                // Lua truthiness applies, so omitting the third argument (nil) means false.
                bool forceUpdate = LuaDLL.Lua.lua_toboolean(L, 3);
                GCloud.Dolphin.DolphinCallBackInterface dolphinCallBackInterface = (GCloud.Dolphin.DolphinCallBackInterface)scriptEnv.GetObject(L, 4, typeof(GCloud.Dolphin.DolphinCallBackInterface));
                GCloud.Dolphin.DolphinDateInterface dolphinDateInterface = (GCloud.Dolphin.DolphinDateInterface)scriptEnv.GetObject(L, 5, typeof(GCloud.Dolphin.DolphinDateInterface));
                gCloudManager.StartUpdate(updateInitInfo, forceUpdate, dolphinCallBackInterface, dolphinDateInterface);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Initialize(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                // Read with the 64-bit helper so ids wider than 32 bits pass through intact.
                long appId = LuaDLL.Lua.lua_toint64(L, 2);
                string appVersion = LuaDLL.Lua.lua_tostring(L, 3);
                gCloudManager.Initialize(appId, appVersion);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_InstallApk(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                string gameApkUrl = LuaDLL.Lua.lua_tostring(L, 2);
                // The URL comes from index 2; the boolean result of InstallApk is pushed back to
                // Lua.
                bool gCloudManager2 = gCloudManager.InstallApk(gameApkUrl);
                LuaDLL.Lua.lua_pushboolean(L, gCloudManager2);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Static getter: no object is read, the static string is pushed, and 1 is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_PROGRAM_VERSION(IntPtr L)
        {
            try
            {
                LuaDLL.Lua.lua_pushstring(L, GCloudUpdate.GCloudManager.PROGRAM_VERSION);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_PROGRAM_TXT_VERSION(IntPtr L)
        {
            try
            {
                LuaDLL.Lua.lua_pushstring(L, GCloudUpdate.GCloudManager.PROGRAM_TXT_VERSION);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_SOURCE_VERSION(IntPtr L)
        {
            try
            {
                LuaDLL.Lua.lua_pushstring(L, GCloudUpdate.GCloudManager.SOURCE_VERSION);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Pushes the shared manager object so Lua can call instance methods on it; Lua receives
        /// whatever the static property returns.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_Instance(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv;
                scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                scriptEnv.Push(L, GCloudUpdate.GCloudManager.Instance);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// Reads the flag from the manager at index 1 and returns it as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_IsUpdating(IntPtr L)
        {
            try
            {
                ObjectTranslator scriptEnv = ObjectTranslatorPool.Instance.Find(L);
                GCloudUpdate.GCloudManager gCloudManager = (GCloudUpdate.GCloudManager)scriptEnv.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushboolean(L, gCloudManager.IsUpdating);
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }
    }
}
