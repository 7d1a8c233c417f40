/*
 * Exposes five enums to Lua through xLua, one wrapper class per enum, each with the same two
 * static methods. __Register takes a Lua state and looks up that state's ObjectTranslator. It
 * registers an instance side with no members, then fills the enum's class table with one entry per
 * listed value plus a __CastFrom function, and the Begin, Register and End calls must run in the
 * shown order. Lua code calls __CastFrom to turn a number or a member name into a value of the
 * enum. It reads argument 1 and either leaves one result on the stack or raises a Lua error.
 */
namespace XLua.CSObjectWrap
{
    using System;
    /// <summary>
    /// Wraps Unity's ShadowCastingMode. Lua sees its four names and __CastFrom only once __Register
    /// has run for that state.
    /// </summary>
    public class UnityEngineRenderingShadowCastingModeWrap 
    {
        private static LuaDLL.lua_CSFunction castFromFunction = null;
        
		public UnityEngineRenderingShadowCastingModeWrap()
		{
		}
        
        /// <summary>
        /// Registers the enum for state L. The object-side calls pass zero for every member count
        /// and null for every member table, so values of this type expose no methods, fields or
        /// properties to Lua; only the class side gets entries.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(UnityEngine.Rendering.ShadowCastingMode), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(UnityEngine.Rendering.ShadowCastingMode), L, translator, null, null, null, null, null);
			// The 5 counts the class-table entries added below: the four enum values plus
			// __CastFrom. Keep it in step with the RegisterObject and RegisterFunc calls when
			// members are added or removed.
			Utils.BeginClassRegister(typeof(UnityEngine.Rendering.ShadowCastingMode), L, null, 5, 0, 0);
            // Every entry targets the relative index -4, so these calls rely on the stack top
            // staying where BeginClassRegister left it. Pushing anything else in between would
            // send later entries to the wrong slot.
            Utils.RegisterObject(L, translator, -4, "Off", (object)UnityEngine.Rendering.ShadowCastingMode.Off);
            Utils.RegisterObject(L, translator, -4, "On", (object)UnityEngine.Rendering.ShadowCastingMode.On);
            Utils.RegisterObject(L, translator, -4, "TwoSided", (object)UnityEngine.Rendering.ShadowCastingMode.TwoSided);
            Utils.RegisterObject(L, translator, -4, "ShadowsOnly", (object)UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

            // Closes the registration opened by BeginClassRegister, so it must come after every
            // entry.
            Utils.EndClassRegister(typeof(UnityEngine.Rendering.ShadowCastingMode), L, translator);
        }

