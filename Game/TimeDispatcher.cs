/*
 * Runs callback timers from a pool of cTimeExcutor objects that is driven once per frame. Timer
 * pops an idle executor from StandbyTimers, gives it a fresh id, registers it in OnTickerTimers
 * and arms it with a frame count or a seconds interval. TimeDispatcherHelper.Update calls Ticker,
 * which ticks every non-standby executor in Timers. A one-shot timer that has fired, or any timer
 * whose handler throws, goes through Discard, which resets it, drops it from OnTickerTimers and
 * pushes it back on StandbyTimers. Reading Instance creates the helper object, so nothing ticks
 * before that.
 */
using UnityEngine; 
using System;
using System.Collections;
using System.Collections.Generic;
using Debug = HayUtil.Debug;


/// <summary>
///  时间管理器
/// </summary>

public class TimeDispatcher : iMemoryEventInterface
{
    public delegate void TimerEvent(float time, TimerEventObject _Timerevent);
    /// <summary>
    /// Both Timer overloads return 0 on a null handler and Discard rejects 0; generated ids start
    /// above 100, so 0 never names a live timer.
    /// </summary>
    public const uint ErrorUniqueTimerID = 0;
/////////////////////////////////////////////////////////////////////////
    private static List<cTimeExcutor> Timers = new List<cTimeExcutor>();
    /// <summary>
    /// Idle executors ready for reuse; each one is also in Timers, which holds every executor ever
    /// created and never shrinks.
    /// </summary>
    private static Stack<cTimeExcutor> StandbyTimers = new Stack<cTimeExcutor>();

    /// <summary>
    /// Running executors keyed by unique id; an id missing from this map is treated as already
    /// discarded.
    /// </summary>
    private static Dictionary<uint, cTimeExcutor> OnTickerTimers =
        new Dictionary<uint, cTimeExcutor>(new UIntCompare());

    /// <summary>
    /// Seed for TimerUniqueID; the getter increments before it returns, so the first id handed out
    /// is 101.
    /// </summary>
    private static uint mTimerGlobalUniqueIDIndex = 100;

    public static readonly string TimerRootName = "TimerRoot";
    public static readonly string TimerClockName = "Timer";
    private static GameObject TimerRoot = null;

    private static TimeDispatcherHelper mTimeDispatcherHelperRef = null;

    private static TimeDispatcher _mInstance = null;

