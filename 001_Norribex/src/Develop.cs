using System;
using UnityEngine;

/// <summary>
/// The project's logging gate. Info and warnings pass while logging is enabled; errors and
/// exceptions always pass.
/// </summary>
public static class Develop
{
    public class data
    {
    }

    public static bool IsLogEnabled = true;

    public static string serverId;
    public static int port;

    static bool _runtime_log_enabled = true;

    /// <summary>
    /// Follows the file log: when Norribex.Log was started without logging, info and warnings stop.
    /// </summary>
    public static void UpdateRunTimeLogState()
    {
        _runtime_log_enabled = IsLogEnabled && Norribex.Log.IsLogEnabled;
    }

    public static void LogInfo(object message)
    {
        if (_runtime_log_enabled) Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        if (_runtime_log_enabled) Debug.LogWarning(message);
    }

    public static void LogWarningF(string format, params object[] args)
    {
        if (_runtime_log_enabled) Debug.LogWarningFormat(format, args);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogErrorF(string format, params object[] args)
    {
        Debug.LogErrorFormat(format, args);
    }

    public static void LogException(Exception exception)
    {
        Debug.LogException(exception);
    }
}
