// Stand-in for the Reporter log viewer (Unity asset "Unity-Logs-Viewer"): the types that the code names; OnGUIDraw draws nothing.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public enum _LogType
    {
        Assert = LogType.Assert,
        Error = LogType.Error,
        Exception = LogType.Exception,
        Log = LogType.Log,
        Warning = LogType.Warning
    }

    public enum FingerTouchType
    {
        type_None,
        type_LeftMove,
        type_RightMove,
        type_UpMove,
        type_DownMove
    }

    public class Sample
    {
    }

    public class Log
    {
    }

    public void OnGUIDraw()
    {
    }
}
