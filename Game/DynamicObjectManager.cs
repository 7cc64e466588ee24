/*
 * Keeps the registry of active dynamic objects and moves them in and out of GameObjectPoolManager.
 * GetObject readies a pooled object, gives it a fresh ID, registers it and sets a default lifetime
 * timer. Discard timers go through TimeDispatcher, and when one fires, the handler looks up the ID
 * and calls the object's Discard. That call comes back to this class's Discard, which unregisters
 * the object and pools it. Only GetObject, the Discard overloads and Init are instance members,
 * reached through Instance.
 */
using System;
using System.Collections.Generic;
using HayUtil;
using UnityEngine;

/// <summary>
/// 动态资源对象缓冲池管理员
///   1 - 资源复用
///   2 - 内存监视
/// </summary>
public class DynamicObjectManager : iMemoryEventInterface
{
    /// <summary>
    /// Default lifetime given to every object from GetObject; SetMaxAliveTime compares it against
    /// Time.deltaTime.
    /// </summary>
    public static readonly float DynamicObjectMaxLiveTimeLenght = 300f;

    // 全局动态对象ID号计数器
    private static UInt32 mGlobalUniqueDynamicObjectIDPool = 1000;
    public const UInt32 ErrorUniqueDynamicObjectID = 0;

    private static DynamicObjectManager _mInstance = null;
    /// <summary>
    /// Keyed by object ID. An object stays here from GetObject until a Discard overload removes it,
    /// and timer registration and timer firing act only on IDs found here.
    /// </summary>
    private static Dictionary<UInt32, DynamicObjectInterface> ActivedDynamicObjectDict = new Dictionary<UInt32, DynamicObjectInterface>(new UIntCompare());

    public T GetObject<T>(string prefabName, ResType _resType) where T : DynamicObjectInterface
    {
        GameObject dynamicGameObject = GameObjectPoolManager.Instance.GetObject(prefabName, _resType);
        if (dynamicGameObject == null)
        {
            return null;
        }
        // The object is handed back inactive, so the caller decides when to show it.
        if (dynamicGameObject.activeSelf)
        {
            dynamicGameObject.SetActive(false);
        }
        T dynamicScript = dynamicGameObject.GetComponent<T>();
        if (dynamicScript == null)
        {
            dynamicScript = dynamicGameObject.AddComponent<T>();
        }
        if (!dynamicScript.IsInited)
        {
            dynamicScript.Init();
        }
        // Order matters here. Ready clears the ID, so the new ID is set after it, and the ID must
        // be in the dictionary before SetMaxAliveTime, whose timer registration rejects unknown
        // IDs.
        dynamicScript.Ready();
        dynamicScript.mDynamicObjectUniqueID = DynamicObjectGlobalUniqueID;

        ActivedDynamicObjectDict.Add(dynamicScript.UniqueID, dynamicScript);
        dynamicScript.SetMaxAliveTime(DynamicObjectMaxLiveTimeLenght);
        return dynamicScript;
    }

    #region 丢弃
    public void Discard<T>(GameObject _obj) where T : DynamicObjectInterface
    {
        if (_obj == null)
        {
            return;
        }
        T dynamicScript = _obj.GetComponent<T>();
        // Removing the ID first means a timer that still fires for it finds nothing to discard.
        if (ActivedDynamicObjectDict.ContainsKey(dynamicScript.UniqueID))
	    {
            ActivedDynamicObjectDict.Remove(dynamicScript.UniqueID);
	    }
        /// 释放掉它相关的所有的延迟销毁的定时事件（如果延迟丢弃定时器还在运转中，并没有完成，那么直接将定时事件作废）
        dynamicScript.KillDelayDiscardTimers();
        if (_obj.activeSelf)
        {
            _obj.SetActive(false);
        }
        GameObjectPoolManager.Instance.Discard(_obj);
    }

