// Stand-in for the Bugly crash-report SDK (Bugly): BuglyAgent keeps its settings and the exceptions it sees; nothing is reported anywhere.
using System.Collections.Generic;
using UnityEngine;

public sealed class BuglyAgent
{
    static readonly List<string> _exceptions = new List<string>();
    static bool _handlerEnabled;

    public static string AppId { get; private set; }

    public static bool DebugMode { get; private set; }

    public static IList<string> Exceptions
    {
        get { return _exceptions; }
    }

    public static void ConfigDebugMode(bool enable)
    {
        DebugMode = enable;
    }

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
    }

    public static void EnableExceptionHandler()
    {
        if (_handlerEnabled)
        {
            return;
        }
        _handlerEnabled = true;
        Application.logMessageReceived += OnLog;
    }

    static void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception)
        {
            _exceptions.Add(condition + "\n" + stackTrace);
        }
    }
}

public class BuglyInit : MonoBehaviour
{
    public string BuglyAppID = string.Empty;
    public bool BuglyDebugMode;

    void Awake()
    {
        BuglyAgent.ConfigDebugMode(BuglyDebugMode);
        BuglyAgent.InitWithAppId(BuglyAppID);
        BuglyAgent.EnableExceptionHandler();
    }
}
