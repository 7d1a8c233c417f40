/*
 * Exposes the static members of the global XLuaExtensions class to Lua as a class table that has
 * no constructor and no instance members. __Register runs once per Lua state. It fetches that
 * state's ObjectTranslator, registers an empty instance side, binds every static method to a
 * Lua-callable function, and binds the path_corners field to a getter and a setter. Each bound
 * function reads its arguments from the Lua stack by position, converts them with the translator
 * or the raw Lua API, calls the matching XLuaExtensions method, pushes what it returns and reports
 * how many values it pushed. Any .NET exception thrown on the way is turned into a Lua error, so
 * it never unwinds into native code.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using XLua;
using System.Collections.Generic;

using System;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members: __Register and one private callback per exported XLuaExtensions
    /// method or field accessor. No instances are ever created.
    /// </summary>
    public class XLuaExtensionsWrap
    {
        /// <summary>
        /// Registration needs a fixed order: the object-side Begin/End pair first, then
        /// BeginClassRegister, then every RegisterFunc, then EndClassRegister. The RegisterFunc
        /// calls address tables that BeginClassRegister leaves on the Lua stack, using negative
        /// indices counted from the stack top.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // Looks up the translator bound to this particular Lua state, so the metatables built
            // here share that state's object cache with the callbacks that run later.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The type object is the key under which the object-side and class-side metatables are
            // registered for this state, and Begin and End must receive the same one.
            System.Type type = typeof(global::XLuaExtensions);
            // All instance-side counts are zero because XLuaExtensions exposes no instance
            // methods, getters or setters to Lua.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            
            
            
            // With no instance members, the method, getter, setter and extra tables are all passed
            // as null, and the instance side is closed straight after it is opened.
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);
            
            // Opens the class table with __CreateInstance as its constructor. The 78, 1 and 1 are
            // size hints for the class table and for the one-entry static getter and setter
            // tables. After this call the class table sits at -4, the static getters at -2 and the
            // static setters at -1 until EndClassRegister.
            Utils.BeginClassRegister(type, L, __CreateInstance, 78, 1, 1);
            // Index -4 names the class table that BeginClassRegister left on the stack. The string
            // is the name Lua code uses, so renaming it here breaks every script that calls it
            // even if the C# method keeps its name.
            Utils.RegisterFunc(L, -4, "CallLuaInstance", _m_CallLuaInstance_xlua_st_);
            Utils.RegisterFunc(L, -4, "CallLua", _m_CallLua_xlua_st_);
            Utils.RegisterFunc(L, -4, "CallLuaReturnObjects", _m_CallLuaReturnObjects_xlua_st_);
            Utils.RegisterFunc(L, -4, "QuaternionMultiVector3", _m_QuaternionMultiVector3_xlua_st_);
            Utils.RegisterFunc(L, -4, "CallStatic", _m_CallStatic_xlua_st_);
            Utils.RegisterFunc(L, -4, "CallGenericInClass", _m_CallGenericInClass_xlua_st_);
            Utils.RegisterFunc(L, -4, "CallGenricInInstance", _m_CallGenricInInstance_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetDefaultValue", _m_GetDefaultValue_xlua_st_);
            Utils.RegisterFunc(L, -4, "Op_Implicit", _m_Op_Implicit_xlua_st_);
            Utils.RegisterFunc(L, -4, "Op_Explicit", _m_Op_Explicit_xlua_st_);
            Utils.RegisterFunc(L, -4, "Get_Item", _m_Get_Item_xlua_st_);
            Utils.RegisterFunc(L, -4, "ForEach", _m_ForEach_xlua_st_);
            Utils.RegisterFunc(L, -4, "ToObject", _m_ToObject_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetBytes", _m_GetBytes_xlua_st_);
            Utils.RegisterFunc(L, -4, "InsertToString", _m_InsertToString_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetStringLength", _m_GetStringLength_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetSubString", _m_GetSubString_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetSubStringToIndex", _m_GetSubStringToIndex_xlua_st_);
            Utils.RegisterFunc(L, -4, "Download", _m_Download_xlua_st_);
            Utils.RegisterFunc(L, -4, "ResponseReady", _m_ResponseReady_xlua_st_);
            Utils.RegisterFunc(L, -4, "Web_Download", _m_Web_Download_xlua_st_);
            Utils.RegisterFunc(L, -4, "Get", _m_Get_xlua_st_);
            Utils.RegisterFunc(L, -4, "WebGet", _m_WebGet_xlua_st_);
            Utils.RegisterFunc(L, -4, "Post", _m_Post_xlua_st_);
            Utils.RegisterFunc(L, -4, "WebPost", _m_WebPost_xlua_st_);
            Utils.RegisterFunc(L, -4, "ReadHttp", _m_ReadHttp_xlua_st_);
            // Lua sees this exactly as written, leading underscore included. It is a separate
            // entry from ReadHttp above and is bound to the enumerator-returning wrapper.
            Utils.RegisterFunc(L, -4, "_ReadHttp", _m__ReadHttp_xlua_st_);
            Utils.RegisterFunc(L, -4, "IsFirstInGame", _m_IsFirstInGame_xlua_st_);
            Utils.RegisterFunc(L, -4, "IsFileExit", _m_IsFileExit_xlua_st_);
            Utils.RegisterFunc(L, -4, "LoadImage", _m_LoadImage_xlua_st_);
            Utils.RegisterFunc(L, -4, "LoadHotUpdateImage", _m_LoadHotUpdateImage_xlua_st_);
            Utils.RegisterFunc(L, -4, "ReadPicture", _m_ReadPicture_xlua_st_);
            Utils.RegisterFunc(L, -4, "LoadLocalImage", _m_LoadLocalImage_xlua_st_);
            Utils.RegisterFunc(L, -4, "IsDevelop", _m_IsDevelop_xlua_st_);
            Utils.RegisterFunc(L, -4, "IsDevelopBuild", _m_IsDevelopBuild_xlua_st_);
            Utils.RegisterFunc(L, -4, "DoTweenScale", _m_DoTweenScale_xlua_st_);
            Utils.RegisterFunc(L, -4, "DOLocalMove", _m_DOLocalMove_xlua_st_);
            Utils.RegisterFunc(L, -4, "DOPath", _m_DOPath_xlua_st_);
            Utils.RegisterFunc(L, -4, "DoMoveRectTransform", _m_DoMoveRectTransform_xlua_st_);
            Utils.RegisterFunc(L, -4, "DoCanvasGroupFade", _m_DoCanvasGroupFade_xlua_st_);
            Utils.RegisterFunc(L, -4, "FilterEmoji", _m_FilterEmoji_xlua_st_);
            Utils.RegisterFunc(L, -4, "ForceLuaTick", _m_ForceLuaTick_xlua_st_);
            Utils.RegisterFunc(L, -4, "LogObjectCount", _m_LogObjectCount_xlua_st_);
            Utils.RegisterFunc(L, -4, "RaycastNonAlloc", _m_RaycastNonAlloc_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetPathCorners", _m_GetPathCorners_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetWorldCorners", _m_GetWorldCorners_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetAnimationState", _m_GetAnimationState_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetAnimationClip", _m_GetAnimationClip_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetRectTransform", _m_GetRectTransform_xlua_st_);
            // The Lua name keeps the underscore-joined form of the C# method name. Scripts call
            // XLuaExtensions.NameBarBase_UpdatePosition with no dot or colon between the parts.
            Utils.RegisterFunc(L, -4, "NameBarBase_UpdatePosition", _m_NameBarBase_UpdatePosition_xlua_st_);
            Utils.RegisterFunc(L, -4, "RequestURL", _m_RequestURL_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetBattleCamera", _m_GetBattleCamera_xlua_st_);
            Utils.RegisterFunc(L, -4, "RectTransformToScreenSpace", _m_RectTransformToScreenSpace_xlua_st_);
            Utils.RegisterFunc(L, -4, "IsVersionMaster", _m_IsVersionMaster_xlua_st_);
            Utils.RegisterFunc(L, -4, "IsInUnity_Editor", _m_IsInUnity_Editor_xlua_st_);
            Utils.RegisterFunc(L, -4, "_CheckGuiRaycastObjects", _m__CheckGuiRaycastObjects_xlua_st_);
            Utils.RegisterFunc(L, -4, "SaveTextureToPNG", _m_SaveTextureToPNG_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetTextureByCameraRender", _m_GetTextureByCameraRender_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetTextureByPath", _m_GetTextureByPath_xlua_st_);
            Utils.RegisterFunc(L, -4, "PickMeshData", _m_PickMeshData_xlua_st_);
            Utils.RegisterFunc(L, -4, "Array_Index_Transform", _m_Array_Index_Transform_xlua_st_);
            Utils.RegisterFunc(L, -4, "CombineMeshs", _m_CombineMeshs_xlua_st_);
            Utils.RegisterFunc(L, -4, "CombineMeshsByMesh", _m_CombineMeshsByMesh_xlua_st_);
            Utils.RegisterFunc(L, -4, "Array_Concat_Material", _m_Array_Concat_Material_xlua_st_);
            Utils.RegisterFunc(L, -4, "Array_Concat_CombineInstance", _m_Array_Concat_CombineInstance_xlua_st_);
            Utils.RegisterFunc(L, -4, "Array_Concat_Transform", _m_Array_Concat_Transform_xlua_st_);
            Utils.RegisterFunc(L, -4, "UpdateAllLayer", _m_UpdateAllLayer_xlua_st_);
            Utils.RegisterFunc(L, -4, "GetAllTransform", _m_GetAllTransform_xlua_st_);
            Utils.RegisterFunc(L, -4, "TranslateMD5", _m_TranslateMD5_xlua_st_);
            Utils.RegisterFunc(L, -4, "ToUrlEncode", _m_ToUrlEncode_xlua_st_);
            Utils.RegisterFunc(L, -4, "DeleteFiles", _m_DeleteFiles_xlua_st_);
            Utils.RegisterFunc(L, -4, "BeginSample", _m_BeginSample_xlua_st_);
            Utils.RegisterFunc(L, -4, "EndSample", _m_EndSample_xlua_st_);
            Utils.RegisterFunc(L, -4, "AddProfilerName", _m_AddProfilerName_xlua_st_);
            Utils.RegisterFunc(L, -4, "SetText", _m_SetText_xlua_st_);
            // This entry is registered with a lowercase first letter, matching the C# method name,
            // so Lua must call isInSameWeek and not IsInSameWeek.
            Utils.RegisterFunc(L, -4, "isInSameWeek", _m_isInSameWeek_xlua_st_);
            Utils.RegisterFunc(L, -4, "CrashTest", _m_CrashTest_xlua_st_);
            
            
            // Index -2 is the static getter table. Reading XLuaExtensions.path_corners from Lua
            // routes through this function and not through the class table.
            Utils.RegisterFunc(L, -2, "path_corners", _g_get_path_corners);
            
            // Index -1 is the static setter table. It reuses the name path_corners, so assigning
            // to the field from Lua calls _s_set_path_corners.
            Utils.RegisterFunc(L, -1, "path_corners", _s_set_path_corners);
            
            
            // Seals and publishes the class table and pops the helper tables. Pushing anything
            // onto the stack between BeginClassRegister and this call would shift the -4, -2 and
            // -1 slots and send registrations into the wrong tables.
            Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Marks the method as a native-callable Lua C function. Ahead-of-time compiled Unity
        /// builds need this attribute before a managed static method can be handed to the Lua
        /// runtime as a callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            // Calling the class table like a constructor always ends in this Lua error, so
            // XLuaExtensions() in a script fails at once instead of returning an object.
            return LuaAPI.luaL_error(L, "XLuaExtensions does not have a constructor!");
        }
        
        /// <summary>
        /// Has two overloads that differ only in the type of the first argument: a table, or a Lua
        /// file name given as a string. Both take a function name and trailing variadic arguments
        /// and return nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CallLuaInstance_xlua_st_(RealStatePtr L)
        {
            // Everything that can throw sits inside this try, so a .NET exception from conversion
            // or from the called method becomes a Lua error carrying the exception text.
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
                // The stack top equals the number of arguments Lua passed. Both overload checks
                // need at least 2, so XLuaExtensions.CallLuaInstance(t) with a single argument
                // falls through to the invalid-arguments error.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Nil is accepted for position 1 here. Because the table branch is tested first,
                // CallLuaInstance(nil, "f") always binds to the table overload even though nil
                // would also satisfy the string test below. Position 3 is checked only for
                // existence or convertibility to object, and later varargs are not checked.
                if(__gen_param_count >= 2 
                    && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    && (LuaTypes.LUA_TNONE == LuaAPI.lua_type(L, 3) || translator.Assignable<object>(L, 3)))
                {
                    // GetObject with typeof(LuaTable) wraps the Lua table in a LuaTable reference.
                    // A nil at position 1 passed the check above and arrives here as a null
                    // reference.
                    LuaTable scriptEnv = (LuaTable)translator.GetObject(L, 1, typeof(LuaTable));
                    string functionName = LuaAPI.lua_tostring(L, 2);
                    // Collects every stack value from position 3 up to the top into an object
                    // array. A call with exactly two arguments yields an array with no elements,
                    // not null.
                    object[] objs = translator.GetParams<object>(L, 3);
                    
                    global::XLuaExtensions.CallLuaInstance(scriptEnv, functionName, objs);
                    
                    
                    
                    // Zero results are pushed because the C# method returns void. Lua sees the
                    // call return nothing.
                    return 0;
                }
                // Reached only when position 1 is a string, because a table or nil was already
                // taken by the branch above. A number at position 1 or 2 fails the LUA_TSTRING
                // test, so numeric names are rejected and not converted.
                if(__gen_param_count >= 2 
                    && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    && (LuaTypes.LUA_TNONE == LuaAPI.lua_type(L, 3) || translator.Assignable<object>(L, 3)))
                {
                    // The string is read straight off the Lua stack with no translator involved.
                    // It is passed as the first argument of the string overload.
                    string LuaFile = LuaAPI.lua_tostring(L, 1);
                    string functionName = LuaAPI.lua_tostring(L, 2);
                    object[] objs = translator.GetParams<object>(L, 3);
                    
                    // Same trailing arguments as the table branch. Only the first argument's C#
                    // type differs, and that type picks the overload at compile time.
                    global::XLuaExtensions.CallLuaInstance(LuaFile, functionName, objs);
                    
                    
                    
                    return 0;
                }
            }
            catch(System.Exception __gen_e) {
                // Concatenating the exception calls its ToString, so the Lua error message carries
                // the .NET type, message and stack trace after the "c# exception:" prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached when neither branch matched, for example fewer than two arguments, a boolean
            // first argument, or a non-string function name.
            return LuaAPI.luaL_error(L, "invalid arguments to XLuaExtensions.CallLuaInstance!");
        }
        
        /// <summary>
        /// Unlike CallLuaInstance, this wrapper checks neither argument count nor types. It reads
        /// positions 1 and 2 as strings and everything from 3 upward as variadic objects, then
        /// calls the void method.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CallLua_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    // With no type test, a non-string value here is converted or left empty by
                    // lua_tostring instead of triggering the invalid-arguments error that the
                    // overloaded wrappers raise.
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    // Varargs start at position 3. Inserting a new fixed parameter before them
                    // means shifting this index, or the first vararg would be swallowed as the new
                    // parameter.
                    object[] objs = translator.GetParams<object>(L, 3);
                    
                    global::XLuaExtensions.CallLua( paramString0, paramString1, objs );
                    
                    
                    
                    // The method is void, so the Lua caller receives no values.
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Calls the method with two strings, a Type array and trailing variadic objects, then
        /// returns the object array it produces as a single Lua value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CallLuaReturnObjects_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    // Position 3 must be something the translator can turn into a Type[]. Varargs
                    // for this call therefore start one slot later than in CallLua, at position 4.
                    System.Type[] paramType2 = (System.Type[])translator.GetObject(L, 3, typeof(System.Type[]));
                    object[] objs = translator.GetParams<object>(L, 4);
                    
                    object[] __gen_ret = global::XLuaExtensions.CallLuaReturnObjects( paramString0, paramString1, paramType2, objs );
                    // Push wraps the object array as one userdata reference and does not expand it
                    // into a Lua table. Lua indexes the result through the array's members.
                    translator.Push(L, __gen_ret);
                    
                    
                    // One result, the array, is pushed even when the method returns null.
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Rotates a vector by a quaternion on the C# side and returns the resulting Vector3 to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_QuaternionMultiVector3_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                
                
                    // Get with an out parameter fills the struct from whatever form the translator
                    // accepts at that position, such as a Quaternion userdata or a table.
                    UnityEngine.Quaternion q;translator.Get(L, 1, out q);
                    UnityEngine.Vector3 v;translator.Get(L, 2, out v);
                    
                    // Position 1 must hold the rotation and position 2 the vector. Swapping them
                    // in Lua is not detected before the call, because no type check precedes these
                    // reads.
                    UnityEngine.Vector3 __gen_ret = global::XLuaExtensions.QuaternionMultiVector3( q, v );
                    // The struct-specific push avoids boxing the Vector3 into a generic object
                    // before handing it to Lua.
                    translator.PushUnityEngineVector3(L, __gen_ret);
                    
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a pair of strings and trailing variadic objects to XLuaExtensions.CallStatic and
        /// returns its object result to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CallStatic_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    object[] objs = translator.GetParams<object>(L, 3);
                    
                    object __gen_ret = global::XLuaExtensions.CallStatic( paramString0, paramString1, objs );
                    // PushAny chooses how to push based on the runtime type of the result. A
                    // string comes back as a Lua string, a number as a Lua number and other
                    // objects as userdata.
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a string, a Type, a string array and trailing variadic objects to
        /// CallGenericInClass and returns whatever object it produces.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CallGenericInClass_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    // Position 2 must convert to System.Type. In Lua that is usually a type
                    // reference obtained through the xLua type system, not a name string.
                    System.Type paramType1 = (System.Type)translator.GetObject(L, 2, typeof(System.Type));
                    // Position 3 becomes a string array. A Lua table of strings is converted into
                    // a new array by the translator.
                    string[] paramStrings2 = (string[])translator.GetObject(L, 3, typeof(string[]));
                    // Variadic arguments begin after the three fixed parameters, at position 4.
                    object[] objs = translator.GetParams<object>(L, 4);
                    
                    object __gen_ret = global::XLuaExtensions.CallGenericInClass( paramString0, paramType1, paramStrings2, objs );
                    // The result may be any runtime type, so PushAny decides its Lua
                    // representation.
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Like CallGenericInClass, except that position 2 is any object instead of a Type. It is
        /// read with typeof(object) and passed on as it is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CallGenricInInstance_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    // With typeof(object) as the target, the translator returns the underlying C#
                    // object for userdata and a boxed primitive or string for plain Lua values.
                    object ownerObj = translator.GetObject(L, 2, typeof(object));
                    string[] paramStrings1 = (string[])translator.GetObject(L, 3, typeof(string[]));
                    object[] objs = translator.GetParams<object>(L, 4);
                    
                    object __gen_ret = global::XLuaExtensions.CallGenricInInstance( paramString0, ownerObj, paramStrings1, objs );
                    // The return value is pushed by its runtime type, as with the other reflective
                    // call helpers.
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a Type from position 1 and returns XLuaExtensions.GetDefaultValue for it as a
        /// single Lua value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetDefaultValue_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    System.Type paramType0 = (System.Type)translator.GetObject(L, 1, typeof(System.Type));
                    
                    object __gen_ret = global::XLuaExtensions.GetDefaultValue( paramType0 );
                    // If the returned value is null, PushAny pushes nil, so Lua sees nil for
                    // whatever the method returns as null.
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a target Type and a source object to Op_Implicit and returns the converted value.
        /// It takes the same argument shape as Op_Explicit and ToObject below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Op_Implicit_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    System.Type paramType0 = (System.Type)translator.GetObject(L, 1, typeof(System.Type));
                    // The explicit object cast adds nothing over GetObject's own return type. The
                    // value reaches the method as whatever the translator produced for position 2.
                    object paramObjType1 = (object)translator.GetObject(L, 2, typeof(object));
                    
                    object __gen_ret = global::XLuaExtensions.Op_Implicit( paramType0, paramObjType1 );
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Has the same two parameters as Op_Implicit, a Type and an object, but calls Op_Explicit.
        /// The results are pushed the same way.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Op_Explicit_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    System.Type paramType0 = (System.Type)translator.GetObject(L, 1, typeof(System.Type));
                    object paramObjType1 = (object)translator.GetObject(L, 2, typeof(object));
                    
                    object __gen_ret = global::XLuaExtensions.Op_Explicit( paramType0, paramObjType1 );
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes an Animation and a name and returns the AnimationState that
        /// XLuaExtensions.Get_Item gives for them.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Get_Item_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Animation anim = (UnityEngine.Animation)translator.GetObject(L, 1, typeof(UnityEngine.Animation));
                    // The name is read without a type check. A missing second argument is passed
                    // on as a null reference.
                    string name = LuaAPI.lua_tostring(L, 2);
                    
                    UnityEngine.AnimationState __gen_ret = global::XLuaExtensions.Get_Item( anim, name );
                    // Push wraps the AnimationState as userdata, or pushes nil when the method
                    // returns null.
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Returns the AnimationState array built by XLuaExtensions.ForEach from a single Animation
        /// argument.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ForEach_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Animation anim = (UnityEngine.Animation)translator.GetObject(L, 1, typeof(UnityEngine.Animation));
                    
                    UnityEngine.AnimationState[] __gen_ret = global::XLuaExtensions.ForEach( anim );
                    // The array goes to Lua as one userdata and is not spread into multiple
                    // returns. Scripts index it with zero-based C# indices.
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a Type and an object to XLuaExtensions.ToObject and returns the converted
        /// object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ToObject_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    System.Type paramType0 = (System.Type)translator.GetObject(L, 1, typeof(System.Type));
                    object paramObjType1 = (object)translator.GetObject(L, 2, typeof(object));
                    
                    object __gen_ret = global::XLuaExtensions.ToObject( paramType0, paramObjType1 );
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Needs no translator because both its input and its output are primitive. The string goes
        /// in through lua_tostring and the int comes back through xlua_pushinteger.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetBytes_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    // A Lua number at position 1 is accepted and converted to its string form by
                    // lua_tostring, because nothing checks the type first.
                    string value = LuaAPI.lua_tostring(L, 1);
                    
                    int __gen_ret = global::XLuaExtensions.GetBytes( value );
                    // The int result becomes a Lua integer.
                    LuaAPI.xlua_pushinteger(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads a string, an integer index and a second string and returns the string that
        /// InsertToString builds from them.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_InsertToString_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string oldValue = LuaAPI.lua_tostring(L, 1);
                    // Lua numbers become a C# int here, so the index passed from Lua is taken as
                    // it is and not shifted from Lua's 1-based convention.
                    int index = LuaAPI.xlua_tointeger(L, 2);
                    string insertValue = LuaAPI.lua_tostring(L, 3);
                    
                    string __gen_ret = global::XLuaExtensions.InsertToString( oldValue, index, insertValue );
                    // The returned string is copied onto the Lua stack. A null return is pushed as
                    // nil.
                    LuaAPI.lua_pushstring(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Returns GetStringLength of the string at position 1 as a Lua integer, with no translator
        /// lookup because only primitives cross the boundary.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetStringLength_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string value = LuaAPI.lua_tostring(L, 1);
                    
                    int __gen_ret = global::XLuaExtensions.GetStringLength( value );
                    LuaAPI.xlua_pushinteger(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a string and an int length to GetSubString and pushes the resulting string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetSubString_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string value = LuaAPI.lua_tostring(L, 1);
                    // The length is converted to a C# int with no range check here. Any bounds
                    // handling is left to the called method.
                    int length = LuaAPI.xlua_tointeger(L, 2);
                    
                    string __gen_ret = global::XLuaExtensions.GetSubString( value, length );
                    LuaAPI.lua_pushstring(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a string and two integer indices to GetSubStringToIndex and pushes the returned
        /// string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetSubStringToIndex_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string value = LuaAPI.lua_tostring(L, 1);
                    // The begin and end indices are read in stack order: position 2 becomes
                    // indexBegin and position 3 becomes indexEnd.
                    int indexBegin = LuaAPI.xlua_tointeger(L, 2);
                    int indexEnd = LuaAPI.xlua_tointeger(L, 3);
                    
                    string __gen_ret = global::XLuaExtensions.GetSubStringToIndex( value, indexBegin, indexEnd );
                    LuaAPI.lua_pushstring(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Has three overloads chosen by exact argument count: 5, 4 or 3. Every shorter form calls
        /// the same five-parameter C# method, and this wrapper fills in the defaults for the
        /// missing trailing arguments. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Download_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
                
                // The branches below compare the count with ==, not >=. Passing six arguments
                // therefore matches no branch and raises the invalid-arguments error instead of
                // ignoring the extra one.
                int __gen_param_count = LuaAPI.lua_gettop(L);
               
                // The five-argument branch requires positions 1, 2 and 4 to be string or nil, and
                // positions 3 and 5 to be convertible to the two delegate types. A number in a
                // string slot fails the test.
                if(__gen_param_count == 5 
                    && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    && (translator.Assignable<System.Action<bool, string>>(L, 3))
                    && (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)
                    && (translator.Assignable<System.Action<int, string>>(L, 5)))
                {
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    // GetDelegate adapts the Lua function at position 3 into an Action<bool,
                    // string>, so the C# side can later call back into Lua with a bool and a
                    // string.
                    System.Action<bool, string> paramDelegate2 = translator.GetDelegate<System.Action<bool, string>>(L, 3);
                    string paramString3 = LuaAPI.lua_tostring(L, 4);
                    // The second callback takes an int and a string, unlike the first callback's
                    // bool and string. Passing the wrong Lua function here does not fail until the
                    // C# side calls it.
                    System.Action<int, string> paramDelegate4 = translator.GetDelegate<System.Action<int, string>>(L, 5);
                    
                    global::XLuaExtensions.Download( paramString0, paramString1, paramDelegate2, paramString3, paramDelegate4 );
                    
                    
                    
                    return 0;
                }
                // The four-argument form omits only the int callback, which is passed as null at
                // the call below.
                if(__gen_param_count == 4 
                    && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    && (translator.Assignable<System.Action<bool, string>>(L, 3))
                    && (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING))
                {
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, string> paramDelegate2 = translator.GetDelegate<System.Action<bool, string>>(L, 3);
                    string paramString3 = LuaAPI.lua_tostring(L, 4);
                    
                    // A null fifth argument means no second callback is supplied to the method.
                    global::XLuaExtensions.Download( paramString0, paramString1, paramDelegate2, paramString3, null );
                    
                    
                    
                    return 0;
                }
                // The three-argument form omits both the fourth string and the second callback.
                // For example, Download(a, b, f) calls Download(a, b, f, string.Empty, null).
                if(__gen_param_count == 3 
                    && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    && (translator.Assignable<System.Action<bool, string>>(L, 3)))
                {
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, string> paramDelegate2 = translator.GetDelegate<System.Action<bool, string>>(L, 3);
                    
                    // The fourth argument defaults to string.Empty, not null, when omitted. The
                    // method therefore sees an empty string here, unlike an explicit nil passed in
                    // the four-argument form.
                    global::XLuaExtensions.Download( paramString0, paramString1, paramDelegate2, string.Empty, null );
                    
                    
                    
                    return 0;
                }
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached for any count other than 3 to 5, or when a typed position fails its check,
            // such as a table where a string is expected.
            return LuaAPI.luaL_error(L, "invalid arguments to XLuaExtensions.Download!");
        }
        
        /// <summary>
        /// Hands an IAsyncResult from position 1 to XLuaExtensions.ResponseReady and returns
        /// nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ResponseReady_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    // The value must be a userdata wrapping an IAsyncResult. A Lua value that
                    // cannot be converted makes the cast fail, and the resulting exception
                    // surfaces as a Lua error.
                    System.IAsyncResult ar = (System.IAsyncResult)translator.GetObject(L, 1, typeof(System.IAsyncResult));
                    
                    global::XLuaExtensions.ResponseReady( ar );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Uses the same three overloads and default filling as Download, but the C# method returns
        /// an IEnumerator, which is pushed back so Lua gets a value from every branch.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Web_Download_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
                
                // The argument count again selects among exactly 5, 4 or 3. Any other count drops
                // through to the invalid-arguments error at the end.
                int __gen_param_count = LuaAPI.lua_gettop(L);
               
                if(__gen_param_count == 5 
                    && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    && (translator.Assignable<System.Action<bool, string>>(L, 3))
                    && (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)
                    && (translator.Assignable<System.Action<int, string>>(L, 5)))
                {
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, string> paramDelegate2 = translator.GetDelegate<System.Action<bool, string>>(L, 3);
                    string paramString3 = LuaAPI.lua_tostring(L, 4);
                    System.Action<int, string> paramDelegate4 = translator.GetDelegate<System.Action<int, string>>(L, 5);
                    
                    // Only creates the enumerator. Its body does not run here, and the Lua caller
                    // decides how and when the returned object is advanced.
                    System.Collections.IEnumerator __gen_ret = global::XLuaExtensions.Web_Download( paramString0, paramString1, paramDelegate2, paramString3, paramDelegate4 );
                    // PushAny wraps the IEnumerator so Lua can hold it and pass it back to C# code
                    // that runs enumerators.
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
                }
                if(__gen_param_count == 4 
                    && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    && (translator.Assignable<System.Action<bool, string>>(L, 3))
                    && (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING))
                {
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, string> paramDelegate2 = translator.GetDelegate<System.Action<bool, string>>(L, 3);
                    string paramString3 = LuaAPI.lua_tostring(L, 4);
                    
                    // The four-argument branch supplies null for the missing int-and-string
                    // callback.
                    System.Collections.IEnumerator __gen_ret = global::XLuaExtensions.Web_Download( paramString0, paramString1, paramDelegate2, paramString3, null );
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
                }
                if(__gen_param_count == 3 
                    && (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
                    && (translator.Assignable<System.Action<bool, string>>(L, 3)))
                {
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, string> paramDelegate2 = translator.GetDelegate<System.Action<bool, string>>(L, 3);
                    
                    // With three arguments the fourth string becomes string.Empty and the second
                    // callback null, the same defaults Download uses.
                    System.Collections.IEnumerator __gen_ret = global::XLuaExtensions.Web_Download( paramString0, paramString1, paramDelegate2, string.Empty, null );
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
                }
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Raises a Lua error naming Web_Download when no branch matched.
            return LuaAPI.luaL_error(L, "invalid arguments to XLuaExtensions.Web_Download!");
        }
        
        /// <summary>
        /// Passes a string and a Lua function, adapted to Action&lt;bool, string&gt;, to
        /// XLuaExtensions.Get. No values go back to Lua directly.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Get_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    // The Lua function is kept as a delegate, so it can be called after this
                    // wrapper has already returned.
                    System.Action<bool, string> paramDelegate1 = translator.GetDelegate<System.Action<bool, string>>(L, 2);
                    
                    global::XLuaExtensions.Get( paramString0, paramDelegate1 );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Has the same arguments as Get, but returns the IEnumerator produced by WebGet instead of
        /// nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_WebGet_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    System.Action<bool, string> paramDelegate1 = translator.GetDelegate<System.Action<bool, string>>(L, 2);
                    
                    System.Collections.IEnumerator __gen_ret = global::XLuaExtensions.WebGet( paramString0, paramDelegate1 );
                    // The enumerator is pushed unstarted for the caller to drive.
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes two strings and an Action&lt;bool, string&gt; callback to XLuaExtensions.Post and
        /// returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Post_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    // The callback sits at position 3 because the second string occupies position
                    // 2. Omitting that string would shift the function into the string slot.
                    System.Action<bool, string> paramDelegate2 = translator.GetDelegate<System.Action<bool, string>>(L, 3);
                    
                    global::XLuaExtensions.Post( paramString0, paramString1, paramDelegate2 );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Has the same three parameters as Post, but returns WebPost's IEnumerator to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_WebPost_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, string> paramDelegate2 = translator.GetDelegate<System.Action<bool, string>>(L, 3);
                    
                    System.Collections.IEnumerator __gen_ret = global::XLuaExtensions.WebPost( paramString0, paramString1, paramDelegate2 );
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a string and an Action&lt;bool, string&gt; to ReadHttp and returns nothing to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ReadHttp_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    System.Action<bool, string> paramDelegate1 = translator.GetDelegate<System.Action<bool, string>>(L, 2);
                    
                    global::XLuaExtensions.ReadHttp( paramString0, paramDelegate1 );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The enumerator-returning counterpart bound under the Lua name _ReadHttp. Its arguments
        /// are the same as ReadHttp's.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m__ReadHttp_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    System.Action<bool, string> paramDelegate1 = translator.GetDelegate<System.Action<bool, string>>(L, 2);
                    
                    System.Collections.IEnumerator __gen_ret = global::XLuaExtensions._ReadHttp( paramString0, paramDelegate1 );
                    // The returned IEnumerator is wrapped and handed back unstarted.
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns the bool from IsFirstInGame as a Lua boolean. Extra Lua
        /// arguments are ignored because none are read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsFirstInGame_xlua_st_(RealStatePtr L)
        {
            try {
                
                    bool __gen_ret = global::XLuaExtensions.IsFirstInGame(  );
                    // lua_pushboolean maps the C# bool directly onto Lua true or false.
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads a path string from position 1 and returns the bool that IsFileExit reports for it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsFileExit_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string fullName = LuaAPI.lua_tostring(L, 1);
                    
                    bool __gen_ret = global::XLuaExtensions.IsFileExit( fullName );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes two strings and an Action&lt;bool, Texture2D&gt; callback to LoadImage and
        /// returns nothing. The texture reaches Lua only through that callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadImage_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    // The callback's second parameter is a Texture2D, so the Lua function receives
                    // the texture userdata together with the bool.
                    System.Action<bool, UnityEngine.Texture2D> paramDelegate2 = translator.GetDelegate<System.Action<bool, UnityEngine.Texture2D>>(L, 3);
                    
                    global::XLuaExtensions.LoadImage( paramString0, paramString1, paramDelegate2 );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Has the same shape as LoadImage, with two strings and an Action&lt;bool, Texture2D&gt;,
        /// and forwards to LoadHotUpdateImage with no return value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadHotUpdateImage_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, UnityEngine.Texture2D> paramDelegate2 = translator.GetDelegate<System.Action<bool, UnityEngine.Texture2D>>(L, 3);
                    
                    global::XLuaExtensions.LoadHotUpdateImage( paramString0, paramString1, paramDelegate2 );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Has the same argument shape as LoadImage, but returns the IEnumerator from ReadPicture
        /// instead of nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ReadPicture_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, UnityEngine.Texture2D> paramDelegate2 = translator.GetDelegate<System.Action<bool, UnityEngine.Texture2D>>(L, 3);
                    
                    System.Collections.IEnumerator __gen_ret = global::XLuaExtensions.ReadPicture( paramString0, paramString1, paramDelegate2 );
                    // The enumerator goes back to Lua unstarted, so nothing is read until the
                    // caller runs it.
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes two strings and a texture callback and returns the IEnumerator produced by
        /// LoadLocalImage.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LoadLocalImage_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string paramString0 = LuaAPI.lua_tostring(L, 1);
                    string paramString1 = LuaAPI.lua_tostring(L, 2);
                    System.Action<bool, UnityEngine.Texture2D> paramDelegate2 = translator.GetDelegate<System.Action<bool, UnityEngine.Texture2D>>(L, 3);
                    
                    System.Collections.IEnumerator __gen_ret = global::XLuaExtensions.LoadLocalImage( paramString0, paramString1, paramDelegate2 );
                    translator.PushAny(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless and returns the bool from IsDevelop as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsDevelop_xlua_st_(RealStatePtr L)
        {
            try {
                
                    bool __gen_ret = global::XLuaExtensions.IsDevelop(  );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless and returns the bool from IsDevelopBuild. It is a separate Lua entry from
        /// IsDevelop.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsDevelopBuild_xlua_st_(RealStatePtr L)
        {
            try {
                
                    bool __gen_ret = global::XLuaExtensions.IsDevelopBuild(  );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads five positional arguments without checking count or types and starts a scale tween
        /// through XLuaExtensions.DoTweenScale. Unlike DoMoveRectTransform it returns nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DoTweenScale_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                    // Despite the local's name, the target is read as a plain Transform, so any
                    // Transform userdata is accepted, not only a RectTransform.
                    UnityEngine.Transform rectTransform = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    UnityEngine.Vector3 endValue;translator.Get(L, 2, out endValue);
                    // lua_tonumber yields 0 for a value that is not a number. A call that leaves
                    // out the duration therefore passes 0 instead of raising an error.
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    // Lua truthiness applies: only nil and false give false. Passing 0 from Lua
                    // gives snapping = true.
                    bool snapping = LuaAPI.lua_toboolean(L, 4);
                    // The Ease enum value is read through the translator, which accepts the enum
                    // userdata that xLua exposes for DG.Tweening.Ease.
                    DG.Tweening.Ease easeType;translator.Get(L, 5, out easeType);
                    
                    global::XLuaExtensions.DoTweenScale( rectTransform, endValue, duration, snapping, easeType );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads six positional arguments with no count check and forwards them to DOLocalMove,
        /// ending with a TweenCallback adapted from a Lua function. It returns nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DOLocalMove_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                
                    UnityEngine.Transform transform = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    UnityEngine.Vector3 endValue;translator.Get(L, 2, out endValue);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    bool snapping = LuaAPI.lua_toboolean(L, 4);
                    DG.Tweening.Ease easeType;translator.Get(L, 5, out easeType);
                    // Position 6 is adapted into a DOTween TweenCallback, a parameterless
                    // delegate, so the Lua function is called with no arguments when the C# side
                    // invokes it.
                    DG.Tweening.TweenCallback paramDelegate6 = translator.GetDelegate<DG.Tweening.TweenCallback>( L, 6 );
                    
                    global::XLuaExtensions.DOLocalMove( transform, endValue, duration, snapping, easeType, paramDelegate6 );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads seven positional arguments, including a Vector3 array of waypoints and a PathType,
        /// forwards them to DOPath and returns nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DOPath_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Transform transform = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    // Position 2 must convert to Vector3[]. A Lua table of vectors is copied into
                    // a new array by the translator.
                    UnityEngine.Vector3[] paths = (UnityEngine.Vector3[])translator.GetObject(L, 2, typeof(UnityEngine.Vector3[]));
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    bool snapping = LuaAPI.lua_toboolean(L, 4);
                    DG.Tweening.Ease easeType;translator.Get(L, 5, out easeType);
                    // PathType is read the same way as Ease, as an enum value at its own fixed
                    // position.
                    DG.Tweening.PathType pathType;translator.Get(L, 6, out pathType);
                    // The completion callback is the seventh argument. Every earlier position must
                    // be present for it to land here.
                    DG.Tweening.TweenCallback paramDelegate7 = translator.GetDelegate<DG.Tweening.TweenCallback>( L, 7 );
                    
                    global::XLuaExtensions.DOPath( transform, paths, duration, snapping, easeType, pathType, paramDelegate7 );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Has four overloads chosen by exact count, 6, 5, 4 or 3, each with strict type checks.
        /// Every branch returns the Tweener produced by the matching C# overload, so Lua can hold
        /// on to the running tween.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DoMoveRectTransform_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
                
                // The argument count chooses the overload. The type checks below also have to
                // pass, or the call ends in the invalid-arguments error.
                int __gen_param_count = LuaAPI.lua_gettop(L);
               
                // Position 3 must be a real Lua number and position 4 a real boolean. Passing nil
                // for snapping fails here, unlike the string slots in Download, which tolerate
                // nil.
                if(__gen_param_count == 6 
                    && (translator.Assignable<UnityEngine.RectTransform>(L, 1))
                    && (translator.Assignable<UnityEngine.Vector2>(L, 2))
                    && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                    && (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                    && (translator.Assignable<DG.Tweening.Ease>(L, 5))
                    && (translator.Assignable<DG.Tweening.TweenCallback>(L, 6)))
                {
                    UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)translator.GetObject(L, 1, typeof(UnityEngine.RectTransform));
                    UnityEngine.Vector2 endValue;translator.Get(L, 2, out endValue);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    bool snapping = LuaAPI.lua_toboolean(L, 4);
                    DG.Tweening.Ease easeType;translator.Get(L, 5, out easeType);
                    // The completion callback is used only in the six-argument form. The shorter
                    // forms call C# overloads that take no callback.
                    DG.Tweening.TweenCallback onFinish = translator.GetDelegate<DG.Tweening.TweenCallback>(L, 6);
                    
                    DG.Tweening.Tweener __gen_ret = global::XLuaExtensions.DoMoveRectTransform( rectTransform, endValue, duration, snapping, easeType, onFinish );
                    // The Tweener is pushed as userdata so Lua can chain settings on it or stop it
                    // later.
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
                }
                // The five-argument form drops the callback and keeps the Ease.
                if(__gen_param_count == 5 
                    && (translator.Assignable<UnityEngine.RectTransform>(L, 1))
                    && (translator.Assignable<UnityEngine.Vector2>(L, 2))
                    && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                    && (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                    && (translator.Assignable<DG.Tweening.Ease>(L, 5)))
                {
                    UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)translator.GetObject(L, 1, typeof(UnityEngine.RectTransform));
                    UnityEngine.Vector2 endValue;translator.Get(L, 2, out endValue);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    bool snapping = LuaAPI.lua_toboolean(L, 4);
                    DG.Tweening.Ease easeType;translator.Get(L, 5, out easeType);
                    
                    // The shorter call lets the C# overload supply whatever the callback parameter
                    // defaults to.
                    DG.Tweening.Tweener __gen_ret = global::XLuaExtensions.DoMoveRectTransform( rectTransform, endValue, duration, snapping, easeType );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
                }
                // The four-argument form keeps duration and snapping but leaves easing to the C#
                // side.
                if(__gen_param_count == 4 
                    && (translator.Assignable<UnityEngine.RectTransform>(L, 1))
                    && (translator.Assignable<UnityEngine.Vector2>(L, 2))
                    && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                    && (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN))
                {
                    UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)translator.GetObject(L, 1, typeof(UnityEngine.RectTransform));
                    UnityEngine.Vector2 endValue;translator.Get(L, 2, out endValue);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    bool snapping = LuaAPI.lua_toboolean(L, 4);
                    
                    DG.Tweening.Tweener __gen_ret = global::XLuaExtensions.DoMoveRectTransform( rectTransform, endValue, duration, snapping );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
                }
                // The minimal form. DoMoveRectTransform(rt, v, 0.5) lands here and calls the
                // three-parameter C# overload.
                if(__gen_param_count == 3 
                    && (translator.Assignable<UnityEngine.RectTransform>(L, 1))
                    && (translator.Assignable<UnityEngine.Vector2>(L, 2))
                    && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER))
                {
                    UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)translator.GetObject(L, 1, typeof(UnityEngine.RectTransform));
                    // The Vector2 end value is filled from position 2 through the translator's
                    // struct reader.
                    UnityEngine.Vector2 endValue;translator.Get(L, 2, out endValue);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    DG.Tweening.Tweener __gen_ret = global::XLuaExtensions.DoMoveRectTransform( rectTransform, endValue, duration );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
                }
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached for counts outside 3 to 6, or when a typed slot, such as a non-number
            // duration, fails its check.
            return LuaAPI.luaL_error(L, "invalid arguments to XLuaExtensions.DoMoveRectTransform!");
        }
        
        /// <summary>
        /// Has three overloads chosen by exact count, 5, 4 or 3, for fading a CanvasGroup between
        /// two numbers. Each returns the resulting Tweener to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DoCanvasGroupFade_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
                
                int __gen_param_count = LuaAPI.lua_gettop(L);
               
                // Positions 2 and 3 must both be Lua numbers. For example, (cg, 0, 1, ease, f)
                // matches this five-argument branch, with 0 as fromValue and 1 as toValue.
                if(__gen_param_count == 5 
                    && (translator.Assignable<UnityEngine.CanvasGroup>(L, 1))
                    && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                    && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                    && (translator.Assignable<DG.Tweening.Ease>(L, 4))
                    && (translator.Assignable<DG.Tweening.TweenCallback>(L, 5)))
                {
                    UnityEngine.CanvasGroup canvasGroup = (UnityEngine.CanvasGroup)translator.GetObject(L, 1, typeof(UnityEngine.CanvasGroup));
                    // The start and end alpha values are read as doubles and narrowed to float.
                    float fromValue = (float)LuaAPI.lua_tonumber(L, 2);
                    float toValue = (float)LuaAPI.lua_tonumber(L, 3);
                    DG.Tweening.Ease easeType;translator.Get(L, 4, out easeType);
                    // The Lua function at position 5 becomes a parameterless TweenCallback.
                    DG.Tweening.TweenCallback onTweenFinished = translator.GetDelegate<DG.Tweening.TweenCallback>(L, 5);
                    
                    DG.Tweening.Tweener __gen_ret = global::XLuaExtensions.DoCanvasGroupFade( canvasGroup, fromValue, toValue, easeType, onTweenFinished );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
                }
                // The four-argument branch drops the completion callback.
                if(__gen_param_count == 4 
                    && (translator.Assignable<UnityEngine.CanvasGroup>(L, 1))
                    && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                    && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                    && (translator.Assignable<DG.Tweening.Ease>(L, 4)))
                {
                    UnityEngine.CanvasGroup canvasGroup = (UnityEngine.CanvasGroup)translator.GetObject(L, 1, typeof(UnityEngine.CanvasGroup));
                    float fromValue = (float)LuaAPI.lua_tonumber(L, 2);
                    float toValue = (float)LuaAPI.lua_tonumber(L, 3);
                    DG.Tweening.Ease easeType;translator.Get(L, 4, out easeType);
                    
                    DG.Tweening.Tweener __gen_ret = global::XLuaExtensions.DoCanvasGroupFade( canvasGroup, fromValue, toValue, easeType );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
                }
                // The minimal branch needs only the group and the two values, and leaves easing
                // and callback to the C# overload.
                if(__gen_param_count == 3 
                    && (translator.Assignable<UnityEngine.CanvasGroup>(L, 1))
                    && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                    && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER))
                {
                    UnityEngine.CanvasGroup canvasGroup = (UnityEngine.CanvasGroup)translator.GetObject(L, 1, typeof(UnityEngine.CanvasGroup));
                    float fromValue = (float)LuaAPI.lua_tonumber(L, 2);
                    float toValue = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    DG.Tweening.Tweener __gen_ret = global::XLuaExtensions.DoCanvasGroupFade( canvasGroup, fromValue, toValue );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
                }
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Raises a Lua error naming DoCanvasGroupFade when no branch matched.
            return LuaAPI.luaL_error(L, "invalid arguments to XLuaExtensions.DoCanvasGroupFade!");
        }
        
        /// <summary>
        /// Reads one string and returns the string produced by FilterEmoji, using only the raw Lua
        /// API and no translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FilterEmoji_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string desString = LuaAPI.lua_tostring(L, 1);
                    
                    string __gen_ret = global::XLuaExtensions.FilterEmoji( desString );
                    LuaAPI.lua_pushstring(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments and pushes no results. It calls ForceLuaTick synchronously while the
        /// calling Lua code waits.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ForceLuaTick_xlua_st_(RealStatePtr L)
        {
            try {
                
                    global::XLuaExtensions.ForceLuaTick(  );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless and void. It forwards to LogObjectCount, and any exception from it becomes
        /// a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_LogObjectCount_xlua_st_(RealStatePtr L)
        {
            try {
                
                    global::XLuaExtensions.LogObjectCount(  );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a preallocated RaycastHit array, a Ray, a distance and a layer mask to
        /// RaycastNonAlloc, then returns two Lua values: the array and the hit count from the out
        /// parameter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RaycastNonAlloc_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                
                    // The array is read from position 1. A C# array already held by Lua is passed
                    // by reference, so the method can fill it in place across calls.
                    UnityEngine.RaycastHit[] results = (UnityEngine.RaycastHit[])translator.GetObject(L, 1, typeof(UnityEngine.RaycastHit[]));
                    UnityEngine.Ray ray;translator.Get(L, 2, out ray);
                    float distance = (float)LuaAPI.lua_tonumber(L, 3);
                    // The layer mask arrives as a Lua integer converted to C# int.
                    int layerMask = LuaAPI.xlua_tointeger(L, 4);
                    // The out parameter needs no input from Lua. Its value exists only after the
                    // call and is pushed as the second result.
                    int resultsCount;
                    
                    UnityEngine.RaycastHit[] __gen_ret = global::XLuaExtensions.RaycastNonAlloc( results, ray, distance, layerMask, out resultsCount );
                    translator.Push(L, __gen_ret);
                    // Pushed after the array, so Lua receives them in that order. For example,
                    // local hits, n = XLuaExtensions.RaycastNonAlloc(buf, ray, 100, mask).
                    LuaAPI.xlua_pushinteger(L, resultsCount);
                    
                    
                    
                    // Two results: the array first and then the count.
                    return 2;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a NavMeshPath and returns two values: the Vector3 corner array and the count
        /// written to the out parameter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetPathCorners_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.AI.NavMeshPath NavMeshPath = (UnityEngine.AI.NavMeshPath)translator.GetObject(L, 1, typeof(UnityEngine.AI.NavMeshPath));
                    int pathCount;
                    
                    UnityEngine.Vector3[] __gen_ret = global::XLuaExtensions.GetPathCorners( NavMeshPath, out pathCount );
                    // The array is pushed first and the corner count second, mirroring the order
                    // of RaycastNonAlloc.
                    translator.Push(L, __gen_ret);
                    LuaAPI.xlua_pushinteger(L, pathCount);
                    
                    
                    return 2;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a RectTransform and returns the Vector3 array that GetWorldCorners produces for
        /// it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetWorldCorners_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.RectTransform self = (UnityEngine.RectTransform)translator.GetObject(L, 1, typeof(UnityEngine.RectTransform));
                    
                    UnityEngine.Vector3[] __gen_ret = global::XLuaExtensions.GetWorldCorners( self );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes an Animation and a layer name string and returns the AnimationState found by
        /// GetAnimationState.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetAnimationState_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Animation animation = (UnityEngine.Animation)translator.GetObject(L, 1, typeof(UnityEngine.Animation));
                    string layerName = LuaAPI.lua_tostring(L, 2);
                    
                    UnityEngine.AnimationState __gen_ret = global::XLuaExtensions.GetAnimationState( animation, layerName );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes an Animator and a clip name and returns the AnimationClip from GetAnimationClip,
        /// or nil when it returns null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetAnimationClip_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Animator animator = (UnityEngine.Animator)translator.GetObject(L, 1, typeof(UnityEngine.Animator));
                    string clipName = LuaAPI.lua_tostring(L, 2);
                    
                    UnityEngine.AnimationClip __gen_ret = global::XLuaExtensions.GetAnimationClip( animator, clipName );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a Transform and returns the RectTransform that GetRectTransform gives for it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetRectTransform_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Transform transform = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    
                    UnityEngine.RectTransform __gen_ret = global::XLuaExtensions.GetRectTransform( transform );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads a target Transform, a Vector3 offset, a Camera and a float ratio, and returns the
        /// Vector2 screen-side result of NameBarBase_UpdatePosition.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_NameBarBase_UpdatePosition_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                
                
                    UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    UnityEngine.Vector3 offset;translator.Get(L, 2, out offset);
                    UnityEngine.Camera UICamera = (UnityEngine.Camera)translator.GetObject(L, 3, typeof(UnityEngine.Camera));
                    // The fourth argument is a plain float. lua_tonumber turns a missing value
                    // into 0 instead of raising an error.
                    float battleSceenPixelRatio = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    UnityEngine.Vector2 __gen_ret = global::XLuaExtensions.NameBarBase_UpdatePosition( target, offset, UICamera, battleSceenPixelRatio );
                    // The Vector2 struct is pushed through the dedicated struct path instead of
                    // being boxed.
                    translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a URL string and an Action&lt;string&gt; callback to RequestURL and returns
        /// nothing. Any response reaches Lua only through the callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RequestURL_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string serviceUrlWithParams = LuaAPI.lua_tostring(L, 1);
                    // The callback takes a single string, unlike the bool-and-string callbacks
                    // that the Get and Post wrappers use.
                    System.Action<string> callBack = translator.GetDelegate<System.Action<string>>(L, 2);
                    
                    global::XLuaExtensions.RequestURL( serviceUrlWithParams, callBack );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes two name strings to GetBattleCamera and returns the Camera it gives back, or nil
        /// when it returns null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetBattleCamera_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string boardName = LuaAPI.lua_tostring(L, 1);
                    string cameraName = LuaAPI.lua_tostring(L, 2);
                    
                    UnityEngine.Camera __gen_ret = global::XLuaExtensions.GetBattleCamera( boardName, cameraName );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a RectTransform and returns the UnityEngine.Rect computed by
        /// RectTransformToScreenSpace.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RectTransformToScreenSpace_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)translator.GetObject(L, 1, typeof(UnityEngine.RectTransform));
                    
                    UnityEngine.Rect __gen_ret = global::XLuaExtensions.RectTransformToScreenSpace( rectTransform );
                    // Rect goes through the generic Push rather than a struct-specific helper, so
                    // it reaches Lua as the translator's representation of that struct.
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless and returns the bool from IsVersionMaster.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsVersionMaster_xlua_st_(RealStatePtr L)
        {
            try {
                
                    bool __gen_ret = global::XLuaExtensions.IsVersionMaster(  );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless and returns the bool from IsInUnity_Editor, with no arguments read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsInUnity_Editor_xlua_st_(RealStatePtr L)
        {
            try {
                
                    bool __gen_ret = global::XLuaExtensions.IsInUnity_Editor(  );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads a string and returns the bool from _CheckGuiRaycastObjects. It is bound under the
        /// underscore-prefixed Lua name registered above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m__CheckGuiRaycastObjects_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string message = LuaAPI.lua_tostring(L, 1);
                    
                    bool __gen_ret = global::XLuaExtensions._CheckGuiRaycastObjects( message );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a Texture2D, a directory string and a file name string to SaveTextureToPNG and
        /// returns its bool result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SaveTextureToPNG_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Texture2D texture = (UnityEngine.Texture2D)translator.GetObject(L, 1, typeof(UnityEngine.Texture2D));
                    // The path and file name are separate positions, 2 and 3, and are passed on
                    // without joining them here.
                    string path = LuaAPI.lua_tostring(L, 2);
                    string fileName = LuaAPI.lua_tostring(L, 3);
                    
                    bool __gen_ret = global::XLuaExtensions.SaveTextureToPNG( texture, path, fileName );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a Camera and returns the Texture2D that GetTextureByCameraRender builds from it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetTextureByCameraRender_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Camera camera = (UnityEngine.Camera)translator.GetObject(L, 1, typeof(UnityEngine.Camera));
                    
                    UnityEngine.Texture2D __gen_ret = global::XLuaExtensions.GetTextureByCameraRender( camera );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a path string and returns the Texture2D from GetTextureByPath, or nil when it
        /// returns null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetTextureByPath_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    string path = LuaAPI.lua_tostring(L, 1);
                    
                    UnityEngine.Texture2D __gen_ret = global::XLuaExtensions.GetTextureByPath( path );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a root GameObject and a name-to-Transform dictionary to PickMeshData and returns
        /// its three out arrays as three separate Lua values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PickMeshData_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                
                    UnityEngine.GameObject root = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    // The dictionary must already be a C# Dictionary<string, Transform>, for
                    // example one returned earlier by GetAllTransform, that the translator can
                    // hand back unchanged.
                    System.Collections.Generic.Dictionary<string, UnityEngine.Transform> transDic = (System.Collections.Generic.Dictionary<string, UnityEngine.Transform>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, UnityEngine.Transform>));
                    // The three out locals are filled only by the call below, and nothing is read
                    // from the stack for them.
                    UnityEngine.Material[] materials;
                    UnityEngine.CombineInstance[] combinesInstance;
                    UnityEngine.Transform[] bones;
                    
                    global::XLuaExtensions.PickMeshData( root, transDic, out materials, out combinesInstance, out bones );
                    // The order of these pushes fixes the order of the Lua results: materials,
                    // then combine instances, then bones.
                    translator.Push(L, materials);
                        
                    translator.Push(L, combinesInstance);
                        
                    translator.Push(L, bones);
                        
                    
                    
                    
                    // Three results, one per out parameter, matching the three pushes above.
                    return 3;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a Transform array and an int index and returns the Transform that
        /// Array_Index_Transform picks.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Array_Index_Transform_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Transform[] array = (UnityEngine.Transform[])translator.GetObject(L, 1, typeof(UnityEngine.Transform[]));
                    // The index is passed through unchanged, so it follows whatever base the C#
                    // method expects and is not adjusted from Lua's 1-based indexing.
                    int index = LuaAPI.xlua_tointeger(L, 2);
                    
                    UnityEngine.Transform __gen_ret = global::XLuaExtensions.Array_Index_Transform( array, index );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes the root, the transform dictionary and the three arrays that PickMeshData returns,
        /// passes them to CombineMeshs and returns the resulting Mesh.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CombineMeshs_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                
                
                    UnityEngine.GameObject root = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    System.Collections.Generic.Dictionary<string, UnityEngine.Transform> transDic = (System.Collections.Generic.Dictionary<string, UnityEngine.Transform>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, UnityEngine.Transform>));
                    // Positions 3 to 5 follow the same order as the three PickMeshData results, so
                    // those results can be passed straight back in.
                    UnityEngine.Material[] materials = (UnityEngine.Material[])translator.GetObject(L, 3, typeof(UnityEngine.Material[]));
                    UnityEngine.CombineInstance[] combinesInstance = (UnityEngine.CombineInstance[])translator.GetObject(L, 4, typeof(UnityEngine.CombineInstance[]));
                    UnityEngine.Transform[] bones = (UnityEngine.Transform[])translator.GetObject(L, 5, typeof(UnityEngine.Transform[]));
                    
                    UnityEngine.Mesh __gen_ret = global::XLuaExtensions.CombineMeshs( root, transDic, materials, combinesInstance, bones );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Like CombineMeshs, except that position 3 is an existing Mesh instead of a
        /// CombineInstance array. Materials and bones follow at positions 4 and 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CombineMeshsByMesh_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                
                
                
                    UnityEngine.GameObject root = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    System.Collections.Generic.Dictionary<string, UnityEngine.Transform> transDic = (System.Collections.Generic.Dictionary<string, UnityEngine.Transform>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, UnityEngine.Transform>));
                    UnityEngine.Mesh mesh = (UnityEngine.Mesh)translator.GetObject(L, 3, typeof(UnityEngine.Mesh));
                    UnityEngine.Material[] materials = (UnityEngine.Material[])translator.GetObject(L, 4, typeof(UnityEngine.Material[]));
                    UnityEngine.Transform[] bones = (UnityEngine.Transform[])translator.GetObject(L, 5, typeof(UnityEngine.Transform[]));
                    
                    UnityEngine.Mesh __gen_ret = global::XLuaExtensions.CombineMeshsByMesh( root, transDic, mesh, materials, bones );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes two Material arrays and returns the single array produced by
        /// Array_Concat_Material.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Array_Concat_Material_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Material[] array1 = (UnityEngine.Material[])translator.GetObject(L, 1, typeof(UnityEngine.Material[]));
                    UnityEngine.Material[] array2 = (UnityEngine.Material[])translator.GetObject(L, 2, typeof(UnityEngine.Material[]));
                    
                    UnityEngine.Material[] __gen_ret = global::XLuaExtensions.Array_Concat_Material( array1, array2 );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes two CombineInstance arrays and returns the array produced by
        /// Array_Concat_CombineInstance.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Array_Concat_CombineInstance_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.CombineInstance[] array1 = (UnityEngine.CombineInstance[])translator.GetObject(L, 1, typeof(UnityEngine.CombineInstance[]));
                    UnityEngine.CombineInstance[] array2 = (UnityEngine.CombineInstance[])translator.GetObject(L, 2, typeof(UnityEngine.CombineInstance[]));
                    
                    UnityEngine.CombineInstance[] __gen_ret = global::XLuaExtensions.Array_Concat_CombineInstance( array1, array2 );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes two Transform arrays and returns the array produced by Array_Concat_Transform.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Array_Concat_Transform_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Transform[] array1 = (UnityEngine.Transform[])translator.GetObject(L, 1, typeof(UnityEngine.Transform[]));
                    UnityEngine.Transform[] array2 = (UnityEngine.Transform[])translator.GetObject(L, 2, typeof(UnityEngine.Transform[]));
                    
                    UnityEngine.Transform[] __gen_ret = global::XLuaExtensions.Array_Concat_Transform( array1, array2 );
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a Transform and an int layer to UpdateAllLayer and returns nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_UpdateAllLayer_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.Transform current = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    int layer = LuaAPI.xlua_tointeger(L, 2);
                    
                    global::XLuaExtensions.UpdateAllLayer( current, layer );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes a GameObject, a bool and an int depth, and returns the Dictionary&lt;string,
        /// Transform&gt; from GetAllTransform as a C# object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetAllTransform_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    UnityEngine.GameObject sourceTarget = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                    // A missing second argument reads as false, while any non-nil, non-false value
                    // such as 0 reads as true.
                    bool ExtractAtLast = LuaAPI.lua_toboolean(L, 2);
                    int maxDeepth = LuaAPI.xlua_tointeger(L, 3);
                    
                    System.Collections.Generic.Dictionary<string, UnityEngine.Transform> __gen_ret = global::XLuaExtensions.GetAllTransform( sourceTarget, ExtractAtLast, maxDeepth );
                    // The dictionary is pushed as a userdata reference, which lets PickMeshData
                    // and CombineMeshs receive the same object back without a copy.
                    translator.Push(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads a string, passes it to TranslateMD5 and pushes the returned string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TranslateMD5_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string value = LuaAPI.lua_tostring(L, 1);
                    
                    string __gen_ret = global::XLuaExtensions.TranslateMD5( value );
                    LuaAPI.lua_pushstring(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads a URL string, passes it to ToUrlEncode and pushes the returned string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ToUrlEncode_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string url = LuaAPI.lua_tostring(L, 1);
                    
                    string __gen_ret = global::XLuaExtensions.ToUrlEncode( url );
                    LuaAPI.lua_pushstring(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes one path string to DeleteFiles and returns nothing. Exceptions thrown by the
        /// method are reported to Lua as errors.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_DeleteFiles_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string path = LuaAPI.lua_tostring(L, 1);
                    
                    global::XLuaExtensions.DeleteFiles( path );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes an integer mark to BeginSample and returns nothing. It uses no translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_BeginSample_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    // The mark is a plain integer. AddProfilerName returns an int that can be
                    // passed here.
                    int markID = LuaAPI.xlua_tointeger(L, 1);
                    
                    global::XLuaExtensions.BeginSample( markID );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless and void. It calls EndSample and leaves any pairing with BeginSample to
        /// the Lua caller.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_EndSample_xlua_st_(RealStatePtr L)
        {
            try {
                
                    global::XLuaExtensions.EndSample(  );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a name string to AddProfilerName and returns the int it produces as a Lua
        /// integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_AddProfilerName_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    string name = LuaAPI.lua_tostring(L, 1);
                    
                    int __gen_ret = global::XLuaExtensions.AddProfilerName( name );
                    LuaAPI.xlua_pushinteger(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes a TMP_Text component and two integers to SetText, and returns nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetText_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    
            
            
                    TMPro.TMP_Text text = (TMPro.TMP_Text)translator.GetObject(L, 1, typeof(TMPro.TMP_Text));
                    // Both numbers are read as C# int, so a fractional Lua value is not passed
                    // through as a fraction.
                    int intVal = LuaAPI.xlua_tointeger(L, 2);
                    int pointLen = LuaAPI.xlua_tointeger(L, 3);
                    
                    global::XLuaExtensions.SetText( text, intVal, pointLen );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads two 64-bit integers and returns the bool from isInSameWeek.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_isInSameWeek_xlua_st_(RealStatePtr L)
        {
            try {
                
            
            
                    // lua_toint64 keeps the full 64-bit range, which a value above the 32-bit int
                    // range needs. xlua_tointeger would not preserve it.
                    long dateTime = LuaAPI.lua_toint64(L, 1);
                    long dateTime2 = LuaAPI.lua_toint64(L, 2);
                    
                    bool __gen_ret = global::XLuaExtensions.isInSameWeek( dateTime, dateTime2 );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Parameterless and void. It calls CrashTest, and any managed exception thrown becomes a
        /// Lua error through the catch below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CrashTest_xlua_st_(RealStatePtr L)
        {
            try {
                
                    global::XLuaExtensions.CrashTest(  );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// The static getter registered under path_corners. Reading the field from Lua pushes the
        /// current Vector3 array, or nil when it is null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_path_corners(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The array is pushed by reference, so Lua code that changes its elements changes
                // the same array C# code sees.
                translator.Push(L, global::XLuaExtensions.path_corners);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Returns 1 only after a successful push. The catch above returns early through the
            // Lua error.
            return 1;
        }
        
        /// <summary>
        /// The static setter registered under path_corners. Assigning from Lua replaces the whole
        /// array reference.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_path_corners(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The new value is read from position 1. A value that cannot be converted to
                // Vector3[] makes the cast fail, and the exception becomes a Lua error.
                global::XLuaExtensions.path_corners = (UnityEngine.Vector3[])translator.GetObject(L, 1, typeof(UnityEngine.Vector3[]));
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // A setter pushes nothing, so it reports zero results.
            return 0;
        }
        
		
		
		
		
    }
}
