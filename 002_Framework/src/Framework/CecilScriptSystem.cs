/*
 * Loads a compiled script module from a binary file into a Cecil environment and answers the
 * framework's method lookups and instance creation against it. The constructor builds the
 * environment and a thread context, reads the file through a blocking request, loads the module
 * and resolves the entry type. All three are kept in static fields, so the Method wrapper and
 * CreateInstance all run through the same thread context. Boot does nothing, and fixture linking,
 * type-name lookup and name-based creation either throw or return null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Norribex;
using UnityEngine;

namespace Framework
{
    public class CecilScriptSystem : ScriptSystem
    {
        /// <summary>
        /// Joined to either the extern or the internal directory by _script_binary_path.
        /// </summary>
        public const string SCRIPT_BINARY_FILENAME = "Dalvivik.data";

        /// <summary>
        /// Static but assigned in the instance constructor, so constructing another system replaces
        /// the environment, thread context and entry type that every existing wrapper uses.
        /// </summary>
        private static Framework.Cecil.Environment _environment;
        private static Framework.Cecil.ThreadContext _thread_context;
        private static Framework.Cecil.IType _script_main_type;

        public CecilScriptSystem()
        {
            _environment = new Framework.Cecil.Environment(new Logger());
            _thread_context = new Framework.Cecil.ThreadContext(_environment);

            string path = _script_binary_path;
            byte[] bytes;
            // The request is waited on until it finishes, and the bytes are read only if it
            // finished without error. Otherwise the constructor returns with no module loaded and
            // the entry type not assigned.
            using (WWW www = new WWW(path))
            {
                // Spins on the calling thread until the request completes, so construction blocks
                // for the whole load.
                while (!www.isDone)
                {
                }
                if (www.error != null)
                {
                    UnityEngine.Debug.LogError($"[Script] Cannot load script module in '{path}'");
                    return;
                }
                if (!www.isDone)
                {
                    UnityEngine.Debug.LogError($"[Script] Cannot load complete script module in '{path}'");
                    return;
                }

                bytes = www.bytes;
            }

            MemoryStream memory_stream = new MemoryStream(bytes);
            // The module must be loaded before GetType below, because the entry type is resolved
            // from the loaded module.
            _environment.LoadModule(memory_stream);

            // A missing entry type is only logged; construction still completes, and
            // FindMethod_Impelement with a null type name then returns null without logging.
            _script_main_type = _environment.GetType(SCRIPT_ENTRY_CLASS_NAME);
            if (_script_main_type == null)
            {
                Develop.LogError("No Script Main class");
            }
        }

        /// <summary>
        /// A copy in the extern directory takes precedence over the bundled one whenever the file
        /// exists there.
        /// </summary>
        private static string _script_binary_path
        {
            get
            {
                string extern_path = Path.Combine(Deploy.ExternDir, SCRIPT_BINARY_FILENAME);
                if (File.Exists(extern_path))
                {
                    return extern_path;
                }
                return Path.Combine(Deploy.InternalDir, SCRIPT_BINARY_FILENAME);
            }
        }

        protected override IEnumerator Boot_Implement()
        {
            yield break;
        }

        protected override object CreateInstance_Implement(string type_name)
        {
            throw new NotImplementedException(type_name);
        }

        public object CreateInstance(Framework.Cecil.IType class_type, params object[] param_list)
        {
            // The overload is chosen from the runtime types of the arguments, so no argument may
            // be null. For example, arguments (3, "a") map Int32 and String through the
            // environment and look up a ".ctor" with those two types; if none matches, null is
            // returned.
            if (param_list != null &&
                param_list.Length > 0)
            {
                Framework.Cecil.IType[] types = new Framework.Cecil.IType[param_list.Length];
                for (int i = 0; i < param_list.Length; i++)
                {
                    Type type = param_list[i].GetType();
                    types[i] = _environment.GetType(type);
                }

                Framework.Cecil.MethodParams method_params = new Framework.Cecil.MethodParams(types);
                Framework.Cecil.IMethod constructor = class_type.GetMethod(".ctor", method_params);
                if (constructor == null)
                {
                    return null;
                }
                return constructor.Invoke(_thread_context, null, param_list);
            }
            else
            {
                // With no arguments, or a null or empty array, only the parameterless constructor
                // is looked up.
                Framework.Cecil.IMethod constructor = class_type.GetMethod(".ctor", Framework.Cecil.MethodParams.Void);
                if (constructor == null)
                {
                    return null;
                }
                return constructor.Invoke(_thread_context, null, null);
            }
        }

        protected override string GetTypeName_Implement(object script_object)
        {
            throw new NotImplementedException(script_object.ToString());
        }

        protected override IMethod FindMethod_Impelement(string type_name, string method_name)
        {
            // A null type name selects the entry type resolved at construction.
            Framework.Cecil.IType type = type_name == null ? _script_main_type : _environment.GetType(type_name);
            if (type == null)
            {
                if (type_name != null)
                {
                    Develop.LogError($"No script class : {type_name}");
                }
                return null;
            }

            // Every method with this name counts, so a type that overloads the name is rejected as
            // duplicated and null is returned. Lookup works only for names that are unique in the
            // type.
            Framework.Cecil.IMethod[] methods = type.GetMethods(method_name);
            if (methods.IsNullOrEmpty())
            {
                Develop.LogError($"[Script] No {type_name}.{method_name}()");
                return null;
            }
            else if (methods.Length > 1)
            {
                Develop.LogError($"[Script] duplicated method {type_name}.{method_name}()");
                return null;
            }

            return new Method(methods[0]);
        }

        /// <summary>
        /// Holds one resolved method. The type argument of Invoke is ignored, and calls go through
        /// the shared static thread context.
        /// </summary>
        private struct Method : IMethod
        {
            private readonly Framework.Cecil.IMethod _method_info;

            public Method(Framework.Cecil.IMethod method_info)
            {
                _method_info = method_info;
            }

            object IMethod.Invoke(object instance, Type type, params object[] parameters)
            {
                return _method_info.Invoke(_thread_context, instance, parameters);
            }
        }

        protected internal override void LinkFixtureComponent(object script_fixture, ComponentFixture compoent_fixxture)
        {
        }

        protected internal override ComponentFixture GetFixtureComponent(object script_fixture)
        {
            return null;
        }

        internal override FixtureLoader CreateFixtureLoader()
        {
            return null;
        }

        /// <summary>
        /// Each argument is written as its runtime type name and value, with the trailing separator
        /// kept: (1, "x") gives " (Int32 1, String x, )". A null element throws because its type is
        /// read.
        /// </summary>
        public static string ParamsToString(params object[] param_list)
        {
            StringBuilder str = new StringBuilder(" (");
            for (int i = 0, imax = param_list.Length; i < imax; i++)
            {
                str.AppendFormat("{0} {1}, ", param_list[i].GetType().Name, param_list[i]);
            }
            str.Append(")");
            return str.ToString();
        }

        /// <summary>
        /// Only errors reach the game log; Log and LogWarning discard their text.
        /// </summary>
        private class Logger : Framework.Cecil.ILogger
        {
            public Logger()
            {
            }

            public void Log(string str)
            {
            }

            public void LogError(string str)
            {
                Develop.LogError(str);
            }

            public void LogWarning(string str)
            {
            }
        }
    }
}
