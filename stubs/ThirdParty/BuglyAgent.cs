// Stand-in for Bugly crash reporting (BuglyAgent): it keeps the app id and the callbacks the game
// registers, and with the exception handler on it hands the engine's error and exception logs to
// SystemLogEvent, as the SDK does before it uploads; it sends nothing anywhere.
using UnityEngine;

public static class BuglyAgent
{
    public delegate void SystemLogCallbackDelegate(string condition, string stackTrace, LogType type);

    public static event SystemLogCallbackDelegate SystemLogEvent;

    public static string AppId { get; private set; }

    static bool handlerOn;

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
    }

    public static void EnableExceptionHandler()
    {
        if (handlerOn) return;
        handlerOn = true;
        Application.logMessageReceived += OnLog;
    }

    static void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
            SystemLogEvent?.Invoke(condition, stackTrace, type);
    }
}
