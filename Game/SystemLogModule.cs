/*
 * Writes log lines to a local file once it has been started. StartLocalSysLogModule opens
 * system.log under persistentDataPath, and until then ReportLog and its callers drop everything.
 * Each entry is a line with a time stamp, tag and content, followed by the stack trace when there
 * is one.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 本地系统日志：开启后把日志与异常按行写入persistentDataPath/log/system.log
/// </summary>
public static class SystemLogModule
{
    public static bool EnableLocalSystemLog { get { return PublishVersion.FroceExportSystemLogToLocalFile; } }

    /// <summary>
    /// 首次运行时以错误日志发出的测试消息，带上版本信息以便在后台区分包
    /// </summary>
    public static string BuglyTestMessage
    {
        get { return PublishVersion.VersionMessage + PublishVersion.BuglyVersion + PublishVersion.SDKPluginInfo; }
    }

    static StreamWriter mWriter = null;

    public static void StartLocalSysLogModule()
    {
        if (mWriter != null)
        {
            return;
        }
        string logPath = Application.persistentDataPath + "/log/system.log";
        Directory.CreateDirectory(Path.GetDirectoryName(logPath));
        // Passing false overwrites the previous run's file. AutoFlush writes each line through
        // without an explicit flush or close.
        mWriter = new StreamWriter(logPath, false);
        mWriter.AutoFlush = true;
    }

    /// <summary>
    /// 每次进入系统初始化时记下一行起始标记
    /// </summary>
    public static void InitSystemLogger()
    {
        ReportLog(string.Empty, "SystemLogger start " + PublishVersion.VersionMessage, string.Empty);
    }

    public static void ReportException(string condition, string stackTrace, LogType type)
    {
        ReportLog(type.ToString(), condition, stackTrace);
    }

    public static void ReportLog(string tag, string content, string stackTrace)
    {
        if (mWriter == null)
        {
            return;
        }
        // Example: tag Error and content x give "[14:03:22]Error x"; an empty tag leaves a space
        // right after the time.
        mWriter.WriteLine("[" + DateTime.Now.ToString("HH:mm:ss") + "]" + tag + " " + content);
        if (!string.IsNullOrEmpty(stackTrace))
        {
            mWriter.WriteLine(stackTrace);
        }
    }
}
