/*
 * Exposes the static members of System.Math to Lua scripts through xLua. __Register takes a Lua
 * state, finds that state's ObjectTranslator, registers nothing on the instance side, and then
 * fills the class table with one C# callback per method name plus the values E and PI. Each
 * callback reads its arguments from the Lua stack and picks a .NET overload by argument count and
 * Lua type, testing the branches in a fixed order. It then calls System.Math, pushes the result
 * and returns the number of values it pushed. Callbacks with several overloads raise an "invalid
 * arguments" Lua error when no branch matches, and each callback turns any managed exception into
 * a Lua error.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua
{
    public class SystemMathWrap
    {
        /// <summary>
        /// Builds the Lua-side view of System.Math for the state L. The object half is opened and
        /// closed empty, because System.Math is static and has no instance members; the class half
        /// then binds each name a script can see to its callback. All the RegisterFunc and
        /// RegisterObject calls sit between BeginClassRegister and EndClassRegister and refer to
        /// the class table through Utils.CLS_IDX, so any new member belongs inside that bracket.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up by state, so the E and PI registrations below, which go
			// through it, use the converter tied to this same Lua state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Type type = typeof(System.Math);
			// Opened here and closed on the next statement with zero counts and null handlers, so
			// nothing is added for instances; every member lives in the class table registered
			// below.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);

			Utils.EndObjectRegister(type, L, translator, null, null, null,
				 null, null);
            
			// The creator passed here is __CreateInstance, which only raises an error, so a script
			// can read and call members but cannot build a System.Math value.
			Utils.BeginClassRegister(type, L, __CreateInstance, 29, 0, 0);
			// Each name maps to a single callback that resolves all of that name's .NET overloads
			// itself, so a script calls Abs the same way whatever numeric type it passes.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Abs", _m_Abs_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Ceiling", _m_Ceiling_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "BigMul", _m_BigMul_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DivRem", _m_DivRem_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Floor", _m_Floor_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IEEERemainder", _m_IEEERemainder_xlua_st_);
            // One name covers both Log forms; the callback tells them apart by whether one or two
            // arguments were passed.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Log", _m_Log_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Max", _m_Max_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Min", _m_Min_xlua_st_);
            // Round is registered under one name even though its callback chooses among eight
            // overloads, including those that take a MidpointRounding mode.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Round", _m_Round_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Truncate", _m_Truncate_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Sign", _m_Sign_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Sin", _m_Sin_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Cos", _m_Cos_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Tan", _m_Tan_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Sinh", _m_Sinh_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Cosh", _m_Cosh_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Tanh", _m_Tanh_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Acos", _m_Acos_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Asin", _m_Asin_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Atan", _m_Atan_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Atan2", _m_Atan2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Exp", _m_Exp_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Log10", _m_Log10_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Pow", _m_Pow_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Sqrt", _m_Sqrt_xlua_st_);
            // E and PI are stored as values rather than functions, so a script reads them as
            // fields, for example System.Math.PI, without calling them. Each is pushed through the
            // translator at this point of registration.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E", System.Math.E);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PI", System.Math.PI);
            Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Registered as the class creator; System.Math is static, so any attempt to construct it
        /// from Lua raises a Lua error with this message. The attribute lets the method be handed
        /// to native Lua code as a callback under ahead-of-time compilation, and every callback in
        /// this class carries it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "System.Math does not have a constructor!");
        }
        
        /// <summary>
        /// Returns the absolute value of one argument. A plain Lua number always takes the double
        /// branch, so Abs(-3) pushes the number 3 through lua_pushnumber. A 64-bit integer value
        /// that is not a plain number reaches the long branch, and a decimal value reaches the
        /// decimal branch. Anything else, or a count other than one, falls through to the
        /// invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Abs_xlua_st_(RealStatePtr L)
        {
            // The body runs inside try/catch because this method is called from native Lua. An
            // exception thrown while converting an argument or inside System.Math is caught and
            // reported to the script as a Lua error rather than escaping the callback.
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                // When Lua calls a C function, the stack holds only that call's arguments, so
                // lua_gettop gives the number the script passed; each branch below tests this
                // count first.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    double _value = (double)LuaAPI.lua_tonumber(L, 1);
                    double gen_ret = System.Math.Abs( _value );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    float _value = (float)LuaAPI.lua_tonumber(L, 1);
                    float gen_ret = System.Math.Abs( _value );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    int _value = LuaAPI.xlua_tointeger(L, 1);
                    int gen_ret = System.Math.Abs( _value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // This test also accepts an int64 value, and lua_toint64 then reads its full 64
                // bits, so no precision is lost through a double. Math.Abs(long.MinValue) throws
                // OverflowException, which the catch below turns into a Lua error.
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 1)))
                {
                    long _value = LuaAPI.lua_toint64(L, 1);
                    long gen_ret = System.Math.Abs( _value );
                    LuaAPI.lua_pushint64(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    sbyte _value = (sbyte)LuaAPI.xlua_tointeger(L, 1);
                    sbyte gen_ret = System.Math.Abs( _value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    short _value = (short)LuaAPI.xlua_tointeger(L, 1);
                    short gen_ret = System.Math.Abs( _value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // IsDecimal admits a decimal value. Get unboxes it, and PushDecimal hands the
                // result back as a decimal rather than a double, keeping its exact digits.
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)))
                {
                    decimal _value;translator.Get(L, 1, out _value);
                    decimal gen_ret = System.Math.Abs( _value );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                // Reached only when no branch matched, for example with zero or two arguments; the
                // script receives this message as a Lua error.
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Abs!");
                
            }
            catch(System.Exception gen_e) {
                // The exception is concatenated through Exception.ToString, so the message carries
                // the exception type, its text and the stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Rounds one argument up to the nearest integer. A plain number goes to the double
        /// overload, so Ceiling(-1.5) gives -1 and Ceiling(1.2) gives 2, both pushed as numbers.
        /// Only a decimal value reaches the decimal branch, which keeps the result as a decimal.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Ceiling_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    double a = (double)LuaAPI.lua_tonumber(L, 1);
                    double gen_ret = System.Math.Ceiling( a );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A plain number never gets this far because the double branch above takes it;
                // this branch serves decimal values.
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)))
                {
                    decimal d;translator.Get(L, 1, out d);
                    decimal gen_ret = System.Math.Ceiling( d );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Ceiling!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Multiplies two 32-bit integers into a 64-bit product. Unlike the overloaded callbacks,
        /// it checks neither the argument count nor the types: it reads positions 1 and 2 directly
        /// and ignores any further arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_BigMul_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    // Both operands are read as int. The widening to 64 bits happens inside
                    // Math.BigMul, and the product of two ints always fits in a long, so it cannot
                    // overflow.
                    int _a = LuaAPI.xlua_tointeger(L, 1);
                    int _b = LuaAPI.xlua_tointeger(L, 2);
                    
                    long gen_ret = System.Math.BigMul( _a, _b );
                    // BigMul(100000, 100000) gives 10000000000, which is past the int range, so
                    // the result is pushed as an int64 rather than through xlua_pushinteger.
                    LuaAPI.lua_pushint64(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Divides and returns two values to Lua, the quotient first and the remainder second,
        /// which is why the matched branches return 2. Two plain numbers use the int overload:
        /// DivRem(7, 2) yields 3 and 1, and DivRem(-7, 2) yields -3 and -1, because .NET division
        /// truncates toward zero. A divisor of 0 throws DivideByZeroException, which the catch
        /// turns into a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DivRem_xlua_st_(RealStatePtr L)
        {
            try {
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    int _a = LuaAPI.xlua_tointeger(L, 1);
                    int _b = LuaAPI.xlua_tointeger(L, 2);
                    int _result;
                    
                    // The remainder comes back through the out parameter and is pushed after the
                    // quotient, so a script receives it as the second return value, as in local q,
                    // r = DivRem(a, b).
                    int gen_ret = System.Math.DivRem( _a, _b, out _result );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    LuaAPI.xlua_pushinteger(L, _result);
                    
                    
                    
                    return 2;
                }
                // Reached only when at least one argument is an int64 value that is not a plain
                // number. Both operands are then read as 64-bit integers, and a plain number on
                // the other side is converted by lua_toint64.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 2)))
                {
                    long _a = LuaAPI.lua_toint64(L, 1);
                    long _b = LuaAPI.lua_toint64(L, 2);
                    long _result;
                    
                    long gen_ret = System.Math.DivRem( _a, _b, out _result );
                    LuaAPI.lua_pushint64(L, gen_ret);
                    LuaAPI.lua_pushint64(L, _result);
                    
                    
                    
                    return 2;
                }
                
                
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.DivRem!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Rounds one argument down, so Floor(-1.5) gives -2 and Floor(1.9) gives 1. Plain numbers
        /// take the double overload, and decimal values take the decimal one.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Floor_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    double gen_ret = System.Math.Floor( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // For a decimal value, Floor of a decimal -1.5 gives a decimal -2, pushed back
                // through PushDecimal so the exact form is kept.
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)))
                {
                    decimal d;translator.Get(L, 1, out d);
                    decimal gen_ret = System.Math.Floor( d );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Floor!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Computes the IEEE 754 remainder x - y * n, where n is x / y rounded to the nearest
        /// integer with ties to even. That differs from Lua's % operator: for IEEERemainder(11, 3),
        /// 11 / 3 is about 3.67, so n = 4 and the result is -1, while 11 % 3 is 2. Like the other
        /// single-overload callbacks, it reads its two arguments without checking count or type. A
        /// y of 0 gives NaN rather than an exception.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IEEERemainder_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double _x = (double)LuaAPI.lua_tonumber(L, 1);
                    double _y = (double)LuaAPI.lua_tonumber(L, 2);
                    
                    double gen_ret = System.Math.IEEERemainder( _x, _y );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Chooses the overload by argument count. One number gives the natural logarithm; two give
        /// the logarithm of the first in the base of the second, so Log(8, 2) yields about 3.
        /// Log(0) returns negative infinity and a negative argument returns NaN; neither throws, so
        /// these values reach the script as numbers.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Log_xlua_st_(RealStatePtr L)
        {
            try {
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    double gen_ret = System.Math.Log( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    double a = (double)LuaAPI.lua_tonumber(L, 1);
                    double newBase = (double)LuaAPI.lua_tonumber(L, 2);
                    double gen_ret = System.Math.Log( a, newBase );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Log!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns the larger of two arguments from the first branch whose count and type tests
        /// pass. One argument or three match no branch and end in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Max_xlua_st_(RealStatePtr L)
        {
            try {
                // The translator is used only by the decimal branch, for IsDecimal, Get and
                // PushDecimal.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // With two plain numbers this branch always wins over every later branch. Both
                // values are compared as double, so Max(0.1, 0.2) returns the double 0.2.
                // Reordering the blocks would change the results scripts see.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    double val1 = (double)LuaAPI.lua_tonumber(L, 1);
                    double val2 = (double)LuaAPI.lua_tonumber(L, 2);
                    double gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // The byte, double, int, sbyte, short, uint and ushort branches repeat the first
                // branch's test, so with two plain numbers control never reaches them. Only the
                // int64, uint64 and decimal branches can still match, through their extra type
                // checks.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    byte val1 = (byte)LuaAPI.xlua_tointeger(L, 1);
                    byte val2 = (byte)LuaAPI.xlua_tointeger(L, 2);
                    byte gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    double val1 = (double)LuaAPI.lua_tonumber(L, 1);
                    double val2 = (double)LuaAPI.lua_tonumber(L, 2);
                    double gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    int val1 = LuaAPI.xlua_tointeger(L, 1);
                    int val2 = LuaAPI.xlua_tointeger(L, 2);
                    int gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Both operands are read with lua_toint64 and compared as 64-bit integers, so two
                // large int64 values that a double could not tell apart still compare exactly. The
                // result is pushed back as an int64.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 2)))
                {
                    long val1 = LuaAPI.lua_toint64(L, 1);
                    long val2 = LuaAPI.lua_toint64(L, 2);
                    long gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.lua_pushint64(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    sbyte val1 = (sbyte)LuaAPI.xlua_tointeger(L, 1);
                    sbyte val2 = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    sbyte gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    short val1 = (short)LuaAPI.xlua_tointeger(L, 1);
                    short val2 = (short)LuaAPI.xlua_tointeger(L, 2);
                    short gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    uint val1 = LuaAPI.xlua_touint(L, 1);
                    uint val2 = LuaAPI.xlua_touint(L, 2);
                    uint gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.xlua_pushuint(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // This is the unsigned 64-bit counterpart of the int64 branch. It comes after that
                // branch, so a pair that passes the int64 test is handled there first.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 2)))
                {
                    ulong val1 = LuaAPI.lua_touint64(L, 1);
                    ulong val2 = LuaAPI.lua_touint64(L, 2);
                    ulong gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.lua_pushuint64(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    ushort val1 = (ushort)LuaAPI.xlua_tointeger(L, 1);
                    ushort val2 = (ushort)LuaAPI.xlua_tointeger(L, 2);
                    ushort gen_ret = System.Math.Max( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // This is the last test before the error. A decimal value on either side, with a
                // plain number or another decimal on the other, is compared as decimal and pushed
                // back as decimal.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 2)))
                {
                    decimal val1;translator.Get(L, 1, out val1);
                    decimal val2;translator.Get(L, 2, out val2);
                    decimal gen_ret = System.Math.Max( val1, val2 );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                // Raised when the count is not two, or when the argument types pass none of the
                // tests above.
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Max!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns the smaller of two arguments. Its branches, tests and conversions match those of
        /// Max in the same order, with System.Math.Min in place of Max, so a script gets the same
        /// kind of result from both.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Min_xlua_st_(RealStatePtr L)
        {
            try {
                // As in Max, the translator serves only the decimal branch at the end.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // This mirrors Max. Two plain numbers always take this branch, so Min(0.1,
                // 0.3) returns the exact double 0.1. Reordering the blocks
                // changes the precision scripts get back.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    double val1 = (double)LuaAPI.lua_tonumber(L, 1);
                    double val2 = (double)LuaAPI.lua_tonumber(L, 2);
                    double gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // As in Max, these same-test branches follow the first branch and are not reached
                // for plain numbers. Only int64, uint64 and decimal values get past it through
                // their extra checks.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    byte val1 = (byte)LuaAPI.xlua_tointeger(L, 1);
                    byte val2 = (byte)LuaAPI.xlua_tointeger(L, 2);
                    byte gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    double val1 = (double)LuaAPI.lua_tonumber(L, 1);
                    double val2 = (double)LuaAPI.lua_tonumber(L, 2);
                    double gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    int val1 = LuaAPI.xlua_tointeger(L, 1);
                    int val2 = LuaAPI.xlua_tointeger(L, 2);
                    int gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With an int64 argument, both sides are compared as 64-bit integers. Min of an
                // int64 value and the plain number 5 converts 5 with lua_toint64 and returns
                // whichever is smaller as an int64.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 2)))
                {
                    long val1 = LuaAPI.lua_toint64(L, 1);
                    long val2 = LuaAPI.lua_toint64(L, 2);
                    long gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.lua_pushint64(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    sbyte val1 = (sbyte)LuaAPI.xlua_tointeger(L, 1);
                    sbyte val2 = (sbyte)LuaAPI.xlua_tointeger(L, 2);
                    sbyte gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    short val1 = (short)LuaAPI.xlua_tointeger(L, 1);
                    short val2 = (short)LuaAPI.xlua_tointeger(L, 2);
                    short gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    uint val1 = LuaAPI.xlua_touint(L, 1);
                    uint val2 = LuaAPI.xlua_touint(L, 2);
                    uint gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.xlua_pushuint(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Unsigned 64-bit values are read with lua_touint64 and the smaller one is pushed
                // back with lua_pushuint64, keeping the unsigned range.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isuint64(L, 2)))
                {
                    ulong val1 = LuaAPI.lua_touint64(L, 1);
                    ulong val2 = LuaAPI.lua_touint64(L, 2);
                    ulong gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.lua_pushuint64(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    ushort val1 = (ushort)LuaAPI.xlua_tointeger(L, 1);
                    ushort val2 = (ushort)LuaAPI.xlua_tointeger(L, 2);
                    ushort gen_ret = System.Math.Min( val1, val2 );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A decimal argument paired with a number or another decimal is compared exactly
                // as decimal, and the smaller one goes back through PushDecimal.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 2)))
                {
                    decimal val1;translator.Get(L, 1, out val1);
                    decimal val2;translator.Get(L, 2, out val2);
                    decimal gen_ret = System.Math.Min( val1, val2 );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Min!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Covers eight overloads, chosen by argument count and types in this order: double, double
        /// with digits, decimal, decimal with digits, then the same four forms with a
        /// MidpointRounding mode. Without a mode, .NET rounds halves to the nearest even value, so
        /// Round(2.5) gives 2 and Round(3.5) gives 4. Plain numbers always take a double branch;
        /// only a decimal value in the first position reaches a decimal one.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Round_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    double a = (double)LuaAPI.lua_tonumber(L, 1);
                    double gen_ret = System.Math.Round( a );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // The digit count is read as an int. For the double overload it must lie between 0
                // and 15, and a value outside that range throws ArgumentOutOfRangeException,
                // reported as a Lua error. Round(1.25, 1) gives 1.2, because the tie goes to the
                // even digit.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    int decimals = LuaAPI.xlua_tointeger(L, 2);
                    double gen_ret = System.Math.Round( d, decimals );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Reached for one decimal value; it rounds half to even on exact decimal digits
                // and returns a decimal.
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)))
                {
                    decimal d;translator.Get(L, 1, out d);
                    decimal gen_ret = System.Math.Round( d );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Decimal rounding accepts 0 to 28 digits and works on exact decimal digits, so a
                // decimal 2.345 rounded to 2 places gives 2.34 with no binary representation
                // error.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    decimal d;translator.Get(L, 1, out d);
                    int decimals = LuaAPI.xlua_tointeger(L, 2);
                    decimal gen_ret = System.Math.Round( d, decimals );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // The two-number branch above is tested first, so a mode passed as a plain Lua
                // number is taken there as a digit count. This branch is reached only when slot 2
                // is not a plain number and the translator reports it as assignable to
                // MidpointRounding. With MidpointRounding.AwayFromZero, Round(2.5, mode) gives 3.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && translator.Assignable<System.MidpointRounding>(L, 2))
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    System.MidpointRounding mode;translator.Get(L, 2, out mode);
                    double gen_ret = System.Math.Round( d, mode );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Three arguments: the value, the digit count, then the mode. The digit count has
                // the same 0 to 15 range as in the two-argument form.
                if(gen_param_count == 3&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && translator.Assignable<System.MidpointRounding>(L, 3))
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    int decimals = LuaAPI.xlua_tointeger(L, 2);
                    System.MidpointRounding mode;translator.Get(L, 3, out mode);
                    double gen_ret = System.Math.Round( d, decimals, mode );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // This is the decimal form with a mode; a decimal 2.5 with AwayFromZero gives a
                // decimal 3.
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)) && translator.Assignable<System.MidpointRounding>(L, 2))
                {
                    decimal d;translator.Get(L, 1, out d);
                    System.MidpointRounding mode;translator.Get(L, 2, out mode);
                    decimal gen_ret = System.Math.Round( d, mode );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // This is the decimal form with both digits and a mode; the digit count may run
                // from 0 to 28 here.
                if(gen_param_count == 3&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && translator.Assignable<System.MidpointRounding>(L, 3))
                {
                    decimal d;translator.Get(L, 1, out d);
                    int decimals = LuaAPI.xlua_tointeger(L, 2);
                    System.MidpointRounding mode;translator.Get(L, 3, out mode);
                    decimal gen_ret = System.Math.Round( d, decimals, mode );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                // Raised for zero or more than three arguments, or for a combination of types that
                // no branch accepts.
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Round!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Drops the fractional part toward zero, so Truncate(-1.7) gives -1 where Floor would give
        /// -2. Plain numbers take the double branch, and decimal values keep decimal precision.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Truncate_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    double gen_ret = System.Math.Truncate( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A decimal value reaches this branch, and its truncated result is pushed back as
                // a decimal.
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)))
                {
                    decimal d;translator.Get(L, 1, out d);
                    decimal gen_ret = System.Math.Truncate( d );
                    translator.PushDecimal(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Truncate!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Every branch pushes -1, 0 or 1 as a Lua integer, because each .NET overload returns int.
        /// A plain number takes the double branch, so Sign(-0.5) gives -1. Math.Sign throws
        /// ArithmeticException for NaN, so Sign(0/0) ends in a Lua error rather than a value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Sign_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    double value = (double)LuaAPI.lua_tonumber(L, 1);
                    int gen_ret = System.Math.Sign( value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    float value = (float)LuaAPI.lua_tonumber(L, 1);
                    int gen_ret = System.Math.Sign( value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    int value = LuaAPI.xlua_tointeger(L, 1);
                    int gen_ret = System.Math.Sign( value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // An int64 value reaches this branch and is read in its full 64 bits before its
                // sign is taken.
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || LuaAPI.lua_isint64(L, 1)))
                {
                    long value = LuaAPI.lua_toint64(L, 1);
                    int gen_ret = System.Math.Sign( value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    sbyte value = (sbyte)LuaAPI.xlua_tointeger(L, 1);
                    int gen_ret = System.Math.Sign( value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    short value = (short)LuaAPI.xlua_tointeger(L, 1);
                    int gen_ret = System.Math.Sign( value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A decimal value reaches this branch; only its sign comes back, as an integer, so
                // no decimal is pushed.
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER || translator.IsDecimal(L, 1)))
                {
                    decimal value;translator.Get(L, 1, out value);
                    int gen_ret = System.Math.Sign( value );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
                
                return LuaAPI.luaL_error(L, "invalid arguments to System.Math.Sign!");
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Sine of one angle in radians, so Sin(PI / 2) is 1. Like the other single-overload
        /// trigonometric and exponential callbacks, it reads position 1 directly, checks neither
        /// count nor type, and ignores extra arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Sin_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double a = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Sin( a );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Cosine of an angle in radians: Cos(0) is 1 and Cos(PI) is -1.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Cos_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Cos( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Tangent of an angle in radians; Tan(PI / 4) is close to 1. Near PI / 2 the result grows
        /// very large rather than failing, because PI / 2 is not exact in a double.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Tan_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double a = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Tan( a );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Hyperbolic sine: Sinh(0) is 0, and large inputs overflow to infinity instead of
        /// throwing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Sinh_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double value = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Sinh( value );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Hyperbolic cosine; Cosh(0) is 1, its smallest value for any real input.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Cosh_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double value = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Cosh( value );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Hyperbolic tangent, always between -1 and 1; Tanh(0) is 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Tanh_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double value = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Tanh( value );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Inverse cosine, giving radians from 0 to PI, so Acos(-1) is PI. An input outside -1 to 1
        /// gives NaN, which is pushed to the script as a number rather than raised as an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Acos_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Acos( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Inverse sine, giving radians from -PI / 2 to PI / 2, so Asin(1) is PI / 2. An input out
        /// of range gives NaN, as with Acos.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Asin_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Asin( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Inverse tangent of a single ratio, giving radians between -PI / 2 and PI / 2. It cannot
        /// tell opposite quadrants apart; Atan2 adds that.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Atan_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Atan( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Angle of the point (x, y) from the positive x axis, in radians from -PI to PI. The first
        /// argument is y and the second is x, matching System.Math, so Atan2(1, 1) gives PI / 4 and
        /// Atan2(1, -1) gives 3 * PI / 4.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Atan2_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double y = (double)LuaAPI.lua_tonumber(L, 1);
                    double x = (double)LuaAPI.lua_tonumber(L, 2);
                    
                    double gen_ret = System.Math.Atan2( y, x );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// e raised to the argument: Exp(0) is 1, and Exp(1) matches the E value registered above.
        /// Results beyond the double range become infinity.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Exp_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Exp( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Base-10 logarithm, so Log10(100) is 2. Zero gives negative infinity and negative inputs
        /// give NaN, as with Log.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Log10_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Log10( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Raises x to the power y, both read as doubles, so Pow(2, 10) gives 1024 as a number.
        /// Pow(-8, 1.0 / 3) gives NaN, because a negative base with a fractional exponent has no
        /// real result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Pow_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double x = (double)LuaAPI.lua_tonumber(L, 1);
                    double y = (double)LuaAPI.lua_tonumber(L, 2);
                    
                    double gen_ret = System.Math.Pow( x, y );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Square root: Sqrt(16) is 4, and Sqrt(-1) is NaN, which is returned to the script instead
        /// of raising an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Sqrt_xlua_st_(RealStatePtr L)
        {
            try {
                
                {
                    double d = (double)LuaAPI.lua_tonumber(L, 1);
                    
                    double gen_ret = System.Math.Sqrt( d );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
		
		
    }
}
