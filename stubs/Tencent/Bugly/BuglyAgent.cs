// Stand-in for the Bugly crash-report agent. Once initialized it watches the engine's log: each
// message goes to the registered log callbacks, and those at or above the auto-report level are
// kept as crash reports with the configured user, channel and version (there is no report server).
using System.Collections.Generic;
using UnityEngine;

public enum LogSeverity
{
    Log = 0,
    LogDebug = 1,
    LogInfo = 2,
    LogWarning = 3,
    LogAssert = 4,
    LogError = 5,
    LogException = 6,
}

public static class BuglyAgent
{
    public delegate void LogCallbackDelegate(string condition, string stackTrace, LogType type);

    public class Report
    {
        public string AppId;
        public string UserId;
        public string Channel;
        public string Version;
        public string Message;
        public LogType Type;
    }

    private static LogCallbackDelegate s_logCallbacks;
    private static LogSeverity s_autoReportLevel = LogSeverity.LogError;
    private static string s_appId;
    private static string s_channel;
    private static string s_version;
    private static string s_userId;
    private static bool s_debugMode;
    private static bool s_autoQuit;

    public static readonly List<Report> Reports = new List<Report>();

    public static bool IsInitialized { get { return s_appId != null; } }
    public static string UserId { get { return s_userId; } }

    public static void ConfigDebugMode(bool enable) { s_debugMode = enable; }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        s_channel = channel;
        s_version = version;
        s_userId = user;
    }

    public static void ConfigAutoReportLogLevel(LogSeverity level) { s_autoReportLevel = level; }

    public static void ConfigAutoQuitApplication(bool autoQuit) { s_autoQuit = autoQuit; }

    public static void SetUserId(string userId) { s_userId = userId; }

    public static void RegisterLogCallback(LogCallbackDelegate handler)
    {
        if (handler != null)
        {
            s_logCallbacks += handler;
        }
    }

    public static void InitWithAppId(string appId)
    {
        if (IsInitialized)
        {
            return;
        }
        s_appId = appId;
        Application.logMessageReceived += OnLog;
    }

    private static LogSeverity SeverityOf(LogType type)
    {
        switch (type)
        {
            case LogType.Exception: return LogSeverity.LogException;
            case LogType.Error: return LogSeverity.LogError;
            case LogType.Assert: return LogSeverity.LogAssert;
            case LogType.Warning: return LogSeverity.LogWarning;
            default: return LogSeverity.Log;
        }
    }

    private static void OnLog(string condition, string stackTrace, LogType type)
    {
        if (s_logCallbacks != null)
        {
            s_logCallbacks(condition, stackTrace, type);
        }
        if (SeverityOf(type) >= s_autoReportLevel)
        {
            Reports.Add(new Report { AppId = s_appId, UserId = s_userId, Channel = s_channel, Version = s_version, Message = condition, Type = type });
            if (s_autoQuit && type == LogType.Exception)
            {
                Application.Quit();
            }
        }
    }
}
