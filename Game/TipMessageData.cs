/*
 * Carries one tip message: its type, start time and click callback, which are fixed at
 * construction, plus a friend property that callers set afterwards.
 */
using UnityEngine;

public class TipMessageData
{
    private MesTipType _mesType;
    private long _startTime;
    private UIDelegate.Dele<GameObject> _clickEvent;
    private FriendBaseProperty _friendProperty;

    public TipMessageData(MesTipType type, long ti, UIDelegate.Dele<GameObject> del = null)
    {
        _mesType = type;
        _startTime = ti;
        _clickEvent = del;
    }

    public MesTipType MesType
    {
        get { return _mesType; }
    }

    public long StartTime
    {
        get { return _startTime; }
    }

    public UIDelegate.Dele<GameObject> ClickEvent
    {
        get { return _clickEvent; }
    }

    /// <summary>
    /// The constructor leaves this null; MessageTimer reads its Info.Name, so set it before handing
    /// the message there.
    /// </summary>
    public FriendBaseProperty FriendProperty
    {
        get { return _friendProperty; }
        set { _friendProperty = value; }
    }
}
