/*
 * Exposes one host field through IField by reflection, reading and writing it on the object given
 * and reporting its types as Environment ITypes.
 */
using System.Reflection;

namespace Framework.Cecil
{
    /// <summary>
    /// A host field, read and written by reflection.
    /// </summary>
    public class ColdField : IField
    {
        private readonly Environment _environment;
        private readonly FieldInfo _field_info;

        public ColdField(Environment environment, FieldInfo field_info)
        {
            _environment = environment;
            _field_info = field_info;
        }

        /// <summary>
        /// For a static field the _this argument is ignored by reflection.
        /// </summary>
        public void Set(object _this, object value)
        {
            _field_info.SetValue(_this, value);
        }

        public object Get(object _this)
        {
            return _field_info.GetValue(_this);
        }

        public bool IsStatic
        {
            get { return _field_info.IsStatic; }
        }

        public IType DeclaringType
        {
            // Environment.GetType creates a ColdType on first use and caches it, so repeated reads
            // return the same object.
            get { return _environment.GetType(_field_info.DeclaringType); }
        }

        public IType FieldType
        {
            get { return _environment.GetType(_field_info.FieldType); }
        }
    }
}
