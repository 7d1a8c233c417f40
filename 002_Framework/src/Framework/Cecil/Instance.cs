namespace Framework.Cecil
{
    /// <summary>
    /// An object of a script type, as seen by the cross binds.
    /// </summary>
    public class Instance
    {
        public IType Type { get; private set; }

        public Instance(IType type)
        {
            Type = type;
        }
    }
}
