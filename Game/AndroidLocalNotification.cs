// Stand-in for the Android local-notification plugin (a Java bridge on the device): this host has no
// notification service, so the scheduled notifications are kept here and none is ever shown.
using System.Collections.Generic;
using UnityEngine;

public class AndroidLocalNotification
{
    class Scheduled
    {
        public long delay;
        public long timeout;
        public string title;
        public string message;
    }

    static Dictionary<int, Scheduled> _scheduled = new Dictionary<int, Scheduled>();

    /// <summary>
    /// 在delay秒后发出id号通知, 之后每timeout秒重复一次; 同一id再发送会替换原来的通知
    /// </summary>
    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor,
        bool sound, bool vibrate, bool lights, string bigIcon)
    {
        Scheduled item = new Scheduled();
        item.delay = delay;
        item.timeout = timeout;
        item.title = title;
        item.message = message;
        _scheduled[id] = item;
    }

    public static void CancelNotification(int id)
    {
        _scheduled.Remove(id);
    }
}
