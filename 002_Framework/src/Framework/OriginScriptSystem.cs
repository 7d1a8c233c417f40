/*
 * Loads script-side code by .NET reflection instead of through an interpreter. The constructor
 * finds the entry class by name in the loaded assemblies. Later type and method lookups search
 * only that class's assembly. Found methods are wrapped as IMethod handles that turn enum
 * arguments into ints before invoking. The nested FixtureLoader walks a fixture object's
 * serializable fields as a coroutine. It keeps the current field in a single shared state object,
 * which its other overrides read.
 */
using UnityEngine;

using System.Collections;
using System.Reflection;
using System;
using Norribex;

namespace Framework
{
    public class OriginScriptSystem : ScriptSystem
    {
        /// <summary>
        /// Null when no loaded assembly contains the entry class; CreateInstance_Implement and
        /// FindMethod_Impelement then return null.
        /// </summary>
        private readonly Type _script_main_type;

        public OriginScriptSystem()
        {
            // Stops at the first assembly that defines the entry class. If none does, the error is
            // logged and the type stays null.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                _script_main_type = assembly.GetType(SCRIPT_ENTRY_CLASS_NAME);
                if (_script_main_type != null)
                    return;
            }
            Develop.LogError("No Script Main class");
        }

        protected override IEnumerator Boot_Implement()
        {
            yield break;
        }

        /// <summary>
        /// Resolves the type name only inside the entry class's assembly and builds it with its
        /// parameterless constructor. Returns null if the entry class or the named type is missing.
        /// </summary>
        protected override object CreateInstance_Implement(string type_name)
        {
            if (_script_main_type == null)
                return null;

            var type = _script_main_type.Assembly.GetType(type_name);
            if (type == null)
                return null;

            return Activator.CreateInstance(type);
        }

        protected override string GetTypeName_Implement(object script_object)
        {
            return script_object.GetType().FullName;
        }

        /// <summary>
        /// A null type_name means the entry class itself. Otherwise the name is resolved in the
        /// entry class's assembly. Only public methods are found, and a missing method logs an
        /// error and returns null.
        /// </summary>
        protected override IMethod FindMethod_Impelement(string type_name, string method_name)
        {
            if (_script_main_type == null)
                return null;

            var type = _script_main_type;
            if (type_name != null)
                type = type.Assembly.GetType(type_name);

            var method = type.GetMethod(method_name);
            if (method == null)
            {
                Develop.LogError("[Script] No "+method_name+"()");
                return null;
            }
            
            return new Method(method);
        }

