/*
 * Event payload classes: a base whose IEventType starts as None, and subclasses that add an
 * integer id or an object with a value and a description.
 */
using UnityEngine;

public class IEvent
{
    public IEventType itype;
    public IEvent()
    {
        itype = IEventType.None;
    }
}

public class IEventTalkID : IEvent
{
    public int talkid;
    public IEventTalkID(int id)
    { talkid = id; }
}

public class IEvento : IEvent
{
    public int value;
    public object data;
    public string descript = string.Empty;
    public IEvento(object o)
    {
        data = o;
    }
}
