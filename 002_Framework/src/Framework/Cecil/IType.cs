namespace Framework.Cecil
{
    public interface IType
    {
        string FullName { get; }

        /// <summary>
        /// ".ctor" names the constructors.
        /// </summary>
        IMethod GetMethod(string funcname, MethodParams types);

        IMethod[] GetMethods(string funcname);
    }
}
