namespace Chronos.Reflection
{
    /// <summary>
    /// Combine flags with bitwise OR. All is ~None, so every bit is set and it also covers bits
    /// added later. None has no bits.
    /// </summary>
    [System.Flags]
    public enum TypeFamily
    {
        /// <summary>
        /// matches nothing
        /// </summary>
        None = 0
        /// <summary>
        /// matches value-types
        /// </summary>
        , Value = 1 << 0
        /// <summary>
        /// matches reference types
        /// </summary>
		, Reference = 1 << 1
        /// <summary>
        /// matches primitive types (int, bool, char, float, etc.)
        /// </summary>
		, Primitive = 1 << 2
        /// <summary>
        /// matches array types
        /// </summary>
        , Array = 1 << 3
        /// <summary>
        /// matches class types
        /// </summary>
		, Class = 1 << 4
        /// <summary>
        /// matches enum types
        /// </summary>
		, Enum = 1 << 5
        /// <summary>
        /// matches interface types
        /// </summary>
		, Interface = 1 << 6
        /// <summary>
        /// matches void type
        /// </summary>
		, Void  = 1 << 7
        /// <summary>
        /// matches all types
        /// </summary>
		, All	= ~None
    }
}
