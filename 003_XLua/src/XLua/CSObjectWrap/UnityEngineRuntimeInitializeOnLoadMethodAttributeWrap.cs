/*
 * Exposes UnityEngine.RuntimeInitializeOnLoadMethodAttribute to Lua through xLua. __Register
 * builds the object metatable with one read-only getter, loadType, and a class table whose
 * constructor callback is __CreateInstance. Each callback looks up the ObjectTranslator for the
 * given Lua state, reads its arguments from the Lua stack, pushes one result, and reports any C#
 * exception as a Lua error through luaL_error.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public class UnityEngineRuntimeInitializeOnLoadMethodAttributeWrap
    {
        public UnityEngineRuntimeInitializeOnLoadMethodAttributeWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(UnityEngine.RuntimeInitializeOnLoadMethodAttribute);
            // The counts declare one getter and no methods or setters, which matches the single
            // RegisterFunc call that follows.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 0, -1);
            // Index -2 is the getter table left on the stack by BeginObjectRegister, so loadType
            // becomes a readable field on instances.
            Utils.RegisterFunc(L, -2, "loadType", _g_get_loadType);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Index 1 holds the class table itself, so a top of 1 means no constructor
                // arguments, and a top of 2 means one argument at index 2.
                if (LuaDLL.Lua.lua_gettop(L) is 1)
                {
                    UnityEngine.RuntimeInitializeOnLoadMethodAttribute o = new UnityEngine.RuntimeInitializeOnLoadMethodAttribute();
                    translator.Push(L, o);
                    result = 1;
                }
                else
                {
                    UnityEngine.RuntimeInitializeLoadType type;
                    if (
                        LuaDLL.Lua.lua_gettop(L) is 2 &&
                        translator.Assignable<UnityEngine.RuntimeInitializeLoadType>(L, 2)
                    )
                    {
                        translator.Get<UnityEngine.RuntimeInitializeLoadType>(L, 2, out type);
                        UnityEngine.RuntimeInitializeOnLoadMethodAttribute o = new UnityEngine.RuntimeInitializeOnLoadMethodAttribute(type);
                        translator.Push(L, o);
                        result = 1;
                    }
                    else
                    {
                        // Reached for a wrong argument count or a non-RuntimeInitializeLoadType
                        // argument.
                        result = LuaDLL.Lua.luaL_error(L, "invalid arguments to UnityEngine.RuntimeInitializeOnLoadMethodAttribute constructor!");
                    }
                }
            }
            catch (Exception ex)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
            }

            return result;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_loadType(IntPtr L)
        {
            int result;
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Index 1 is the self object; if it is not this attribute type, the cast throws
                // and the catch below turns that into a Lua error.
                UnityEngine.RuntimeInitializeOnLoadMethodAttribute csobj = (UnityEngine.RuntimeInitializeOnLoadMethodAttribute)translator.FastGetCSObj(L, 1);
                translator.Push(L, csobj.loadType);
                result = 1;
            }
            catch (Exception ex)
            {
                result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
            }

            return result;
        }
    }
}
