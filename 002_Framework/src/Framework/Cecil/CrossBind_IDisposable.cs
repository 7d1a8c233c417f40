/*
 * Gives host code a real System.IDisposable for a script Instance. Calling Dispose on the wrapper
 * sends the call into the script type's implementation through the active thread context.
 */
using System;
using Framework.Cecil;

namespace Framework.Cecil
{
    public class CrossBind_IDisposable : ICrossBind
    {
        #region IDisposable Implements

        private class Base_IDisposable : IDisposable
        {
            private readonly Instance _instance;

            public Base_IDisposable(Instance instance)
            {
                _instance = instance;
            }

            /// <summary>
            /// The method is looked up on every call under its explicit-interface name, the
            /// interface's full name followed by ".Dispose". The call relies on
            /// ThreadContext.ActiveContext already being set on the calling thread.
            /// </summary>
            public void Dispose()
            {
                ThreadContext _context = ThreadContext.ActiveContext;
                IType _type_IDisposable = _context.Environment.GetType(typeof (System.IDisposable));
                IMethod _method_Dispose = _instance.Type.GetMethod(_type_IDisposable.FullName + ".Dispose", MethodParams.Void);
                _method_Dispose.Invoke(_context, _instance, null);
            }
        }

        #endregion

        #region ICrossBind Implements
        public Type Type { get { return typeof (System.IDisposable); } }

        public object CreateBind(Instance inst)
        {
            return new Base_IDisposable(inst);
        }

        #endregion

        public CrossBind_IDisposable()
        {
        }
    }
}
