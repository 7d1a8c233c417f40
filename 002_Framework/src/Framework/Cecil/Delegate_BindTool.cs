/*
 * Wraps an IMethod as a delegate of a caller-chosen type, forwarding both call arguments packed
 * into an object array.
 */
namespace Framework.Cecil
{
	public class Delegate_BindTool<T1, T2> : IDelegate_BindTool
    {
        public Delegate_BindTool()
        {
        }

        public System.Delegate CreateDele(System.Type decl_type, ThreadContext context, Instance this_instance, IMethod method)
        {
            Action b = (T1 p1, T2 p2) =>
            {
                method.Invoke(context, this_instance, new object[] { p1, p2 }, true, true);
            };
            // Rebinds the lambda's closure and method to decl_type, whose signature must be
            // compatible with two-parameter void.
            return System.Delegate.CreateDelegate(decl_type, b.Target, b.Method);
        }

        private delegate void Action(T1 p1, T2 p2);
    }
}
