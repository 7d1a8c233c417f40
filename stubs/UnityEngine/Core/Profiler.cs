// Stand-in for UnityEngine.Profiling.Profiler (Unity engine): the bare type that the Lua type list in LuaWrapPusher.cs names.
namespace UnityEngine.Profiling
{
    public static class Profiler
    {
    }
}
