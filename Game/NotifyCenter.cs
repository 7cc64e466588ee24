/*
 * Keeps a static registry that maps each event type to one multicast delegate, so any code can
 * subscribe, unsubscribe and broadcast without holding a reference to the others. Register and
 * UnRegister change the delegate chain stored under a type. FireEvent invokes the whole chain
 * synchronously in registration order. The dictionary is shared process-wide and has no locking,
 * so calls are expected from a single thread.
 */
using System;
using System.Collections.Generic;
public class NotifyCenter
{
    public delegate void OnNotifyDelegate(IEvent e);
    private static Dictionary<IEventType, OnNotifyDelegate> eventListerners;

    static NotifyCenter()
    {
        eventListerners = new Dictionary<IEventType, OnNotifyDelegate>();
    }

    public static void Register(IEventType type, OnNotifyDelegate listener)
    {
        if (listener == null)
        {
            return;
        }
        if (!eventListerners.ContainsKey(type))
        {
            eventListerners[type] = null;
        }
        // Removing before combining means a listener added only through Register sits in the chain
        // at most once per type, so registering twice does not make it fire twice.
        eventListerners[type] = (OnNotifyDelegate)Delegate.Remove(eventListerners[type], listener);
        eventListerners[type] = (OnNotifyDelegate)Delegate.Combine(eventListerners[type], listener);
    }

    public static void UnRegister(IEventType type, OnNotifyDelegate listener)
    {
        if (!eventListerners.ContainsKey(type))
        {
            return;
        }
        eventListerners[type] = (OnNotifyDelegate)Delegate.Remove(eventListerners[type], listener);
    }

    /// <summary>
    /// Drops the key itself, discarding every listener for the type at once.
    /// </summary>
    public static void UnRegisterTypeAll(IEventType type)
    {
        if (eventListerners.ContainsKey(type))
        {
            eventListerners.Remove(type);
        }
    }

    public static void FireEvent(IEventType type, IEvent note)
    {
        // The null check is needed because UnRegister can leave a key mapped to an empty chain.
        if (eventListerners.ContainsKey(type) && eventListerners[type] != null)
        {
            eventListerners[type](note);
        }
    }

    public static void FireEvent(IEventType type)
    {
        FireEvent(type, null);
    }

    /// <summary>
    /// Checks only for the key, so a type whose listeners were all removed through UnRegister still
    /// returns true; only UnRegisterTypeAll makes it false.
    /// </summary>
    public static bool HasListener(IEventType type)
    {
        return eventListerners.ContainsKey(type);
    }
}
