/*
 * Static logging helper whose calls are removed at compile time unless DEVELOPMENT_BUILD is
 * defined where they are called. L formats each message as "[tag] message" and sends it to the
 * Unity console at the matching severity.
 */
using System.Diagnostics;
using UnityEngine;

namespace XAsset
{
    public class Logger
    {
        static LogMode logMode = LogMode.JustErrors;

        protected Logger()
        {
        }

        [Conditional("DEVELOPMENT_BUILD")]
        public static void L(LogType type, string tag, string message)
        {
            // logMode starts as JustErrors and nothing in this class changes it, so Info and
            // Warning messages are dropped and only errors reach the console.
            if (logMode == LogMode.JustErrors && type != LogType.Error)
                return;
            switch (type)
            {
                case LogType.Info:
                    UnityEngine.Debug.Log(string.Format("[{0}] {1}", (object)tag, (object)message));
                    break;
                case LogType.Warning:
                    UnityEngine.Debug.LogWarning(string.Format("[{0}] {1}", (object)tag, (object)message));
                    break;
                case LogType.Error:
                    UnityEngine.Debug.LogError(string.Format("[{0}] {1}", (object)tag, (object)message));
                    break;
                // Any other LogType value is logged as plain info.
                default:
                    UnityEngine.Debug.Log(string.Format("[{0}] {1}", (object)tag, (object)message));
                    break;
            }
        }

        [Conditional("DEVELOPMENT_BUILD")]
        protected void I(string message)
        {
        }

        [Conditional("DEVELOPMENT_BUILD")]
        protected void W(string message)
        {
        }

        [Conditional("DEVELOPMENT_BUILD")]
        protected void E(string message)
        {
        }
    }
}
