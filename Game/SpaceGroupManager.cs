/*
 * Builds a per-space table of teleport links from the TriggerObjectStruct records and serves it by
 * space id. Both the trigger id and its MonsterID carry their space as id / 10000. Each deliver
 * trigger with a positive MonsterID is filed twice. In its own space it goes in as a trigger pair,
 * a gateway and a neighbouring space. In the target's space it goes in as an incoming trigger and
 * a neighbouring space. Every add helper creates the SpaceTrigglesGroup on first use for that
 * space, so GetGroup misses only spaces that never appeared.
 */
using System.Collections.Generic;

public class SpaceGroupManager
{
    private static SpaceGroupManager _Instance;
    private Dictionary<int, SpaceTrigglesGroup> _dic = new Dictionary<int, SpaceTrigglesGroup>();
    public static SpaceGroupManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new SpaceGroupManager();
            }
            return _Instance;
        }
    }

    public void Init()
    {
        // Entries are appended to any groups already present, so each call of Init adds the same
        // links again.
        for (int i=0;i<ViSealedDB<TriggerObjectStruct>.Datas.Count;i++)
        {
            TriggerObjectStruct data = ViSealedDB<TriggerObjectStruct>.Datas[i];
            if( data.Type == (int)TriggerType.deliverTrigger && data.MonsterID > 0)
            {
                // Example: trigger 30012 with MonsterID 50007 gives space 3 the pair (30012,
                // 50007), gateway 50007 and NeighbouringInSpace 5. Space 5 gets
                // NeighbouringOutSpace 3 and incoming trigger 30012.
                _AddTrigPair(data.ID/10000, (ulong)data.ID, (ulong)data.MonsterID);
                _AddTriggleOut(data.ID/10000,(ulong)data.MonsterID);
                _AddSpaceIn(data.ID/10000,   (ulong)data.MonsterID / 10000);

                _AddSpaceOut(data.MonsterID/10000, (ulong)data.ID/10000);
                _AddTriggleIn(data.MonsterID / 10000, (ulong)data.ID);

            }
        }

    }

    /// <summary>
    /// The group is a class, so data receives a reference and edits through it change the stored
    /// table. On a miss, data keeps whatever the caller passed.
    /// </summary>
    public bool GetGroup(int spaceID,ref SpaceTrigglesGroup data)
    {
        if (_dic.ContainsKey(spaceID))
        {
            data = _dic[spaceID];
            return true;
        }
        return false;
    }

    private void _AddTriggleIn(int spaceID, ulong gatewayID)
    {
        if (_dic.ContainsKey(spaceID))
        {
            SpaceTrigglesGroup data = _dic[spaceID];
            data.NeighbouringInTriggleList.Add(gatewayID);
        }
        else
        {
            SpaceTrigglesGroup data = new SpaceTrigglesGroup();
            data.NeighbouringInTriggleList.Add(gatewayID);
            data.SpaceID = spaceID;
            _dic[spaceID] = data;
        }
    }

    private void _AddTriggleOut(int spaceID, ulong gatewayID)
    {
        if (_dic.ContainsKey(spaceID))
        {
            SpaceTrigglesGroup data = _dic[spaceID];
            data.GateWayList.Add(gatewayID);
        }
        else
        {
            SpaceTrigglesGroup data = new SpaceTrigglesGroup();
            data.GateWayList.Add(gatewayID);
            data.SpaceID = spaceID;
            _dic[spaceID] = data;
        }
    }

    /// <summary>
    /// This helper is public, unlike the other list helpers, but it follows the same pattern. A new
    /// space gets a group with SpaceID set before the id is added.
    /// </summary>
    public void _AddSpaceOut(int spaceID,ulong gatewayID)
    {
        if (_dic.ContainsKey(spaceID))
        {
            SpaceTrigglesGroup data =  _dic[spaceID];
            data.NeighbouringOutSpace.Add(gatewayID);
        }
        else
        {
            SpaceTrigglesGroup data = new SpaceTrigglesGroup();
            data.NeighbouringOutSpace.Add(gatewayID);
            data.SpaceID = spaceID;
            _dic[spaceID] = data;
        }
    }

    public void _AddSpaceIn(int spaceID, ulong gatewayID)
    {
        if (_dic.ContainsKey(spaceID))
        {
            SpaceTrigglesGroup data = _dic[spaceID];
            data.NeighbouringInSpace.Add(gatewayID);
        }
        else
        {
            SpaceTrigglesGroup data = new SpaceTrigglesGroup();
            data.NeighbouringInSpace.Add(gatewayID);
            data.SpaceID = spaceID;
            _dic[spaceID] = data;
        }
    }

    /// <summary>
    /// There is no duplicate check, so a record seen twice yields two identical pairs.
    /// </summary>
    private void _AddTrigPair(int spaceID,ulong triggleID,ulong trigglePairID)
    {
        TransPairs data     = new TransPairs();
        data.outID          = triggleID;
        data.counterPartPort= trigglePairID;
        if (_dic.ContainsKey(spaceID))
        {
            SpaceTrigglesGroup adata = _dic[spaceID];
            adata.TransPairList.Add(data);
        }
        else
        {
            SpaceTrigglesGroup group = new SpaceTrigglesGroup();
            group.TransPairList.Add(data);
            group.SpaceID = spaceID;
            _dic[spaceID] = group;
        }
    }

    /// <summary>
    /// Overwrites any earlier born id for the space. Init does not touch BornID, so this can run
    /// before or after Init without losing links.
    /// </summary>
    public void AddBornID(int spaceID, ulong bornID)
    {
        if (_dic.ContainsKey(spaceID))
        {
            SpaceTrigglesGroup temp = _dic[spaceID];
            temp.BornID             = bornID;
        }
        else
        {
            SpaceTrigglesGroup temp = new SpaceTrigglesGroup();
            temp.SpaceID = spaceID;
            temp.BornID = bornID;
            _dic[spaceID] = temp;
        }
    }

}