        /// <summary>
        /// Writes the component into the script object's instance field named "Component", whether
        /// public or not. GetFixtureComponent reads the same field back.
        /// </summary>
        protected internal override void LinkFixtureComponent(object script_fixture, ComponentFixture compoent_fixxture)
        {
            var field_info = script_fixture.GetType().GetField("Component", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            field_info.SetValue(script_fixture, compoent_fixxture);
        }

        protected internal override ComponentFixture GetFixtureComponent(object script_fixture)
        {
            var field_info = script_fixture.GetType().GetField("Component", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (ComponentFixture)field_info.GetValue(script_fixture);
        }

        internal override Framework.FixtureLoader CreateFixtureLoader()
        {
            return new FixtureLoader();
        }

        private struct Method : IMethod
        {
            readonly MethodInfo _method_info;

            public Method(MethodInfo method_info)
            {
                _method_info = method_info;
            }

            /// <summary>
            /// Boxed enum arguments are replaced by their int value in the caller's own array
            /// before the call. For example, MessageBoxStyle.TwoButton is passed as 1. Null entries
            /// and other values pass through unchanged.
            /// </summary>
            object IMethod.Invoke(object instance, Type return_type, params object[] parameters)
            {
                if (parameters != null)
                {
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        var parameter = parameters[i];

                        if (parameter == null)
                            continue;

                        var type = parameter.GetType();

                        if (type.IsEnum == false)
                            continue;

                        parameters[i] = (int)parameters[i];
                    }
                }

                return _method_info.Invoke(instance, parameters);
            }
        }

        class FixtureLoader : Framework.FixtureLoader
        {
            /// <summary>
            /// One instance is shared across every field that EnumerateField visits, so each of its
            /// members is rewritten for each field.
            /// </summary>
            class MyFieldState : FieldState
            {                
                public FieldInfo FieldInfo;
                public Type ElementType;                
                public string ChildFixtureType;
            }

            public FixtureLoader()
            {

            }

            /// <summary>
            /// Yields once for each field that passes the filters. While paused at a yield,
            /// FixtureLoader.Field describes that field, so the other overrides must be called
            /// before the next MoveNext. Fields marked NonSerialized are skipped, as are non-public
            /// fields without SerializeField.
            /// </summary>
            public override IEnumerator EnumerateField(object fixture_target)
            {
                var fixture_type = fixture_target.GetType();

                var fields = fixture_type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

                var field_state = new MyFieldState();
                FixtureLoader.Field = field_state;

                for (int field_index = 0; field_index < fields.Length; field_index++)
                {
                    field_state.FieldInfo = fields[field_index];

                    if (TypeHelper.GetAttribute<NonSerializedAttribute>(field_state.FieldInfo, true) != null)
                        continue;

                    if (!field_state.FieldInfo.IsPublic && TypeHelper.GetAttribute<SerializeField>(field_state.FieldInfo, true) == null)
                        continue;

                    var field_type = field_state.FieldInfo.FieldType;

                    field_state.IsArray = field_type.IsArray;

                    if (field_state.IsArray)
                    {
                        field_state.ElementType = field_type.GetElementType();
                    }
                    else
                    {
                        field_state.ElementType = field_type;
                    }

                    // Any element type that is not a UnityEngine.Object counts as a fixture. That
                    // includes ints and strings, and such a field is kept only if it implements
                    // IComponentFixture. For example, an int[] field is skipped.
                    field_state.IsFixture = !field_state.ElementType.IsSubclassOf(typeof(UnityEngine.Object));

                    if (field_state.IsFixture)
                    {
                        if (typeof(IComponentFixture).IsAssignableFrom(field_state.ElementType) == false)
                        {
                            continue;
                        }

                        field_state.ChildFixtureType = field_state.ElementType.FullName;
                    }
                    else
                    {
                        // Cleared explicitly because the shared state would otherwise keep the
                        // previous fixture field's type name.
                        field_state.ChildFixtureType = null;
                    }
                    yield return null;
                }
            }

            /// <summary>
            /// Yields the field's current name first, then each FormerlySerializedAs old name, so
            /// data saved under a renamed field can still be matched.
            /// </summary>
            public override System.Collections.Generic.IEnumerator<string> EnumMatchableFieldName()
            {
                yield return ((MyFieldState)FixtureLoader.Field).FieldInfo.Name;

                var field_names_attr = TypeHelper.GetAttributes<UnityEngine.Serialization.FormerlySerializedAsAttribute>(((MyFieldState)FixtureLoader.Field).FieldInfo, true);

                for (int i = 0;  i < field_names_attr.Length; i++)
                {
                    yield return field_names_attr[i].oldName;
                }
            }

            /// <summary>
            /// For an array field this is the element type. For a plain field it is the field's own
            /// type.
            /// </summary>
            protected override Array CreateFieldArray(int count)
            {
                return Array.CreateInstance(((MyFieldState)FixtureLoader.Field).ElementType, count);
            }

            protected override IComponentFixture CreateChildFixture()
            {
                // The element type needs a parameterless constructor.
                return (IComponentFixture)Activator.CreateInstance(((MyFieldState)FixtureLoader.Field).ElementType);
            }

            protected override Array CreateChildFixtures(int count)
            {
                return Array.CreateInstance(((MyFieldState)FixtureLoader.Field).ElementType, count);
            }

            protected override void SetFieldValue(object parent_target, object field_value)
            {
                ((MyFieldState)FixtureLoader.Field).FieldInfo.SetValue(parent_target, field_value);
            }
        }
    }
}
