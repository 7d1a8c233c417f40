/*
 * Exposes the static members of Proto.Protocol to Lua through xLua, so Lua scripts can send
 * packets and manage listeners. __Register gives instances no members and fills the class table
 * with eight static bridge functions. It also installs a constructor that always raises a Lua
 * error. Each bridge function reads its arguments from the Lua stack by position, calls the
 * matching Proto.Protocol method, pushes any result through the translator and returns the number
 * of values pushed. Any C# exception becomes a Lua error carrying the exception's full text, which
 * Lua code can catch with pcall.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class ProtoProtocolWrap 
    {
		
        public static void __Register(System.IntPtr L)
        {
            // The translator belongs to this Lua state and converts values between Lua and C#, so
            // it must be found for the same L that is being registered.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
		    // The zero counts leave Proto.Protocol instances with no metamethods, methods, getters
		    // or setters; this Begin call must be paired with the EndObjectRegister below.
		    Utils.BeginObjectRegister(typeof(Proto.Protocol), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(Proto.Protocol), L, translator, null, null, null, null, null);
			
			// __CreateInstance becomes the handler for calling the class table itself, so Lua code
			// that tries to construct Proto.Protocol reaches that error.
			Utils.BeginClassRegister(typeof(Proto.Protocol), L, __CreateInstance, 9, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TakeBuilder", _m_TakeBuilder_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GrowByteBuffer", _m_GrowByteBuffer_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Debug", _m_Debug_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetCurrentSendBuilder", _m_GetCurrentSendBuilder_xlua_st_);
			//OverLoadMethod
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Send", _m_Send_xlua_st_);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "AddListener", _m_AddListener_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "RemoveListener", _m_RemoveListener_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InvokeListener", _m_InvokeListener_xlua_st_);
			
			// Closes class registration, so every RegisterFunc call has to come before it.
			Utils.EndClassRegister(typeof(Proto.Protocol), L, translator);
        }
		
		
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // Raising an error here is the only way to block construction from Lua.
            return LuaAPI.luaL_error(L, "Proto.Protocol does not have a constructor!");
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TakeBuilder_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                var gen_ret = Proto.Protocol.TakeBuilder(  );
                // The builder returned by TakeBuilder is pushed as the single Lua return value,
                // which is why the method returns 1.
                translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                // Concatenating the exception calls its ToString, so the Lua error message carries
                // the exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GrowByteBuffer_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    // The first Lua argument is read as an unsigned integer and passed on as the
                    // offset.
                    uint off = LuaAPI.xlua_touint(L, 1);
                    
                    Proto.Protocol.GrowByteBuffer( off );
                    
                    
                    
                    // Returning 0 tells Lua that no values were pushed.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Debug_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                
                {
                    // The first Lua argument is read as an int flag.
                    int flag = LuaAPI.xlua_tointeger(L, 1);
                    
                    Proto.Protocol.Debug( flag );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetCurrentSendBuilder_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                var gen_ret = Proto.Protocol.GetCurrentSendBuilder(  );
                // The current send builder is pushed as the single Lua return value.
                translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Send_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // lua_gettop gives the number of arguments the Lua caller passed, and the overload
                // checks below depend on it.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The overloads are tried in order of argument count. For example, Send(5, 2)
                // fails this check because it has two arguments, then matches the next branch and
                // calls Send(5u, 2).
                if(gen_param_count == 1&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER))
                {
                    uint packCode = LuaAPI.xlua_touint(L, 1);
                    
                    Proto.Protocol.Send( packCode );
                    
                    
                    
                    return 0;
                }
                
                if(gen_param_count == 2&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    uint packCode = LuaAPI.xlua_touint(L, 1);
                    int serverCmd = LuaAPI.xlua_tointeger(L, 2);
                    
                    Proto.Protocol.Send( packCode, serverCmd );
                    
                    
                    
                    return 0;
                }
                
                // The third argument only has to be assignable to object, and GetObject hands it
                // over as a plain object. This lets a Lua value such as a table reach the
                // three-argument Send.
                if(gen_param_count == 3&& (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && translator.Assignable<object>(L, 3))
                {
                    uint packCode = LuaAPI.xlua_touint(L, 1);
                    int serverCmd = LuaAPI.xlua_tointeger(L, 2);
                    object tab = translator.GetObject(L, 3, typeof(System.Object));
                    
                    Proto.Protocol.Send( packCode, serverCmd, tab );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when no branch matched the argument count and types, so Lua receives a
            // clear error instead of a silent no-op.
            return LuaAPI.luaL_error(L, "invalid arguments to Proto.Protocol.Send!");
            
        }
        
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddListener_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                uint packCode = LuaAPI.xlua_touint(L, 1);
                // The Lua function in argument 2 is converted into an FListener1 delegate before
                // it is registered under packCode.
                Proto.Protocol.FListener1 listener = translator.GetDelegate<Proto.Protocol.FListener1>(L, 2);
                
                Proto.Protocol.AddListener( packCode, listener );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveListener_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                uint packCode = LuaAPI.xlua_touint(L, 1);
                // Argument 2 goes through the same delegate conversion as in AddListener before it
                // is removed for packCode.
                Proto.Protocol.FListener1 listener = translator.GetDelegate<Proto.Protocol.FListener1>(L, 2);
                
                Proto.Protocol.RemoveListener( packCode, listener );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InvokeListener_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                uint packCode = LuaAPI.xlua_touint(L, 1);
                // The second argument is passed as a plain object, with no conversion to a more
                // specific type.
                object intBuffer = translator.GetObject(L, 2, typeof(System.Object));
                
                Proto.Protocol.InvokeListener( packCode, intBuffer );
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
		
		
    }
}
