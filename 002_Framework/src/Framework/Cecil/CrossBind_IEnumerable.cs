/*
 * Gives host code a real System.Collections.IEnumerable for a script Instance, so it can use
 * foreach. Each GetEnumerator call is forwarded to the script type's explicit implementation.
 */
using System;
using System.Collections;
using Framework.Cecil;

namespace Framework.Cecil
{
    public class CrossBind_IEnumerable : ICrossBind
    {
        #region IEnumerable Implements

        private class Base_IEnumerable : IEnumerable
        {
            private readonly Instance _instance;

            public Base_IEnumerable(Instance instance)
            {
                _instance = instance;
            }

            /// <summary>
            /// The method is resolved each time under its explicit-interface name, the interface's
            /// full name plus ".GetEnumerator". The cast throws InvalidCastException if the script
            /// returns something that is not an IEnumerator.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                ThreadContext _context = ThreadContext.ActiveContext;
                IType _type_IEnumerable = _context.Environment.GetType(typeof(System.Collections.IEnumerable));
                IMethod _method_GetEnumerator = _instance.Type.GetMethod(_type_IEnumerable.FullName + ".GetEnumerator", MethodParams.Void);
                object obj = _method_GetEnumerator.Invoke(_context, _instance, null);
                return (IEnumerator)obj;
            }
        }

        #endregion

        #region ICrossBind Implements
        public Type Type { get { return typeof (System.Collections.IEnumerable); } }

        public object CreateBind(Instance inst)
        {
            return new Base_IEnumerable(inst);
        }

        #endregion

		public CrossBind_IEnumerable()
        {
        }
    }
}
