/*
 * Exposes the static SceneObjectCache to Lua, registering eight functions on the class table and
 * refusing construction. The overloaded ones (Cache, Rent, RentSync) pick a C# overload by
 * checking the argument count and the Lua type of each slot in a fixed order, so the first
 * matching branch wins. The shorter forms supply the optional C# parameters explicitly. Every
 * callback reports C# exceptions as Lua errors, and the overloaded ones raise an invalid-arguments
 * error when no branch matches.
 */
using System;
using UnityEngine;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;

    public class FrameworkSceneObjectCacheWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.SceneObjectCache);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // The class table receives the eight functions below and has no static getters or
            // setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 9, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "InitObjectCache", _m_InitObjectCache_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Cache", _m_Cache_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Rent", _m_Rent_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RentSync", _m_RentSync_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Return", _m_Return_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DestroyObject", _m_DestroyObject_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearAllCache", _m_ClearAllCache_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Release", _m_Release_xlua_st_);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaAPI.luaL_error(L, "Framework.SceneObjectCache does not have a constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_InitObjectCache_xlua_st_(IntPtr L)
        {
            try
            {
                Framework.SceneObjectCache.InitObjectCache();
                return 0;
            }
            catch (Exception e)
            {
                // Takes no arguments, and any that are passed are ignored.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Nil passes as well as a string, so the string branches below also accept a nil name and
        /// run before any GameObject check.
        /// </summary>
        private static bool IsStringOrNil(IntPtr L, int index)
        {
            return LuaAPI.lua_isnil(L, index) || LuaAPI.lua_type(L, index) == LuaTypes.LUA_TSTRING;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Cache_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Read once, and every branch below compares against this count.
                int argCount = LuaAPI.lua_gettop(L);

                // Branch order matters: string-name forms are tested before GameObject forms.
                // Cache("Bullet", 10, 20) matches here and calls Cache("Bullet", 10, 20).
                // Cache(go, 5) fails the string test and reaches the last branch, which passes
                // int.MaxValue as the max.
                if (argCount == 3 && IsStringOrNil(L, 1)
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                {
                    string prefabName = LuaAPI.lua_tostring(L, 1);
                    int count = LuaAPI.xlua_tointeger(L, 2);
                    int maxCount = LuaAPI.xlua_tointeger(L, 3);
                    Framework.SceneObjectCache.Cache(prefabName, count, maxCount);
                    return 0;
                }
                if (argCount == 2 && IsStringOrNil(L, 1)
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    string prefabName = LuaAPI.lua_tostring(L, 1);
                    int count = LuaAPI.xlua_tointeger(L, 2);
                    // int.MaxValue is used for the omitted maxCount, the same default the C#
                    // method declares.
                    Framework.SceneObjectCache.Cache(prefabName, count, int.MaxValue);
                    return 0;
                }
                // Assignable<GameObject> checks that slot 1 can convert to a GameObject; this form
                // keys the pool by go.name.
                if (argCount == 3 && translator.Assignable<GameObject>(L, 1)
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                {
                    // GetObject converts slot 1 to the GameObject whose name becomes the pool key.
                    GameObject go = (GameObject)translator.GetObject(L, 1, typeof(GameObject));
                    int count = LuaAPI.xlua_tointeger(L, 2);
                    int maxCount = LuaAPI.xlua_tointeger(L, 3);
                    Framework.SceneObjectCache.Cache(go, count, maxCount);
                    return 0;
                }
                if (argCount == 2 && translator.Assignable<GameObject>(L, 1)
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    GameObject go = (GameObject)translator.GetObject(L, 1, typeof(GameObject));
                    int count = LuaAPI.xlua_tointeger(L, 2);
                    Framework.SceneObjectCache.Cache(go, count, int.MaxValue);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when no branch matches, for example three arguments with a string count such
            // as "10", since only LUA_TNUMBER passes the count checks.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.SceneObjectCache.Cache!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Rent_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int argCount = LuaAPI.lua_gettop(L);

                // The boolean slot must hold a real Lua boolean. Rent(go, 1) fails here, and the
                // later string-and-callback branch also rejects it, so it ends in the error.
                // Rent(go) uses the one-argument branch with isClone false.
                if (argCount == 2 && translator.Assignable<GameObject>(L, 1)
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)
                {
                    GameObject prefab = (GameObject)translator.GetObject(L, 1, typeof(GameObject));
                    bool isClone = LuaAPI.lua_toboolean(L, 2);
                    // Rent activates the object when one comes back, so Lua receives an already
                    // active object.
                    GameObject result = Framework.SceneObjectCache.Rent(prefab, isClone);
                    translator.Push(L, result);
                    return 1;
                }
                if (argCount == 1 && translator.Assignable<GameObject>(L, 1))
                {
                    GameObject prefab = (GameObject)translator.GetObject(L, 1, typeof(GameObject));
                    GameObject result = Framework.SceneObjectCache.Rent(prefab, false);
                    translator.Push(L, result);
                    return 1;
                }
                // GetDelegate wraps the Lua function in an Action<GameObject>. The pushed result
                // is the Coroutine that Rent returns, which is null because that overload returns
                // null.
                if (argCount == 3 && IsStringOrNil(L, 1)
                    && translator.Assignable<Action<GameObject>>(L, 2)
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)
                {
                    string name = LuaAPI.lua_tostring(L, 1);
                    Action<GameObject> callback = translator.GetDelegate<Action<GameObject>>(L, 2);
                    bool isClone = LuaAPI.lua_toboolean(L, 3);
                    Coroutine result = Framework.SceneObjectCache.Rent(name, callback, isClone);
                    translator.Push(L, result);
                    return 1;
                }
                // Two-argument form with isClone defaulting to false.
                if (argCount == 2 && IsStringOrNil(L, 1)
                    && translator.Assignable<Action<GameObject>>(L, 2))
                {
                    string name = LuaAPI.lua_tostring(L, 1);
                    Action<GameObject> callback = translator.GetDelegate<Action<GameObject>>(L, 2);
                    Coroutine result = Framework.SceneObjectCache.Rent(name, callback, false);
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.SceneObjectCache.Rent!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_RentSync_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int argCount = LuaAPI.lua_gettop(L);

                // RentSync with a name and a flag: a number in slot 2 is not a boolean, so
                // RentSync("x", 1) matches neither branch.
                if (argCount == 2 && IsStringOrNil(L, 1)
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)
                {
                    string name = LuaAPI.lua_tostring(L, 1);
                    bool isClone = LuaAPI.lua_toboolean(L, 2);
                    // RentSync does not call SetActive, unlike the GameObject form of Rent.
                    GameObject result = Framework.SceneObjectCache.RentSync(name, isClone);
                    translator.Push(L, result);
                    return 1;
                }
                if (argCount == 1 && IsStringOrNil(L, 1))
                {
                    string name = LuaAPI.lua_tostring(L, 1);
                    GameObject result = Framework.SceneObjectCache.RentSync(name, false);
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when slot 1 is neither string nor nil, or when the count is not 1 or 2.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.SceneObjectCache.RentSync!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Return_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // There is no count or type dispatch here: only slot 1 is read and extra arguments
                // are ignored.
                GameObject go = (GameObject)translator.GetObject(L, 1, typeof(GameObject));
                Framework.SceneObjectCache.Return(go);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_DestroyObject_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameObject go = (GameObject)translator.GetObject(L, 1, typeof(GameObject));
                // Only the public one-argument DestroyObject is reachable from Lua, because the
                // two-argument overload is private.
                Framework.SceneObjectCache.DestroyObject(go);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ClearAllCache_xlua_st_(IntPtr L)
        {
            try
            {
                // Destroys pooled objects but keeps the registered names and max counts.
                Framework.SceneObjectCache.ClearAllCache();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Release_xlua_st_(IntPtr L)
        {
            try
            {
                // Clears the pools and then forgets every name and max count; a later Cache call
                // registers them afresh.
                Framework.SceneObjectCache.Release();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
