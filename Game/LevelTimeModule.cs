/*
 * Keeps one level's countdown and elapsed time in static fields that every caller shares.
 * SetLevelTime or ResetLevelTimeCondition sets the limit, and StartLevelTime begins counting.
 * Ticker is meant to run once per frame: it takes Time.deltaTime off the remaining clock and adds
 * it to the cost, until the clock reaches zero or StopLevelTime runs. A total of float.MaxValue
 * marks a level with no limit, so its countdown never runs. LevelTimeLineTag measures wall-clock
 * time from a separate baseline.
 */
using UnityEngine;
using HayUtil;



/// <summary>
/// 
/// //关卡计时功能模块，
/// 
/// 1，为关卡时间截断与关卡时间统计
/// 2，当前支持单机版关卡计时，TIMEzom真实时间计时
/// 
/// </summary>
public class LevelTimeModule
{
    /// <summary>
    /// 倒计时默认关闭
    /// </summary>
    static bool mTimeOutTickerIsProcess = false;
    /// <summary>
    /// StartLevelTime sets this and StopLevelTime clears it; Ticker counts only while this flag and
    /// the countdown flag are both true.
    /// </summary>
    static bool mStartFlagTimeTicker = false;
    static float mLevelTimeCost = 0f;
    /// <summary>
    /// DateTime ticks, in 100 ns units, taken at start or reset; LevelTimeLineTag subtracts this
    /// from the current time.
    /// </summary>
    private static long mLevelStartTimeTickers = 0;
    private static float mLevelTimeLenght = float.MaxValue;
    private static float mTotalLevelTime = float.MaxValue;//关卡总计时
    private static float mTimeOutClock = float.MaxValue;//关卡倒计时时钟

    /// <summary>
    /// 执行关卡倒计时Ticker，该属性设置后台数据是否轮询计算计时截断，执行关卡OverTime状态机
    /// </summary>
    public static bool ExecLevelTimeTicker
    {
        get { return mTimeOutTickerIsProcess; }
        set { mTimeOutTickerIsProcess = value; }
    }

    /// <summary>
    /// 获取关卡总时间
    /// 
    /// 无时间截断，释放ifplab设定为无。则该属性返回float.MaxValue
    /// 默认初始化为float.MaxValue
    /// </summary>
    public static float TotalLevelTime
    {
        get { return mTotalLevelTime; }
    }

    /// <summary>
    /// 获取当前剩余时间
    /// 
    /// 无时间截断，释放ifplab设定为无。则该属性返回float.MaxValue
    /// 默认初始化为float.MaxValue
    /// 
    /// //调用LevelTimeModule.AddLevelTime(10f)，可以增补10s的countdown
    /// </summary>
    public static float RemainLevelTime
    {
        get { return mTimeOutClock; }
    }

    /// <summary>
    /// 指示该关卡是否有时间约束
    /// 
    /// 无时间截断，释放ifplab设定为无。则该属性返回false
    /// </summary>
    public static bool LevelHasTimeLimit
    {
        get
        {
            // An exact comparison is enough because float.MaxValue is only ever assigned here as a
            // marker, never computed.
            return (mTotalLevelTime != float.MaxValue);
        }
    }

    /// <summary>
    /// 重置关卡的时间设定
    /// </summary>
    public static void ResetLevelTimeCondition()
    {
        mTotalLevelTime = float.MaxValue;
        mTimeOutClock = float.MaxValue;
        mLevelTimeLenght = float.MaxValue;

        mLevelTimeCost = 0f;
        mTimeOutTickerIsProcess = false;
        mStartFlagTimeTicker = false;
        // Resets the wall-clock baseline even though counting has not started.
        mLevelStartTimeTickers = System.DateTime.Now.Ticks;
    }

