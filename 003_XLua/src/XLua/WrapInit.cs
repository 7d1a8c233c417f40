/*
 * Registers Lua wrapper loaders for a fixed set of generic List types and for System.Math on the
 * given translator, then hands the environment and translator to a generated initializer. Each
 * DelayWrapLoader call pairs a runtime Type with the static __Register method that builds its
 * wrapper. The only shared state is the translator the pairs are stored on. The environment's
 * native state pointer must be set, or the method returns before anything is registered.
 */
using System;

namespace XLua
{
    public static class WrapInit
    {
        public static void Register(LuaEnv luaenv, ObjectTranslator translator)
        {
            // A zero L means the Lua state is not open, so the method exits early and skips every
            // loader, including the generated initializer at the end.
            if (luaenv.L == System.IntPtr.Zero)
            {
                return;
            }
            
            
            // __Register is passed as a method group, not called, so no wrapper is built here.
            // ListWrap is closed over each element type, so List<SByte> and List<Byte> get
            // separate registration methods.
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.SByte>), ListWrap<System.SByte>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Byte>), ListWrap<System.Byte>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Int16>), ListWrap<System.Int16>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.UInt16>), ListWrap<System.UInt16>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Int32>), ListWrap<System.Int32>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Int64>), ListWrap<System.Int64>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.UInt64>), ListWrap<System.UInt64>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Double>), ListWrap<System.Double>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Char>), ListWrap<System.Char>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Single>), ListWrap<System.Single>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Decimal>), ListWrap<System.Decimal>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Boolean>), ListWrap<System.Boolean>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.String>), ListWrap<System.String>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<UnityEngine.Object>), ListWrap<UnityEngine.Object>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<UnityEngine.GameObject>), ListWrap<UnityEngine.GameObject>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<UnityEngine.Transform>), ListWrap<UnityEngine.Transform>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<Framework.MyServerData>), ListWrap<Framework.MyServerData>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<Framework.Take.Actor>), ListWrap<Framework.Take.Actor>.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<Framework.Take.MoveClipPointInfo>), ListWrap<Framework.Take.MoveClipPointInfo>.__Register);
            
            // System.Math is a static class, so it uses its own non-generic wrapper rather than
            // ListWrap.
            translator.DelayWrapLoader(typeof(System.Math), SystemMathWrap.__Register);
            
            translator.DelayWrapLoader(typeof(System.Collections.Generic.List<UnityEngine.Vector3>), ListWrap<UnityEngine.Vector3>.__Register);
            
            // This runs last, after every list and Math loader above has been handed to the
            // translator.
            XLua.CSObjectWrap.XLua_Gen_Initer_Register__.Init(luaenv, translator);
        }
    }
}
