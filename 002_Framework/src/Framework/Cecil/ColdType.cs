/*
 * Wraps a reflection System.Type so the rest of the framework can query and invoke host types
 * through the IType interface. Method, constructor and field lookups go to System.Type reflection,
 * and each result is wrapped in a ColdMethod or ColdField tied to this type or its Environment.
 * The special name ".ctor" sends lookups to constructors instead of methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Framework.Cecil
{
    public class ColdType : IType
    {
        /// <summary>
        /// The environment and reflected type are stored once and read by every lookup; sub_types
        /// is not stored.
        /// </summary>
        public ColdType(Environment environment, Type system_type, IType[] sub_types = null)
        {
            this.Environment = environment;
            this.SystemType = system_type;
        }

        public Type SystemType { get; private set; }

        public Environment Environment { get; private set; }

        public string Name { get { return this.SystemType.Name; } }
        public string FullName { get { return this.SystemType.FullName; } }
 
        public string FullNameWithAssembly { get { return this.SystemType.AssemblyQualifiedName; } }

        public bool IsEnum
        {
            get { return this.SystemType.IsEnum; }
        }

        /// <summary>
        /// A funcname of ".ctor" resolves a constructor with exactly these parameter types; any
        /// other name resolves a public method of that name with those parameter types.
        /// </summary>
        public IMethod GetMethod(string funcname, MethodParams types)
        {
            if (funcname == ".ctor")
            {
                ConstructorInfo constructor = this.SystemType.GetConstructor(types.ToColdTypes());
                return new ColdMethod(this, constructor);
            }
            MethodInfo method = this.SystemType.GetMethod(funcname, types.ToColdTypes());
            return new ColdMethod(this, method);
        }

        /// <summary>
        /// Returns every public constructor for ".ctor", otherwise every public method, inherited
        /// ones included, whose name matches exactly, so overloads come back together.
        /// </summary>
        public IMethod[] GetMethods(string funcname)
        {
            if (funcname == ".ctor")
            {
                ConstructorInfo[] constructors = this.SystemType.GetConstructors();
                return constructors.Select(c => (IMethod)new ColdMethod(this, c)).ToArray();
            }
            MethodInfo[] methods = this.SystemType.GetMethods();
            return methods.Where(m => m.Name == funcname).Select(m => (IMethod)new ColdMethod(this, m)).ToArray();
        }
        public IMethod[] GetAllMethods()
        {
            return this.SystemType.GetMethods().Select(i => (IMethod)new ColdMethod(this, i)).ToArray();
        }

        /// <summary>
        /// Only the generic method's type-argument count and parameter count are compared, never
        /// the parameter types, so the first candidate in reflection order wins. For example,
        /// "Select" with one generic type and two parameters picks the first Select&lt;T&gt;
        /// definition taking two arguments. Null means no candidate matched.
        /// </summary>
        public IMethod GetMethodT(string funcname, MethodParams generic_types, MethodParams types)
        {
            MethodInfo[] methods = this.SystemType.GetMethods().Where(method => method.Name == funcname && method.IsGenericMethodDefinition).ToArray();
            for (int i = 0; i < methods.Length; ++i)
            {
                MethodInfo method = methods[i];
                Type[] continaType = method.GetGenericArguments();
                ParameterInfo[] parameterInfos = method.GetParameters();
                if (continaType.Length == generic_types.Length &&
                    parameterInfos.Length == types.Length)
                {
                    MethodInfo newMethod = method.MakeGenericMethod(generic_types.ToColdTypes());
                    return new ColdMethod(this, newMethod);
                }
            }
            return null;
        }

        /// <summary>
        /// Constructors are wrapped as ConstructorInfo, which Delegate.CreateDelegate cannot bind,
        /// so for them this returns null instead of a delegate.
        /// </summary>
        public Delegate CreateDelegate(Type deletype, object this_object, ColdMethod cold_method)
        {
            var method_info = cold_method.SystemMethod as MethodInfo;
            if (method_info == null)
                return null;
            return Delegate.CreateDelegate(deletype, this_object, method_info);
        }

        public IField GetField(string name)
        {
            FieldInfo info = this.SystemType.GetField(name);
            return new ColdField(this.Environment, info);
        }

        public IEnumerable<string> EnumFieldNames()
        {
            return this.SystemType.GetFields().Select(t => t.Name);
        }

        /// <summary>
        /// IsInstanceOfType returns false for a null obj.
        /// </summary>
        public bool IsInst(object obj)
        {
            return this.SystemType.IsInstanceOfType(obj);
        }

        public object InitObj()
        {
            // Needs a parameterless constructor, except for value types, which reflection can
            // always create.
            return Activator.CreateInstance(this.SystemType);
        }
    }
}
