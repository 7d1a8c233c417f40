/*
 * Exposes the C# type MoveClipPointInfoList to Lua, registering one instance method, one readable
 * and writable property, and a constructor. __Register builds the instance metatable entries and
 * the class table, wiring each name to a static callback. Every callback finds the translator for
 * the calling Lua state, reads its arguments from fixed stack slots with slot 1 as the object
 * itself, and converts any C# exception into a Lua error carrying the exception text. Each
 * callback returns the number of values it left on the Lua stack.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class FrameworkTakeMoveClipPointInfoListWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Framework.Take.MoveClipPointInfoList);
			// The trailing counts size the metatable sections being filled: no extra metamethods,
			// and one each of methods, getters and setters, matching the three RegisterFunc calls
			// that follow.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 1, 1);
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Add", _m_Add);
			
			
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LstMovePoint", _g_get_LstMovePoint);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LstMovePoint", _s_set_LstMovePoint);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Sets up the class table with __CreateInstance as its constructor; no static members
		    // are registered between begin and end.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Only the exactly-one-stack-value case constructs an object; any other argument
				// count skips the block and ends in the invalid-arguments error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					Framework.Take.MoveClipPointInfoList __cl_gen_ret = new Framework.Take.MoveClipPointInfoList();
					translator.Push(L, __cl_gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.Take.MoveClipPointInfoList constructor!");
            
        }
        
		
        
		
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Add(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Slot 1 is the receiver object and slot 2 is the item to append; the method
			    // pushes nothing, so it reports zero results.
			    Framework.Take.MoveClipPointInfoList gen_to_be_invoked = (Framework.Take.MoveClipPointInfoList)translator.FastGetCSObj(L, 1);
            
                
                    Framework.Take.MoveClipPointInfo _item;translator.Get(L, 2, out _item);
                    
                    gen_to_be_invoked.Add( _item );
                    
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
        
		
        
			
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_LstMovePoint(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Framework.Take.MoveClipPointInfoList gen_to_be_invoked = (Framework.Take.MoveClipPointInfoList)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.LstMovePoint);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_LstMovePoint(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Framework.Take.MoveClipPointInfoList gen_to_be_invoked = (Framework.Take.MoveClipPointInfoList)translator.FastGetCSObj(L, 1);
                // The converted value is cast to the concrete list type; a value converted to some
                // other type makes the cast throw, which the catch turns into a Lua error.
                gen_to_be_invoked.LstMovePoint = (System.Collections.Generic.List<Framework.Take.MoveClipPointInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Framework.Take.MoveClipPointInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
