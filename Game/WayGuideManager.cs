/*
 * Tracks a route toward a teleport trigger and a guide trigger, both identified by ids whose space
 * is id / 10000. Start forwards the guide trigger to WayGuideManangerN, records the current and
 * teleport spaces and looks up the guide trigger's position. The private helpers compare those
 * spaces, or search the SpaceGroupManager and SpaceGateWaymanager tables for the gateway leading
 * to a target space. A search returns the gateway's position and a radius scaled from the
 * trigger's Radius. TryGetTargetPos delegates to _TryGetPos. End stops this manager,
 * WayGuideManangerN and TaskWayGuideMananger together and closes the mission through QuestManager.
 */
using HayUtil;
using UnityEngine;

//任务寻路，如适用于：从场景A，前进到场景B
public partial class WayGuideManager
{
    private static WayGuideManager _Instance;

    private int _telePortID;
    private int _guidPortID;

    private bool _isActive;//是否有激活状态下的寻路
    private int _teleportSpaceID;
    private int _currSpaceID;
    private ViVector3 _targetSpacePos       = ViVector3.ZERO;
    private ViVector3 _currTargetGateWayPos = ViVector3.ZERO;

    public static WayGuideManager Instance
    {
        get
        {
            if (_Instance==null)
            {
                _Instance = new WayGuideManager();
            }
            return _Instance;
        }
    }

    public void Start(int telePortID, int guidPortID)
    {
                         // The guide trigger goes to WayGuideManangerN first. A guidPortID of 0 is
                         // ignored there, but the fields below are still set.
                         WayGuideManangerN.Instance.Start(guidPortID);
        _telePortID    = telePortID;
        _guidPortID    = guidPortID;
        _currSpaceID      = (int)GameWorld.Instance.SpaceID;
        // Example: telePortID 30012 gives teleport space 3. telePortID 0 gives 0, which
        // _IsRequiredTelePort reads as no teleport needed.
        _teleportSpaceID  = _GetSpaceID(telePortID);
        // Only a positive guide id is looked up. Zero or negative keeps the target position at
        // zero.
        if(guidPortID > 0)
            _targetSpacePos = ViSealedDB<TriggerObjectStruct>.GetData(guidPortID).Pos.ToViVector();
        else
            _targetSpacePos = ViVector3.ZERO;

        _CheckUpdate();
        _isActive = true;
    }

    private int _GetSpaceID(int triggerID)
    {
        return triggerID/10000;
    }

    public void Start(int targetSpaceID, ViVector3 targetPos, int currSpaceID, ViVector3 currPos)
    {
    }

    public bool TryGetTargetPos(ref UnityEngine.Vector3 pos,ref float radis)
    {
        return _TryGetPos(ref pos, ref radis);
    }

    private int _GetCurrSpaceID()
    {
        return _currSpaceID;
    }

    private void _CheckUpdate()
    {
    }

    private bool _TryGetMonstersID(int spaceid, ref int monsterID)
    {
        // A linear scan that returns the first TransPointStruct whose TargetID equals the space.
        // monsterID is left unchanged on a miss.
        for(int i=0;i<ViSealedDB<TransPointStruct>.Datas.Count;i++)
        {
            if (ViSealedDB<TransPointStruct>.Datas[i].TargetID == spaceid)
            {
                monsterID = ViSealedDB<TransPointStruct>.Datas[i].ID;
                return true;
            }
        }
        return false;
    }

    private bool  _IsTheSameSpace2()
    {
        return _teleportSpaceID == 0;
    }

    private bool _IsTargetSpace()
    {
        return _teleportSpaceID == 0;
    }

    private bool _IsTheSameSpace()
    {
        return _teleportSpaceID == _currSpaceID;
    }

    private bool _IsPairTrigs(int telePortID, int guidPortID, ref ViVector3 currGatewayPos, ref float radis)
    {
        TriggerObjectStruct data = ViSealedDB<TriggerObjectStruct>.GetData(telePortID);
        // Only the pairing is tested: the result is true when the teleport trigger's MonsterID
        // equals the guide id. The position and radius arguments are not written.
        return data.MonsterID == guidPortID;
    }

