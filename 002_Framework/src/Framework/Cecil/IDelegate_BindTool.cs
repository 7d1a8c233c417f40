/*
 * Builds a Delegate of a declared type from a context, an instance and an IMethod.
 */
using Framework.Cecil;
using System;

namespace Framework.Cecil
{
    public interface IDelegate_BindTool
    {
        System.Delegate CreateDele(System.Type decl_type, ThreadContext context, Instance this_instance, IMethod method);
    }
}
