/*
 * Exposes Framework.ServerListData to xLua scripts through static callbacks, each of which reads
 * its arguments from the Lua stack, calls the matching C# member, pushes any results and returns
 * how many values it pushed. __Register installs these callbacks for a Lua state. Instance methods
 * and the Current_Select_ID property go into the per-object method, getter and setter tables,
 * while the static methods, the MyServerUrl property and the Instance object go into the class
 * table. Instance callbacks take their target object from stack slot 1, and static callbacks read
 * their first argument from slot 1. An exception thrown inside a callback's try block is turned
 * into a Lua error carrying the exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds no state of its own, only callbacks and their registration. The _xlua_st_ suffix marks
    /// callbacks for static members, which __Register binds in the class table rather than the
    /// object tables.
    /// </summary>
    public class FrameworkServerListDataWrap
    {
        
        /// <summary>
        /// Installed by __Register as the class's constructor callback, so calling the class from
        /// Lua always raises this error instead of building an object.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // The value luaL_error returns is passed straight back as the callback's result.
            return LuaAPI.luaL_error(L, "Framework.ServerListData does not have a constructor!");
        }
        
        /// <summary>
        /// Static and takes no arguments, so nothing is read from the stack. It pushes exactly one
        /// string.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetServerPath_xlua_st_(RealStatePtr L)
        {
            
            try {
                
                {
                    
                    string __cl_gen_ret = Framework.ServerListData.GetServerPath(  );
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                    
                    
                    
                    // Returning 1 tells Lua that one value, the string just pushed, is the call's
                    // result.
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                // Concatenating the exception uses its ToString output, so the Lua error text
                // includes the exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsVersionMaster_xlua_st_(RealStatePtr L)
        {
            
            try {
                
                {
                    
                    bool __cl_gen_ret = Framework.ServerListData.IsVersionMaster(  );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Instance method with stack layout self, domain, port (slots 1 to 3). There are no type
        /// checks on slots 2 and 3, so the method receives whatever the two conversions produce.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetOverrideDomainPort(RealStatePtr L)
        {
            
            try {
                    // Looks up the translator tied to this Lua state. FastGetCSObj and the typed
                    // Get and Push calls below depend on it.
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // Slot 1 holds the receiver of a colon call such as
                    // obj:SetOverrideDomainPort(d, p). If that object is not a ServerListData, the
                    // cast throws and the catch block reports it as a Lua error.
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    string domain = LuaAPI.lua_tostring(L, 2);
                    int port = LuaAPI.xlua_tointeger(L, 3);
                    
                    __cl_gen_to_be_invoked.SetOverrideDomainPort( domain, port );
                    
                    
                    
                    // No return value, so the callback pushes nothing and reports zero results.
                    return 0;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same receiver lookup as SetOverrideDomainPort, then pushes the returned domain string as
        /// the single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetDomain(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    
                    string __cl_gen_ret = __cl_gen_to_be_invoked.GetDomain(  );
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the port through xlua_pushinteger, so Lua receives an integer rather than a
        /// wrapped C# object.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetPort(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.GetPort(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Returns one string taken from the receiver's GetSelfServerName.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSelfServerName(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    
                    string __cl_gen_ret = __cl_gen_to_be_invoked.GetSelfServerName(  );
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Slot 2 is converted to Framework.ServerData by the translator's typed Get, so the value
        /// passed on is whatever that conversion yields for the Lua value given.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddServerData(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    Framework.ServerData value;translator.Get(L, 2, out value);
                    
                    __cl_gen_to_be_invoked.AddServerData( value );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The result is declared with var, and translator.Push chooses how to represent it in Lua
        /// from its type.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetServerInfos(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    
                    var __cl_gen_ret = __cl_gen_to_be_invoked.GetServerInfos(  );
                    translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The id comes from slot 2 and is converted to an int with no type check before the
        /// lookup.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetServerInfoByID(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    int id = LuaAPI.xlua_tointeger(L, 2);
                    
                    var __cl_gen_ret = __cl_gen_to_be_invoked.GetServerInfoByID( id );
                    translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The int[] goes through translator.Push instead of a primitive push, because arrays have
        /// no direct Lua counterpart.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetRecommondServers(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    
                    int[] __cl_gen_ret = __cl_gen_to_be_invoked.GetRecommondServers(  );
                    translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as GetRecommondServers, pushing the MyServerData[] result through the
        /// translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMyServers(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    
                    Framework.MyServerData[] __cl_gen_ret = __cl_gen_to_be_invoked.GetMyServers(  );
                    translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Static, with two results. The C# out parameter color becomes a second return value, so
        /// Lua sees name, color. The translator is fetched before the try block here, so an
        /// exception from Find would not go through the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetStateName_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                {
                    // Static call, so the ServerState argument is in slot 1, not slot 2.
                    Framework.ServerState state;translator.Get(L, 1, out state);
                    UnityEngine.Color color;
                    
                    string __cl_gen_ret = Framework.ServerListData.GetStateName( state, out color );
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                    // The colour is pushed after the string, so it is the second value the Lua
                    // caller receives.
                    translator.PushUnityEngineColor(L, color);
                    
                    
                    
                    // Two values were pushed: the state name and its colour.
                    return 2;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Returns an IEnumerator without stepping it, so none of the method body runs beyond
        /// creating the enumerator. PushAny passes the enumerator to Lua so the caller can drive it
        /// or hand it on.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadServerInfos_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                {
                    
                    System.Collections.IEnumerator __cl_gen_ret = Framework.ServerListData.ReadServerInfos(  );
                    translator.PushAny(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same pattern as ReadServerInfos: the IEnumerator from ReadXml is only created and
        /// pushed, not run.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadXml_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                {
                    
                    System.Collections.IEnumerator __cl_gen_ret = Framework.ServerListData.ReadXml(  );
                    translator.PushAny(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Arguments: server name in slot 1 and a completion callback in slot 2. GetDelegate turns
        /// the Lua value in slot 2 into a System.Action that the C# side can invoke later.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReadMyServerXml_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                
                {
                    string serverName = LuaAPI.lua_tostring(L, 1);
                    System.Action onComplete = translator.GetDelegate<System.Action>(L, 2);
                    
                    System.Collections.IEnumerator __cl_gen_ret = Framework.ServerListData.ReadMyServerXml( serverName, onComplete );
                    // Like the other Read callbacks, this returns the unstarted enumerator, so
                    // onComplete can only fire once something steps it.
                    translator.PushAny(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Chooses between two SetStringArray overloads from the argument count and Lua types. It
        /// tries the string-only form first, then the form with a numeric separator.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetStringArray_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int __gen_arg_count = LuaAPI.lua_gettop(L);
            
                // First form: key is nil or a string, and slot 2 is absent, nil or a string. For
                // example, SetStringArray("k", "a", "b") matches, and GetParams collects slots 2
                // onward into {"a", "b"}. Only slot 2's type is checked here, and later slots are
                // left to GetParams to convert.
                if(__gen_arg_count >= 1&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaTypes.LUA_TNONE == LuaAPI.lua_type(L, 2) || LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    string key = LuaAPI.lua_tostring(L, 1);
                    string[] strs = translator.GetParams<string>(L, 2);
                    
                    bool __cl_gen_ret = Framework.ServerListData.SetStringArray( key, strs );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                // Second form: a number in slot 2 makes the first test fail (its type is not
                // string) and lands here. For SetStringArray("k", 59, "x"), split is the character
                // with code 59 and strs is {"x"}.
                if(__gen_arg_count >= 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& (LuaTypes.LUA_TNONE == LuaAPI.lua_type(L, 3) || LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)) 
                {
                    string key = LuaAPI.lua_tostring(L, 1);
                    // The Lua number is read as an integer and cast to char, so the separator is
                    // passed as a character code, not as a one-character string.
                    char split = (char)LuaAPI.xlua_tointeger(L, 2);
                    string[] strs = translator.GetParams<string>(L, 3);
                    
                    bool __cl_gen_ret = Framework.ServerListData.SetStringArray( key, split, strs );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when neither form matches, for example when there are no arguments or the
            // key is a number or table.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.ServerListData.SetStringArray!");
        }
        
        /// <summary>
        /// Static with fixed arguments: key in slot 1 and value in slot 2. There is no overload
        /// check, and the boolean result is pushed as the only value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddStringArray_xlua_st_(RealStatePtr L)
        {
            
            try {
                
                {
                    string key = LuaAPI.lua_tostring(L, 1);
                    string value = LuaAPI.lua_tostring(L, 2);
                    
                    bool __cl_gen_ret = Framework.ServerListData.AddStringArray( key, value );
                    LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Picks one of four GetStringArray overloads by exact argument count, then checks the Lua
        /// types of the arguments. Because the counts must be equal, an extra trailing argument
        /// makes every branch fail.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetStringArray_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                int __gen_arg_count = LuaAPI.lua_gettop(L);
            
                // One argument: the key alone, nil or a string.
                if(__gen_arg_count == 1&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)) 
                {
                    string key = LuaAPI.lua_tostring(L, 1);
                    
                    string[] __cl_gen_ret = Framework.ServerListData.GetStringArray( key );
                    translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                // Two arguments: key and a numeric separator. For GetStringArray("k", 124), split
                // becomes the character with code 124.
                if(__gen_arg_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    string key = LuaAPI.lua_tostring(L, 1);
                    char split = (char)LuaAPI.xlua_tointeger(L, 2);
                    
                    string[] __cl_gen_ret = Framework.ServerListData.GetStringArray( key, split );
                    translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                // Three arguments: here the separator is a string, not a number, followed by a
                // numeric index. For example, ("k", "|", 0) matches this branch, but ("k", 124, 0)
                // does not.
                if(__gen_arg_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
                {
                    string key = LuaAPI.lua_tostring(L, 1);
                    string split = LuaAPI.lua_tostring(L, 2);
                    int index = LuaAPI.xlua_tointeger(L, 3);
                    
                    string[] __cl_gen_ret = Framework.ServerListData.GetStringArray( key, split, index );
                    translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                // Four arguments: numeric separator character, string sub-separator, then numeric
                // index. The separator arrives as a character code and the sub-separator as a
                // string.
                if(__gen_arg_count == 4&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)) 
                {
                    string key = LuaAPI.lua_tostring(L, 1);
                    char split = (char)LuaAPI.xlua_tointeger(L, 2);
                    string subsplit = LuaAPI.lua_tostring(L, 3);
                    int index = LuaAPI.xlua_tointeger(L, 4);
                    
                    string[] __cl_gen_ret = Framework.ServerListData.GetStringArray( key, split, subsplit, index );
                    translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when the count is outside 1 to 4 or the types do not fit the branch for that
            // count.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.ServerListData.GetStringArray!");
        }
        
        
        /// <summary>
        /// Property getter called by the object's getter table with the object in slot 1. It pushes
        /// Current_Select_ID as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Current_Select_ID(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                
                LuaAPI.xlua_pushinteger(L, __cl_gen_to_be_invoked.Current_Select_ID);
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Static property getter, so no receiver is read. It pushes MyServerUrl as a string.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MyServerUrl(RealStatePtr L)
        {
            
            try {
                
                    LuaAPI.lua_pushstring(L, Framework.ServerListData.MyServerUrl);
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Instance setter: object in slot 1 and the new value in slot 2. The value is converted to
        /// an int with no type check.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Current_Select_ID(RealStatePtr L)
        {
            
            try {
                    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    Framework.ServerListData __cl_gen_to_be_invoked = (Framework.ServerListData)translator.FastGetCSObj(L, 1);
                __cl_gen_to_be_invoked.Current_Select_ID = LuaAPI.xlua_tointeger(L, 2);
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static setter: the new value is read from slot 1 and converted with lua_tostring before
        /// assignment.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MyServerUrl(RealStatePtr L)
        {
            
            try {
                
                    Framework.ServerListData.MyServerUrl = LuaAPI.lua_tostring(L, 1);
            } catch(Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
		
		
        /// <summary>
        /// Must run for a Lua state before scripts can use ServerListData members there, because
        /// all the callbacks above are reached only through the tables filled here.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Framework.ServerListData);
			// The counts here are zero metamethods, nine methods, one getter and one setter,
			// matching the registrations that follow up to EndObjectRegister.
			Utils.BeginObjectRegister(type, L, translator, 0, 9, 1, 1);
			
			
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetOverrideDomainPort", _m_SetOverrideDomainPort);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetDomain", _m_GetDomain);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPort", _m_GetPort);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSelfServerName", _m_GetSelfServerName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddServerData", _m_AddServerData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetServerInfos", _m_GetServerInfos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetServerInfoByID", _m_GetServerInfoByID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRecommondServers", _m_GetRecommondServers);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMyServers", _m_GetMyServers);
			
			// The getter and setter are registered under the same name, so reading and assigning
			// obj.Current_Select_ID both resolve to it.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Current_Select_ID", _g_get_Current_Select_ID);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Current_Select_ID", _s_set_Current_Select_ID);
            
			
			// Closes the object tables and passes null for all remaining hooks.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// __CreateInstance is supplied as the constructor, so calling the class table from Lua
			// reaches its error.
			Utils.BeginClassRegister(type, L, __CreateInstance, 11, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetServerPath", _m_GetServerPath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsVersionMaster", _m_IsVersionMaster_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStateName", _m_GetStateName_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadServerInfos", _m_ReadServerInfos_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadXml", _m_ReadXml_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadMyServerXml", _m_ReadMyServerXml_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetStringArray", _m_SetStringArray_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddStringArray", _m_AddStringArray_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStringArray", _m_GetStringArray_xlua_st_);
			
            
			// The getter and setter pair for the static MyServerUrl property sits in the
			// class-level getter and setter tables.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "MyServerUrl", _g_get_MyServerUrl);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "MyServerUrl", _s_set_MyServerUrl);
            
			// Framework.ServerListData.Instance is evaluated once, when __Register runs, and that
			// object is stored under the name Instance in the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Instance", Framework.ServerListData.Instance);
			
			// Finishes the class table, after which the static members above can be called from
			// Lua.
			Utils.EndClassRegister(type, L, translator);
        }
    }
}
