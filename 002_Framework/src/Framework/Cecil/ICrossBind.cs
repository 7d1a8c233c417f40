/*
 * Exposes a Type and creates a bind object for a given Instance.
 */
using System;

namespace Framework.Cecil
{
    public interface ICrossBind
    {
        System.Type Type { get; }
        System.Object CreateBind(Instance inst);
    }
}
