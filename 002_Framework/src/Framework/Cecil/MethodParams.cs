/*
 * Lists a method's parameter types as IType values and turns them back into runtime Types for
 * reflection overload lookup.
 */
using System;

namespace Framework.Cecil
{
    /// <summary>
    /// The parameter types of a method, used to pick an overload.
    /// </summary>
    public class MethodParams
    {
        /// <summary>
        /// A shared empty list for methods without parameters.
        /// </summary>
        public static readonly MethodParams Void = new MethodParams(new IType[0]);

        private readonly IType[] _types;

        public MethodParams(IType[] types)
        {
            _types = types;
        }

        public int Length
        {
            get { return _types.Length; }
        }

        public Type[] ToColdTypes()
        {
            var system_types = new Type[_types.Length];
            for (int i = 0; i < _types.Length; i++)
            {
                // Every entry must be a ColdType, because any other IType makes this cast throw.
                system_types[i] = ((ColdType)_types[i]).SystemType;
            }
            return system_types;
        }
    }
}
