/// <summary>
/// 副本倒计时数据管理
/// </summary>
public class SpaceTimerManager
{
    //字段
    //副本挑战倒计时
    private long _timeLeftLimit;

    #region Singleton：单态
    private static SpaceTimerManager _mInstance = null;

    public static SpaceTimerManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SpaceTimerManager();
            }
            return _mInstance;
        }
    }
    #endregion Singleton：单态

    public long GetTimeLimit()
    {
        // Past the deadline, or before any ResetTime, the result is 0, never negative.
        if (_timeLeftLimit < ViTimerInstance.Time1970)
        {
            return 0;
        }
        else
        {
            return (_timeLeftLimit - ViTimerInstance.Time1970) / 100;
        }
    }

    public void ResetTime()
    {
        uint spaceId = GameWorld.Instance.SpaceID;
        int limitTime = SpaceDataManager.Instance.GetData(spaceId).TimeLimit;
        // The table limit is scaled by 100, matching the division in GetTimeLimit: TimeLimit 60
        // sets the deadline 6000 ahead, and an immediate GetTimeLimit returns 60.
        _timeLeftLimit = ViTimerInstance.Time1970 + (limitTime * 100);
    }
}
