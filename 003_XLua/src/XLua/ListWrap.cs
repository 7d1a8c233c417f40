/*
 * Lets Lua scripts use a .NET List<T> as if it were a native object. Each static callback reads
 * the target list from Lua stack slot 1 through the state's ObjectTranslator, converts the
 * remaining slots to .NET arguments, calls the list method and pushes any result. It returns how
 * many values it left on the Lua stack. Register and __Register attach the same set of method,
 * getter, setter and indexer callbacks: the first to a fresh registry-referenced table tied to
 * ArrayList, the second to List<T> itself. Overloaded methods choose a .NET overload from the
 * argument count and slot types, and any .NET exception is turned into a Lua error.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using XLua;

namespace XLua
{
    /// <summary>
    /// Static bridge whose type argument T fixes the element type that every conversion targets, so
    /// ListWrap&lt;int&gt; and ListWrap&lt;string&gt; register different callbacks. No instance
    /// state is kept; the list always comes from the Lua stack.
    /// </summary>
    public class ListWrap<T>
    {
        public ListWrap()
        {
        }
        
        /// <summary>
        /// Builds a new metatable for list objects, fills it with every callback below and returns
        /// the registry reference to that table. The caller must keep this integer to find the
        /// table again, since the table itself is left only in the registry.
        /// </summary>
        public static int Register(System.IntPtr l)
        {
            // Each Lua state has its own translator, so it is looked up from the state pointer
            // rather than cached in a field.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(l);
            // ArrayList, not List<T>, is the type handed to EndObjectRegister in this path, unlike
            // __Register below.
            System.Type type = typeof(ArrayList);
            
            // Creates an empty Lua table with room set aside for 1 array slot and 4 hash slots,
            // leaving it on top of the stack.
            LuaDLL.Lua.lua_createtable(l, 1, 4);
            // luaL_ref pops the new table and stores it in the registry, returning an integer
            // handle that stays valid until the reference is released.
            int meta = LuaDLL.Lua.luaL_ref(l, LuaIndexes.LUA_REGISTRYINDEX);
            // These are Lua relative stack indexes counted down from the top, where -1 is the
            // topmost slot; each RegisterFunc call below names one of the three slots as its
            // target.
            int method = -3;
            int getter = -2;
            int setter = -1;
            // The 29, 2 and 1 equal the number of RegisterFunc calls made below for methods,
            // getters and setters respectively, and meta ties this registration to the table just
            // referenced.
            Utils.BeginObjectRegister(null, l, translator, 0, 29, 2, 1, meta);
            Utils.RegisterFunc(l, method, "Add", ListWrap<T>._m_Add);
            Utils.RegisterFunc(l, method, "AddRange", ListWrap<T>._m_AddRange);
            Utils.RegisterFunc(l, method, "AsReadOnly", ListWrap<T>._m_AsReadOnly);
            Utils.RegisterFunc(l, method, "BinarySearch", ListWrap<T>._m_BinarySearch);
            Utils.RegisterFunc(l, method, "Clear", ListWrap<T>._m_Clear);
            Utils.RegisterFunc(l, method, "Contains", ListWrap<T>._m_Contains);
            Utils.RegisterFunc(l, method, "CopyTo", ListWrap<T>._m_CopyTo);
            Utils.RegisterFunc(l, method, "Exists", ListWrap<T>._m_Exists);
            Utils.RegisterFunc(l, method, "Find", ListWrap<T>._m_Find);
            Utils.RegisterFunc(l, method, "FindAll", ListWrap<T>._m_FindAll);
            Utils.RegisterFunc(l, method, "FindIndex", ListWrap<T>._m_FindIndex);
            Utils.RegisterFunc(l, method, "FindLast", ListWrap<T>._m_FindLast);
            Utils.RegisterFunc(l, method, "FindLastIndex", ListWrap<T>._m_FindLastIndex);
            Utils.RegisterFunc(l, method, "ForEach", ListWrap<T>._m_ForEach);
            Utils.RegisterFunc(l, method, "GetEnumerator", ListWrap<T>._m_GetEnumerator);
            Utils.RegisterFunc(l, method, "GetRange", ListWrap<T>._m_GetRange);
            Utils.RegisterFunc(l, method, "IndexOf", ListWrap<T>._m_IndexOf);
            Utils.RegisterFunc(l, method, "Insert", ListWrap<T>._m_Insert);
            Utils.RegisterFunc(l, method, "InsertRange", ListWrap<T>._m_InsertRange);
            Utils.RegisterFunc(l, method, "LastIndexOf", ListWrap<T>._m_LastIndexOf);
            Utils.RegisterFunc(l, method, "Remove", ListWrap<T>._m_Remove);
            Utils.RegisterFunc(l, method, "RemoveAll", ListWrap<T>._m_RemoveAll);
            Utils.RegisterFunc(l, method, "RemoveAt", ListWrap<T>._m_RemoveAt);
            Utils.RegisterFunc(l, method, "RemoveRange", ListWrap<T>._m_RemoveRange);
            Utils.RegisterFunc(l, method, "Reverse", ListWrap<T>._m_Reverse);
            Utils.RegisterFunc(l, method, "Sort", ListWrap<T>._m_Sort);
            Utils.RegisterFunc(l, method, "ToArray", ListWrap<T>._m_ToArray);
            Utils.RegisterFunc(l, method, "TrimExcess", ListWrap<T>._m_TrimExcess);
            Utils.RegisterFunc(l, method, "TrueForAll", ListWrap<T>._m_TrueForAll);

            // "Capacity" appears twice because it is readable and writable: one entry goes to the
            // getter slot and one to the setter slot, while "Count" is read-only.
            Utils.RegisterFunc(l, getter, "Capacity", ListWrap<T>._g_get_Capacity);
            Utils.RegisterFunc(l, getter, "Count", ListWrap<T>._g_get_Count);
            Utils.RegisterFunc(l, setter, "Capacity", ListWrap<T>._s_set_Capacity);
            
            // Passing __CSIndexer and __NewIndexer is what makes Lua expressions like list[1] and
            // list[1] = v reach the element accessors below.
            Utils.EndObjectRegister(null, l, translator, null, null, type, ListWrap<T>.__CSIndexer, ListWrap<T>.__NewIndexer);
			// Only the registry reference is returned; registration itself has already happened as
			// a side effect on the Lua state.
			return meta;
        }
        
        /// <summary>
        /// Registers the same callbacks against the concrete List&lt;T&gt; type instead of a fresh
        /// registry table, so objects of that type pick them up directly.
        /// </summary>
        public static void __Register(System.IntPtr l)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(l);
            System.Type type = typeof(List<T>);
            int method = -3;
            int getter = -2;
            int setter = -1;
            // -1 is passed where Register passes its registry reference, since no separate table
            // was created in this path.
            Utils.BeginObjectRegister(type, l, translator, 0, 29, 2, 1, -1);
            Utils.RegisterFunc(l, method, "Add", ListWrap<T>._m_Add);
            Utils.RegisterFunc(l, method, "AddRange", ListWrap<T>._m_AddRange);
            Utils.RegisterFunc(l, method, "AsReadOnly", ListWrap<T>._m_AsReadOnly);
            Utils.RegisterFunc(l, method, "BinarySearch", ListWrap<T>._m_BinarySearch);
            Utils.RegisterFunc(l, method, "Clear", ListWrap<T>._m_Clear);
            Utils.RegisterFunc(l, method, "Contains", ListWrap<T>._m_Contains);
            Utils.RegisterFunc(l, method, "CopyTo", ListWrap<T>._m_CopyTo);
            Utils.RegisterFunc(l, method, "Exists", ListWrap<T>._m_Exists);
            Utils.RegisterFunc(l, method, "Find", ListWrap<T>._m_Find);
            Utils.RegisterFunc(l, method, "FindAll", ListWrap<T>._m_FindAll);
            Utils.RegisterFunc(l, method, "FindIndex", ListWrap<T>._m_FindIndex);
            Utils.RegisterFunc(l, method, "FindLast", ListWrap<T>._m_FindLast);
            Utils.RegisterFunc(l, method, "FindLastIndex", ListWrap<T>._m_FindLastIndex);
            Utils.RegisterFunc(l, method, "ForEach", ListWrap<T>._m_ForEach);
            Utils.RegisterFunc(l, method, "GetEnumerator", ListWrap<T>._m_GetEnumerator);
            Utils.RegisterFunc(l, method, "GetRange", ListWrap<T>._m_GetRange);
            Utils.RegisterFunc(l, method, "IndexOf", ListWrap<T>._m_IndexOf);
            Utils.RegisterFunc(l, method, "Insert", ListWrap<T>._m_Insert);
            Utils.RegisterFunc(l, method, "InsertRange", ListWrap<T>._m_InsertRange);
            Utils.RegisterFunc(l, method, "LastIndexOf", ListWrap<T>._m_LastIndexOf);
            Utils.RegisterFunc(l, method, "Remove", ListWrap<T>._m_Remove);
            Utils.RegisterFunc(l, method, "RemoveAll", ListWrap<T>._m_RemoveAll);
            Utils.RegisterFunc(l, method, "RemoveAt", ListWrap<T>._m_RemoveAt);
            Utils.RegisterFunc(l, method, "RemoveRange", ListWrap<T>._m_RemoveRange);
            Utils.RegisterFunc(l, method, "Reverse", ListWrap<T>._m_Reverse);
            Utils.RegisterFunc(l, method, "Sort", ListWrap<T>._m_Sort);
            Utils.RegisterFunc(l, method, "ToArray", ListWrap<T>._m_ToArray);
            Utils.RegisterFunc(l, method, "TrimExcess", ListWrap<T>._m_TrimExcess);
            Utils.RegisterFunc(l, method, "TrueForAll", ListWrap<T>._m_TrueForAll);

            Utils.RegisterFunc(l, getter, "Capacity", ListWrap<T>._g_get_Capacity);
            Utils.RegisterFunc(l, getter, "Count", ListWrap<T>._g_get_Count);
            Utils.RegisterFunc(l, setter, "Capacity", ListWrap<T>._s_set_Capacity);
            
            // Here the type travels in the first argument and the later type argument is null, the
            // reverse of Register's call.
            Utils.EndObjectRegister(type, l, translator, null, null, null, ListWrap<T>.__CSIndexer, ListWrap<T>.__NewIndexer);
        }
        
        /// <summary>
        /// Handles reads like list[i] from Lua; the MonoPInvokeCallback attribute lets the method
        /// be called back from native Lua code under ahead-of-time compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        public static int __CSIndexer(System.IntPtr L)
		{
            try 
			{
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Cast to the non-generic IList so the read works for any IList in slot 1, not
                // only List<T>.
                IList obj = (IList)translator.FastGetCSObj(L, 1);
                // Lua indexes start at 1 and .NET at 0, so list[1] in Lua reads element 0; for a
                // 3-element list, list[3] reads index 2.
                int index = LuaDLL.Lua.xlua_tointeger(L, 2) - 1;
                // PushAny is used because the IList indexer yields object, so the Lua
                // representation must be picked from the runtime value.
                translator.PushAny(L, obj[index]);
                return 1;
            }
            catch (System.Exception e) 
			{
                // An index outside 1..Count, such as list[4] on 3 elements (index 3), throws in
                // the indexer and ends up here; luaL_error raises a Lua error, so the return only
                // satisfies the C# signature.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Handles writes like list[i] = v from Lua, supporting both overwrite and append-at-end.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        public static int __NewIndexer(System.IntPtr L)
		{
            // The translator is fetched before the try, so only the work below it is turned into a
            // Lua error on failure.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try 
			{
                // Writes happen only when the key is a number and the value can convert to T; any
                // other key or value falls through to the final return 0 without changing the list
                // or raising an error.
                if (LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<T>(L, 3))
                {
                    IList obj = (IList)translator.FastGetCSObj(L, 1);
                    int index = LuaDLL.Lua.xlua_tointeger(L, 2) - 1;
                    // A key one past the last element appends: with 3 elements, list[4] = v gives
                    // index 3, which equals Count, so Add is used; list[5] = v gives index 4 and
                    // goes to the indexer, which throws.
                    if (obj.Count == index)
                    {
                        obj.Add((T)translator.GetObject(L, 3, typeof(T)));
                    }
                    else
                    {
                        // Any index from 0 to Count-1 overwrites in place; negative indexes, such
                        // as from list[0] = v, throw and become a Lua error.
                        obj[index] = (T)translator.GetObject(L, 3, typeof(T));
                    }
                    
                    return 0;
                }
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            // Reached only when the type check above fails, so assignment of an unsuitable value
            // is silently ignored.
            return 0;
        }
        
        /// <summary>
        /// Appends one element converted from slot 2 to T and returns no values to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Add(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Uses IList rather than List<T>, so Add also works when slot 1 holds another
                // IList implementation whose element type accepts T.
                System.Collections.IList _this = (System.Collections.IList)translator.FastGetCSObj(L, 1);
                    
                T _item = (T)translator.GetObject(L, 2, typeof(T));
                _this.Add(_item);
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Appends every element of the collection in slot 2, in its enumeration order.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddRange(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                // Slot 2 must be something the translator can convert to IEnumerable<T>; a failed
                // cast throws and becomes a Lua error.
                System.Collections.Generic.IEnumerable<T> _collection = (System.Collections.Generic.IEnumerable<T>)translator.GetObject(L, 2, typeof(System.Collections.Generic.IEnumerable<T>));
                _this.AddRange(_collection);
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Returns a read-only wrapper over the same list, so later changes to the list are visible
        /// through it but it cannot be modified itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AsReadOnly(System.IntPtr l)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(l);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(l, 1);
                    
                
                var __cl_gen_ret = _this.AsReadOnly();
                translator.Push(l, __cl_gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(l, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Binary search that requires the list to be sorted by the same ordering; it returns the
        /// 0-based index of a match or a negative number when absent, and Lua receives the raw .NET
        /// result without 1-based adjustment.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BinarySearch(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                
                // The stack count includes the list itself in slot 1, so 2 means one real
                // argument; supported counts are 2, 3 and 5, and 4 falls to the invalid-arguments
                // error.
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
                
                // Uses the default comparer of T. For [10, 20, 30], searching 20 gives 1;
                // searching 25 gives ~2, which is -3, whose complement is the insertion point 2.
                if(gen_param_count == 2&& translator.Assignable<T>(L, 2)) 
                {
                    T _item = (T)translator.GetObject(L, 2, typeof(T));
                    
                    int gen_ret = _this.BinarySearch( _item );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // A comparer in slot 3 replaces the default ordering, and the list must be sorted
                // by that comparer for the result to be meaningful.
                if(gen_param_count == 3&& translator.Assignable<T>(L, 2) && translator.Assignable<System.Collections.Generic.IComparer<T>>(L, 3)) 
                {
                    T _item = (T)translator.GetObject(L, 2, typeof(T));
                    System.Collections.Generic.IComparer<T> _comparer = (System.Collections.Generic.IComparer<T>)translator.GetObject(L, 3, typeof(System.Collections.Generic.IComparer<T>));
                    
                    int gen_ret = _this.BinarySearch( _item, _comparer );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Searches only count elements starting at 0-based index: index 1, count 2 on [10,
                // 20, 30, 40] looks at 20 and 30 only, and a missing value's complement still
                // gives an insertion point relative to the whole list.
                if(gen_param_count == 5&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<T>(L, 4) && translator.Assignable<System.Collections.Generic.IComparer<T>>(L, 5)) 
                {
                    int _index = LuaDLL.Lua.xlua_tointeger(L, 2);
                    int _count = LuaDLL.Lua.xlua_tointeger(L, 3);
                    T _item = (T)translator.GetObject(L, 4, typeof(T));
                    System.Collections.Generic.IComparer<T> _comparer = (System.Collections.Generic.IComparer<T>)translator.GetObject(L, 5, typeof(System.Collections.Generic.IComparer<T>));
                    
                    int gen_ret = _this.BinarySearch( _index, _count, _item, _comparer );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no argument shape matched; the message names the method so a Lua caller
            // can tell which call had wrong arguments.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to System.Collections.Generic.List<T>.BinarySearch!");
            
        }
        
        /// <summary>
        /// Removes every element; Capacity is left as it was, so memory is not released until
        /// TrimExcess or a Capacity change.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Clear(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.IList _this = (System.Collections.IList)translator.FastGetCSObj(L, 1);
                    
                _this.Clear();
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Tests membership with the element type's equality and pushes a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Contains(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.IList _this = (System.Collections.IList)translator.FastGetCSObj(L, 1);
                    
                T _item = (T)translator.GetObject(L, 2, typeof(T));
                // Goes through IList.Contains, so the T value is passed as object; for value types
                // it is boxed before comparison.
                bool gen_ret = _this.Contains( _item );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Copies list elements into a .NET T[] supplied from Lua, choosing among three .NET
        /// overloads by argument count; all indexes are 0-based and returned nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CopyTo(System.IntPtr l)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(l);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(l, 1);
                int gen_param_count = LuaDLL.Lua.lua_gettop(l);
                
                // Whole-list copy starting at array position 0; the array must be at least Count
                // long or .NET throws.
                if(gen_param_count == 2&& translator.Assignable<T[]>(l, 2)) 
                {
                    T[] _array = (T[])translator.GetObject(l, 2, typeof(T[]));
                    _this.CopyTo( _array);
                    
                    return 0;
                }
                // Whole-list copy starting at the given 0-based position in the array: a 3-element
                // list with arrayIndex 2 needs an array of length at least 5.
                if(gen_param_count == 3&& translator.Assignable<T[]>(l, 2) && LuaDLL.Lua.lua_type(l, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    T[] _array = (T[])translator.GetObject(l, 2, typeof(T[]));
                    int _arrayIndex = LuaDLL.Lua.xlua_tointeger(l, 3);
                    _this.CopyTo( _array, _arrayIndex);
                    
                    return 0;
                }
                // Copies count elements from list position index to array position arrayIndex;
                // index 1, arrayIndex 0, count 2 on [a, b, c] writes b and c into the first two
                // array slots.
                if(gen_param_count == 5&& LuaDLL.Lua.lua_type(l, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<T[]>(l, 3) && LuaDLL.Lua.lua_type(l, 4) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(l, 5) == LuaTypes.LUA_TNUMBER) 
                {
                    int _index = LuaDLL.Lua.xlua_tointeger(l, 2);
                    T[] _array = (T[])translator.GetObject(l, 3, typeof(T[]));
                    int _arrayIndex = LuaDLL.Lua.xlua_tointeger(l, 4);
                    int _count = LuaDLL.Lua.xlua_tointeger(l, 5);
                    _this.CopyTo( _index, _array, _arrayIndex, _count);
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(l, "c# exception:" + gen_e);
            }
            // Shapes with 4 or more than 5 slots, or with wrong slot types, end here.
            return LuaDLL.Lua.luaL_error(l, "invalid arguments to System.Collections.Generic.List<T>.CopyTo!");
            
        }
        
        /// <summary>
        /// Converts the Lua value in slot 2 to a Predicate&lt;T&gt; and reports whether any element
        /// satisfies it; .NET stops calling the predicate at the first true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Exists(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 2);
                bool gen_ret = _this.Exists( _match );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Returns the first element the predicate accepts, or default(T) when none does, so for
        /// value types a zero result cannot be told apart from a matched zero.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Find(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 2);
                // PushAny picks the Lua form from the runtime value, which also covers a default
                // null for reference types.
                T gen_ret = _this.Find( _match );
                translator.PushAny(L, gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Pushes a new List&lt;T&gt; holding the matching elements in list order; the original
        /// list is unchanged and later edits to either list do not affect the other.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FindAll(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 2);
                var __cl_gen_ret = _this.FindAll(_match);
                translator.Push(L, __cl_gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Returns the 0-based index of the first element matching the predicate, or -1 if none,
        /// choosing among three overloads by argument count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FindIndex(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
                
                // Searches the whole list from index 0.
                if(gen_param_count == 2&& translator.Assignable<System.Predicate<T>>(L, 2)) 
                {
                    System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 2);
                    
                    int gen_ret = _this.FindIndex( _match );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Searches from the 0-based startIndex to the end; startIndex may equal Count,
                // which simply finds nothing.
                if(gen_param_count == 3&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Predicate<T>>(L, 3)) 
                {
                    int _startIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
                    System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 3);
                    
                    int gen_ret = _this.FindIndex( _startIndex, _match );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Searches count elements beginning at startIndex: startIndex 2, count 3 checks
                // indexes 2, 3 and 4, and the range must lie inside the list or .NET throws.
                if(gen_param_count == 4&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Predicate<T>>(L, 4)) 
                {
                    int _startIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
                    int _count = LuaDLL.Lua.xlua_tointeger(L, 3);
                    System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 4);
                    
                    int gen_ret = _this.FindIndex( _startIndex, _count, _match );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to System.Collections.Generic.List<T>.FindIndex!");
            
        }
        
        /// <summary>
        /// Returns the last element the predicate accepts, scanning from the end, or default(T)
        /// when none matches.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FindLast(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 2);
                T gen_ret = _this.FindLast( _match );
                translator.PushAny(L, gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Returns the 0-based index of the last matching element or -1, searching backward;
        /// overloads are picked by argument count as in FindIndex.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FindLastIndex(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
                
                if(gen_param_count == 2&& translator.Assignable<System.Predicate<T>>(L, 2)) 
                {
                    System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 2);
                    
                    int gen_ret = _this.FindLastIndex( _match );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 3&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Predicate<T>>(L, 3)) 
                {
                    int _startIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
                    System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 3);
                    
                    int gen_ret = _this.FindLastIndex( _startIndex, _match );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Backward search over count elements ending at startIndex: on 5 elements,
                // startIndex 4 with count 2 checks indexes 4 and 3 only.
                if(gen_param_count == 4&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Predicate<T>>(L, 4)) 
                {
                    int _startIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
                    int _count = LuaDLL.Lua.xlua_tointeger(L, 3);
                    System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 4);
                    
                    int gen_ret = _this.FindLastIndex( _startIndex, _count, _match );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to System.Collections.Generic.List<T>.FindLastIndex!");
            
        }
        
        /// <summary>
        /// Calls the Lua-supplied action once for each element in order and returns nothing; an
        /// exception thrown inside the action aborts the loop and becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ForEach(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                System.Action<T> _action = translator.GetDelegate<System.Action<T>>(L, 2);
                _this.ForEach( _action );
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Pushes the list's enumerator; it is tied to the list's current state, so changing the
        /// list before iteration finishes makes a later step throw.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEnumerator(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                
                var __cl_gen_ret = _this.GetEnumerator();
                translator.Push(L, __cl_gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Pushes a new list holding a shallow copy of count elements starting at the 0-based
        /// index.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRange(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                // No type checks are made on these slots, unlike the overloaded methods;
                // GetRange(1, 2) on [a, b, c, d] yields [b, c], and a range past the end throws.
                int _index = LuaDLL.Lua.xlua_tointeger(L, 2);
                int _count = LuaDLL.Lua.xlua_tointeger(L, 3);
                var __cl_gen_ret = _this.GetRange(_index, _count);
                translator.Push(L, __cl_gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Returns the 0-based index of the first element equal to the item, or -1, choosing among
        /// three overloads by argument count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IndexOf(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
                
                if(gen_param_count == 2&& translator.Assignable<T>(L, 2)) 
                {
                    T _item = (T)translator.GetObject(L, 2, typeof(T));
                    
                    int gen_ret = _this.IndexOf( _item );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Starts the forward search at the 0-based index in slot 3: on [x, y, x],
                // IndexOf(x, 1) returns 2.
                if(gen_param_count == 3&& translator.Assignable<T>(L, 2) && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    T _item = (T)translator.GetObject(L, 2, typeof(T));
                    int _index = LuaDLL.Lua.xlua_tointeger(L, 3);
                    
                    int gen_ret = _this.IndexOf( _item, _index );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 4&& translator.Assignable<T>(L, 2) && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TNUMBER) 
                {
                    T _item = (T)translator.GetObject(L, 2, typeof(T));
                    int _index = LuaDLL.Lua.xlua_tointeger(L, 3);
                    int _count = LuaDLL.Lua.xlua_tointeger(L, 4);
                    
                    int gen_ret = _this.IndexOf( _item, _index, _count );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to System.Collections.Generic.List<T>.IndexOf!");
            
        }
        
        /// <summary>
        /// Inserts an element at a 0-based position, shifting later elements up; it returns no
        /// values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Insert(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.IList _this = (System.Collections.IList)translator.FastGetCSObj(L, 1);
                    
                // Unlike the indexers, this position is not shifted by 1: Insert(1, v) on [a, b]
                // gives [a, v, b], while Insert(2, v) appends since 2 equals Count.
                int _index = LuaDLL.Lua.xlua_tointeger(L, 2);
                T _item = (T)translator.GetObject(L, 3, typeof(T));
                _this.Insert(_index, _item);
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Inserts all elements of the collection in slot 3 starting at the 0-based index,
        /// preserving their order; an index equal to Count appends.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InsertRange(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                int _index = LuaDLL.Lua.xlua_tointeger(L, 2);
                System.Collections.Generic.IEnumerable<T> _collection = (System.Collections.Generic.IEnumerable<T>)translator.GetObject(L, 3, typeof(System.Collections.Generic.IEnumerable<T>));
                _this.InsertRange( _index, _collection);
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Returns the 0-based index of the last element equal to the item, or -1, searching
        /// backward; overloads are picked by argument count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LastIndexOf(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
                
                if(gen_param_count == 2&& translator.Assignable<T>(L, 2)) 
                {
                    T _item = (T)translator.GetObject(L, 2, typeof(T));
                    
                    int gen_ret = _this.LastIndexOf( _item );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<T>(L, 2) && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    T _item = (T)translator.GetObject(L, 2, typeof(T));
                    int _index = LuaDLL.Lua.xlua_tointeger(L, 3);
                    
                    int gen_ret = _this.LastIndexOf( _item, _index );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Backward search over count elements ending at index: on [x, y, x, y],
                // LastIndexOf(x, 3, 2) checks indexes 3 and 2 and returns 2.
                if(gen_param_count == 4&& translator.Assignable<T>(L, 2) && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TNUMBER) 
                {
                    T _item = (T)translator.GetObject(L, 2, typeof(T));
                    int _index = LuaDLL.Lua.xlua_tointeger(L, 3);
                    int _count = LuaDLL.Lua.xlua_tointeger(L, 4);
                    
                    int gen_ret = _this.LastIndexOf( _item, _index, _count );
                    LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to System.Collections.Generic.List<T>.LastIndexOf!");
            
        }
        
        /// <summary>
        /// Removes only the first element equal to the item and pushes whether anything was
        /// removed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Remove(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                T _item = (T)translator.GetObject(L, 2, typeof(T));
                bool gen_ret = _this.Remove( _item );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Removes every element the predicate accepts and pushes how many were removed, so 0 means
        /// the list is unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveAll(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 2);
                int gen_ret = _this.RemoveAll( _match );
                LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Removes the element at the 0-based index; as with Insert, Lua's 1-based convention is
        /// not applied, so RemoveAt(0) removes the first element.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveAt(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                int _index = LuaDLL.Lua.xlua_tointeger(L, 2);
                _this.RemoveAt( _index );
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Removes count elements from the 0-based index: RemoveRange(1, 2) on [a, b, c, d] leaves
        /// [a, d].
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveRange(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                int _index = LuaDLL.Lua.xlua_tointeger(L, 2);
                int _count = LuaDLL.Lua.xlua_tointeger(L, 3);
                _this.RemoveRange( _index, _count );
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Reverses element order in place, either the whole list or a sub-range.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reverse(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
                
                // Only the list itself is on the stack, so the whole list is reversed.
                if(gen_param_count == 1) 
                {
                    _this.Reverse(  );
                    
                    return 0;
                }
                // Reverses count elements starting at the 0-based index: Reverse(1, 3) on [a, b,
                // c, d, e] gives [a, d, c, b, e].
                if(gen_param_count == 3&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) 
                {
                    int _index = LuaDLL.Lua.xlua_tointeger(L, 2);
                    int _count = LuaDLL.Lua.xlua_tointeger(L, 3);
                    _this.Reverse( _index, _count );
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to System.Collections.Generic.List<T>.Reverse!");
            
        }
        
        /// <summary>
        /// Sorts in place, choosing among four .NET overloads; an argument count of 3 matches none
        /// and gives the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Sort(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
                
                // Uses the default comparer of T, which throws when T has no ordering; that
                // exception becomes a Lua error.
                if(gen_param_count == 1) 
                {
                    _this.Sort(  );
                    
                    return 0;
                }
                // The comparer check runs before the Comparison<T> check, so a slot-2 value the
                // translator can treat as both is used as an IComparer<T>.
                if(gen_param_count == 2&& translator.Assignable<System.Collections.Generic.IComparer<T>>(L, 2)) 
                {
                    System.Collections.Generic.IComparer<T> _comparer = (System.Collections.Generic.IComparer<T>)translator.GetObject(L, 2, typeof(System.Collections.Generic.IComparer<T>));
                    _this.Sort( _comparer );
                    
                    return 0;
                }
                // Converts slot 2 to a Comparison<T> delegate, which is how a plain comparison
                // function supplied from Lua reaches the sort.
                if(gen_param_count == 2&& translator.Assignable<System.Comparison<T>>(L, 2)) 
                {
                    System.Comparison<T> _comparison = translator.GetDelegate<System.Comparison<T>>(L, 2);
                    _this.Sort( _comparison );
                    
                    return 0;
                }
                // Sorts only count elements starting at the 0-based index, using the comparer in
                // slot 4.
                if(gen_param_count == 4&& LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<System.Collections.Generic.IComparer<T>>(L, 4)) 
                {
                    int _index = LuaDLL.Lua.xlua_tointeger(L, 2);
                    int _count = LuaDLL.Lua.xlua_tointeger(L, 3);
                    System.Collections.Generic.IComparer<T> _comparer = (System.Collections.Generic.IComparer<T>)translator.GetObject(L, 4, typeof(System.Collections.Generic.IComparer<T>));
                    _this.Sort( _index, _count, _comparer );
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to System.Collections.Generic.List<T>.Sort!");
            
        }
        
        /// <summary>
        /// Pushes a new T[] copy of the elements; changes to the array do not affect the list.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ToArray(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                
                var __cl_gen_ret = _this.ToArray();
                translator.Push(L, __cl_gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Lowers Capacity toward Count to release unused storage; .NET skips the shrink when the
        /// list is already nearly full.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrimExcess(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                _this.TrimExcess();
                
                return 0;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Pushes true when the predicate accepts every element, and true also for an empty list
        /// since no element fails.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrueForAll(System.IntPtr L)
        {
            try
            {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                    
                System.Predicate<T> _match = translator.GetDelegate<System.Predicate<T>>(L, 2);
                bool gen_ret = _this.TrueForAll( _match );
                LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            }
            catch(System.Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
        /// <summary>
        /// Property getter: pushes the number of slots the list has allocated, which is at least
        /// Count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Capacity(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, _this.Capacity);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // The value was pushed inside the try, so one result is reported only on success.
            return 1;
        }
        
        /// <summary>
        /// Property getter for the current element count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Count(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Cast to ICollection rather than List<T>, so Count works for any collection in
                // slot 1.
                System.Collections.ICollection _this = (System.Collections.ICollection)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, _this.Count);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Property setter that reserves or releases storage; it returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Capacity(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                System.Collections.Generic.List<T> _this = (System.Collections.Generic.List<T>)translator.FastGetCSObj(L, 1);
                // Setting Capacity below Count makes .NET throw, which is turned into a Lua error;
                // setting it to Count trims storage to an exact fit.
                _this.Capacity = LuaDLL.Lua.xlua_tointeger(L, 2);
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
