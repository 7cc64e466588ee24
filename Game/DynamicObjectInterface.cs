/*
 * Gives a pooled scene object a lifecycle driven by DynamicObjectManager. Ready resets its flags,
 * after which the manager assigns an ID and registers it, and the object schedules its own discard
 * through timers whose IDs it keeps. Discard, whether called by hand or by a timer through the
 * manager, marks the object discarded, cancels its remaining timers and hands it back to the
 * manager for pooling. While it is bound to a skill or buff context of an owner character,
 * DynamicObjectEvent forwards events to that character.
 */
using HayUtil;
using UnityEngine;
using System;
using System.Collections.Generic;


public class DynamicObjectInterface : ResOptimizeInterface
{
    /// <summary>
    /// Stays 0 until the manager assigns an ID after Ready, and the manager never hands out 0.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public UInt32 mDynamicObjectUniqueID;
    [NonSerialized]
    [HideInInspector]
    public Boolean IsReady;
    [NonSerialized]
    [HideInInspector]
    public Boolean IsDiscarded;
    /// <summary>
    /// When set, lets Discard run again on an object that is already discarded, as long as the call
    /// is not manual.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public bool AutoSystemDelayDiscardIsTurnOn;
    [NonSerialized]
    [HideInInspector]
    public bool MaxAliveTimeIsActived = false;
    [NonSerialized]
    [HideInInspector]
    public bool DestoryTimeDelayIsActived = false;
    [NonSerialized]
    [HideInInspector]
    public bool DiscardImmediatelyIsActived = false;

    [NonSerialized]
    [HideInInspector] public UInt64 OwnerID;
    /// <summary>
    /// Int32.MinValue means not bound; DynamicObjectEvent forwards only when one of the two context
    /// IDs is set.
    /// </summary>
    [NonSerialized]
    [HideInInspector] public Int32 BundingGlobalSkillControllerContextUniqueID = Int32.MinValue;
    [NonSerialized]
    [HideInInspector] public Int32 BundingGlobalBuffControllerContextUniqueID = Int32.MinValue;
    /// <summary>
    /// Holds the IDs of timers registered for delayed discard; a registration that returns 0 is
    /// never added.
    /// </summary>
    [NonSerialized]
    private List<UInt32> mDelayDiscardEvents = new List<UInt32>();

    /// <summary>
    /// 动态对象静态不变
    /// </summary>
    protected static readonly UInt32 DynamicObjectDeafultDiscardTicker = 1;

    public UInt32 UniqueID
    {
        get { return mDynamicObjectUniqueID; }
    }

    public virtual void Init()
    {
        
    }

    /// <summary>
    /// Resets every flag and binding and clears the ID so a pooled object starts clean. The new ID
    /// must be assigned after this call, as GetObject does.
    /// </summary>
    public virtual void Ready()
    {
        mDynamicObjectUniqueID = 0;
        IsDiscarded = false;
        AutoSystemDelayDiscardIsTurnOn = false;
        MaxAliveTimeIsActived = false;
        DestoryTimeDelayIsActived = false;
        DiscardImmediatelyIsActived = false;

        BundingGlobalSkillControllerContextUniqueID = Int32.MinValue;
        BundingGlobalBuffControllerContextUniqueID = Int32.MinValue;
        OwnerID = 0;

        IsReady = true;
    }

    /// <summary>
    /// Events are dropped silently unless the object is ready, not discarded, owned and bound, and
    /// its owner is found. When both contexts are set, the skill binding wins and the buff binding
    /// is ignored.
    /// </summary>
    public void DynamicObjectEvent(DynamicObjectEvent _event)
    {
        if (!IsReady)
        {
            return;
        }

        if (IsDiscarded)
        {
            return;
        }

        if (OwnerID == 0)
        {
            return;
        }

        if (BundingGlobalSkillControllerContextUniqueID == Int32.MinValue &&
            BundingGlobalBuffControllerContextUniqueID == Int32.MinValue)
        {
            return;
        }

        iCharacterControllerBaseInterface _character = cCharacterManager.GetCharacterInAllGroup(OwnerID);
        if (_character == null)
        {
            return;
        }

        if (BundingGlobalSkillControllerContextUniqueID != Int32.MinValue)
        {
            _character.SkillExecModule.DynamicObjectEvent(BundingGlobalSkillControllerContextUniqueID, _event, gameObject);
            return;
        }
        else if (BundingGlobalBuffControllerContextUniqueID != Int32.MinValue)
        {
            _character.HitedReceiverAgent.DynamicObjectEvent(BundingGlobalBuffControllerContextUniqueID, _event, gameObject);
            return;
        }
    }