        /// <summary>
        /// The attribute marks the method as a native callback with the lua_CSFunction shape, which
        /// AOT builds need before a static method can be handed to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			// The translator is looked up from L on each call, so the method serves whichever Lua
			// state invokes it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            // A number is cast straight to the enum without being checked against the named
            // members, so an integer that names no member still yields a value of this type.
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                translator.PushUnityEngineRenderingShadowCastingMode(L, (UnityEngine.Rendering.ShadowCastingMode)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // The string is tested against the member names in order, and the first equal name
                // decides the pushed value.
                if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Off"))
                {
                    translator.PushUnityEngineRenderingShadowCastingMode(L, UnityEngine.Rendering.ShadowCastingMode.Off);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "On"))
                {
                    translator.PushUnityEngineRenderingShadowCastingMode(L, UnityEngine.Rendering.ShadowCastingMode.On);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "TwoSided"))
                {
                    translator.PushUnityEngineRenderingShadowCastingMode(L, UnityEngine.Rendering.ShadowCastingMode.TwoSided);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "ShadowsOnly"))
                {
                    translator.PushUnityEngineRenderingShadowCastingMode(L, UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly);
                }
                else
                {
                    // luaL_error raises a Lua error and does not return normally; the return only
                    // satisfies the C# signature, and nothing is pushed.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for UnityEngine.Rendering.ShadowCastingMode!");
                }
            }
            else
            {
                // Any argument that is neither a number nor a string lands here, nil and tables
                // included. The LuaTypes value is appended to the message, e.g. LUA_TTABLE for a
                // table.
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for UnityEngine.Rendering.ShadowCastingMode! Expect number or string, got + " + lua_type);
            }

            // Returning 1 tells Lua there is exactly one result, the enum value pushed above.
            return 1;
        }
    }
    /// <summary>
    /// Wraps EBattleCamp with the same pattern, exposing three values.
    /// </summary>
    public class FrameworkBattleEBattleCampWrap 
    {
        private static LuaDLL.lua_CSFunction castFromFunction = null;
        
		public FrameworkBattleEBattleCampWrap()
		{
		}
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Framework.Battle.EBattleCamp), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Battle.EBattleCamp), L, translator, null, null, null, null, null);
			// 4 = the three camps Bright, Dark and All, plus __CastFrom.
			Utils.BeginClassRegister(typeof(Framework.Battle.EBattleCamp), L, null, 4, 0, 0);
            Utils.RegisterObject(L, translator, -4, "Bright", (object)Framework.Battle.EBattleCamp.Bright);
            Utils.RegisterObject(L, translator, -4, "Dark", (object)Framework.Battle.EBattleCamp.Dark);
            Utils.RegisterObject(L, translator, -4, "All", (object)Framework.Battle.EBattleCamp.All);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

            Utils.EndClassRegister(typeof(Framework.Battle.EBattleCamp), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // As above, any integer passes through unchecked, including one that matches none
                // of the three camps.
                translator.PushFrameworkBattleEBattleCamp(L, (Framework.Battle.EBattleCamp)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Bright"))
                {
                    translator.PushFrameworkBattleEBattleCamp(L, Framework.Battle.EBattleCamp.Bright);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Dark"))
                {
                    translator.PushFrameworkBattleEBattleCamp(L, Framework.Battle.EBattleCamp.Dark);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "All"))
                {
                    translator.PushFrameworkBattleEBattleCamp(L, Framework.Battle.EBattleCamp.All);
                }
                else
                {
                    // Any string other than the three names raises here, and the call ends without
                    // a result.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for Framework.Battle.EBattleCamp!");
                }
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Framework.Battle.EBattleCamp! Expect number or string, got + " + lua_type);
            }

            // One result, the pushed camp.
            return 1;
        }
    }
    /// <summary>
    /// Wraps TakeType, whose eight values make it the longest name chain in this set.
    /// </summary>
    public class FrameworkTakeTakeTypeWrap 
    {
        private static LuaDLL.lua_CSFunction castFromFunction = null;
        
		public FrameworkTakeTakeTypeWrap()
		{
		}
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Framework.Take.TakeType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Take.TakeType), L, translator, null, null, null, null, null);
			// 9 = the eight TakeType values from None through QteEffect, plus __CastFrom.
			Utils.BeginClassRegister(typeof(Framework.Take.TakeType), L, null, 9, 0, 0);
            Utils.RegisterObject(L, translator, -4, "None", (object)Framework.Take.TakeType.None);
            Utils.RegisterObject(L, translator, -4, "Show", (object)Framework.Take.TakeType.Show);
            Utils.RegisterObject(L, translator, -4, "Atk", (object)Framework.Take.TakeType.Atk);
            Utils.RegisterObject(L, translator, -4, "Hit", (object)Framework.Take.TakeType.Hit);
            Utils.RegisterObject(L, translator, -4, "Dead", (object)Framework.Take.TakeType.Dead);
            Utils.RegisterObject(L, translator, -4, "Start", (object)Framework.Take.TakeType.Start);
            Utils.RegisterObject(L, translator, -4, "Prepare", (object)Framework.Take.TakeType.Prepare);
            Utils.RegisterObject(L, translator, -4, "QteEffect", (object)Framework.Take.TakeType.QteEffect);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

            Utils.EndClassRegister(typeof(Framework.Take.TakeType), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A numeric argument is cast unchecked, just as in the other wrappers.
                translator.PushFrameworkTakeTakeType(L, (Framework.Take.TakeType)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // The names are tried one after another, so a late name such as QteEffect takes up
                // to eight comparisons before it matches.
                if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushFrameworkTakeTakeType(L, Framework.Take.TakeType.None);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Show"))
                {
                    translator.PushFrameworkTakeTakeType(L, Framework.Take.TakeType.Show);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Atk"))
                {
                    translator.PushFrameworkTakeTakeType(L, Framework.Take.TakeType.Atk);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Hit"))
                {
                    translator.PushFrameworkTakeTakeType(L, Framework.Take.TakeType.Hit);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Dead"))
                {
                    translator.PushFrameworkTakeTakeType(L, Framework.Take.TakeType.Dead);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Start"))
                {
                    translator.PushFrameworkTakeTakeType(L, Framework.Take.TakeType.Start);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Prepare"))
                {
                    translator.PushFrameworkTakeTakeType(L, Framework.Take.TakeType.Prepare);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "QteEffect"))
                {
                    translator.PushFrameworkTakeTakeType(L, Framework.Take.TakeType.QteEffect);
                }
                else
                {
                    // Raised for any string that matches none of the eight names.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for Framework.Take.TakeType!");
                }
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Framework.Take.TakeType! Expect number or string, got + " + lua_type);
            }

            // One result on the stack.
            return 1;
        }
    }
    /// <summary>
    /// Wraps EState, an enum nested inside TakePlay, so its full name carries three dotted segments
    /// in both the typeof calls and the error messages.
    /// </summary>
    public class FrameworkTakeTakePlayEStateWrap 
    {
        private static LuaDLL.lua_CSFunction castFromFunction = null;
        
		public FrameworkTakeTakePlayEStateWrap()
		{
		}
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Framework.Take.TakePlay.EState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Take.TakePlay.EState), L, translator, null, null, null, null, null);
			// 6 = the five states None, Ready, Playing, Pause and Finished, plus __CastFrom.
			Utils.BeginClassRegister(typeof(Framework.Take.TakePlay.EState), L, null, 6, 0, 0);
            Utils.RegisterObject(L, translator, -4, "None", (object)Framework.Take.TakePlay.EState.None);
            Utils.RegisterObject(L, translator, -4, "Ready", (object)Framework.Take.TakePlay.EState.Ready);
            Utils.RegisterObject(L, translator, -4, "Playing", (object)Framework.Take.TakePlay.EState.Playing);
            Utils.RegisterObject(L, translator, -4, "Pause", (object)Framework.Take.TakePlay.EState.Pause);
            Utils.RegisterObject(L, translator, -4, "Finished", (object)Framework.Take.TakePlay.EState.Finished);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

            Utils.EndClassRegister(typeof(Framework.Take.TakePlay.EState), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A numeric argument is cast unchecked, so any integer is accepted as a state.
                translator.PushFrameworkTakeTakePlayEState(L, (Framework.Take.TakePlay.EState)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // Member names are tried in declaration order, and the first match decides the
                // pushed value.
                if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushFrameworkTakeTakePlayEState(L, Framework.Take.TakePlay.EState.None);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Ready"))
                {
                    translator.PushFrameworkTakeTakePlayEState(L, Framework.Take.TakePlay.EState.Ready);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Playing"))
                {
                    translator.PushFrameworkTakeTakePlayEState(L, Framework.Take.TakePlay.EState.Playing);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Pause"))
                {
                    translator.PushFrameworkTakeTakePlayEState(L, Framework.Take.TakePlay.EState.Pause);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Finished"))
                {
                    translator.PushFrameworkTakeTakePlayEState(L, Framework.Take.TakePlay.EState.Finished);
                }
                else
                {
                    // Raised for any string other than the five state names.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for Framework.Take.TakePlay.EState!");
                }
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Framework.Take.TakePlay.EState! Expect number or string, got + " + lua_type);
            }

            return 1;
        }
    }
    /// <summary>
    /// Wraps CameraCfgType, which lives directly in the Framework namespace and exposes three
    /// values.
    /// </summary>
    public class FrameworkCameraCfgTypeWrap 
    {
        private static LuaDLL.lua_CSFunction castFromFunction = null;
        
		public FrameworkCameraCfgTypeWrap()
		{
		}
        
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Framework.CameraCfgType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.CameraCfgType), L, translator, null, null, null, null, null);
			// 4 = Pvx, Boss and Siege, plus __CastFrom.
			Utils.BeginClassRegister(typeof(Framework.CameraCfgType), L, null, 4, 0, 0);
            Utils.RegisterObject(L, translator, -4, "Pvx", (object)Framework.CameraCfgType.Pvx);
            Utils.RegisterObject(L, translator, -4, "Boss", (object)Framework.CameraCfgType.Boss);
            Utils.RegisterObject(L, translator, -4, "Siege", (object)Framework.CameraCfgType.Siege);
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

            Utils.EndClassRegister(typeof(Framework.CameraCfgType), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // As in the other wrappers, a number is cast without a range check.
                translator.PushFrameworkCameraCfgType(L, (Framework.CameraCfgType)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Pvx"))
                {
                    translator.PushFrameworkCameraCfgType(L, Framework.CameraCfgType.Pvx);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Boss"))
                {
                    translator.PushFrameworkCameraCfgType(L, Framework.CameraCfgType.Boss);
                }
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Siege"))
                {
                    translator.PushFrameworkCameraCfgType(L, Framework.CameraCfgType.Siege);
                }
                else
                {
                    // Raised for any string other than Pvx, Boss or Siege.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for Framework.CameraCfgType!");
                }
            }
            else
            {
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Framework.CameraCfgType! Expect number or string, got + " + lua_type);
            }

            // One result, the pushed CameraCfgType value.
            return 1;
        }
    }
}