    /// <summary>
    /// Reached from DynamicObjectInterface.ProcessDiscard and runs the same steps as the GameObject
    /// overload, starting from the component.
    /// </summary>
    public void Discard<T>(T _controller) where T : DynamicObjectInterface
    {
        if (_controller == null)
        {
            return;
        }
        if (ActivedDynamicObjectDict.ContainsKey(_controller.UniqueID))
        {
            ActivedDynamicObjectDict.Remove(_controller.UniqueID);
        }
        /// 释放掉它相关的所有的延迟销毁的定时事件（如果延迟丢弃定时器还在运转中，并没有完成，那么直接将定时事件作废）
        _controller.KillDelayDiscardTimers();
        if (_controller.gameObject.activeSelf)
        {
            _controller.gameObject.SetActive(false);
        }
        GameObjectPoolManager.Instance.Discard(_controller.gameObject);
    }

    #endregion
    public static UInt32 DynamicObjectGlobalUniqueID
    {
        get
        {
            // Pre-increments, so the first ID is 1001. When the counter reaches UInt32.MaxValue it
            // restarts at 1000 and that call returns 1000, so 0, the error ID, is never returned.
            mGlobalUniqueDynamicObjectIDPool++;
            mGlobalUniqueDynamicObjectIDPool = mGlobalUniqueDynamicObjectIDPool == UInt32.MaxValue ? (UInt32)1000 : mGlobalUniqueDynamicObjectIDPool;
            return mGlobalUniqueDynamicObjectIDPool;
        }
    }