    public bool Discarded
    {
        get { return IsDiscarded; }
    }

    /// <summary>
    /// 是否丢弃
    /// 	0 - 有人使用时，可以调用，
    /// 	1 - 没人使用时，也可以调用，防止内存泄露
    /// </summary>
    /// <param name="_manualDiscard">true为手动丢弃；false为自动丢弃</param>
    public void Discard(bool _manualDiscard = false, UInt32 _discardEventID = 0)
    {
        // A repeat call returns here once IsReady has been cleared, unless
        // AutoSystemDelayDiscardIsTurnOn is set.
        if (!IsReady && !AutoSystemDelayDiscardIsTurnOn)
        {
            return;
        }
        IsReady = false;

        // Together with the next check, this means a manual call never discards twice. With the
        // auto flag set, only a non-manual call reaches the discard steps again.
        if (_manualDiscard && IsDiscarded && AutoSystemDelayDiscardIsTurnOn)
        {
            return;
        }

        if (_manualDiscard && IsDiscarded)
        {

            return;
        }

        if (IsDiscarded && !AutoSystemDelayDiscardIsTurnOn)
        {
            return;
        }

        IsDiscarded = true;

        // The ID passed in by the timer handler is dropped from the list first, so
        // KillDelayDiscardTimers does not try to terminate that timer again.
        if (_discardEventID != 0)
        {
            DelDelayDiscardEvent(_discardEventID);
        }

        // Pending timers are cancelled before ProcessDiscard sends the object back to the pool.
        // The manager's Discard cancels them again and finds the list already empty.
        KillDelayDiscardTimers();
        ProcessDiscard();
    }

    protected virtual void ProcessDiscard()
    {
        DynamicObjectManager.Instance.Discard(this);
    }



    /// <summary>
    /// Always true here, so the manager calls Init only for subclasses that override this to report
    /// false.
    /// </summary>
    public virtual bool IsInited
    {
        get
        {
            return true;
        }
    }

    public bool AutoDiscard
    {
        get
        {
            return MaxAliveTimeIsActived || DestoryTimeDelayIsActived || DiscardImmediatelyIsActived;
        }
    }

    /// <summary>
    /// 设置动态对象的存活时间
    /// </summary>
    /// <param name="_MaxAliveTime"></param>
    /// <returns></returns>
    public UInt32 SetMaxAliveTime(float _MaxAliveTime)
    {
        // When the object is not ready or is already discarded, returns the ID unchanged without
        // scheduling anything.
        if (!IsReady)
        {
            return mDynamicObjectUniqueID;
        }

        if (IsDiscarded)
        {
            return mDynamicObjectUniqueID;
        }

        MaxAliveTimeIsActived = true;
        // Delays no longer than Time.deltaTime fall back to the one-frame timer. With a deltaTime
        // of 0.016, a request of 0.01 becomes one frame, while 0.5 stays a timed delay. Each call
        // adds another timer rather than replacing earlier ones.
        if(_MaxAliveTime > Time.deltaTime)
            RegisterDelayDiscard(_MaxAliveTime);
        else
            RegisterDelayDiscard(DynamicObjectDeafultDiscardTicker);

        return mDynamicObjectUniqueID;
    }


    /// <summary>
    /// 设置动态对象 延迟 _DestoryDelayTime 销毁
    /// </summary>
    /// <param name="_DestoryDelayTime"></param>
    /// <returns></returns>
    public virtual UInt32 SetDestoryTimeDelay(float _DestoryDelayTime)
    {
        if (!IsReady)
        {
            return mDynamicObjectUniqueID;
        }

        if (IsDiscarded)
        {
            return mDynamicObjectUniqueID;
        }

        // Follows the same rules as SetMaxAliveTime but sets DestoryTimeDelayIsActived. This timer
        // runs alongside any lifetime timer, and whichever fires first discards the object and
        // cancels the rest.
        DestoryTimeDelayIsActived = true;
        if (_DestoryDelayTime > Time.deltaTime)
            RegisterDelayDiscard(_DestoryDelayTime);
        else
            RegisterDelayDiscard(DynamicObjectDeafultDiscardTicker);

        return mDynamicObjectUniqueID;
    }

