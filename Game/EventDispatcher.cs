/*
 * Listeners are grouped under an integer owner key, each owner holding a list of event-name and
 * callback pairs. DispatchEvent only queues an event. DispatcherEvent drains the queue and calls
 * every listener with a matching name, across all owners. Init must be called once to create the
 * helper object that drives dispatching.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 事件分发：监听按主人(对象的HashCode)登记，发出的事件排队，由EventDispatcherHelper每帧分发
/// </summary>
public class EventDispatcher
{
    static EventDispatcher mInstance = null;

    public static EventDispatcher Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new EventDispatcher();
            return mInstance;
        }
    }

    public static EventDispatcher GetInstance()
    {
        return Instance;
    }

    public void Init()
    {
        // Repeated Init calls reuse the first helper.
        if (mHelper != null)
            return;
        GameObject go = new GameObject("EventDispatcher");
        UnityEngine.Object.DontDestroyOnLoad(go);
        mHelper = go.AddComponent<EventDispatcherHelper>();
        mHelper.mEventDispatcherRef = this;
    }

    public void AddEventListener(int owner, string eventName, Action<object> callback)
    {
        List<KeyValuePair<string, Action<object>>> list;
        if (!mListeners.TryGetValue(owner, out list))
        {
            list = new List<KeyValuePair<string, Action<object>>>();
            mListeners.Add(owner, list);
        }
        // Duplicates are not checked, so a callback added twice fires twice.
        list.Add(new KeyValuePair<string, Action<object>>(eventName, callback));
    }

    public void RemoveEventListener(int owner)
    {
        // All of an owner's listeners are removed at once. There is no removal of a single event.
        mListeners.Remove(owner);
    }

    public void DispatchEvent(string eventName, object arg)
    {
        mEvents.Enqueue(new KeyValuePair<string, object>(eventName, arg));
    }

    public void DispatcherEvent()
    {
        // Events dispatched from inside a callback join this queue and are handled before the call
        // returns.
        while (mEvents.Count > 0)
        {
            KeyValuePair<string, object> evt = mEvents.Dequeue();
            // Owners and their lists are snapshotted, so callbacks may add or remove listeners
            // during dispatch. A listener removed mid-dispatch can still receive the current
            // event.
            foreach (List<KeyValuePair<string, Action<object>>> list in new List<List<KeyValuePair<string, Action<object>>>>(mListeners.Values))
            {
                foreach (KeyValuePair<string, Action<object>> listener in list.ToArray())
                {
                    if (listener.Key == evt.Key)
                        listener.Value(evt.Value);
                }
            }
        }
    }

    EventDispatcherHelper mHelper = null;
    Dictionary<int, List<KeyValuePair<string, Action<object>>>> mListeners = new Dictionary<int, List<KeyValuePair<string, Action<object>>>>();
    Queue<KeyValuePair<string, object>> mEvents = new Queue<KeyValuePair<string, object>>();
}
