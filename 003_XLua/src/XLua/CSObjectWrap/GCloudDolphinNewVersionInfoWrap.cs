/*
 * Registers GCloud.Dolphin.NewVersionInfo with an xLua state, so Lua code can read and write its
 * six fields and create a default instance. __Register fills the object registration with one
 * getter and one setter per field, then registers the class with __CreateInstance as its
 * constructor. Each getter and setter finds the state's ObjectTranslator, reads the target from
 * stack index 1 and converts between the Lua value and the field type; setters then write the
 * changed value back with translator.Update. Every callback catches C# exceptions and raises them
 * as Lua errors.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GCloudDolphinNewVersionInfoWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up from the state, so registration uses the same instance
			// the callbacks later find.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(GCloud.Dolphin.NewVersionInfo);
			// The last two counts, 6 and 6, equal the getter and setter registrations that follow.
			// They should change together with any added or removed field.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 6, 6);
			
			// Each string key is the field name Lua code indexes with, so obj.versionStr in Lua
			// reaches _g_get_versionStr.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "versionStr", _g_get_versionStr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "needDownloadSize", _g_get_needDownloadSize);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isForce", _g_get_isForce);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "updateType", _g_get_updateType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "userDefineStr", _g_get_userDefineStr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isCurrentNewest", _g_get_isCurrentNewest);
            
			// The same names under SETTER_IDX handle assignment from Lua, such as obj.isForce =
			// true.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "versionStr", _s_set_versionStr);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "needDownloadSize", _s_set_needDownloadSize);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isForce", _s_set_isForce);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "updateType", _s_set_updateType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "userDefineStr", _s_set_userDefineStr);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isCurrentNewest", _s_set_isCurrentNewest);
            
			// Only the field accessors above are supplied; every remaining argument is null.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Sets __CreateInstance as the constructor. Nothing is registered between Begin and
		    // End, so the class table exposes no static members.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Lua calls the class table with the table itself as the first argument, so a top
			    // of 1 means no constructor arguments. That is the only accepted form, and it
			    // pushes default(NewVersionInfo).
			    if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    translator.Push(L, default(GCloud.Dolphin.NewVersionInfo));
			        
			        return 1;
                }
				
			} catch(System.Exception e) {
				// luaL_error raises a Lua error carrying the exception text instead of returning
				// normally.
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
            // Reached for any call with arguments; for example NewVersionInfo(x) gives a top of 2
            // and lands here.
            return LuaAPI.luaL_error(L, "invalid arguments to GCloud.Dolphin.NewVersionInfo constructor!");
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_versionStr(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Index 1 holds the object the field is read from; Get fills the local from it.
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
			        LuaAPI.lua_pushstring(L, gen_to_be_invoked.versionStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One value, the field, was pushed, so one result is reported.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_needDownloadSize(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
			        // needDownloadSize is a uint and goes through the unsigned push.
			        LuaAPI.xlua_pushuint(L, gen_to_be_invoked.needDownloadSize);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_isForce(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
			        // Bool fields map directly to Lua booleans.
			        LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isForce);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_updateType(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
			        // updateType is a Dolphin UpdateType (the type its setter reads), so it goes
			        // through the translator's Push.
			        translator.Push(L, gen_to_be_invoked.updateType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_userDefineStr(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
			        LuaAPI.lua_pushstring(L, gen_to_be_invoked.userDefineStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_isCurrentNewest(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
			        LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isCurrentNewest);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_versionStr(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                // Index 2 holds the assigned value. lua_tostring turns a Lua number into its
                // string form.
                gen_to_be_invoked.versionStr = LuaAPI.lua_tostring(L, 2);
                // Update stores the modified local back into the Lua value at index 1. Without it,
                // a change made to a copied value would not reach Lua.
                translator.Update(L, 1, gen_to_be_invoked);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter returns no values to Lua.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_needDownloadSize(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                // Reads the new size as an unsigned int, matching the field's uint type.
                gen_to_be_invoked.needDownloadSize = LuaAPI.xlua_touint(L, 2);
                translator.Update(L, 1, gen_to_be_invoked);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_isForce(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                // lua_toboolean follows Lua truth: only nil and false give false, so assigning 0
                // or an empty string sets isForce to true.
                gen_to_be_invoked.isForce = LuaAPI.lua_toboolean(L, 2);
                translator.Update(L, 1, gen_to_be_invoked);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_updateType(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                // The enum is read through the translator's Get for UpdateType, the counterpart of
                // the getter's Push.
                GCloud.Dolphin.UpdateType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.updateType = gen_value;
                translator.Update(L, 1, gen_to_be_invoked);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_userDefineStr(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                // Same string conversion as versionStr, then written back below.
                gen_to_be_invoked.userDefineStr = LuaAPI.lua_tostring(L, 2);
                translator.Update(L, 1, gen_to_be_invoked);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_isCurrentNewest(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    GCloud.Dolphin.NewVersionInfo gen_to_be_invoked;translator.Get(L, 1, out gen_to_be_invoked);
                // Uses the same Lua truth rule as isForce before writing the value back.
                gen_to_be_invoked.isCurrentNewest = LuaAPI.lua_toboolean(L, 2);
                translator.Update(L, 1, gen_to_be_invoked);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
