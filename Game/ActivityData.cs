/*
 * Sorts the activity table into three tabs by the leading digits of each activity id, and decides
 * whether an activity is open right now. Init must run before the tab lists hold anything; it
 * reads the shared activity list from the sealed XML database and fills them. GetActivitys hands
 * back the list for CurTab after sorting it with Compare. Compare ranks by ActivityIsOpen, which
 * combines the player's finished tasks and VIP level with the weekday and clock-time schedule that
 * IsOpen checks against server time.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 活动列表
/// </summary>
public class ActivityData
{
    private Activity _curActivity;
    /*********tab1 活动页的数据*******************/
    List<Activity> lst = new List<Activity>();

    /// <summary>
    /// The properties return these tab lists themselves, not copies, so callers and GetActivitys
    /// sort or change the same objects.
    /// </summary>
    private List<Activity> _tab1Content = new List<Activity>();
    private List<Activity> _tab2Content = new List<Activity>();
    private List<Activity> _tab3Content = new List<Activity>();
    private ActivityTab _curTab = ActivityTab.tabOne;

    public ActivityData()
    {
    }
    public void Init()
    {
        // Clearing first lets Init be called again without duplicating entries.
        if (_tab1Content.Count != 0)
        {
            _tab1Content.Clear();
        }
        if (_tab2Content.Count != 0)
        {
            _tab2Content.Clear();
        }
        if (_tab3Content.Count != 0)
        {
            _tab3Content.Clear();
        }
        List<Activity> activityList = ViSealedXMLDB<ActivityStructNewList>.GetData(0).ActivityList;
        int id;//活动类型
        for (int i = 0; i < activityList.Count; i++)
        {
            Activity ac = activityList[i];
            // Integer division keeps the digits above the last four, e.g. id 20015 gives 2 and
            // goes to tab two; prefixes other than 1, 2 or 3 are dropped.
            id = ac.Id / 10000;
            if (id == 1)
            {
                _tab1Content.Add(ac);
            }
            else if (id == 2)
            {
                // Tab-two activities whose XiTongType is 5 are left out of every tab.
                if (ac.XiTongType != 5)
                {
                    Tab2Content.Add(ac);
                }
            }
            else if (id == 3)
            {
                Tab3Content.Add(ac);
            }
        }
    }
    public List<Activity> Tab1Content
    {
        get { return _tab1Content; }
    }
    public List<Activity> Tab2Content
    {
        get { return _tab2Content; }
    }
    public List<Activity> Tab3Content
    {
        get { return _tab3Content; }
    }
    public ActivityTab CurTab
    {
        get
        {
            return _curTab;
        }
        set
        {
            _curTab = value;
        }
    }
    public Activity CurActivity
    {
        get
        {
            return _curActivity;
        }
        set
        {
            _curActivity = value;
        }
    }

    /// <summary>
    /// The ref argument is replaced by the stored tab list, so the sort reorders that list in
    /// place; if CurTab matches no tab, the caller's own list is sorted instead.
    /// </summary>
    public void GetActivitys(ref List<Activity> activities)
    {
        
        if (_curTab == ActivityTab.tabOne)
        {
            activities = Tab1Content;
        }
        else if (_curTab == ActivityTab.tabTwo)
        {
            activities = Tab2Content;
        }
        else if (_curTab == ActivityTab.tabThree)
        {
            activities = Tab3Content;
        }
        activities.Sort(new Comparison<Activity>(Compare));
    }

   /// <summary>
   /// Scores each side so that sorting by descending score puts open activities first and, within
   /// each group, lower NeedTask first. Example: open with NeedTask 5 scores 1999995, open with
   /// NeedTask 8 scores 1999992, closed with NeedTask 3 scores -1000003, giving the order 5, 8,
   /// then 3.
   /// </summary>
   private int Compare(Activity left, Activity right)
    {
         int leftInt = 0;
         int rightInt=0;
        if (ActivityIsOpen(left))
        {
            leftInt = leftInt + 2000000 - left.NeedTask;
        }
        else
        {
            
            leftInt = leftInt -1000000  - left.NeedTask;
        }
        if (ActivityIsOpen(right))
        {
            rightInt =rightInt- right.NeedTask + 2000000;
        }
        else
        {
            rightInt = rightInt-1000000 - right.NeedTask;
        }
        // A higher score returns -1 so that activity sorts earlier.
        if (leftInt > rightInt)
        {
            return -1;
        }
        if (leftInt < rightInt)
        {
            return 1;
        }
        return 0;
    }

    private  bool ActivityIsOpen(Activity ac)
    {
        bool isOpen = true; 
        // All three must hold: the NeedTask id is among the finished tasks, the VIP level reaches
        // ac.Vip, and the schedule in IsOpen is open now.
        if (Player.LocalPlayer.Property.FinishTask.Contain(new ViStreamInt32(ac.NeedTask)) && Player.LocalPlayer.Property.VIPLevel.Value >= ac.Vip && IsOpen(ac)) 
        {
            isOpen = true;
        }
        else 
        {
            isOpen = false;
        }
        return isOpen;
    }


    /// <summary>活动是否开启</summary>
    public bool IsOpen(Activity ac)
    {
        // OpenDay "0" means closed; any other value is a comma-separated list of weekday numbers
        // read with int.Parse, so a non-numeric entry throws.
        if (ac.OpenDay != "0")
        {
            string[] day = ac.OpenDay.Split(',');
            for (int i = 0; i < day.Length; i++)
            {
                int intDay = (int)_curTime().DayOfWeek;
                // DayOfWeek gives Sunday as 0; mapping it to 7 makes the numbering run from 1 for
                // Monday to 7 for Sunday.
                if (intDay == 0)
                {
                    intDay = 7;
                }
                if (intDay == int.Parse(day[i]))//星期数
                {
                    // OpenTime "0" means open for the whole of a matching day.
                    if (ac.OpenTime == "0")
                    {
                        return true;
                    }
                    else
                    {
                        if (_judgeTime(ac.OpenTime))
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
            return false;
        }
        return false;
    }
    private bool _judgeTime(string str)
    {
        // OpenTime is a comma-separated list of ranges such as 10:00-12:30; the activity is open
        // if the current time falls in any of them, with both ends inclusive.
        string[] time = str.Split(',');
        for (int i = 0; i < time.Length; i++)
        {
            string[] timeSpan = time[i].Split('-');
            if (timeSpan == null||timeSpan.Length < 2)//一直开启
                return true;
            else
            {
                int curTime = _timeCherp();//当前时间换算为秒
                if (curTime >= _convertStrToNum(timeSpan[0]) && curTime <= _convertStrToNum(timeSpan[1]))
                {
                    return true;
                }
            }
        }
        return false;
    }
    private int _convertStrToNum(string str)//时间换算为秒
    {

        string[] time = str.Split(':');
        // Accepts H:M:S, or H:M with zero seconds; both bounds and the current time go through the
        // same ViTickCount.GetCount, so they compare on one scale.
        if (time.Length == 3)
            return (int)ViTickCount.GetCount(int.Parse(time[0]), int.Parse(time[1]), int.Parse(time[2]));
        return (int)ViTickCount.GetCount(int.Parse(time[0]), int.Parse(time[1]), 0);
    }

    private DateTime _curTime()
    {
        // Server time, not the device clock, drives both the weekday check and the time-of-day
        // check.
        long lTime = ViTimerInstance.SeverTime;
        return ViTickCount.Date(lTime);
    }

    /// <summary>
    /// 获得时间戳换算的值
    /// </summary>
    private int _timeCherp()
    {
        return (int)ViTickCount.GetCount(_curTime().Hour,_curTime().Minute,_curTime().Second);
      
    }
    	/// <summary>
        /// 按活动ID查找活动数据
        /// </summary>
        /// <param name="ID"> 活动ID</param>
	public Activity GetActivityByID(int ID)
	{
		
		// Scans the full activity table rather than the tab lists, so ids that Init dropped are
		// still found; returns the first match or null.
		List<Activity> tmp = ViSealedXMLDB<ActivityStructNewList>.GetData(0).ActivityList;
		
		Activity activty = null;
		for(int i=0;i<tmp.Count;i++)
		{
			activty =tmp[i];
			if(activty.Id == ID)
			{
				break;
			}
			activty = null;
		}
		return activty;
	}
}
