/*
 * Stores what one item-source entry needs: an item id, its ItemSourceData, a mission id, the last
 * challenge count and battle drop data. Each sits behind a plain property that stores and returns
 * the value as given, with no checks or derived values.
 */
using UnityEngine;

public class UIItemSourceData : MonoBehaviour
{
    int _itemId;

    ItemSourceData _itemSourceData;

    int _missionId;

    int _challengeNum;

    int _lastChallengeNum;

    BattleDropData _battleDropData;

    public int ItemId
    {
        get { return _itemId; }
        set
        {
            _itemId = value;
        }
    }

    public ItemSourceData ItemSourceData
    {
        get { return _itemSourceData;}
        set 
        { 
            _itemSourceData = value;
        }
    }

    public int MissionId
    {
        get { return _missionId;}
        set { _missionId = value;}
    }


    public int LastChallengeNum
    {
        get { return _lastChallengeNum;}
        set { _lastChallengeNum = value;}
    }

    public BattleDropData BattleDropData
    {
        get { return _battleDropData;}
        set
        {
            _battleDropData = value;
        }
    }
}