    /// <summary>
    /// Init creates this many batches of TimerAddCount, so 8 × 8 = 64 executors exist up front;
    /// GetTimer adds 8 more whenever the standby stack is empty.
    /// </summary>
    private static readonly uint GameStartInitTimerCount = 8;
    private static readonly uint TimerAddCount = 8;
/////////////////////////////////////////////////////////////////////////

#region Timer 
    /// <summary>
    /// 设置一个回调方式的计时器
    /// 当执行完成的时候系统会自动调用Discard方法
    /// </summary>
    /// <param name="_Timerevent">TimerEventObject</param>
    /// <param name="FrameTicker">帧的间隔</param>
    /// <param name="LoopMode">LoopMode = true当LoopMode被回收的时候不会去Discard</param>
    /// <returns></returns>
    public static uint Timer(TimerEvent eventHandle, TimerEventObject _Timerevent, uint FrameTicker = 1, bool LoopMode = false)
    {
        if (eventHandle == null)
        {
            Debug.LogError("<<|Timer Error|>> --  < TIMER EVENT HANDLER是空值 >");
            return 0;
        }
        FrameTicker = Math.Max(0, FrameTicker);
        cTimeExcutor timer = GetTimer();
        // TimerUniqueID advances on every read, so it is read once here and the stored id is
        // reused for the event object and for the return value.
        timer.UniqueID = TimerUniqueID;
        if(_Timerevent != null)
        {
            // Copies the id, interval and loop flag onto the event object so the handler can see
            // which timer fired it.
            _Timerevent.mUniqueTimerID = timer.UniqueID;
            _Timerevent.mFrameDeltaTicker = FrameTicker;
            _Timerevent.mIsLoopMode = LoopMode;
        }
        // The executor fires once its frame counter drops below zero: FrameTicker 1 fires on the
        // second Ticker call after arming, 0 fires on the first, and a loop timer re-arms to the
        // same count.
        timer.Timer(eventHandle, _Timerevent, FrameTicker, LoopMode);
        return timer.UniqueID;
    }
    /// <summary>
    /// 设置一个回调方式的计时器
    /// 当执行完成的时候系统会自动调用Discard方法
    /// </summary>
    /// <param name="_Timerevent">TimerEventObject</param>
    /// <param name="TimeTicker">时间</param>
    /// <param name="LoopMode">LoopMode = true当LoopMode被回收的时候不会去Discard</param>
    /// <returns></returns>
    public static uint Timer(TimerEvent eventHandle, TimerEventObject _Timerevent, float TimeTicker = 1.0f, bool LoopMode = false)
    {
        if (eventHandle == null)
        {
            Debug.LogError("<<|Timer Error|>> --  < TIMER EVENT HANDLER是空值 >");
            return 0;
        }
        TimeTicker = Math.Max(0.0f, TimeTicker);
        cTimeExcutor timer = GetTimer();
        timer.UniqueID = TimerUniqueID;

        if (_Timerevent != null)
        {
            _Timerevent.mUniqueTimerID = timer.UniqueID;
            _Timerevent.mTimeTicker = TimeTicker;
            _Timerevent.mIsLoopMode = LoopMode;
        }
        //时间差为0物体不能收到帧更新
        if (TimeTicker <= 0.0f)
        {
            // A zero interval becomes a frame countdown, and the integer literals select the uint
            // overload: a one-shot timer fires on the next tick, while a loop timer fires on every
            // second tick.
            if (LoopMode)
            {
                //当时间间隔被设定为0的时候我们认为是1帧间隔
                timer.Timer(eventHandle, _Timerevent, 1, LoopMode);
            }
            else
            {
                timer.Timer(eventHandle, _Timerevent, 0, LoopMode);
            }
        }
        else
        {
            // Seconds countdown, e.g. 1.0 with 0.5-second frames leaves 0.5, then 0.0, which does
            // not fire yet, and fires on the third tick at -0.5.
            timer.Timer(eventHandle, _Timerevent, TimeTicker, LoopMode);
        }
        return timer.UniqueID;
    }


    /// <summary>
    /// 回收引用
    /// </summary>
    /// <param name="UniqueID"></param>
    public static TimerEventObject Discard(uint UniqueID)
    {
        if (UniqueID == 0)
        {
            Debug.LogError("<<|Timer Error|>> --  < TIMER UNQIUE ID INVALID ><TIMER ID :" + UniqueID +
                           "><时间点 : " + Time.realtimeSinceStartup + ">");
            return null;
        }
        if (OnTickerTimers.ContainsKey(UniqueID))
        {
            cTimeExcutor tickerTimer = OnTickerTimers[UniqueID];
            // The bound event is read before ShutDown clears it, so the caller gets it back, e.g.
            // to return it through TimerEventCreater.Discard.
            TimerEventObject result = tickerTimer.TimerEvent;
            // These three steps reset the executor, make it unfindable by id and make it reusable;
            // Ticker skips it from here on, even in the middle of a frame.
            tickerTimer.ShutDown();
            OnTickerTimers.Remove(UniqueID);
            StandbyTimers.Push(tickerTimer);
            return result;
        }
        else
        {
            Debug.LogError("<<|Timer Error|>> --  < TIMER IS NOT IN DICT ><TIMER ID :" + UniqueID+
                           "><时间点 : " + Time.realtimeSinceStartup + ">");
            return null;
        }
    }

    public static void RegisterTickerTimer(cTimeExcutor _timer)
    {
        // A duplicate id is logged and the existing entry is kept; cTimeExcutor.Timer still goes
        // on to arm itself after this call.
        if (OnTickerTimers.ContainsKey(_timer.UniqueID))
        {
            Debug.LogError("<<|Timer Error|>> --  < TIMER IS ALLREADY IN DICT ><TIMER ID :" + _timer.UniqueID + 
                           "><时间点 : " + Time.realtimeSinceStartup + ">");
            return;
        }
        OnTickerTimers.Add(_timer.UniqueID, _timer);
    }

    private static cTimeExcutor GetTimer()
    {
        // Refills the stack with a new batch so that Pop never runs on an empty stack; reuse is
        // last-in, first-out.
        if (StandbyTimers.Count == 0)
        {
            CreateNewTimerExcutorInstance();
        }
        return StandbyTimers.Pop();
    }