    public static DynamicObjectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DynamicObjectManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        
    }

    /// <summary>
    /// 注册延迟销毁的动态对象事件
    /// 1 - 按照浮点数型的时间定时
    /// </summary>
    /// <param name="_uniqueID"></param>
    /// <param name="_delayTime"></param>
    /// <returns></returns>
    public static UInt32 RegisterDelayDiscardEvent(UInt32 _uniqueID, float _delayTime)
    {
        // Returns 0 when the object is not registered, for example once it has been discarded.
        if (!ActivedDynamicObjectDict.ContainsKey(_uniqueID))
        {
            HayUtil.Debug.LogError("[Dynamic Object Error! Unkown Invalid UniqueID!]" +
                                "[Dynamic Object UniqueID: " + _uniqueID + " ]");
            return 0;
        }
        // A pooled timer event carries the object ID to the handler. The value returned is
        // TimeDispatcher's timer ID, which the object stores for cancelling.
        DynamicObjectTimerEvent _newEvent = GetEvent();
        _newEvent.DynamicObjectUniqueID = _uniqueID;
        // Zero or negative delays are passed to the dispatcher as 0.
        if (_delayTime <= 0)
        {
            return TimeDispatcher.Timer(DynamicObjectDelayDiscardEventHandler, _newEvent, 0);
        }
        else
        {
            return TimeDispatcher.Timer(DynamicObjectDelayDiscardEventHandler, _newEvent, _delayTime);
        } 
    }
    /// <summary>
    /// 注册延迟销毁的动态对象事件
    /// 2 - 精确到帧数级别的定时 （按照整数型的帧数）
    /// </summary>
    /// <param name="_uniqueID"></param>
    /// <param name="_delayTicker"></param>
    /// <returns></returns>
    public static UInt32 RegisterDelayDiscardEvent(UInt32 _uniqueID, UInt32 _delayTicker)
    {
        if (!ActivedDynamicObjectDict.ContainsKey(_uniqueID))
        {
            HayUtil.Debug.LogError("[Dynamic Object Error! Unkown Invalid UniqueID!]" +
                                "[Dynamic Object UniqueID: " + _uniqueID + " ]");
            return 0;
        }
        DynamicObjectTimerEvent _newEvent = GetEvent();

        _newEvent.DynamicObjectUniqueID = _uniqueID;
        // Works like the time-based overload, except the delay is a frame count.
        return TimeDispatcher.Timer(DynamicObjectDelayDiscardEventHandler, _newEvent, _delayTicker);
    }
    /// <summary>
    /// 终止延迟销毁的动态对象事件
    /// </summary>
    /// <param name="_uniqueID"></param>
    /// <returns>丢弃成功返回true，失败返回false（ 1 - 传入一个无效的参数;  2 - 该延迟释放事件定时器实例已经被释放过 ）</returns>
    public static bool TerminateDelayDiscardEvent(UInt32 _uniqueID)
    {
        // The argument is a timer ID, not an object ID. Returns true only when the dispatcher
        // gives back a DynamicObjectTimerEvent, which then returns to its pool; an unknown ID or
        // any other event type gives false.
        TimerEventObject _event = TimeDispatcher.Discard(_uniqueID);
        if (_event != null)
        {
            DynamicObjectTimerEvent _Event = _event as DynamicObjectTimerEvent;
            if (_Event != null)
            {
                DynamicObjectTimerEvent.DiscardEvent(_Event);
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    private static void DynamicObjectDelayDiscardEventHandler(float time, TimerEventObject _Timerevent)
    {
        if (_Timerevent == null)
        {
            return;
        }
        DynamicObjectTimerEvent _event = _Timerevent as DynamicObjectTimerEvent;
        if (_event == null)
        {
            return;
        }
        // Both IDs are read before the event returns to its pool, since a pooled event may be
        // reused once released.
        UInt32 _dynamicUniqueID = _event.DynamicObjectUniqueID;
        UInt32 _eventUniqueID = _event.UniqueID;

        DiscardEvent(_event);
        
        if (_dynamicUniqueID == 0)
        {
            return;
        }
        // Once the manager's Discard has removed the object, a late timer finds nothing. Otherwise
        // the object runs an automatic discard and names this timer so it is not cancelled again.
        if (ActivedDynamicObjectDict.ContainsKey(_dynamicUniqueID))
        {
            DynamicObjectInterface dynamicObj = ActivedDynamicObjectDict[_dynamicUniqueID];
            /// 进入丢弃阶段
            dynamicObj.Discard(false, _eventUniqueID);
        }
    }

    /// <summary>
    /// Skips unknown and already discarded objects. The manual Discard called here cancels timers
    /// as well, so its own cancel finds an empty list.
    /// </summary>
    public static void DirectDiscard(UInt32 _dynamicObjectID)
    {
        if (_dynamicObjectID == 0)
        {
            return;
        }
        if (ActivedDynamicObjectDict.ContainsKey(_dynamicObjectID))
        {
            DynamicObjectInterface dynamicObj = ActivedDynamicObjectDict[_dynamicObjectID];
            if (dynamicObj.Discarded)
            {
                return;
            }
            dynamicObj.KillDelayDiscardTimers();
            dynamicObj.Discard(true, 0);
        }
    }

    /// <summary>
    /// 手动丢弃动态对象
    /// </summary>
    public static void ManualCleanDynamicObject()
    {
        if (ActivedDynamicObjectDict.Count > 0)
        {
            // Candidates are gathered first because each discard removes its entry from the
            // dictionary, and changing a Dictionary while enumerating it throws.
            List<DynamicObjectInterface> _ourDynamicObjIDList = new List<DynamicObjectInterface>();
            foreach (var item in ActivedDynamicObjectDict)
            {
                DynamicObjectInterface _obj = item.Value;
                if (_obj == null)
                {
                    continue;
                }
                if (!_obj.IsReady)
                {
                    continue;
                }
                if (_obj.Discarded)
                {
                    continue;
                }
                _ourDynamicObjIDList.Add(_obj);
            }

            foreach (var item in _ourDynamicObjIDList)
            {
                DirectDiscard(item.UniqueID);
            }
        }
    }

    /// <summary>
    /// These are thin pass-throughs to the pool held by DynamicObjectTimerEvent.
    /// </summary>
    public static DynamicObjectTimerEvent GetEvent()
    {
        return DynamicObjectTimerEvent.GetEvent();
    }

    public static void DiscardEvent(DynamicObjectTimerEvent _event)
    {
        DynamicObjectTimerEvent.DiscardEvent(_event);
    }
}
