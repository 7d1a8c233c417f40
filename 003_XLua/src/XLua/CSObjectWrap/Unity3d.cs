/*
 * Exposes five enum types to Lua scripts under xLua, with one wrapper class per enum. Each
 * wrapper's __Register takes a Lua state handle and registers the enum with no instance members.
 * It then fills a class table with one entry per named member plus a __CastFrom function.
 * __CastFrom converts a Lua number or string back into the enum and pushes the result through the
 * ObjectTranslator bound to that same state. The translator is looked up from ObjectTranslatorPool
 * on every call, so registration and conversion share it only through the handle L.
 */
using System;
using XLua.LuaDLL;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Wraps Framework.ServerState; the four wrappers below repeat this registration and conversion
    /// pattern, differing only in the enum type and its member names.
    /// </summary>
    public class FrameworkServerStateWrap {
		private static LuaCSFunction castFromFunction;

		public FrameworkServerStateWrap() {
		}

		/// <summary>
		/// Needs a Lua state whose translator is already in the pool. The Begin/End pairs must stay
		/// matched, because the register helpers build tables on the Lua stack and the End calls
		/// take them off again.
		/// </summary>
		public static void __Register(System.IntPtr L) {
			 ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The zero counts and null handlers give an enum value from Lua no methods, getters or
			// setters of its own; only the class-level table below carries anything.
			Utils.BeginObjectRegister(typeof(Framework.ServerState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.ServerState), L, translator, null, null, null, null, null);

            // The 4 sizes the class table for the entries added before EndClassRegister: three
            // members plus __CastFrom. Adding a member to the registration means raising this
            // count to match.
            Utils.BeginClassRegister(typeof(Framework.ServerState), L, null, 4, 0, 0);
            // -4 is a Lua stack index counted from the top, addressing the table
            // BeginClassRegister left there. Each value is boxed so the translator can store it as
            // an object. These calls must come before EndClassRegister takes the tables off the
            // stack.
            Utils.RegisterObject(L, translator, -4, "Maintain", (object)Framework.ServerState.Maintain);
            Utils.RegisterObject(L, translator, -4, "Fluent", (object)Framework.ServerState.Fluent);
            Utils.RegisterObject(L, translator, -4, "Hot", (object)Framework.ServerState.Hot);
			
			// Lua code calls this as the class table's __CastFrom(x) to turn a raw number or a
			// member name into a ServerState.
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(Framework.ServerState), L, translator);
		}

		
		/// <summary>
		/// Marks the static method as a native callback, so builds compiled ahead of time can still
		/// be reached when Lua calls in through a function pointer.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int __CastFrom(System.IntPtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only argument 1 is inspected; any further arguments are ignored.
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A number is read as an integer and cast with no range check, so every integer
                // yields a value, including one with no named member; for example, 7 pushes
                // (ServerState)7.
                translator.PushFrameworkServerState(L, (Framework.ServerState)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
				 // Strings must match a member name exactly, case included, so "maintain" falls
				 // through to the error branch. The names are distinct, so the order of the checks
				 // does not change the result.
				 if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Maintain"))
                {
					translator.PushFrameworkServerState(L, Framework.ServerState.Maintain);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Fluent"))
                {
					translator.PushFrameworkServerState(L, Framework.ServerState.Fluent);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Hot"))
                {
					translator.PushFrameworkServerState(L, Framework.ServerState.Hot);
                }
				else
                {
					// luaL_error raises a Lua error and does not return normally; the return
					// statement only satisfies the int signature.
					return LuaDLL.Lua.luaL_error(L, "invalid string for Framework.ServerState!");
                }
                
            }
            else
            {
                // Reached for nil, booleans, tables, functions, userdata, and a call with no
                // argument at all, where index 1 holds no value.
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Framework.ServerState! Expect number or string, got + " + lua_type);
            }
			
            // Tells Lua that the single enum value just pushed is the one return value.
            return 1;
		}
		
		
	}

	/// <summary>
	/// Same pattern for UnityEngine.Camera.StereoscopicEye, which has two named members here.
	/// </summary>
	public class UnityEngineCameraStereoscopicEyeWrap {
		private static LuaCSFunction castFromFunction;

		public UnityEngineCameraStereoscopicEyeWrap() {
		}

		public static void __Register(System.IntPtr L) {
			 ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(UnityEngine.Camera.StereoscopicEye), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(UnityEngine.Camera.StereoscopicEye), L, translator, null, null, null, null, null);

            // 3 is the two members plus __CastFrom.
            Utils.BeginClassRegister(typeof(UnityEngine.Camera.StereoscopicEye), L, null, 3, 0, 0);
            Utils.RegisterObject(L, translator, -4, "Left", (object)UnityEngine.Camera.StereoscopicEye.Left);
            Utils.RegisterObject(L, translator, -4, "Right", (object)UnityEngine.Camera.StereoscopicEye.Right);
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(UnityEngine.Camera.StereoscopicEye), L, translator);
		}

		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int __CastFrom(System.IntPtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // An integer matching neither Left nor Right is still cast and pushed, with no
                // check.
                translator.PushUnityEngineCameraStereoscopicEye(L, (UnityEngine.Camera.StereoscopicEye)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
				 if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Left"))
                {
					translator.PushUnityEngineCameraStereoscopicEye(L, UnityEngine.Camera.StereoscopicEye.Left);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Right"))
                {
					translator.PushUnityEngineCameraStereoscopicEye(L, UnityEngine.Camera.StereoscopicEye.Right);
                }
				else
                {
					// Any string other than the two member names ends here with a Lua error.
					return LuaDLL.Lua.luaL_error(L, "invalid string for UnityEngine.Camera.StereoscopicEye!");
                }
                
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for UnityEngine.Camera.StereoscopicEye! Expect number or string, got + " + lua_type);
            }
			
            return 1;
		}
		
		
	}

	/// <summary>
	/// Same pattern for Framework.Deploy.ContinueDownload, registering four named members.
	/// </summary>
	public class FrameworkDeployContinueDownloadWrap {
		private static LuaCSFunction castFromFunction;

		public FrameworkDeployContinueDownloadWrap() {
		}

		public static void __Register(System.IntPtr L) {
			 ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Framework.Deploy.ContinueDownload), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Deploy.ContinueDownload), L, translator, null, null, null, null, null);

            // 5 is the four members plus __CastFrom; keep it in step with the RegisterObject lines
            // below.
            Utils.BeginClassRegister(typeof(Framework.Deploy.ContinueDownload), L, null, 5, 0, 0);
            Utils.RegisterObject(L, translator, -4, "None", (object)Framework.Deploy.ContinueDownload.None);
            Utils.RegisterObject(L, translator, -4, "Continue", (object)Framework.Deploy.ContinueDownload.Continue);
            Utils.RegisterObject(L, translator, -4, "UnZip", (object)Framework.Deploy.ContinueDownload.UnZip);
            Utils.RegisterObject(L, translator, -4, "ReDownload", (object)Framework.Deploy.ContinueDownload.ReDownload);
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(Framework.Deploy.ContinueDownload), L, translator);
		}

		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int __CastFrom(System.IntPtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // As in the other wrappers, a numeric argument is cast straight to
                // ContinueDownload, whether or not the value names a member.
                translator.PushFrameworkDeployContinueDownload(L, (Framework.Deploy.ContinueDownload)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
				 if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
					translator.PushFrameworkDeployContinueDownload(L, Framework.Deploy.ContinueDownload.None);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Continue"))
                {
					translator.PushFrameworkDeployContinueDownload(L, Framework.Deploy.ContinueDownload.Continue);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnZip"))
                {
					translator.PushFrameworkDeployContinueDownload(L, Framework.Deploy.ContinueDownload.UnZip);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "ReDownload"))
                {
					translator.PushFrameworkDeployContinueDownload(L, Framework.Deploy.ContinueDownload.ReDownload);
                }
				else
                {
					// Strings other than None, Continue, UnZip and ReDownload raise a Lua error
					// instead of returning a value.
					return LuaDLL.Lua.luaL_error(L, "invalid string for Framework.Deploy.ContinueDownload!");
                }
                
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Framework.Deploy.ContinueDownload! Expect number or string, got + " + lua_type);
            }
			
            return 1;
		}
		
		
	}

	/// <summary>
	/// Same pattern for Framework.Deploy.State, registering eight named members.
	/// </summary>
	public class FrameworkDeployStateWrap {
		private static LuaCSFunction castFromFunction;

		public FrameworkDeployStateWrap() {
		}

		public static void __Register(System.IntPtr L) {
			 ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Framework.Deploy.State), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Deploy.State), L, translator, null, null, null, null, null);

            // 9 is the eight members plus __CastFrom.
            Utils.BeginClassRegister(typeof(Framework.Deploy.State), L, null, 9, 0, 0);
            Utils.RegisterObject(L, translator, -4, "None", (object)Framework.Deploy.State.None);
            Utils.RegisterObject(L, translator, -4, "Booting", (object)Framework.Deploy.State.Booting);
            Utils.RegisterObject(L, translator, -4, "Started", (object)Framework.Deploy.State.Started);
            Utils.RegisterObject(L, translator, -4, "Downloading", (object)Framework.Deploy.State.Downloading);
            Utils.RegisterObject(L, translator, -4, "Failed", (object)Framework.Deploy.State.Failed);
            Utils.RegisterObject(L, translator, -4, "Aborted", (object)Framework.Deploy.State.Aborted);
            Utils.RegisterObject(L, translator, -4, "Completed", (object)Framework.Deploy.State.Completed);
            Utils.RegisterObject(L, translator, -4, "ReDownloading", (object)Framework.Deploy.State.ReDownloading);
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(Framework.Deploy.State), L, translator);
		}

		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int __CastFrom(System.IntPtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Numbers bypass the name checks entirely, so Lua code can pass the integer value
                // of any state directly.
                translator.PushFrameworkDeployState(L, (Framework.Deploy.State)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
				 // The eight name checks run one after another, so a late name such as
				 // "ReDownloading" is compared against all eight before it matches.
				 if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
					translator.PushFrameworkDeployState(L, Framework.Deploy.State.None);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Booting"))
                {
					translator.PushFrameworkDeployState(L, Framework.Deploy.State.Booting);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Started"))
                {
					translator.PushFrameworkDeployState(L, Framework.Deploy.State.Started);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Downloading"))
                {
					translator.PushFrameworkDeployState(L, Framework.Deploy.State.Downloading);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Failed"))
                {
					translator.PushFrameworkDeployState(L, Framework.Deploy.State.Failed);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Aborted"))
                {
					translator.PushFrameworkDeployState(L, Framework.Deploy.State.Aborted);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Completed"))
                {
					translator.PushFrameworkDeployState(L, Framework.Deploy.State.Completed);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "ReDownloading"))
                {
					translator.PushFrameworkDeployState(L, Framework.Deploy.State.ReDownloading);
                }
				else
                {
					// A misspelled state name stops the Lua call here with an error rather than
					// pushing a default value.
					return LuaDLL.Lua.luaL_error(L, "invalid string for Framework.Deploy.State!");
                }
                
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Framework.Deploy.State! Expect number or string, got + " + lua_type);
            }
			
            return 1;
		}
		
		
	}

	/// <summary>
	/// The global:: qualifier resolves Reporter from the global namespace rather than against any
	/// nearer name inside XLua.CSObjectWrap.
	/// </summary>
	public class Reporter_LogTypeWrap {
		private static LuaCSFunction castFromFunction;

		public Reporter_LogTypeWrap() {
		}

		public static void __Register(System.IntPtr L) {
			 ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(global::Reporter._LogType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(global::Reporter._LogType), L, translator, null, null, null, null, null);

            // 6 is the five log types plus __CastFrom.
            Utils.BeginClassRegister(typeof(global::Reporter._LogType), L, null, 6, 0, 0);
            Utils.RegisterObject(L, translator, -4, "Assert", (object)global::Reporter._LogType.Assert);
            Utils.RegisterObject(L, translator, -4, "Error", (object)global::Reporter._LogType.Error);
            Utils.RegisterObject(L, translator, -4, "Exception", (object)global::Reporter._LogType.Exception);
            Utils.RegisterObject(L, translator, -4, "Log", (object)global::Reporter._LogType.Log);
            Utils.RegisterObject(L, translator, -4, "Warning", (object)global::Reporter._LogType.Warning);
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(global::Reporter._LogType), L, translator);
		}

		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		private static int __CastFrom(System.IntPtr L) {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // An integer is cast to Reporter._LogType unchecked, matching the number branch of
                // every other wrapper.
                translator.PushReporter_LogType(L, (global::Reporter._LogType)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
				 if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Assert"))
                {
					translator.PushReporter_LogType(L, global::Reporter._LogType.Assert);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Error"))
                {
					translator.PushReporter_LogType(L, global::Reporter._LogType.Error);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Exception"))
                {
					translator.PushReporter_LogType(L, global::Reporter._LogType.Exception);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Log"))
                {
					translator.PushReporter_LogType(L, global::Reporter._LogType.Log);
                }
                 else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Warning"))
                {
					translator.PushReporter_LogType(L, global::Reporter._LogType.Warning);
                }
				else
                {
					// Only the five exact names Assert, Error, Exception, Log and Warning are
					// accepted as strings.
					return LuaDLL.Lua.luaL_error(L, "invalid string for Reporter._LogType!");
                }
                
            }
            else
            {
                // Any argument that is neither a number nor a string reports its Lua type in the
                // error text.
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Reporter._LogType! Expect number or string, got + " + lua_type);
            }
			
            // The converted log type is the single value returned to the Lua caller.
            return 1;
		}
		
		
	}

}
