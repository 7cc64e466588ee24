/*
 * Schedules daily repeating local notifications from the PushData table while the app lacks focus,
 * and cancels them when the app starts or regains focus. getInstance lazily creates one holder
 * object that persists across scenes, and adding the component runs Awake, which clears leftover
 * notifications. The on/off switch lives in PlayerPrefs and is read before scheduling. Turning it
 * off also cancels everything already scheduled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Android推送管理器
/// </summary>
public class AndroidPushMgr : MonoBehaviour
{
    public static AndroidPushMgr _instance = null;

    public static AndroidPushMgr getInstance()
    {

        if (null == _instance)
        {
            Debug.Log("android push instance");
            // The holder survives scene loads through DontDestroyOnLoad, so focus callbacks keep
            // arriving for the whole session.
            GameObject holder = new GameObject();
            holder.name = "AndroidPushMgr";
            _instance = holder.AddComponent<AndroidPushMgr>();
            GameObject.DontDestroyOnLoad(holder);
        }

        return _instance;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        CleanNotification();
    }

    /// <summary>
    /// 当焦点进入应用或者退出应用
    /// </summary>
    /// <param name="focus"></param>
    void OnApplicationFocus(bool focus)
    {
        Debug.Log("On Application Focus");
        // Losing focus schedules every entry and regaining focus cancels them, so notifications
        // fire only while the app is in the background.
        if (!focus)
        {
            PushAllMessage();
        }
        else
        {
            CleanNotification();
        }
    }

    /// <summary>
    /// 取消所有通知
    /// </summary>
    private void CleanNotification()
    {
        List<PushData> data = ViSealedXMLHashDB<PushData, PushDataCollect>.Datas;
        if(data == null)
        {
            return;
        }
        // Cancels by each entry's ID, the same ID PushAllMessage schedules under, so one pass
        // removes all of them; null entries are skipped.
        for (int i = 0; i < data.Count; i++)
        {
            PushData item = data[i];
            if (item == null)
            {
                continue;
            }

            AndroidLocalNotification.CancelNotification(item.ID);
        }
    }

    /// <summary>
    /// 重新发送所有通知
    /// </summary>
    private void PushAllMessage()
    {
        Debug.Log("Push All Message");
        List<PushData> data = ViSealedXMLHashDB<PushData, PushDataCollect>.Datas;
        // A missing PlayerPrefs key counts as on, so scheduling runs until the player turns the
        // switch off.
        if (!GetAndroidPushSwitch() || data == null)
        {
            return;
        }
        for (int i = 0; i < data.Count;i++ )
        {
            PushData item = data[i];

            if(item == null)
            {
                continue;
            }

            // PushTime is expected as hour:minute; text without exactly one colon is skipped,
            // while a non-numeric part makes int.Parse throw and ends the loop.
            string[] time = item.PushTime.Split(':');

            if(time.Length != 2)
            {
                continue;
            }

            int hour = int.Parse(time[0]);
            int minute = int.Parse(time[1]);
            long delayStartTime = 0;

            Debug.Log("push msg : " + item.PushTitle + " , " +item.PushContext);

            // Delay in seconds until the next hour:minute when that time has passed today: now
            // 10:30:15 with target 08:00 gives 86400 - (7200 + 1800 + 15) = 77385, which is 08:00
            // tomorrow; now 08:00:20 gives 86380.
            if (DateTime.Now.Hour > hour || (DateTime.Now.Hour == hour && DateTime.Now.Minute >= minute))
            {
                delayStartTime = 86400 - ((DateTime.Now.Hour - hour) * 60 * 60 + (DateTime.Now.Minute - minute) * 60 + DateTime.Now.Second);
            }
            else
            {
                // Target still ahead today: now 07:30:15 with target 08:00 gives 3600 - 1800 - 15
                // = 1785 seconds.
                delayStartTime = (hour - DateTime.Now.Hour) * 60*60 + (minute -DateTime.Now.Minute) * 60 - DateTime.Now.Second;
            }

            // Repeats every 86400 seconds, one day, so a single call covers every later day at the
            // same time.
            AndroidLocalNotification.SendRepeatingNotification(item.ID,   delayStartTime, 86400, item.PushTitle,
                                                               item.PushContext, new Color32(0xff, 0x44, 0x44, 255), true, true,
                                                               true, string.Empty);
            Debug.Log(DateTime.Now + " delay time : " + delayStartTime/60/60);
        }
    }

    /// <summary>
    /// 设置android推送开关
    /// </summary>
    /// <param name="isOn"></param>
    public void SetAndroidPushSwitch(bool isOn)
    {
        Debug.Log("Set Android Push Switch : " + isOn);

        if(!isOn)
        {
            CleanNotification();
        }

        // Stored inverted: 0 means on and 1 means off, which matches the check in
        // GetAndroidPushSwitch.
        PlayerPrefs.SetInt("PlayerPushSetState", isOn ? 0 : 1);
    }

    /// <summary>
    /// 获取android推送开关
    /// </summary>
    /// <returns></returns>
    public bool GetAndroidPushSwitch()
    {
        if (PlayerPrefs.HasKey("PlayerPushSetState"))
        {
            Debug.Log("Get Android Push Switch : " + (PlayerPrefs.GetInt("PlayerPushSetState") == 0 ? true : false));
            return PlayerPrefs.GetInt("PlayerPushSetState") == 0 ? true : false;
        }

        return true;
    }
}
