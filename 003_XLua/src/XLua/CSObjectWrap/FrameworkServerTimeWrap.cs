/*
 * Exposes the static members of Framework.ServerTime to Lua. __Register installs C# callbacks on
 * the class table in the Lua state L. When Lua calls one of them, the arguments sit on the Lua
 * stack from index 1 upward. Each method callback converts those arguments, calls the matching
 * ServerTime member, pushes any result and returns how many values it pushed; the getters and
 * setters do the same for five properties. Any C# exception is caught and raised as a Lua error
 * whose text starts with "c# exception:". The class cannot be constructed from Lua, and GetWeekDay
 * and GetTime choose a C# overload by counting and typing their arguments.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System;
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class FrameworkServerTimeWrap 
    {
        /// <summary>
        /// Sets up the class in two phases, an object phase and a class phase. Every RegisterFunc
        /// call for the class must sit between BeginClassRegister and EndClassRegister, so new
        /// members go inside that pair.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// Finds the translator bound to this Lua state; the register helpers below need it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Framework.ServerTime);
			// Zero counts and null callbacks mean that no instance methods, fields or metamethods
			// are exposed, so only static members reach Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // __CreateInstance is installed as the constructor, so calling the class from Lua
		    // raises an error instead of building an object.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 19, 5, 2);
			// The string is the key Lua code uses on the class table and is separate from the C#
			// member name, so the two could differ.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Initialize", _m_Initialize_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InitRequestLoginTime", _m_InitRequestLoginTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDelay", _m_GetDelay_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetCurServerTime", _m_GetCurServerTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetCurrentStamp", _m_GetCurrentStamp_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertDataTime", _m_ConvertDataTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ChangeStampToNextDayFirstMoment", _m_ChangeStampToNextDayFirstMoment_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ChangeStampToCurrentDayFirstMoment", _m_ChangeStampToCurrentDayFirstMoment_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertStampToDataTime", _m_ConvertStampToDataTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateServerTime", _m_CreateServerTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDay", _m_GetDay_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "FormatTimeIndDay", _m_FormatTimeIndDay_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetWeekDay", _m_GetWeekDay_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTargetTime", _m_GetTargetTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTargetTimeStamp", _m_GetTargetTimeStamp_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDateTime", _m_GetDateTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertIntDateTime", _m_ConvertIntDateTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTime", _m_GetTime_xlua_st_);
			
			
			// Getters and setters go into separate tables. TimeZone and TestSvrTime appear in
			// both, so Lua can write them; ClientTimeStamp, LastServerTime and CurrentTime are
			// read-only from Lua.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClientTimeStamp", _g_get_ClientTimeStamp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TimeZone", _g_get_TimeZone);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LastServerTime", _g_get_LastServerTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CurrentTime", _g_get_CurrentTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TestSvrTime", _g_get_TestSvrTime);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "TimeZone", _s_set_TimeZone);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TestSvrTime", _s_set_TestSvrTime);
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Marks the static method as a native lua_CSFunction callback, so ahead-of-time platforms
        /// can hand it to the Lua runtime.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // luaL_error raises a Lua error, so this callback never produces an instance.
            return LuaAPI.luaL_error(L, "Framework.ServerTime does not have a constructor!");
        }
        
		
        
		
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Initialize_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				// The first argument is read as a 64-bit integer with no type check. No value is
				// pushed, so the callback returns zero results.
				long _time = LuaAPI.lua_toint64(L, 1);
				
				Framework.ServerTime.Initialize( _time );
				
            
            
                
                return 0;
            } catch(System.Exception e) {
                // Catching here keeps a C# exception from unwinding through native Lua frames.
                // Concatenating the exception uses its ToString, so the Lua error text carries the
                // type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitRequestLoginTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				// Takes no arguments, and any values Lua passes are ignored.
				Framework.ServerTime.InitRequestLoginTime(  );
				
            
            
                
                return 0;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetDelay_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				long _time = LuaAPI.lua_toint64(L, 1);
				
				    double gen_ret = Framework.ServerTime.GetDelay( _time );
					// The double result reaches Lua as an ordinary Lua number.
					LuaAPI.lua_pushnumber(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetCurServerTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				    long gen_ret = Framework.ServerTime.GetCurServerTime(  );
					// The long result is pushed with lua_pushint64 rather than as a double. This
					// keeps values above 2^53 (9,007,199,254,740,992) exact, where a double would
					// round them.
					LuaAPI.lua_pushint64(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetCurrentStamp_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				    // The stamp is a 32-bit int on this side, so it is pushed as a plain Lua
				    // integer.
				    int gen_ret = Framework.ServerTime.GetCurrentStamp(  );
					LuaAPI.xlua_pushinteger(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ConvertDataTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				string _time = LuaAPI.lua_tostring(L, 1);
				
				    // The string goes to ConvertDataTime unchanged. If parsing inside it throws,
				    // the catch below turns that into a Lua error.
				    double gen_ret = Framework.ServerTime.ConvertDataTime( _time );
					LuaAPI.lua_pushnumber(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ChangeStampToNextDayFirstMoment_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				// The stamp is narrowed to a 32-bit int on the way in, and the result comes back
				// to Lua as a double.
				int _stamp = LuaAPI.xlua_tointeger(L, 1);
				
				    double gen_ret = Framework.ServerTime.ChangeStampToNextDayFirstMoment( _stamp );
					LuaAPI.lua_pushnumber(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ChangeStampToCurrentDayFirstMoment_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				// Same shape as the next-day variant: an int stamp goes in and a double comes out.
				int _stamp = LuaAPI.xlua_tointeger(L, 1);
				
				    double gen_ret = Framework.ServerTime.ChangeStampToCurrentDayFirstMoment( _stamp );
					LuaAPI.lua_pushnumber(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ConvertStampToDataTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
			    // The translator is needed only because DateTime is not a Lua primitive.
			    // translator.Push hands the struct to Lua as a C# value rather than as a number or
			    // a string.
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    
				int _stamp = LuaAPI.xlua_tointeger(L, 1);
				
				    System.DateTime gen_ret = Framework.ServerTime.ConvertStampToDataTime( _stamp );
					translator.Push(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateServerTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				// Both the argument and the result are 64-bit: they are read with lua_toint64 and
				// pushed with lua_pushint64, so this path has no double rounding.
				long _stamp = LuaAPI.lua_toint64(L, 1);
				
				    long gen_ret = Framework.ServerTime.CreateServerTime( _stamp );
					LuaAPI.lua_pushint64(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetDay_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				// The Lua number is a double narrowed to float. A float holds whole numbers
				// exactly only up to 16,777,216, so an input of 16,777,217 seconds reaches GetDay
				// as 16,777,216.
				float _second = (float)LuaAPI.lua_tonumber(L, 1);
				
				    int gen_ret = Framework.ServerTime.GetDay( _second );
					LuaAPI.xlua_pushinteger(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FormatTimeIndDay_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				// The first argument is read as an unsigned 64-bit value.
				ulong _t = LuaAPI.lua_touint64(L, 1);
				
				// lua_toboolean follows Lua truthiness. nil, false or a missing argument gives
				// false, and any other value gives true, so every flag left out is off.
				bool _is_hour = LuaAPI.lua_toboolean(L, 2);
				
				bool _is_minute = LuaAPI.lua_toboolean(L, 3);
				
				bool _is_sec = LuaAPI.lua_toboolean(L, 4);
				
				    string gen_ret = Framework.ServerTime.FormatTimeIndDay( _t, _is_hour, _is_minute, _is_sec );
					LuaAPI.lua_pushstring(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetWeekDay_xlua_st_(RealStatePtr L)
        {
		    try {
            
			    // The argument count and the Lua types on the stack decide which of the two
			    // GetWeekDay overloads runs.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
            // A single argument that is a plain Lua number or an int64 value selects the overload
            // that takes a long.
            if(gen_param_count == 1&& ( LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 1)) )
            {
                long _time = LuaAPI.lua_toint64(L, 1);
                
                    int gen_ret = Framework.ServerTime.GetWeekDay( _time );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                return 1;
            }
            // All four arguments must be plain Lua numbers; an int64 value in any slot fails this
            // test, even though the one-argument branch accepts int64. Each value is then narrowed
            // to int.
            if(gen_param_count == 4&& LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER&& LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER) 
            {
                int _year = LuaAPI.xlua_tointeger(L, 1);
                int _month = LuaAPI.xlua_tointeger(L, 2);
                int _day = LuaAPI.xlua_tointeger(L, 3);
                int _day_of_week = LuaAPI.xlua_tointeger(L, 4);
                
                    int gen_ret = Framework.ServerTime.GetWeekDay( _year, _month, _day, _day_of_week );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                return 1;
            }
            
			} catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither shape matches, for example with two or three arguments, or with
            // four where one is a string.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.ServerTime.GetWeekDay!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTargetTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    
				// Six integers are read in year, month, day, hour, minute, second order, each
				// narrowed to int with no range check here. A bad value fails only if
				// GetTargetTime throws, and the catch reports that to Lua.
				int _year = LuaAPI.xlua_tointeger(L, 1);
				
				int _month = LuaAPI.xlua_tointeger(L, 2);
				
				int _day = LuaAPI.xlua_tointeger(L, 3);
				
				int _hour = LuaAPI.xlua_tointeger(L, 4);
				
				int _min = LuaAPI.xlua_tointeger(L, 5);
				
				int _sec = LuaAPI.xlua_tointeger(L, 6);
				
				    System.DateTime gen_ret = Framework.ServerTime.GetTargetTime( _year, _month, _day, _hour, _min, _sec );
					translator.Push(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTargetTimeStamp_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				int _year = LuaAPI.xlua_tointeger(L, 1);
				
				int _month = LuaAPI.xlua_tointeger(L, 2);
				
				int _day = LuaAPI.xlua_tointeger(L, 3);
				
				int _hour = LuaAPI.xlua_tointeger(L, 4);
				
				int _min = LuaAPI.xlua_tointeger(L, 5);
				
				int _sec = LuaAPI.xlua_tointeger(L, 6);
				
				    // Takes the same six integer arguments as GetTargetTime, but the result is a
				    // double pushed as a Lua number instead of a DateTime object.
				    double gen_ret = Framework.ServerTime.GetTargetTimeStamp( _year, _month, _day, _hour, _min, _sec );
					LuaAPI.lua_pushnumber(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetDateTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
            
            
			    
				string _format = LuaAPI.lua_tostring(L, 1);
				
				// The second argument is also read with lua_tostring, so GetDateTime gets both of
				// its inputs as strings.
				string _second = LuaAPI.lua_tostring(L, 2);
				
				    string gen_ret = Framework.ServerTime.GetDateTime( _format, _second );
					LuaAPI.lua_pushstring(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ConvertIntDateTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    
				// Like ConvertStampToDataTime, this returns a DateTime pushed through the
				// translator. Here the argument is a 64-bit long instead of an int.
				long _time = LuaAPI.lua_toint64(L, 1);
				
				    System.DateTime gen_ret = Framework.ServerTime.ConvertIntDateTime( _time );
					translator.Push(L, gen_ret);
				
            
            
                
                return 1;
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetTime_xlua_st_(RealStatePtr L)
        {
		    try {
            
			    // The argument count and Lua types pick between the two GetTime overloads.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
            // The two-argument form is tested first. The first value may be nil or a string, and
            // the second must be a real boolean, so passing 1 or "true" as the second value
            // matches neither branch.
            if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
            {
                string _format = LuaAPI.lua_tostring(L, 1);
                bool _has_day = LuaAPI.lua_toboolean(L, 2);
                
                    string gen_ret = Framework.ServerTime.GetTime( _format, _has_day );
                    LuaAPI.lua_pushstring(L, gen_ret);
                return 1;
            }
            // With one argument, nil or a string selects the single-parameter overload. A nil
            // format is accepted by both branches.
            if(gen_param_count == 1&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)) 
            {
                string _format = LuaAPI.lua_tostring(L, 1);
                
                    string gen_ret = Framework.ServerTime.GetTime( _format );
                    LuaAPI.lua_pushstring(L, gen_ret);
                return 1;
            }
            
			} catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other shape ends here, such as zero arguments or a number given as the format.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.ServerTime.GetTime!");
            
        }
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ClientTimeStamp(RealStatePtr L)
        {
		    try {
            
                // Static getters ignore the stack and push one value. ClientTimeStamp,
                // LastServerTime and CurrentTime all reach Lua as Lua numbers, that is, doubles.
                LuaAPI.lua_pushnumber(L, Framework.ServerTime.ClientTimeStamp);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TimeZone(RealStatePtr L)
        {
		    try {
            
                // TimeZone is pushed as a plain Lua integer, matching the int that its setter
                // reads back.
                LuaAPI.xlua_pushinteger(L, Framework.ServerTime.TimeZone);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LastServerTime(RealStatePtr L)
        {
		    try {
            
                LuaAPI.lua_pushnumber(L, Framework.ServerTime.LastServerTime);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CurrentTime(RealStatePtr L)
        {
		    try {
            
                LuaAPI.lua_pushnumber(L, Framework.ServerTime.CurrentTime);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TestSvrTime(RealStatePtr L)
        {
		    try {
            
                // TestSvrTime is pushed as int64, so Lua can hand the same 64-bit value back to
                // the setter without rounding.
                LuaAPI.lua_pushint64(L, Framework.ServerTime.TestSvrTime);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TimeZone(RealStatePtr L)
        {
		    try {
                // For a static setter the new value sits at stack index 1. It is narrowed to int,
                // and nothing is returned to Lua.
                Framework.ServerTime.TimeZone = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TestSvrTime(RealStatePtr L)
        {
		    try {
                // Read as a 64-bit integer to match the int64 that the getter pushes.
                Framework.ServerTime.TestSvrTime = LuaAPI.lua_toint64(L, 1);
            } catch(System.Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
		
		
    }
}
