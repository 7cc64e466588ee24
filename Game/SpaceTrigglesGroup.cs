/*
 * Holds the link lists that SpaceGroupManager fills for one space, plus a record pairing an
 * outgoing teleport trigger with its counterpart.
 */
using System.Collections.Generic;

public class SpaceTrigglesGroup
{
    public List<TransPairs> TransPairList = new List<TransPairs>();
    public List<ulong> NeighbouringInTriggleList = new List<ulong>();
    public List<ulong> NeighbouringInSpace = new List<ulong>();
    public List<ulong> NeighbouringOutSpace = new List<ulong>();
    public List<ulong> GateWayList=new List<ulong>();
    public int SpaceID;
    public ulong BornID;
}

public class TransPairs
{
    public ulong outID;//跳转门ID
    public ulong counterPartPort; //配对跳转门ID
}