    /// <summary>
    /// 设定关卡时间
    /// </summary>
    /// <param name="_levelTimeLenght"></param>
    public static void SetLevelTime(float _levelTimeLenght)
    {
        mStartFlagTimeTicker = false;
        mTimeOutTickerIsProcess = false;
        mLevelTimeCost = 0f;

        // A length of zero or less means no limit: SetLevelTime(0) leaves all three fields at
        // float.MaxValue, so StartLevelTime never turns the countdown on.
        if (_levelTimeLenght <= 0.0f)
        {
            mTotalLevelTime = float.MaxValue;
            mTimeOutClock = float.MaxValue;
            mLevelTimeLenght = float.MaxValue;
        }
        else
        {
            mTotalLevelTime = _levelTimeLenght;
            mTimeOutClock = _levelTimeLenght;
            mLevelTimeLenght = _levelTimeLenght;
        }
    }

    /// <summary>
    /// 开始关卡时间
    /// </summary>
    public static void StartLevelTime()
    {
        mLevelStartTimeTickers = System.DateTime.Now.Ticks;
        mStartFlagTimeTicker = true;

        // Untimed levels never turn on the countdown, so Ticker leaves both RemainLevelTime and
        // LevelTimeCost unchanged.
        if (mTotalLevelTime != float.MaxValue)
        {
            mTimeOutTickerIsProcess = true;
        }
        else
        {
            mTimeOutTickerIsProcess = false;
        }
    }

    /// <summary>
    /// 重置关卡时间
    /// </summary>
    public static void ResetLevelTime()
    {
        // Refills the clock to the full total but keeps the flags and LevelTimeCost as they are.
        mTimeOutClock = mTotalLevelTime;
        mLevelTimeLenght = mTotalLevelTime;
    }

    /// <summary>
    /// 停止关卡时间
    /// </summary>
    public static void StopLevelTime()
    {
        // Pauses frame counting only. Calling StartLevelTime again resumes counting but also moves
        // the wall-clock baseline.
        mStartFlagTimeTicker = false;
    }

    public static float LevelTimeCost
    {
        get
        {
            return mLevelTimeCost;
        }
    }

    public static long LevelTimeLineTag
    {
        get
        {
            return System.DateTime.Now.Ticks - mLevelStartTimeTickers;
        }
    }

    public static void Ticker()
    {
        // Counting stops once the clock reaches zero. For example, with 0.01 s left and a
        // deltaTime of 0.02, the clock goes to -0.01 and is clamped to 0, while the cost still
        // gains the full 0.02.
        if (mTimeOutTickerIsProcess && mStartFlagTimeTicker && !LevelIsTimeOut)
        {
            mTimeOutClock -= Time.deltaTime;
            mTimeOutClock = Mathf.Clamp(mTimeOutClock, 0, float.MaxValue);

            mLevelTimeCost += Time.deltaTime;
        }
    }

    /// <summary>
    /// 增加关卡的剩余时间
    /// 
    /// 无时间截断，释放ifplab设定为无。则该方法无效
    /// 最大增补的时间为float.MaxValue
    /// 该范围可以鄙视mLevelTimeLenght变量突破该物理大小（奇点法则）
    /// </summary>
    /// <param name="_timeLenght">大于0s</param>
    public static void AddLevelTime(float _timeLenght)
    {
        // Negative amounts become 0. Any sum at or above float.MaxValue, including an overflow to
        // infinity, is capped, so an untimed level stays untimed. A timed-out clock revives: 0 +
        // 10 gives 10.
        _timeLenght = Mathf.Clamp(_timeLenght, 0, float.MaxValue);

        double addTimeTemp = mTimeOutClock + _timeLenght;
        if (addTimeTemp >= float.MaxValue)
        {
            addTimeTemp = float.MaxValue;
        }
        mTimeOutClock = (float)addTimeTemp;
    }

    /// <summary>
    /// 是否关卡超时
    /// </summary>
    public static bool LevelIsTimeOut
    {
        get
        {
            // Only the remaining clock decides this, so an untimed level at float.MaxValue never
            // reports a timeout.
            if (mTimeOutClock <= 0f)
            {
                return true;
            }

            return false;
        }
    }
}
