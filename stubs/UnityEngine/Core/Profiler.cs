// Stand-in for UnityEngine.Profiling.Profiler (Unity engine): samples are not recorded.
namespace UnityEngine.Profiling
{
    public static class Profiler
    {
    }
}
