// Stand-in for UnityEngine.Debug (Unity engine): writes to the console and raises Application.logMessageReceived(Threaded); draws nothing.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// Each message is printed under a lock, then passed to the Application log event; a log made
    /// inside a handler on the same thread is only printed, and a handler's exception is printed,
    /// not thrown.
    /// </summary>
    public static class Debug
    {
        [ThreadStatic]
        static bool s_InHandler;

        static readonly object s_Lock = new object();

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        internal static void Write(LogType type, string condition, string stackTrace)
        {
            lock (s_Lock)
            {
                if (type == LogType.Log || type == LogType.Warning)
                    Console.Out.WriteLine(condition);
                else
                    Console.Error.WriteLine(condition);
            }
            if (s_InHandler)
                return;
            s_InHandler = true;
            try
            {
                Application.RaiseLog(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Exception in a log handler: " + e);
            }
            finally
            {
                s_InHandler = false;
            }
        }

        static void Emit(LogType type, string condition)
        {
            Write(type, condition, new StackTrace(2, true).ToString());
        }

        public static void Log(object message)
        {
            Emit(LogType.Log, Text(message));
        }

        public static void LogFormat(string format, params object[] args)
        {
            Emit(LogType.Log, string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Emit(LogType.Warning, Text(message));
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Emit(LogType.Warning, string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Emit(LogType.Error, Text(message));
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Emit(LogType.Error, string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            LogException(exception, null);
        }

        /// <summary>
        /// The context argument is ignored here, while Unity uses it to highlight the object in the
        /// Editor console.
        /// </summary>
        public static void LogException(Exception exception, Object context)
        {
            if (exception == null)
            {
                Emit(LogType.Exception, "Null");
                return;
            }
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }

    public class UnityException : Exception
    {

        public UnityException(string message) : base(message)
        {
        }
    }
}
