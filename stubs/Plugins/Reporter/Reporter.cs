// Stand-in for the Reporter log viewer (Unity asset "Unity-Logs-Viewer"): collects the logs it is sent; OnGUIDraw draws nothing.
using System.Collections.Generic;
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
        public float time;
        public byte loadedScene;
        public float memory;
        public float fps;
    }

    public class Log
    {
        public int count = 1;
        public _LogType logType;
        public string condition;
        public string stacktrace;
        public int sampleId;
    }

    public int maxLogCount = 1000;
    public bool show;

    readonly List<Log> _logs = new List<Log>();
    readonly List<Sample> _samples = new List<Sample>();

    public List<Log> Logs
    {
        get { return _logs; }
    }

    public List<Sample> Samples
    {
        get { return _samples; }
    }

    void OnEnable()
    {
        Application.logMessageReceived += CaptureLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= CaptureLog;
    }

    void Update()
    {
        Sample sample = new Sample();
        sample.time = Time.realtimeSinceStartup;
        sample.fps = Time.unscaledDeltaTime > 0f ? 1f / Time.unscaledDeltaTime : 0f;
        _samples.Add(sample);
        if (_samples.Count > maxLogCount)
        {
            _samples.RemoveAt(0);
        }
    }

    void CaptureLog(string condition, string stacktrace, LogType type)
    {
        Log log = new Log();
        log.logType = (_LogType)type;
        log.condition = condition;
        log.stacktrace = stacktrace;
        log.sampleId = _samples.Count - 1;
        _logs.Add(log);
        if (_logs.Count > maxLogCount)
        {
            _logs.RemoveAt(0);
        }
    }

    public void OnGUIDraw()
    {
    }
}
