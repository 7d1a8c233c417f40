#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;
using XLua;


namespace XLua.CSObjectWrap
{
    public class NorribexSystemPathWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Norribex.SystemPath);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);

			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 2, 0);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "StreamingAssetPath", _g_get_StreamingAssetPath);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "PersistentDataPath", _g_get_PersistentDataPath);
			
			Utils.EndClassRegister(type, L, translator);
        }
        
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaAPI.luaL_error(L, "Norribex.SystemPath does not have a constructor!");
        }
        
		
		
		
		
		
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_StreamingAssetPath(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushstring(L, Norribex.SystemPath.StreamingAssetPath);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_PersistentDataPath(RealStatePtr L)
        {
		    
		    try {
			
                LuaAPI.lua_pushstring(L, Norribex.SystemPath.PersistentDataPath);
			
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
		
		
		
		
    }
}
