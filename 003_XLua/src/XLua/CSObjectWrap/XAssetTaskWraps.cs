/*
 * Exposes three XAsset types to Lua scripts through xLua: an asynchronous bundle load, a logger,
 * and a manifest that maps asset paths to bundle and asset names. Each wrapper's __Register fills
 * the type's instance tables (methods, getters) and then its class table, and it must run against
 * a Lua state before scripts can reach the type. Every callback follows one pattern: find the
 * ObjectTranslator for the state, take the receiver from stack slot 1, call the C# member, push
 * the result and return how many values were pushed. C# exceptions are caught and turned into Lua
 * errors, so they never unwind through the native Lua caller.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Object = UnityEngine.Object;
    using XAsset;
    using XLua.LuaDLL;

    /// <summary>
    /// Wraps XAsset.BundleAsync so Lua can follow a bundle load, either by stepping it as an
    /// enumerator (MoveNext, Current, Reset) or by reading isDone and assetBundle.
    /// </summary>
    public class XAssetBundleAsyncWrap
    {
        public XAssetBundleAsyncWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(XAsset.BundleAsync);
            // The counts passed here are 0 metamethods, 2 methods, 3 getters and 0 setters,
            // matching the RegisterFunc calls below.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 3, 0, -1);
            // Index -3 is the method table and -2 the getter table, both left on the stack by
            // BeginObjectRegister, so nothing may be pushed or popped between these calls.
            Utils.RegisterFunc(L, -3, "MoveNext", _m_MoveNext);
            Utils.RegisterFunc(L, -3, "Reset", _m_Reset);
            Utils.RegisterFunc(L, -2, "Current", _g_get_Current);
            Utils.RegisterFunc(L, -2, "assetBundle", _g_get_assetBundle);
            Utils.RegisterFunc(L, -2, "isDone", _g_get_isDone);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // No constructor is exposed: the creator always raises a Lua error, so Lua code can
            // only get BundleAsync instances handed over from C#.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The attribute lets AOT builds marshal this static method as a native Lua C function.
        /// </summary>
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "XAsset.BundleAsync does not have a constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_MoveNext(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the receiver, as passed by a Lua colon call such as op:MoveNext();
                // FastGetCSObj returns the C# object behind that userdata.
                XAsset.BundleAsync bundleAsync = (XAsset.BundleAsync)translator.FastGetCSObj(L, 1);
                bool o = bundleAsync.MoveNext();
                LuaDLL.Lua.lua_pushboolean(L, o);
                // Returning 1 tells Lua that one value, the boolean just pushed, is the call's
                // result.
                result = 1;
            }
            catch (Exception e)
            {
                // luaL_error raises the error inside Lua, so the returned value only satisfies the
                // C function signature; the message includes the exception's full ToString text.
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Reset(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.BundleAsync bundleAsync = (XAsset.BundleAsync)translator.FastGetCSObj(L, 1);
                bundleAsync.Reset();
                // Reset pushes nothing, so zero results are reported.
                result = 0;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_Current(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.BundleAsync bundleAsync = (XAsset.BundleAsync)translator.FastGetCSObj(L, 1);
                // Current is typed as object, so PushAny picks the Lua representation from the
                // runtime type of the value.
                translator.PushAny(L, bundleAsync.Current);
                result = 1;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_assetBundle(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.BundleAsync bundleAsync = (XAsset.BundleAsync)translator.FastGetCSObj(L, 1);
                // The assetBundle is read through the XAsset.Bundle view of the object, and Push
                // marshals it as a UnityEngine object.
                translator.Push(L, ((XAsset.Bundle)bundleAsync).assetBundle);
                result = 1;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_isDone(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.BundleAsync bundleAsync = (XAsset.BundleAsync)translator.FastGetCSObj(L, 1);
                // isDone gives Lua a completion flag it can poll without calling MoveNext.
                LuaDLL.Lua.lua_pushboolean(L, ((XAsset.Bundle)bundleAsync).isDone);
                result = 1;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }
    }

    /// <summary>
    /// Wraps XAsset.Logger, which has no instance members; only the static L function is
    /// registered, on the class table.
    /// </summary>
    public class XAssetLoggerWrap
    {
        public XAssetLoggerWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(XAsset.Logger);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // The class field count is 2 here, against 1 in the other wrappers, to make room for
            // the static L entry; index -4 below is that class table.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            Utils.RegisterFunc(L, -4, "L", _m_L_xlua_st_);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "XAsset.Logger does not have a constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_L_xlua_st_(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.LogType log_type;
                // Get converts the Lua value in slot 1 to the XAsset.LogType enum through the
                // translator.
                translator.Get<XAsset.LogType>(L, 1, out log_type);
                string tag = LuaDLL.Lua.lua_tostring(L, 2);
                string message = LuaDLL.Lua.lua_tostring(L, 3);
                result = 0;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }
    }

    /// <summary>
    /// Wraps XAsset.Manifest, letting Lua create an empty manifest, obtain its Load enumerator,
    /// look up bundle and asset names for a path, and read AllBundles.
    /// </summary>
    public class XAssetManifestWrap
    {
        public XAssetManifestWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(XAsset.Manifest);
            // 4 methods and 1 getter, matching the five RegisterFunc calls that follow.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 1, 0, -1);
            Utils.RegisterFunc(L, -3, "GetBundleName", _m_GetBundleName);
            Utils.RegisterFunc(L, -3, "ContainsAsset", _m_ContainsAsset);
            Utils.RegisterFunc(L, -3, "GetAssetName", _m_GetAssetName);
            Utils.RegisterFunc(L, -3, "Load", _m_Load);
            Utils.RegisterFunc(L, -2, "AllBundles", _g_get_AllBundles);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The class table itself is the first argument when Lua calls the type, so a top
                // of 1 means no user arguments: CS.XAsset.Manifest() gives top 1 and builds a
                // manifest, while CS.XAsset.Manifest(x) gives top 2, skips this branch and reaches
                // the invalid-arguments error below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    XAsset.Manifest manifest = new XAsset.Manifest();
                    translator.Push(L, manifest);
                    result = 1;
                    return result;
                }
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
                // Returning here keeps a caught exception from falling through to the second,
                // invalid-arguments error.
                return result;
            }
            result = LuaDLL.Lua.luaL_error(L, "invalid arguments to XAsset.Manifest constructor!");
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_GetBundleName(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.Manifest manifest = (XAsset.Manifest)translator.FastGetCSObj(L, 1);
                // The asset path is read from slot 2, right after the receiver.
                string path = LuaDLL.Lua.lua_tostring(L, 2);
                string value = manifest.GetBundleName(path);
                // The bundle name goes back to Lua as a plain Lua string.
                LuaDLL.Lua.lua_pushstring(L, value);
                result = 1;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_ContainsAsset(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.Manifest manifest = (XAsset.Manifest)translator.FastGetCSObj(L, 1);
                string path = LuaDLL.Lua.lua_tostring(L, 2);
                // The lookup result reaches Lua as a boolean, so scripts can check a path before
                // asking for its bundle name.
                bool o = manifest.ContainsAsset(path);
                LuaDLL.Lua.lua_pushboolean(L, o);
                result = 1;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_GetAssetName(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.Manifest manifest = (XAsset.Manifest)translator.FastGetCSObj(L, 1);
                string path = LuaDLL.Lua.lua_tostring(L, 2);
                string value = manifest.GetAssetName(path);
                LuaDLL.Lua.lua_pushstring(L, value);
                result = 1;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Load(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.Manifest manifest = (XAsset.Manifest)translator.FastGetCSObj(L, 1);
                // Load's IEnumerator is pushed with PushAny, so Lua receives the enumerator object
                // itself and can call MoveNext on it.
                System.Collections.IEnumerator enumerator = manifest.Load();
                translator.PushAny(L, enumerator);
                result = 1;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_AllBundles(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                XAsset.Manifest manifest = (XAsset.Manifest)translator.FastGetCSObj(L, 1);
                // AllBundles goes through the typed Push, so it reaches Lua marshaled by its
                // declared type.
                translator.Push(L, manifest.AllBundles);
                result = 1;
            }
            catch (Exception e)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return result;
        }
    }
}