    #region 关掉所有的延迟销毁的定时器
    /// <summary>
    /// Terminates each nonzero ID through the manager. Zero entries and failed terminations are
    /// only logged, and the list is cleared in every case once it held any entry.
    /// </summary>
    public void KillDelayDiscardTimers()
    {
        if (mDelayDiscardEvents.Count > 0)
        {
            for (int i = 0; i < mDelayDiscardEvents.Count; ++i)
            {
                if (mDelayDiscardEvents[i] == 0)
                {
                    HayUtil.Debug.LogError("[KillDelayDiscardTimers Method Timer UniqueID Invalid!]" +
                                        "[Dynamic Object UniqueID: " + mDelayDiscardEvents[i] + " ]" +
                                        "[GameObject Name: " + gameObject.name + "]" +
                                        "TimerEvent Count : " + mDelayDiscardEvents.Count + "]");
                    continue;
                }
                if (!DynamicObjectManager.TerminateDelayDiscardEvent(mDelayDiscardEvents[i]))
                {
                    HayUtil.Debug.LogError("[TerminateDelayDiscardEvent Method Failed!]" +
                                        "[Dynamic Object UniqueID: " + mDelayDiscardEvents[i] + " ]" +
                                        "[GameObject Name: " + gameObject.name + "]");
                }
            }
            mDelayDiscardEvents.Clear();
        }
    }
    #endregion

    #region 注册延迟销毁的定时事件（按照浮点数型的时间）
    /// <summary>
    /// 注册延迟销毁的定时事件
    /// </summary>
    /// <param name="_delayTime">延迟时间</param>
    protected void RegisterDelayDiscard(float _delayTime)
    {
        // Negative delays clamp to 0 and go to the frame overload with 0 frames, while a positive
        // delay is registered by time. Registration returns 0 if the manager has not recorded this
        // UniqueID, so the object must be registered first.
        _delayTime = Mathf.Clamp(_delayTime, 0, float.MaxValue);
        if (_delayTime > 0)
        {
            UInt32 _timerEventID = DynamicObjectManager.RegisterDelayDiscardEvent(UniqueID, _delayTime);
            if (_timerEventID == 0)
            {
                HayUtil.Debug.LogError("[RegisterDelayDiscard Method Timer UniqueID Invalid!]" +
                                    "[Dynamic Object UniqueID: " + UniqueID + " ]" +
                                    "[GameObject Name: " + gameObject.name + "]");
                return;
            }
            mDelayDiscardEvents.Add(_timerEventID);
        }
        else
        {
            RegisterDelayDiscard((uint)0);
        }
    }
    #endregion

    #region 注册延迟销毁的定时事件（按照整数型的帧数）
    /// <summary>
    /// 注册延迟销毁的定时事件
    /// </summary>
    /// <param name="_delayFrame">帧数</param>
    protected void RegisterDelayDiscard(UInt32 _delayFrame)
    {
        UInt32 _timerEventID = DynamicObjectManager.RegisterDelayDiscardEvent(UniqueID, _delayFrame);
        if (_timerEventID == 0)
        {
            HayUtil.Debug.LogError("[RegisterDelayDiscard Method Timer UniqueID Invalid!]" +
                                "[Dynamic Object UniqueID: " + UniqueID + " ]" +
                                "[GameObject Name: " + gameObject.name + "]");
            return;
        }
        mDelayDiscardEvents.Add(_timerEventID);
    }
    #endregion
    



    #region 删除延迟销毁的定时事件
    protected void DelDelayDiscardEvent(UInt32 _discardEventID)
    {
        if (_discardEventID != 0)
        {
            // List.Remove drops only the first matching entry and ignores an ID that is absent.
            mDelayDiscardEvents.Remove(_discardEventID);
        }
    }
    #endregion
}
