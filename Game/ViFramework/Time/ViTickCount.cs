/*
 * Converts between tick counts (SECOND is 100 ticks) and dates or day, hour, minute and second
 * parts. Each GetCount multiplies its parts by the unit constants and adds them, and each GetTime
 * splits a count back by division and remainder.
 */
using System;

/// <summary>
/// 时间计数。计数单位为1/100秒，1970时间从1970-01-01 00:00:00开始(已含时区)
/// </summary>
public static class ViTickCount
{
    public const long SECOND = 100;
    public const long MINUTE = 60 * SECOND;
    public const long HOUR = 60 * MINUTE;
    public const long DAY = 24 * HOUR;

    private static readonly DateTime _Start1970 = new DateTime(1970, 1, 1);

    //计数转换为日期
    public static DateTime Date(long count)
    {
        // One tick is 10 ms, so a count of 150 adds 1500 ms, 1.5 s, to the 1970 origin.
        return _Start1970.AddMilliseconds(count * 10);
    }

    //时分秒转换为计数
    public static long GetCount(int hour, int minute, int second)
    {
        // Each int is multiplied by a long constant, so the sum is long: 1 h 2 min 3 s gives
        // 360000 + 12000 + 300 = 372300.
        return hour * HOUR + minute * MINUTE + second * SECOND;
    }

    //秒转换为计数
    public static long GetCount(int second)
    {
        return second * SECOND;
    }

    //分秒转换为计数
    public static long GetCount(int minute, int second)
    {
        return minute * MINUTE + second * SECOND;
    }

    //天时分秒转换为计数
    public static long GetCount(int day, int hour, int minute, int second)
    {
        return day * DAY + GetCount(hour, minute, second);
    }

    //计数转换为秒
    public static void GetTime(long count, out int second)
    {
        second = (int)(count / SECOND);
    }

    //计数转换为分秒(分为总分钟数)
    public static void GetTime(long count, out int minute, out int second)
    {
        minute = (int)(count / MINUTE);
        // Example: 12345 gives minute 2 (12345 / 6000) and second 3 (345 / 100); the leftover
        // hundredths are dropped.
        second = (int)(count % MINUTE / SECOND);
    }

    //计数转换为时分秒
    public static void GetTime(long count, out int hour, out int minute, out int second)
    {
        hour = (int)(count / HOUR);
        minute = (int)(count % HOUR / MINUTE);
        second = (int)(count % MINUTE / SECOND);
    }

    //计数转换为天时分秒
    public static void GetTime(long count, out int day, out int hour, out int minute, out int second)
    {
        day = (int)(count / DAY);
        GetTime(count % DAY, out hour, out minute, out second);
    }
}
