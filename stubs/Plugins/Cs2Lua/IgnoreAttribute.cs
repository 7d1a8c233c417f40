// Stand-in for Cs2Lua's Ignore attribute (Cs2Lua translator): a marker with no behaviour.
using System;

namespace Cs2Lua
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class IgnoreAttribute : Attribute
    {
    }
}
