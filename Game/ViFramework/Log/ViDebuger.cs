/*
 * Writes log text to the console and then passes it to RPCNoteLog when a callback is set; ViLogEx
 * prints its stored name in brackets through the same path.
 */
using System;

/// <summary>
/// 日志输出。LogLevel为最低等级(ViLogLevel.Note)时，调用者才写出RPC日志；默认OK，不写
/// </summary>
public static class ViDebuger
{
    //日志回调定义
    public delegate void OnPrintStringCallback(string log);

    //当前日志等级，调用者比较后决定是否输出
    public static ViLogLevel LogLevel = ViLogLevel.OK;
    //RPC日志的额外记录(客户端RPC日志模块)
    public static OnPrintStringCallback RPCNoteLog = null;

    //普通日志
    public static void Note(string log)
    {
        Console.WriteLine(log);
        // The console line is always written first, and the callback is optional.
        if (RPCNoteLog != null)
        {
            RPCNoteLog(log);
        }
    }
}

/// <summary>
/// 带名字的日志
/// </summary>
public class ViLogEx
{
    public ViLogEx(string name) { _name = name; }

    //输出名字标记
    public void Note() { ViDebuger.Note("[" + _name + "]"); }

    private string _name;
}