    private static void CreateNewTimerExcutorInstance()
    {
        for (int i = 0; i < TimerAddCount; ++i)
        {
            cTimeExcutor nTimerInstance = new cTimeExcutor();
            nTimerInstance.Standby();
            Timers.Add(nTimerInstance);
            StandbyTimers.Push(nTimerInstance);
        }
    }
#endregion

    public static void Ticker()
    {
        float deltaTime = Time.deltaTime;
        
        //占位必须存在,否则开始的时候将会因为开始没时间对象而导致数组越界
        if (Timers.Count == 0)
        {
            return;
        }

        // With no running timers, the scan over every pooled executor is skipped.
        if (OnTickerTimers.Count == 0)
        {
            return;
        }

        // Timers.Count is re-read on each pass, so executors created by handlers during this loop
        // are visited; a timer armed inside a handler can get its first tick in the same frame if
        // its executor sits later in the list.
        for (int i = 0; i < Timers.Count; ++i)
        {
            cTimeExcutor timer = Timers[i];
            if (timer.IsStandby)
            {
                continue;
            }
            timer.Ticker(deltaTime);
        }
    }
/////////////////////////////////////////////////////////////////////////
    #region 辅助
    public static uint TimerUniqueID//获取一个全局唯一的Timer编号
    {
        get
        {
            // Ids climb from 101; when the counter reaches uint.MaxValue it is reset to 100, so
            // ids stay between 100 and uint.MaxValue − 1 and never reach 0, but earlier ids can
            // come back after the wrap.
            TimeDispatcher.mTimerGlobalUniqueIDIndex++;
            TimeDispatcher.mTimerGlobalUniqueIDIndex = (mTimerGlobalUniqueIDIndex == uint.MaxValue ? 100 : mTimerGlobalUniqueIDIndex);
            return TimeDispatcher.mTimerGlobalUniqueIDIndex;
        }
    }

