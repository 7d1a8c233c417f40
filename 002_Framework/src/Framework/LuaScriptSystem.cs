/*
 * Connects the framework's script system to a Lua VM hosted by XLua, through public static
 * delegates that are assigned outside this class and called here. Init finds the XLua engine type
 * by reflection and runs its startup methods in order. Boot then drives three enumerators in
 * sequence and caches the entry table. Method lookups return a wrapper that calls back through the
 * Invoke delegate. The nested FixtureLoader reads field descriptors from a Lua object as "|"
 * separated strings. It exposes one field at a time through a single reused state and writes
 * values back by field name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using Norribex;

namespace Framework
{
    public class LuaScriptSystem : ScriptSystem
    {
        /// <summary>
        /// Shared shape of the Invoke delegate: the function object, a self flag, the arguments and
        /// the expected return type.
        /// </summary>
        public delegate object Fun(object instance, object func, bool self, object[] param, Type type);

        /// <summary>
        /// Each of these delegates stays null until assigned; calling one before that throws
        /// NullReferenceException.
        /// </summary>
        public static Func<object, string, object> GetLuaFunction;

        public delegate object Fun_Name(object instance, string name, bool self, object[] param, Type type);

        public static Func<IEnumerator> CheckAndUnCompressZip;
        public static Func<string, object> GetLuaTable;
        public static Action<object, string, object> Set;
        public static Func<object, string, Type, object> Get;
        public static Func<object, string, Type, object> GetMetaField;
        public static LuaScriptSystem.Fun Invoke;
        public static LuaScriptSystem.Fun_Name InvokeByName;
        public static Func<string, object> NewLuaInstance;
        public static Func<string, object[], Type, object> InvokeByGlobal;
        public static Func<string, IComponentFixture> Lua2Interface;
        public static Func<string, IEnumerator> Lua2Enumerator;
        public static Func<IEnumerator> InitializeInXLua;
        /// <summary>
        /// Assigned only at the end of Boot_Implement, so lookups with a null type name return null
        /// before boot finishes.
        /// </summary>
        private static object _script_main;

        public LuaScriptSystem()
        {
        }

        public void Init()
        {
            // Resolved by assembly-qualified name. The three static methods below are invoked with
            // no target and no arguments, in this order.
            var engin = Type.GetType("XLua.LuaEngine, Assembly-CSharp");
            // Register interface to Lua
            var add_wrap = engin.GetMethod("AddInitWrap");
            add_wrap.Invoke(null, null);
            // Start lua vm
            var method = engin.GetMethod("Start");
            method.Invoke(null, null);
            var init_lua_ss = engin.GetMethod("InitLuaScriptSystem");
            init_lua_ss.Invoke(null, null);

            this.CheckLuaApiInterface();
        }

        public void CheckLuaApiInterface()
        {
            int n = 1;
            object[] methods = new object[]
            {
                LuaScriptSystem.GetLuaFunction,
                LuaScriptSystem.CheckAndUnCompressZip,
                LuaScriptSystem.GetLuaTable,
                LuaScriptSystem.Set,
                LuaScriptSystem.Get,
                LuaScriptSystem.GetMetaField,
                LuaScriptSystem.Invoke,
                LuaScriptSystem.InvokeByName,
                LuaScriptSystem.NewLuaInstance,
                LuaScriptSystem.Lua2Interface,
                LuaScriptSystem.Lua2Enumerator,
                LuaScriptSystem.InitializeInXLua,
            };

            methods.All(m =>
            {
                n++;
                return true;
            });
        }

        protected override IEnumerator Boot_Implement()
        {
            // Values yielded by the unpacking step are forwarded to the caller. The two later
            // steps yield null on each step, so the caller only waits a frame for them.
            IEnumerator it = LuaScriptSystem.CheckAndUnCompressZip();
            while (it.MoveNext())
            {
                yield return it.Current;
            }

            // Runs the Lua module named "core.pipeline" to completion before the XLua
            // initialization step starts.
            it = LuaScriptSystem.Lua2Enumerator("core.pipeline");
            while (it.MoveNext())
            {
                yield return null;
            }

            it = LuaScriptSystem.InitializeInXLua();
            while (it.MoveNext())
            {
                yield return null;
            }

            // Fetched last, after the pipeline and initialization enumerators have run out.
            _script_main = LuaScriptSystem.GetLuaTable(SCRIPT_ENTRY_CLASS_NAME);
        }

        protected override object CreateInstance_Implement(string type_name)
        {
            return LuaScriptSystem.NewLuaInstance(type_name);
        }

        protected override string GetTypeName_Implement(object script_object)
        {
            // Reads the "__name" metafield and strips a leading "Cs2Lua." prefix:
            // "Cs2Lua.Ui.Panel" becomes "Ui.Panel". Other names, and null or empty results, are
            // returned unchanged.
            string scri_type = (string)LuaScriptSystem.GetMetaField(script_object, "__name", typeof(string));
            if (!StringUtil.IsNullOrEmpty(scri_type) && scri_type.IndexOf("Cs2Lua.", StringComparison.Ordinal) == 0)
            {
                return scri_type.Substring("Cs2Lua.".Length);
            }
            return scri_type;
        }

        protected override IMethod FindMethod_Impelement(string type_name, string method_name)
        {
            object lua_object = type_name == null ? _script_main : LuaScriptSystem.GetLuaTable(type_name);
            // A missing table returns null without logging; only a missing function is logged.
            if (lua_object == null)
            {
                return null;
            }
            object method_info = LuaScriptSystem.GetLuaFunction(lua_object, method_name);
            if (method_info == null)
            {
                Develop.LogError($"[Script] No {type_name}.{method_name}()");
                return null;
            }

            return new Method(method_info);
        }

        private struct Method : IMethod
        {
            private readonly object _method_info;

            public Method(object method_info)
            {
                _method_info = method_info;
            }

            object IMethod.Invoke(object instance, Type return_type, params object[] parameters)
            {
                if (parameters != null)
                {
                    // Each non-null enum argument is replaced by its int value in the caller's own
                    // array, so the caller sees the converted values after the call.
                    for (int i = 0; i < parameters.Length; ++i)
                    {
                        object obj = parameters[i];
                        if (obj != null)
                        {
                            if (obj.GetType().IsEnum)
                            {
                                parameters[i] = (int)parameters[i];
                            }
                        }
                    }
                }

                // The self flag is true exactly when no instance is given.
                return LuaScriptSystem.Invoke(instance, _method_info, instance == null, parameters, return_type);
            }
        }

        protected internal override void LinkFixtureComponent(object script_fixture, ComponentFixture compoent_fixture)
        {
            // Stored under the key "Component", the same key GetFixtureComponent reads; a value
            // that is not a ComponentFixture reads back as null.
            LuaScriptSystem.Set(script_fixture, "Component", compoent_fixture);
        }

        protected internal override ComponentFixture GetFixtureComponent(object script_fixture)
        {
            return LuaScriptSystem.Get(script_fixture, "Component", typeof(ComponentFixture)) as ComponentFixture;
        }

        internal override Framework.FixtureLoader CreateFixtureLoader()
        {
            return new FixtureLoader();
        }

        private class FixtureLoader : Framework.FixtureLoader
        {
            public FixtureLoader()
            {
            }

            /// <summary>
            /// Calls GetFieldsInfo and GetFormerlySerializedasInfos on the Lua object. It then
            /// yields once per field after filling the single shared state in Field, so the base
            /// class must read Field between MoveNext calls.
            /// </summary>
            public override IEnumerator EnumerateField(object fixture_target)
            {
                var field_state = new MyFieldState();
                Field = field_state;
                
                var serialize_fields = (string[])LuaScriptSystem.InvokeByName(fixture_target, "GetFieldsInfo", false, null, typeof(string[]));
                var formerly_serializedas_fields = (string[])LuaScriptSystem.InvokeByName(fixture_target, "GetFormerlySerializedasInfos", false,null, typeof(string[]));
                // Entries are "name|oldName" pairs mapping a field to its earlier serialized name.
                // A repeated field name makes ToDictionary throw ArgumentException.
                var serialized_as_dic = formerly_serializedas_fields.Select(info => info.Split('|')).ToDictionary(fields => fields[0], fields => fields[1]);

                // Descriptors look like "hp|System.Int32" or "items|Foo.Item|true". The optional
                // third part marks an array only when it is exactly "true".
                foreach (var name_fixture_isarray in serialize_fields.Select(field_info => field_info.Split('|')))
                {
                    field_state.FieldName = name_fixture_isarray[0];
                    field_state.TypeName = name_fixture_isarray[1];
                    field_state.Type = _GetType(field_state.TypeName);
                    // A field is a fixture whenever its type cannot be resolved, or resolves to an
                    // IComponentFixture type, since _GetType returns null in both cases.
                    field_state.IsFixture = field_state.Type == null;
                    field_state.IsArray = name_fixture_isarray.Length >= 3 && name_fixture_isarray[2] == "true";
                    string serialized_as_name;
                    field_state.SerializedAsName = serialized_as_dic.TryGetValue(field_state.FieldName, out serialized_as_name) ? serialized_as_name : null;

                    yield return null;
                }
            }

            /// <summary>
            /// Tries the bare name first, then the name qualified with each listed assembly in
            /// turn, and the first match wins. A type assignable to IComponentFixture is reported
            /// as null, so it is handled as a child fixture.
            /// </summary>
            private static Type _GetType(string name)
            {
                Type type = System.Type.GetType(name);
                type = type ?? System.Type.GetType(string.Format("{0}, {1}", name, "Assembly-CSharp"));
                type = type ?? System.Type.GetType(string.Format("{0}, {1}", name, "UnityEngine.UI"));
                type = type ?? System.Type.GetType(string.Format("{0}, {1}", name, "UnityEngine"));
                type = type ?? System.Type.GetType(string.Format("{0}, {1}", name, "Unity.TextMeshPro"));

                if (type != null &&
                    typeof(IComponentFixture).IsAssignableFrom(type))
                {
                    return null;
                }

                return type;
            }

            /// <summary>
            /// Matches on the current field name first, then on its earlier serialized name when
            /// one exists.
            /// </summary>
            public override IEnumerator<string> EnumMatchableFieldName()
            {
                yield return ((MyFieldState)Field).FieldName;
                if (((MyFieldState)Field).SerializedAsName != null)
                {
                    yield return ((MyFieldState)Field).SerializedAsName;
                }
            }

            /// <summary>
            /// Arrays are plain object arrays, so elements of any type can be stored.
            /// </summary>
            protected override Array CreateFieldArray(int count)
            {
                return new Object[count];
            }

            protected override IComponentFixture CreateChildFixture()
            {
                // An empty or null type name yields no child fixture. Failures from Lua2Interface
                // are rethrown with the field and type names added, carrying over only the
                // original message.
                string field_type_name = ((MyFieldState)Field).TypeName;
                IComponentFixture child_fixture = null;
                if (!string.IsNullOrEmpty(field_type_name))
                {
                    try
                    {
                        child_fixture = LuaScriptSystem.Lua2Interface(field_type_name);
                    }
                    catch (Exception exception)
                    {
                        string field_name = ((MyFieldState)Field).FieldName;
                        throw new Exception(string.Format("Field:{0}===>{1} Error {2}", field_name, field_type_name, exception.Message));
                    }
                }
                return child_fixture;
            }

            protected override Array CreateChildFixtures(int count)
            {
                return new Object[count];
            }

            /// <summary>
            /// Writes by the current field name, never by the earlier serialized name.
            /// </summary>
            protected override void SetFieldValue(object parent_target, object field_value)
            {
                LuaScriptSystem.Set(parent_target, ((MyFieldState)Field).FieldName, field_value);
            }

            /// <summary>
            /// Adds name, resolved type and alias to the base field state; IsFixture and IsArray
            /// are set on it by EnumerateField.
            /// </summary>
            private class MyFieldState : FieldState
            {
                [UsedImplicitly] public string FieldName;
                [UsedImplicitly] public Type Type;
                [UsedImplicitly] public string TypeName;
                [UsedImplicitly] public string SerializedAsName;

                public MyFieldState()
                {
                }
            }
        }
    }
}
