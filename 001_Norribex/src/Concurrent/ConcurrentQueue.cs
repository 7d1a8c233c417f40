namespace Norribex.Concurrent
{
    /// <summary>
    /// The thread-safe queue that Bundle hands closed streams through; the runtime's queue does the work.
    /// </summary>
    public class ConcurrentQueue<T> : System.Collections.Concurrent.ConcurrentQueue<T>
    {
    }
}
