/*
 * Walks a mission route as a queue of GuideDataNode steps, always working on the head of _list.
 * Start loads the mission data, clears the queue and calls StartGuid, which acts on the head if
 * there is one. UpdateGuid with arguments and UpdateGrid pop the head only when the reported
 * trigger matches its targetID, then start the next step. A step either hands its targetID to
 * WayGuideManangerN as a trigger to walk to, or, when that id's space (id / 10000) differs from
 * GameWorld's, calls PlayerClientCellInvoker.TransSpace with it.
 */
using System.Collections.Generic;
using HayUtil;

public class TaskWayGuideMananger
{
    private bool m_IsMissiosnTransSpace = false;
    private bool m_IsGateWayTransSpace = false;
    private bool m_IsEnterSpace = false;

    private static TaskWayGuideMananger _Instance;

    public bool IsMissiosnTransSpace
    {
        set { m_IsMissiosnTransSpace = value; }
        get { return m_IsMissiosnTransSpace; }
    }

    public bool IsGateWayTransSpace
    {
        set { m_IsGateWayTransSpace = value; }
        get { return m_IsGateWayTransSpace; }
    }

    public bool IsEnterSpace
    {
        set { m_IsEnterSpace = value; }
        get { return m_IsEnterSpace; }
    }

    public static TaskWayGuideMananger Instance
    {
        get
        {
            if (_Instance==null)
            {
                _Instance = new TaskWayGuideMananger();
            }
            return _Instance;
        }
    }

    private int _missionID;
    private bool _isActive;
    private MissionData _mission = new MissionData();
    private List<GuideDataNode> _list = new List<GuideDataNode>();
    //*******************************外部调用*****************************//
    public void Start(int missionID)
    {
        // _isActive is set after StartGuid and becomes true even when the queue is empty and
        // StartGuid does nothing.
        _missionID = missionID;
        _mission   = MissionDataManager.Instance.GetData((uint)missionID);

        _InitData();
        StartGuid();
        _isActive = true;
    }

    public void End()
    {
        _isActive = false;
    }

    public bool IsGuideEvent(ulong triggerID)
    {
        if (_list.Count == 0)
        {
            return false;
        }

        GuideDataNode data = _list[0];
        Debug.LogWarning("_data.ID:" + triggerID +","+data.targetID);
        // Only the head counts, so a later node with the same id still returns false.
        return data.targetID == triggerID;
    }

    public void UpdateGuid(ulong triggerID,ulong targetID,GuidType triggerType)
    {
        if (_list.Count == 0)
        {
            return;
        }

        GuideDataNode data = _list[0];
        // Both the type and the target must match the head. Otherwise the call returns and the
        // queue is unchanged.
        if ((int)triggerType != data.type)
        {
            return;
        }

        if (data.targetID != triggerID)
        {
            return;
        }

        UpdateGuid();
    }

    public void UpdateGrid(ulong triggerID,ulong targetID)
    {
        // The next step is started before TransSpace is called, so StartGuid compares against the
        // space id GameWorld reports at that moment.
        UpdateGrid(triggerID);
        PlayerClientCellInvoker.TransSpace(Player.LocalPlayer, (uint)targetID);
    }

    public void UpdateGrid(ulong triggerID)
    {
        if (_list.Count == 0)
        {
            return;
        }

        GuideDataNode data = _list[0];
        if (data.targetID == triggerID)
        {
            UpdateGuid();
        }
    }

    //*******************************内部调用*****************************//
    public void StartGuid()
    {
        if (_list.Count > 0)
        {
            GuideDataNode node = _list[0];
            // TelePort and Guid nodes go straight to WayGuideManangerN. Any other type is compared
            // by space: for target 50007 the space is 5, so a player in space 3 gets
            // TransSpace(50007) instead of a walk.
            if (node.type == (int)GuidType.TelePort)
            {
                //传送
                Debug.LogWarning("(int)GuidType.Guid:" + (uint)node.targetID);
                WayGuideManangerN.Instance.Start((int)node.targetID);
            }
            else if (node.type == (int)GuidType.Guid)
            {
                //引导
                Debug.LogWarning("(int)GuidType.Guid:" + (uint)node.targetID);
                WayGuideManangerN.Instance.Start((int)node.targetID);
            }
            else if(node.targetID /10000 != GameWorld.Instance.SpaceID)
            {
                PlayerClientCellInvoker.TransSpace(Player.LocalPlayer, (uint)node.targetID);
                Debug.LogWarning("(uint)node.targetID/10000:" + (uint)node.targetID);
            }
            else
            {
                Debug.LogWarning("(uint)node.targetID:" + (uint)node.targetID);
                WayGuideManangerN.Instance.Start((int)node.targetID);
            }
        }
    }

    /// <summary>
    /// Same as StartGuid without the Guid branch, so Guid nodes fall through to the space
    /// comparison.
    /// </summary>
    public void StartGuid2()
    {
        if (_list.Count > 0)
        {
            GuideDataNode node = _list[0];
            if (node.type == (int)GuidType.TelePort)
            {
                //传送
                Debug.LogWarning("(int)GuidType.Guid:" + (uint)node.targetID);
                WayGuideManangerN.Instance.Start((int)node.targetID);
            }
            else if (node.targetID / 10000 != GameWorld.Instance.SpaceID)
            {
                PlayerClientCellInvoker.TransSpace(Player.LocalPlayer, (uint)node.targetID);
                Debug.LogWarning("(uint)node.targetID/10000:" + (uint)node.targetID);
            }
            else
            {
                Debug.LogWarning("(uint)node.targetID:" + (uint)node.targetID);
                WayGuideManangerN.Instance.Start((int)node.targetID);
            }
        }
    }

    public void UpdateGuid()
    {
        Debug.LogWarning("UpdateGuid:" + _list.Count);
        if (_list.Count > 0)
        {
            // The head is popped without any check. The callers above match it first, but a direct
            // call advances the queue regardless.
            _list.RemoveAt(0);
        }
        StartGuid();
    }

    private void _InitData()
    {
        _list.Clear();
    }

    /// <summary>
    /// Nodes are appended, so the queue runs in insertion order.
    /// </summary>
    private void _AddNode(GuidType type,ulong guidID,ulong pairID)
    {
        Debug.LogWarning("(uint)guidID:" + guidID +"," +pairID);
        GuideDataNode node = new GuideDataNode();
        node.type          = (int)type;
        node.targetID      = guidID;
        node.pairID        = pairID;
        _list.Add(node);
    }

    #region public
    public bool IsActive()
    {
        return _isActive;
    }

    public int GetMissionId()
    {
        return _missionID;
    }

    public ulong GetTargetId()
    {
        // Indexes the head directly and throws ArgumentOutOfRangeException when the queue is
        // empty.
        return _list[0].targetID;
    }
    #endregion
}


public class  GuideDataNode
{
    /// <summary>
    /// Holds a GuidType cast to int, compared against the enum in StartGuid and UpdateGuid.
    /// </summary>
    public int type;
    public ulong targetID;
    public ulong pairID;
}