    private bool _IsBesideSpace(int spaceID, ref int monsterID, ref ViVector3 currGatewayPos, ref float radis)
    {
        //相邻
        SpaceGateWayGroup temp = new SpaceGateWayGroup();
        if (SpaceGateWaymanager.Instance.GetGroup(_currSpaceID, ref temp))
        {
            // monsterID and currGatewayPos are overwritten on every pass, so on a miss they hold
            // the last gateway checked rather than the caller's values.
            for (int i = 0; i < temp.GateWayList.Count; i++)
            {
                ulong   trigID    = temp.GateWayList[i];
                monsterID         = ViSealedDB<TriggerObjectStruct>.GetData((int)trigID).MonsterID;
                currGatewayPos    = ViSealedDB<TriggerObjectStruct>.GetData((int)trigID).Pos.ToViVector();

                if (ViSealedDB<TransPointStruct>.GetData(monsterID).TargetID == spaceID)
                {
                    // Radius example: a stored Radius of 400 gives 400 * 0.75 / 100 = 3.0. The
                    // other gateway searches use the same formula.
                    radis = ((float)ViSealedDB<TriggerObjectStruct>.GetData((int)trigID).Radius*0.75f)/100f; 
                    return true;
                }
            }
        }
        return false;
    }

    private bool _IsNeibhbouringSpace(int targetID, ref int monsterID, ref ViVector3 currGatewayPos, ref float radis)
    {
        int spaceID = targetID/10000;
        SpaceTrigglesGroup temp = new SpaceTrigglesGroup();
        if (SpaceGroupManager.Instance.GetGroup(_currSpaceID, ref temp))
        {
            for (int i = 0; i < temp.TransPairList.Count; i++)
            {
                ulong pairTrigID        = temp.TransPairList[i].counterPartPort;
                ulong trigID            = temp.TransPairList[i].outID;

                // Both ends must match: the counterpart lies in the target's space and the
                // outgoing trigger in the current one. With current space 3 and target 50007, the
                // pair (30012, 50007) matches. monsterID is not set here.
                if (_GetSpaceID((int)pairTrigID) == _GetSpaceID(targetID) 
                    && _GetSpaceID((int)trigID) == _currSpaceID)
                {
                    currGatewayPos = ViSealedDB<TriggerObjectStruct>.GetData((int)trigID).Pos.ToViVector();
                    radis          = ((float)ViSealedDB<TriggerObjectStruct>.GetData((int)trigID).Radius * 0.75f) / 100f; 
                    return true;
                }
            }
        }
        return false;
    }


    private bool _IsNeighbouringSpace(ref int monsterID, ref ViVector3 currGatewayPos, ref float radis)
    {
        SpaceTrigglesGroup temp = new SpaceTrigglesGroup();
        if (SpaceGroupManager.Instance.GetGroup(_currSpaceID, ref temp))
        {
            for (int i = 0; i < temp.TransPairList.Count; i++)
            {
                ulong pairTrigID = temp.TransPairList[i].counterPartPort;

                // Matches by the guide trigger's space alone and takes the radius from the
                // counterpart trigger, not the local one. currGatewayPos is left untouched.
                if (_GetSpaceID((int)pairTrigID) == _GetSpaceID(_guidPortID))
                {
                    radis          = ((float)ViSealedDB<TriggerObjectStruct>.GetData((int)pairTrigID).Radius * 0.75f) / 100f; 
                    return true;
                }
            }
        }
        return false;
    }

    private bool _IsNeighBouringSpace()
    {
        return false;
    }

    /// <summary>
    /// The walker stops first, then the mission closes, and the task queue is flagged inactive
    /// last. Only _isActive is cleared here, and the stored ids and spaces remain.
    /// </summary>
    public void End()
    {
        WayGuideManangerN.Instance.End();
        QuestManager.Instance.MissionClose();
        _isActive = false;

        TaskWayGuideMananger.Instance.End();
    }

    public bool IsActive()
    {
        return _isActive;
    }

    private bool _IsRequiredTelePort()
    {
        return _teleportSpaceID > 0;
    }

    private bool _IsInTeleportSpace()
    {
        return _teleportSpaceID == _currSpaceID;
    }

    private bool _IsInGuideSpace()
    {
        // Applies the id / 10000 rule to the guide id, so guide 50007 matches current space 5.
        return _GetSpaceID(_guidPortID) == _currSpaceID;
    }


}
