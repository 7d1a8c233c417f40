/*
 * Wraps one reflected MethodBase behind IMethod. Both shorter Invoke overloads pass through to the
 * five-argument one, which chooses constructor or method invocation from the runtime kind of
 * SystemMethod, and type queries are answered through the owning ColdType's Environment, so each
 * host type maps to one shared IType.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Framework.Cecil
{
    /// <summary>
    /// A host method or constructor, called by reflection. is_visual and auto_log_dump concern
    /// an interpreter and change nothing here.
    /// </summary>
    public class ColdMethod : IMethod
    {
        private readonly ColdType _type;

        public ColdMethod(ColdType type, MethodBase system_method)
        {
            _type = type;
            SystemMethod = system_method;
        }

        public MethodBase SystemMethod { get; private set; }

        public object Invoke(ThreadContext context, object this_object, object[] params_object)
        {
            return Invoke(context, this_object, params_object, false, false);
        }

        public object Invoke(ThreadContext context, object this_object, object[] params_object, bool is_visual)
        {
            return Invoke(context, this_object, params_object, is_visual, false);
        }

        public object Invoke(ThreadContext context, object this_object, object[] params_object, bool is_visual, bool auto_log_dump)
        {
            // For a constructor this_object is ignored and a new object is built from
            // params_object.
            var constructor = SystemMethod as ConstructorInfo;
            if (constructor != null)
            {
                return constructor.Invoke(params_object);
            }
            // context is not used; an exception thrown by the target comes out wrapped in a
            // TargetInvocationException by reflection.
            return SystemMethod.Invoke(this_object, params_object);
        }

        public bool IsStatic
        {
            get { return SystemMethod.IsStatic; }
        }

        public string Name
        {
            get { return SystemMethod.Name; }
        }

        public IType DeclaringType
        {
            get { return _type; }
        }

        /// <summary>
        /// A constructor returns its declaring type.
        /// </summary>
        public IType ReturnType
        {
            get
            {
                var method = SystemMethod as MethodInfo;
                return method != null ? _type.Environment.GetType(method.ReturnType) : _type;
            }
        }

        public MethodParams Params
        {
            get
            {
                // A new MethodParams is built on every read, mapping each parameter type through
                // the Environment in declaration order.
                return new MethodParams(SystemMethod.GetParameters().Select(p => _type.Environment.GetType(p.ParameterType)).ToArray());
            }
        }
    }
}
