/*
 * Holds the single active walk target: a trigger id and its position, plus active and waiting
 * flags that callers toggle. Both Start overloads reset waiting and mark the walk active. End
 * clears the active flag, re-enables the UI camera and resets the LingZangMgr dig state.
 * _IsNeibhbouringSpace finds the gateway in the live current space whose counterpart lies in the
 * target's space.
 */
using HayUtil;
using UnityEngine;

public partial class WayGuideManangerN
{
    public delegate void DoBackEvent();
    public DoBackEvent BackEvent;

    private static WayGuideManangerN _Instance;

    private bool _isActive;
    private bool _isWaiting;
    private int _triggerID;
    private ViVector3 _targetSpacePos = ViVector3.ZERO;

    public int TargetTriggerID
    {
        get { return _triggerID; }
    }

    public static WayGuideManangerN Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new WayGuideManangerN();
            }
            return _Instance;
        }
    }

    public void Start(int targetPortID)
    {
        // 0 means no target, so the earlier trigger, position and flags stay as they were.
        if (targetPortID == 0)
        {
            return;
        }
        _triggerID      = targetPortID;
        _targetSpacePos = ViSealedDB<TriggerObjectStruct>.GetData(targetPortID).Pos.ToViVector();
        _isActive = true;
        _isWaiting = false;
    }

    public void Start(ViVector3 targetPos,int spaceID)
    {
        // Builds a trigger id that keeps the space rule working. Space 5 gives 50000, and
        // _IsInTargetSpace then sees 50000 / 10000 = 5.
        _triggerID      = spaceID * 10000;
        _targetSpacePos = targetPos;
        _isActive = true;
        _isWaiting = false;
    }
	
    public bool TryGetTargetPos(ref UnityEngine.Vector3 pos,ref float radis)
    {
        return _TryGetPos(ref pos, ref radis);
    }

    private bool _IsInTargetSpace()
    {
        // GameWorld is read on every call, so the answer follows the player after a transfer.
        return _GetSpaceID(_triggerID) == _GetCurrentSpace();
    }

    private bool _IsNeibhbouringSpace(int targetID, ref int monsterID, ref ViVector3 currGatewayPos, ref float radis)
    {
        int spaceID = targetID / 10000;
        SpaceTrigglesGroup temp = new SpaceTrigglesGroup();
        if (SpaceGroupManager.Instance.GetGroup(_GetCurrentSpace(), ref temp))
        {
            for (int i = 0; i < temp.TransPairList.Count; i++)
            {
                ulong pairTrigID = temp.TransPairList[i].counterPartPort;
                ulong trigID     = temp.TransPairList[i].outID;

                // Uses the same two-sided test as WayGuideManager. The first matching pair wins,
                // and its outgoing trigger supplies the position and the scaled radius.
                if (_GetSpaceID((int)pairTrigID) == _GetSpaceID(targetID)
                    && _GetSpaceID((int)trigID) == _GetCurrentSpace())
                {
                    currGatewayPos = ViSealedDB<TriggerObjectStruct>.GetData((int)trigID).Pos.ToViVector();
                    radis = ((float)ViSealedDB<TriggerObjectStruct>.GetData((int)trigID).Radius * 0.75f) / 100f;
                    return true;
                }
            }
        }
        return false;
    }

    private int _GetSpaceID(int triggerID)
    {
        return triggerID / 10000;
    }

    public bool IsActive()
    {
        return _isActive;
    }

    public void SetActive(bool b)
    {
        _isActive = b;
    }

    public void End()
    {
        UIFrameCheck.EnableUICamera(true);
        _isActive  = false;

        LingZangMgr.Instance.IsDigTransSpace = false;
        LingZangMgr.Instance.CurDigState = LingZangMgr.CurDigStateType.NONE;
    }

    public void StartWait()
    {
        // Waiting is tracked apart from _isActive. Only Start and EndWait clear it, and End leaves
        // it set.
        _isWaiting = true;
    }

    public void EndWait()
    {
        _isWaiting = false;
    }

    public bool IsWait()
    {
        return _isWaiting;
    }

    private int _GetCurrentSpace()
    {
        return (int)GameWorld.Instance.SpaceID;
    }
}
