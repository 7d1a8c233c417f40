/*
 * Abstracts a callable method. It has three Invoke overloads, each taking a ThreadContext, a
 * target object and an argument array; two of them add boolean flags. It also exposes the name,
 * static flag, declaring type, return type and parameters.
 */
namespace Framework.Cecil
{
    public interface IMethod
    {
        object Invoke(ThreadContext context, object this_object, object[] params_object);
        object Invoke(ThreadContext context, object this_object, object[] params_object, bool is_visual);
        object Invoke(ThreadContext context, object this_object, object[] params_object, bool is_visual, bool auto_log_dump);

        bool IsStatic { get; }
        string Name { get; }
        IType DeclaringType { get; }

        IType ReturnType { get; }

        MethodParams Params { get; }
    }
}
