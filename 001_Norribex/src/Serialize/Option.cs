/*
 * Combinable flags where Default is zero, so WithEditor | IncludeThis equals 3.
 */
namespace Norribex.Serialize
{
    [System.Flags]
    public enum Option
    {
        Default = 0,
        WithEditor = 1 << 0,
        IncludeThis = 1 << 1,
    }
}
