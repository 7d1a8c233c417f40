/*
 * Log level enum and two delegates for receiving log lines, in a raw native form and in a managed
 * string form.
 */
using System;

namespace GCloud
{
    /// <summary>
    /// Receives the message as a raw IntPtr, whereas LogHandler takes a managed string, so a
    /// conversion is needed between the two.
    /// </summary>
    internal delegate void LogDelegate(LogPriority pri, IntPtr msg);
    public delegate void LogHandler(LogPriority pri, string msg);
    /// <summary>
    /// 日志打印等级
    /// </summary>
    public enum LogPriority
    {
        Debug,
        Info,
        Warning,
        Event,
        Error,
        /// <summary>
        /// 屏蔽所有日志
        /// </summary>
        None,
    }
}
