/*
 * Holds one writer for the whole process. StartClentRPCLogModule must run before ReportLog,
 * because lines reported while the writer is null are dropped silently.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 本地RPC日志：开启后把ViDebuger的RPC日志按行写入persistentDataPath/log/rpc.log
/// </summary>
public static class ClentRPCLogModule
{
    public static bool EnableLocalRPCLog { get { return PublishVersion.FroceExportRPCLogToLocalFile; } }

    static StreamWriter mWriter = null;

    public static void StartClentRPCLogModule()
    {
        // Repeated start calls keep the first writer.
        if (mWriter != null)
        {
            return;
        }
        string logPath = Application.persistentDataPath + "/log/rpc.log";
        // The log folder is created first because StreamWriter does not create missing
        // directories.
        Directory.CreateDirectory(Path.GetDirectoryName(logPath));
        // With append set to false, each start overwrites the previous run's file. AutoFlush
        // pushes every line to disk at once.
        mWriter = new StreamWriter(logPath, false);
        mWriter.AutoFlush = true;
    }

    public static void ReportLog(string log)
    {
        if (mWriter != null)
        {
            // Each line is prefixed with a 24-hour time stamp such as [14:05:09].
            mWriter.WriteLine("[" + DateTime.Now.ToString("HH:mm:ss") + "]" + log);
        }
    }
}