    public static TimeDispatcher Instance
    {
        get
        {
            // The first read builds the root object and its TimeDispatcherHelper, whose Update is
            // what drives Ticker.
            if (_mInstance == null)
            {
                _mInstance = new TimeDispatcher();

                TimerRoot = new GameObject(TimerRootName);
                mTimeDispatcherHelperRef = TimerRoot.AddComponent<TimeDispatcherHelper>();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(TimerRoot, TimerRootName);
               
                GameObject SystemRoot = cGameChiefDispatcher.Instance.SystemChiefDispatcher;
                // The root is parented under the system root only when that object exists.
                if (SystemRoot != null)
                {
                    TimerRoot.transform.parent = SystemRoot.transform;
                }
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        // Each call adds another 64 executors to the pool.
        for (int i = 0; i < GameStartInitTimerCount; ++i)
        {
            CreateNewTimerExcutorInstance();
        }
    }
    #endregion
}


public class TimeDispatcherHelper : MonoBehaviour
{
    // Update is called once per frame
    private void Update()
    {
        TimeDispatcher.Ticker();
    }
}
/////////////////////////////////////////////////////////////////////////
public class TimerEventCreater
{
    public static T Timer<T>() where T : TimerEventObject, new()
    {
        // Takes an instance of T from SimpleObjectPoolManager instead of allocating a new one.
        return SimpleObjectPoolManager.Instance.GetObject<T>(16, 16) as T;
    }
    public static void Discard<T>(T _obj) where T : TimerEventObject,new()
    {
        SimpleObjectPoolManager.Instance.Discard<T>(_obj);
    }
}
/////////////////////////////////////////////////////////////////////////

public class cTimeExcutor
{
    public TimerEventObject TimerEvent
    {
        get { return mBindTimerevent; }
    }
    private TimerEventObject mBindTimerevent;

    public TimeDispatcher.TimerEvent EventHandler { get { return mEventHandler; } }
    private TimeDispatcher.TimerEvent mEventHandler;

    /// <summary>
    /// Interval settings that are copied into the live countdowns on each arm; the maximum value on
    /// the unused axis keeps that axis from reaching zero.
    /// </summary>
    private float TimeTickerCostValue = float.MaxValue;
    private int TimeFrameTickerValue = Int32.MaxValue;
    private bool mLoopMode = false;

    private uint mTimerUsedUniqueID;

    private TimerState mState;
    public uint UniqueID
    {
        set { mTimerUsedUniqueID = value; }
        get { return mTimerUsedUniqueID; }
    }

 #region Timer
    /// <summary>
    /// Registers before arming; the seconds countdown stays at float.MaxValue, which subtracting
    /// frame deltas cannot push below zero.
    /// </summary>
    public void Timer(TimeDispatcher.TimerEvent eventHandle, TimerEventObject _Timerevent, uint _FrameTicker = 1, bool _LoopMode = false)
    {
        TimeDispatcher.RegisterTickerTimer(this);

        mLoopMode = _LoopMode;
        mBindTimerevent = _Timerevent;
        mEventHandler = eventHandle;
        TimeTickerCostValue = float.MaxValue;
        TimeFrameTickerValue = (int)_FrameTicker;
        MarkTimeTickerCost();
        mState = TimerState.OnTicker;
    }
    /// <summary>
    /// Registers before arming; the frame countdown starts at Int32.MaxValue, so only elapsed time
    /// triggers this timer.
    /// </summary>
    public void Timer(TimeDispatcher.TimerEvent eventHandle, TimerEventObject _Timerevent, float _TimeTicker = 1.0f, bool _LoopMode = false)
    {
        TimeDispatcher.RegisterTickerTimer(this);

        mLoopMode = _LoopMode;
        mBindTimerevent = _Timerevent;
        mEventHandler = eventHandle;
        TimeTickerCostValue = _TimeTicker;
        TimeFrameTickerValue = Int32.MaxValue;
        MarkTimeTickerCost();
        mState = TimerState.OnTicker;
    }
#endregion
    /// <summary>
    /// Resets only this executor; removing it from OnTickerTimers and returning it to the pool are
    /// done by TimeDispatcher.Discard.
    /// </summary>
    public void ShutDown()
    {
        Standby();
    }

    /// <summary>
    /// Goes through Discard rather than Standby so that the running map and the standby stack stay
    /// in step with this executor.
    /// </summary>
    private void AutoShutDownTimer()
    {
        TimeDispatcher.Discard(UniqueID);
    }

    public void Ticker(float _deltaTime)
    {
        // Both countdowns drop on every tick; the timer fires as soon as either one falls below
        // zero.
        MarkedTimeTickerCost -= _deltaTime;
        MarkedTimeFrameTickerCost -= 1;
        if (MarkedTimeTickerCost >= 0.0f && MarkedTimeFrameTickerCost >= 0)
        {
            return;
        }

        // The handler may discard this timer, and the same executor may be popped and re-armed
        // with a new id within that call; comparing ids afterwards keeps this code from re-arming
        // or discarding the new owner.
        uint firedUniqueID = UniqueID;
        try
        {
            EventHandler(Time.timeSinceLevelLoad, TimerEvent);
        }
        catch (Exception ex)
        {
            // A throwing handler ends the timer even in loop mode, and the exception is logged
            // afterwards.
            AutoShutDownTimer();
            Debug.LogException(ex);
            return;
        }

        if (IsStandby || UniqueID != firedUniqueID)
        {
            return;
        }

        if (mLoopMode)
        {
            // Re-arming restores the full interval and does not carry the overshoot: a 1.0-second
            // loop that fired at -0.2 waits another full 1.0.
            MarkTimeTickerCost();
        }
        else
        {
            AutoShutDownTimer();
        }
    }
    /// <summary>
    /// Returns the executor to idle: both countdowns at their maximum, and handler, event and loop
    /// flag cleared.
    /// </summary>
    public void Standby()
    {
        mState = TimerState.OnStandby;
        TimeTickerCostValue = float.MaxValue; 
        TimeFrameTickerValue = Int32.MaxValue;
        MarkTimeTickerCost();
        mBindTimerevent = null;
        mEventHandler = null;
        mLoopMode = false;
    }

    private float MarkedTimeTickerCost = float.MaxValue;
    private int MarkedTimeFrameTickerCost = Int32.MaxValue;

    private void MarkTimeTickerCost()
    {
        MarkedTimeTickerCost = TimeTickerCostValue;
        MarkedTimeFrameTickerCost = TimeFrameTickerValue;
    }

    public TimerState State { get { return mState; } }

    public bool IsTicker { get { return mState == TimerState.OnTicker; } }
    public bool IsStandby { get { return mState == TimerState.OnStandby; } }
}
