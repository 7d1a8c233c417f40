using System;

namespace Framework.Cecil
{
    /// <summary>
    /// The context scripts run in on one thread; the last one made on a thread is its active
    /// context.
    /// </summary>
    public class ThreadContext
    {
        [ThreadStatic]
        private static ThreadContext _active_context;

        public static ThreadContext ActiveContext
        {
            get { return _active_context; }
        }

        public Environment Environment { get; private set; }

        public ThreadContext(Environment environment)
        {
            Environment = environment;
            _active_context = this;
        }
    }
}
