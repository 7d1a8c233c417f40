/*
 * Abstracts a field with get and set on an object, a static flag, and its declaring and field
 * types.
 */
namespace Framework.Cecil
{
    public interface IField
    {
        void Set(object _this, object value);

        object Get(object _this);

        bool IsStatic { get; }

        IType DeclaringType { get; }
        IType FieldType { get; }
    }
}
