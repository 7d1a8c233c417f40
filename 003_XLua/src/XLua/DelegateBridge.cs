/*
 * Lets C# code call Lua functions through ordinary .NET delegates. Each instance wraps one
 * referenced Lua function, and GetDelegateByType picks one of the __Gen_Delegate_Imp methods by
 * exact type match and returns it as a delegate of the requested type bound to this instance.
 * Every __Gen_Delegate_Imp method runs the same sequence on the Lua state luaEnv.rawL: push the
 * error handler named by errorFuncRef, push the function named by luaReference, push the arguments
 * left to right, run lua_pcall, pass any failure to luaEnv.ThrowExceptionFromError, read the
 * results, and cut the stack back to where it began. Numbers, booleans and strings go through
 * LuaDLL calls directly, while objects, tables, vectors and delegates go through
 * luaEnv.translator.
 */
namespace XLua
{
    using System;
    using System.Collections.Generic;
    using RealStatePtr = System.IntPtr;

    /// <summary>
    /// Adds no fields of its own for calling. Every method reads luaEnv, luaReference and
    /// errorFuncRef from the base, so all delegates made from one instance call through the same
    /// reference and error handler, whichever delegate type wraps them.
    /// </summary>
    public class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Passes the Lua reference and the owning environment straight to the base. Nothing here
        /// touches the Lua stack, so creating an instance makes no Lua call.
        /// </summary>
        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) {}





        /// <summary>
        /// Starts as a zero-length array rather than null, so code reading its Length or looping
        /// over it sees an empty list until a new array is assigned.
        /// </summary>
        internal static DelegateBridge[] DelegateBridgeList = new DelegateBridge[0];

        /// <summary>
        /// The field initializer sets false, and the static constructor below runs after the static
        /// initializers and sets it to true.
        /// </summary>
        public static bool Gen_Flag = false;

        /// <summary>
        /// C# runs this once, before the first static member access or the first instance. Reading
        /// Gen_Flag itself triggers it, so any read of DelegateBridge.Gen_Flag sees true unless
        /// some code writes false to it afterwards.
        /// </summary>
        static DelegateBridge()
        {
            Gen_Flag = true;
        }
        /// <summary>
        /// Backs Action&lt;int,string&gt;. The int goes in through xlua_pushinteger and the string
        /// through lua_pushstring, in parameter order, so the Lua function receives them as its
        /// first and second arguments. The 2 passed to lua_pcall must match these two pushes, and 0
        /// results are requested.
        /// </summary>
        public void __Gen_Delegate_Imp0(int p0,string p1)
        {
            RealStatePtr L = luaEnv.rawL;
            // The code treats errFunc as the stack slot holding the error handler and errFunc - 1
            // as the height to restore afterwards. For example, with errFunc = 4 the function sits
            // at 5, p0 at 6 and p1 at 7.
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            // lua_getref pushes the Lua function stored under luaReference. It must come after the
            // handler and before the arguments, because lua_pcall expects the function directly
            // below its nargs arguments.
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushinteger(L, p0);
            LuaDLL.Lua.lua_pushstring(L, p1);
            
            // lua_pcall pops the function and its two arguments and catches any Lua error, running
            // the handler at errFunc on it. It returns 0 on success and a nonzero status on
            // failure.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            // On failure, errFunc - 1 is handed to luaEnv.ThrowExceptionFromError, the same level
            // the success path restores below.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Cuts the stack back to its height before the call, which removes the error handler
            // pushed by load_error_func. With no results requested, that handler is the one slot
            // this call would otherwise leave on the Lua stack.
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// A zero-argument, no-result body that GetDelegateByType reuses for Action, UnityAction,
        /// ClickEffectDelegate and FListener1, so a change here alters all four delegate types at
        /// once.
        /// </summary>
        public void __Gen_Delegate_Imp1()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            // With no arguments, nargs is 0 and the function at errFunc + 1 is the only value
            // above the handler. After the call, only the handler remains.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Func&lt;object&gt;. One result is requested, so Lua pads a missing return with nil
        /// and drops any extra ones. That single value at errFunc + 1 is converted by
        /// translator.GetObject with typeof(object) as the target.
        /// </summary>
        public object __Gen_Delegate_Imp2()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
// Fetched because the result needs conversion. Methods that move only numbers, booleans and
// strings skip this and call LuaDLL directly.
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // The result is read before lua_settop below, because cutting the stack to errFunc - 1
            // also removes the slot at errFunc + 1.
            object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Func&lt;double,double,double&gt;. Both doubles are pushed with lua_pushnumber and
        /// lua_tonumber reads the one result. Under the Lua C API's rules a numeric string such as
        /// "2.5" converts to 2.5, while nil or a missing return reads as 0.
        /// </summary>
        public double __Gen_Delegate_Imp3(double p0,double p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushnumber(L, p0);
            LuaDLL.Lua.lua_pushnumber(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            double __gen_ret = LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Func&lt;ulong&gt;. Its single result is read with lua_touint64 instead of the
        /// lua_tonumber used for double and float results.
        /// </summary>
        public ulong __Gen_Delegate_Imp4()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            ulong __gen_ret = LuaDLL.Lua.lua_touint64(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Action&lt;int,FormationItemBehave&gt;. The int is pushed as a Lua integer, while
        /// the class-typed second argument goes through translator.Push. The push order must match
        /// the Lua function's parameter order.
        /// </summary>
        public void __Gen_Delegate_Imp5(int p0,Framework.FormationItemBehave p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushinteger(L, p0);
            translator.Push(L, p1);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;FormationItemBehave&gt;, the one-argument form of the method above: one
        /// value goes through translator.Push and nargs is 1.
        /// </summary>
        public void __Gen_Delegate_Imp6(Framework.FormationItemBehave p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;string&gt;. The string is pushed with lua_pushstring and no result is
        /// read.
        /// </summary>
        public void __Gen_Delegate_Imp7(string p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushstring(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;double&gt;. lua_pushnumber carries the value to Lua as a number.
        /// </summary>
        public void __Gen_Delegate_Imp8(double p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushnumber(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;uint,byte[],object&gt; and uses three separate push paths. xlua_pushuint
        /// takes the unsigned number, and the byte[] overload of lua_pushstring passes the bytes to
        /// Lua as a string. translator.PushAny takes the parameter declared as plain object, whose
        /// concrete type is known only at run time.
        /// </summary>
        public void __Gen_Delegate_Imp9(uint p0,byte[] p1,object p2)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushuint(L, p0);
            LuaDLL.Lua.lua_pushstring(L, p1);
            translator.PushAny(L, p2);
            
            // nargs is 3 to match the three pushes above. A mismatch would shift which stack slot
            // lua_pcall treats as the function.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;ComponentFixture&gt;, pushing the single object through translator.Push.
        /// </summary>
        public void __Gen_Delegate_Imp10(Framework.ComponentFixture p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;LuaTable,ComponentFixture&gt;. The LuaTable parameter also goes through
        /// translator.Push, so the Lua function receives the table first and the fixture second.
        /// </summary>
        public void __Gen_Delegate_Imp11(LuaTable p0,Framework.ComponentFixture p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
            translator.Push(L, p1);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs UnityAction&lt;float&gt;. The float is pushed with the same lua_pushnumber call
        /// used for double, so Lua sees an ordinary number.
        /// </summary>
        public void __Gen_Delegate_Imp12(float p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushnumber(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs EventTriggerListener.EventDelegate, whose two parameters are a GameObject and a
        /// PointerEventData. Both are pushed through translator.Push, in that order.
        /// </summary>
        public void __Gen_Delegate_Imp13(UnityEngine.GameObject p0,UnityEngine.EventSystems.PointerEventData p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                translator.Push(L, p1);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs EventTriggerListener.VoidDelegate: a single GameObject is pushed and no result is
        /// read.
        /// </summary>
        public void __Gen_Delegate_Imp14(UnityEngine.GameObject p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Func&lt;bool&gt;. lua_toboolean follows Lua truthiness, so only nil and false read
        /// as false and a returned 0 reads as true. A Lua function that returns nothing yields
        /// false, because the missing result is padded with nil.
        /// </summary>
        public bool __Gen_Delegate_Imp15()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Func&lt;int,string&gt;. One int argument goes in, and one result is read with
        /// lua_tostring from errFunc + 1. Under Lua's standard rules a returned number is converted
        /// to text, so 42 becomes "42".
        /// </summary>
        public string __Gen_Delegate_Imp16(int p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushinteger(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Action&lt;int,int&gt;. Both ints go through xlua_pushinteger with p0 first, so p0
        /// lands at errFunc + 2 and p1 at errFunc + 3.
        /// </summary>
        public void __Gen_Delegate_Imp17(int p0,int p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushinteger(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;UnityEngine.Object&gt;. The parameter type is Unity's base object class,
        /// so the value pushed through translator.Push may be any object derived from it.
        /// </summary>
        public void __Gen_Delegate_Imp18(UnityEngine.Object p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;bool,int,string&gt; with three scalar pushes in parameter order
        /// (lua_pushboolean, xlua_pushinteger, lua_pushstring), followed by nargs 3.
        /// </summary>
        public void __Gen_Delegate_Imp19(bool p0,int p1,string p2)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushboolean(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.lua_pushstring(L, p2);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;string,string,string&gt;. Each string is pushed separately, and the Lua
        /// function receives them in the same order.
        /// </summary>
        public void __Gen_Delegate_Imp20(string p0,string p1,string p2)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushstring(L, p0);
            LuaDLL.Lua.lua_pushstring(L, p1);
            LuaDLL.Lua.lua_pushstring(L, p2);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Shared by Action&lt;bool&gt; and UnityAction&lt;bool&gt; in GetDelegateByType. The bool
        /// is pushed with lua_pushboolean.
        /// </summary>
        public void __Gen_Delegate_Imp21(bool p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushboolean(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;int&gt;, the single-integer counterpart of the two-integer method above.
        /// </summary>
        public void __Gen_Delegate_Imp22(int p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.xlua_pushinteger(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;byte[],ulong&gt;. The byte array is pushed as a Lua string through
        /// lua_pushstring. The ulong goes through lua_pushuint64, the push counterpart of the
        /// lua_touint64 read in the Func&lt;ulong&gt; method.
        /// </summary>
        public void __Gen_Delegate_Imp23(byte[] p0,ulong p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushstring(L, p0);
            LuaDLL.Lua.lua_pushuint64(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;Queue&lt;SendData&gt;&gt;. The queue is pushed through translator.Push
        /// as one argument.
        /// </summary>
        public void __Gen_Delegate_Imp24(System.Collections.Generic.Queue<Framework.SendData> p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;OutLandDirector&gt;, with one object argument and no result.
        /// </summary>
        public void __Gen_Delegate_Imp25(Framework.OutLandDirector p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;Vector3&gt;. The vector goes through translator.PushUnityEngineVector3,
        /// a push specific to Vector3, rather than the general Push used for class objects.
        /// </summary>
        public void __Gen_Delegate_Imp26(UnityEngine.Vector3 p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushUnityEngineVector3(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;Vector3,Vector3&gt;: two Vector3 pushes in parameter order, then nargs
        /// 2.
        /// </summary>
        public void __Gen_Delegate_Imp27(UnityEngine.Vector3 p0,UnityEngine.Vector3 p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushUnityEngineVector3(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs UnityAction&lt;Vector2&gt;, using the translator's Vector2-specific push.
        /// </summary>
        public void __Gen_Delegate_Imp28(UnityEngine.Vector2 p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushUnityEngineVector2(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;Vector3,bool,int&gt;. The vector goes through the translator and the
        /// bool and int through LuaDLL, so one call mixes both push paths while keeping parameter
        /// order.
        /// </summary>
        public void __Gen_Delegate_Imp29(UnityEngine.Vector3 p0,bool p1,int p2)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushUnityEngineVector3(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Func&lt;IUIBase&gt;. The single result is converted by translator.GetObject with
        /// typeof(IUIBase) as the target, then cast. A null result passes the cast, while a
        /// returned object that does not implement IUIBase would make the cast throw
        /// InvalidCastException.
        /// </summary>
        public Framework.IUIBase __Gen_Delegate_Imp30()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            Framework.IUIBase __gen_ret = (Framework.IUIBase)translator.GetObject(L, errFunc + 1, typeof(Framework.IUIBase));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs CameraFollowFunction, a delegate with an out Vector3 and a bool return. lua_pcall
        /// is asked for exactly 2 results: the first, at errFunc + 1, becomes the bool return, and
        /// the second, at errFunc + 2, is decoded into p0.
        /// </summary>
        public bool __Gen_Delegate_Imp31(out UnityEngine.Vector3 p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            // For example, with errFunc = 3, a Lua function returning true and a vector leaves
            // true at 4 and the vector at 5. If it returns only true, slot 5 is padded with nil
            // before translator.Get reads it.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 2, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
                // p0 is read before the bool, but both reads must happen before lua_settop, which
                // drops errFunc + 1 and errFunc + 2 together with the handler.
                translator.Get(L, errFunc + 2, out p0);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Action&lt;OutLandCameraController&gt;, with one object argument and no result.
        /// </summary>
        public void __Gen_Delegate_Imp32(Framework.OutLandCameraController p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs DOGetter&lt;Vector3&gt;: no arguments and one result. The result is decoded
        /// through translator.Get into a Vector3 local, instead of through GetObject and a cast.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp33()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Action&lt;ulong&gt;, pushing the value with lua_pushuint64.
        /// </summary>
        public void __Gen_Delegate_Imp34(ulong p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushuint64(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;Vector3,Vector3,List&lt;Vector3&gt;,System.Action&gt;. The two vectors
        /// use the Vector3 push, while the list and the Action delegate go through the general
        /// translator.Push. nargs 4 matches the four pushes, which puts p3 at errFunc + 5.
        /// </summary>
        public void __Gen_Delegate_Imp35(UnityEngine.Vector3 p0,UnityEngine.Vector3 p1,System.Collections.Generic.List<UnityEngine.Vector3> p2,System.Action p3)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushUnityEngineVector3(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                translator.Push(L, p2);
                translator.Push(L, p3);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;List&lt;Vector3&gt;&gt;. The list goes through translator.Push as a
        /// single argument.
        /// </summary>
        public void __Gen_Delegate_Imp36(System.Collections.Generic.List<UnityEngine.Vector3> p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs VideoPlayer.EventHandler, whose single parameter is the VideoPlayer, pushed
        /// through translator.Push.
        /// </summary>
        public void __Gen_Delegate_Imp37(UnityEngine.Video.VideoPlayer p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;bool,string&gt;: lua_pushboolean, then lua_pushstring, with nargs 2.
        /// </summary>
        public void __Gen_Delegate_Imp38(bool p0,string p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushboolean(L, p0);
            LuaDLL.Lua.lua_pushstring(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Func&lt;ILoopScrollRectItem&gt; and follows the same convert-then-cast steps as
        /// the Func&lt;IUIBase&gt; method, with typeof(ILoopScrollRectItem) as the conversion
        /// target.
        /// </summary>
        public Framework.ILoopScrollRectItem __Gen_Delegate_Imp39()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            Framework.ILoopScrollRectItem __gen_ret = (Framework.ILoopScrollRectItem)translator.GetObject(L, errFunc + 1, typeof(Framework.ILoopScrollRectItem));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Func&lt;string&gt;. It pushes no argument (nargs 0) and reads its one result with
        /// lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp40()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Func&lt;float&gt;. lua_tonumber yields a double that is narrowed by a cast, so
        /// precision can drop: a Lua 0.1 becomes the nearest float, about 0.100000001, and a value
        /// beyond float range becomes infinity.
        /// </summary>
        public float __Gen_Delegate_Imp41()
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Func&lt;Vector2,bool&gt;. It pushes one Vector2 through the translator and reads
        /// one result with lua_toboolean, so a nil or missing return reads as false.
        /// </summary>
        public bool __Gen_Delegate_Imp42(UnityEngine.Vector2 p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushUnityEngineVector2(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
        }
        
        /// <summary>
        /// Backs Action&lt;bool,Texture2D&gt;. The bool goes through LuaDLL and the texture through
        /// translator.Push, in that order.
        /// </summary>
        public void __Gen_Delegate_Imp43(bool p0,UnityEngine.Texture2D p1)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            LuaDLL.Lua.lua_pushboolean(L, p0);
            translator.Push(L, p1);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        
        /// <summary>
        /// Backs Action&lt;PlayableDirector&gt;, with one object argument and no result. It is the
        /// last body handed out by GetDelegateByType.
        /// </summary>
        public void __Gen_Delegate_Imp44(UnityEngine.Playables.PlayableDirector p0)
        {
            RealStatePtr L = luaEnv.rawL;
            int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.Push(L, p0);
                
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            
        }
        

        /// <summary>
        /// Tests the requested type against each listed delegate type for exact Type equality, and
        /// the first match returns a new delegate bound to this instance. An unlisted type falls
        /// through to null, even one with the same signature as a listed type. A null type matches
        /// no branch. Each call creates a new delegate object, so two calls with the same type
        /// return distinct objects that call the same Lua function.
        /// </summary>
        public override Delegate GetDelegateByType(Type type)
        {
            if (type == typeof(System.Action<int,string>))
            {
                return new System.Action<int,string>(__Gen_Delegate_Imp0);
            }

            // This and the next three branches all bind __Gen_Delegate_Imp1. Binding compiles only
            // because Action, UnityAction, ClickEffectDelegate and FListener1 all take no
            // arguments and return nothing, so only the wrapping delegate type differs.
            if (type == typeof(System.Action))
            {
                return new System.Action(__Gen_Delegate_Imp1);
            }

            if (type == typeof(UnityEngine.Events.UnityAction))
            {
                return new UnityEngine.Events.UnityAction(__Gen_Delegate_Imp1);
            }

            if (type == typeof(Framework.EventTriggerListener.ClickEffectDelegate))
            {
                return new Framework.EventTriggerListener.ClickEffectDelegate(__Gen_Delegate_Imp1);
            }

            if (type == typeof(Proto.Protocol.FListener1))
            {
                return new Proto.Protocol.FListener1(__Gen_Delegate_Imp1);
            }

            if (type == typeof(System.Func<object>))
            {
                return new System.Func<object>(__Gen_Delegate_Imp2);
            }

            if (type == typeof(System.Func<double,double,double>))
            {
                return new System.Func<double,double,double>(__Gen_Delegate_Imp3);
            }

            if (type == typeof(System.Func<ulong>))
            {
                return new System.Func<ulong>(__Gen_Delegate_Imp4);
            }

            if (type == typeof(System.Action<int,Framework.FormationItemBehave>))
            {
                return new System.Action<int,Framework.FormationItemBehave>(__Gen_Delegate_Imp5);
            }

            if (type == typeof(System.Action<Framework.FormationItemBehave>))
            {
                return new System.Action<Framework.FormationItemBehave>(__Gen_Delegate_Imp6);
            }

            if (type == typeof(System.Action<string>))
            {
                return new System.Action<string>(__Gen_Delegate_Imp7);
            }

            if (type == typeof(System.Action<double>))
            {
                return new System.Action<double>(__Gen_Delegate_Imp8);
            }

            if (type == typeof(System.Action<uint,byte[],object>))
            {
                return new System.Action<uint,byte[],object>(__Gen_Delegate_Imp9);
            }

            if (type == typeof(System.Action<Framework.ComponentFixture>))
            {
                return new System.Action<Framework.ComponentFixture>(__Gen_Delegate_Imp10);
            }

            if (type == typeof(System.Action<LuaTable,Framework.ComponentFixture>))
            {
                return new System.Action<LuaTable,Framework.ComponentFixture>(__Gen_Delegate_Imp11);
            }

            if (type == typeof(UnityEngine.Events.UnityAction<float>))
            {
                return new UnityEngine.Events.UnityAction<float>(__Gen_Delegate_Imp12);
            }

            // EventDelegate is bound to the GameObject-and-PointerEventData body, so its two
            // parameters must be those types in that order.
            if (type == typeof(Framework.EventTriggerListener.EventDelegate))
            {
                return new Framework.EventTriggerListener.EventDelegate(__Gen_Delegate_Imp13);
            }

            if (type == typeof(Framework.EventTriggerListener.VoidDelegate))
            {
                return new Framework.EventTriggerListener.VoidDelegate(__Gen_Delegate_Imp14);
            }

            if (type == typeof(System.Func<bool>))
            {
                return new System.Func<bool>(__Gen_Delegate_Imp15);
            }

            if (type == typeof(System.Func<int,string>))
            {
                return new System.Func<int,string>(__Gen_Delegate_Imp16);
            }

            if (type == typeof(System.Action<int,int>))
            {
                return new System.Action<int,int>(__Gen_Delegate_Imp17);
            }

            if (type == typeof(System.Action<UnityEngine.Object>))
            {
                return new System.Action<UnityEngine.Object>(__Gen_Delegate_Imp18);
            }

            if (type == typeof(System.Action<bool,int,string>))
            {
                return new System.Action<bool,int,string>(__Gen_Delegate_Imp19);
            }

            if (type == typeof(System.Action<string,string,string>))
            {
                return new System.Action<string,string,string>(__Gen_Delegate_Imp20);
            }

            if (type == typeof(System.Action<bool>))
            {
                return new System.Action<bool>(__Gen_Delegate_Imp21);
            }

            // Reuses __Gen_Delegate_Imp21, the same body returned for Action<bool> just above.
            if (type == typeof(UnityEngine.Events.UnityAction<bool>))
            {
                return new UnityEngine.Events.UnityAction<bool>(__Gen_Delegate_Imp21);
            }

            if (type == typeof(System.Action<int>))
            {
                return new System.Action<int>(__Gen_Delegate_Imp22);
            }

            if (type == typeof(System.Action<byte[],ulong>))
            {
                return new System.Action<byte[],ulong>(__Gen_Delegate_Imp23);
            }

            if (type == typeof(System.Action<System.Collections.Generic.Queue<Framework.SendData>>))
            {
                return new System.Action<System.Collections.Generic.Queue<Framework.SendData>>(__Gen_Delegate_Imp24);
            }

            if (type == typeof(System.Action<Framework.OutLandDirector>))
            {
                return new System.Action<Framework.OutLandDirector>(__Gen_Delegate_Imp25);
            }

            if (type == typeof(System.Action<UnityEngine.Vector3>))
            {
                return new System.Action<UnityEngine.Vector3>(__Gen_Delegate_Imp26);
            }

            if (type == typeof(System.Action<UnityEngine.Vector3,UnityEngine.Vector3>))
            {
                return new System.Action<UnityEngine.Vector3,UnityEngine.Vector3>(__Gen_Delegate_Imp27);
            }

            if (type == typeof(UnityEngine.Events.UnityAction<UnityEngine.Vector2>))
            {
                return new UnityEngine.Events.UnityAction<UnityEngine.Vector2>(__Gen_Delegate_Imp28);
            }

            if (type == typeof(System.Action<UnityEngine.Vector3,bool,int>))
            {
                return new System.Action<UnityEngine.Vector3,bool,int>(__Gen_Delegate_Imp29);
            }

            if (type == typeof(System.Func<Framework.IUIBase>))
            {
                return new System.Func<Framework.IUIBase>(__Gen_Delegate_Imp30);
            }

            // Binding __Gen_Delegate_Imp31 here requires CameraFollowFunction to return bool and
            // take a single out Vector3, matching that method's signature.
            if (type == typeof(Framework.OutLandCameraController.CameraFollowFunction))
            {
                return new Framework.OutLandCameraController.CameraFollowFunction(__Gen_Delegate_Imp31);
            }

            if (type == typeof(System.Action<Framework.OutLandCameraController>))
            {
                return new System.Action<Framework.OutLandCameraController>(__Gen_Delegate_Imp32);
            }

            // DOGetter<Vector3> is bound to the no-argument body that returns a Vector3 read
            // through translator.Get.
            if (type == typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>))
            {
                return new DG.Tweening.Core.DOGetter<UnityEngine.Vector3>(__Gen_Delegate_Imp33);
            }

            if (type == typeof(System.Action<ulong>))
            {
                return new System.Action<ulong>(__Gen_Delegate_Imp34);
            }

            // The four-parameter Action is matched as one whole closed generic type, so a
            // different parameter order or element type would not reach this branch.
            if (type == typeof(System.Action<UnityEngine.Vector3,UnityEngine.Vector3,System.Collections.Generic.List<UnityEngine.Vector3>,System.Action>))
            {
                return new System.Action<UnityEngine.Vector3,UnityEngine.Vector3,System.Collections.Generic.List<UnityEngine.Vector3>,System.Action>(__Gen_Delegate_Imp35);
            }

            if (type == typeof(System.Action<System.Collections.Generic.List<UnityEngine.Vector3>>))
            {
                return new System.Action<System.Collections.Generic.List<UnityEngine.Vector3>>(__Gen_Delegate_Imp36);
            }

            if (type == typeof(UnityEngine.Video.VideoPlayer.EventHandler))
            {
                return new UnityEngine.Video.VideoPlayer.EventHandler(__Gen_Delegate_Imp37);
            }

            if (type == typeof(System.Action<bool,string>))
            {
                return new System.Action<bool,string>(__Gen_Delegate_Imp38);
            }

            if (type == typeof(System.Func<Framework.ILoopScrollRectItem>))
            {
                return new System.Func<Framework.ILoopScrollRectItem>(__Gen_Delegate_Imp39);
            }

            if (type == typeof(System.Func<string>))
            {
                return new System.Func<string>(__Gen_Delegate_Imp40);
            }

            if (type == typeof(System.Func<float>))
            {
                return new System.Func<float>(__Gen_Delegate_Imp41);
            }

            if (type == typeof(System.Func<UnityEngine.Vector2,bool>))
            {
                return new System.Func<UnityEngine.Vector2,bool>(__Gen_Delegate_Imp42);
            }

            if (type == typeof(System.Action<bool,UnityEngine.Texture2D>))
            {
                return new System.Action<bool,UnityEngine.Texture2D>(__Gen_Delegate_Imp43);
            }

            if (type == typeof(System.Action<UnityEngine.Playables.PlayableDirector>))
            {
                return new System.Action<UnityEngine.Playables.PlayableDirector>(__Gen_Delegate_Imp44);
            }

            // Reached when no branch matches, so an unsupported delegate type comes back as null
            // rather than as an exception.
            return null;
        }
    }
}
