using System.Collections.Generic;

/// <summary>
/// The summons living in the local battle, by their master's entity ID, in the order they were
/// summoned. An indicator out of range leaves the queried ID as it was.
/// </summary>
public static class cLocalSummonBattleEntityManager
{
    static List<KeyValuePair<ulong, ulong>> _summons = new List<KeyValuePair<ulong, ulong>>();

    public static void RegisterLocalSummon(ulong masterID, ulong summonID)
    {
        _summons.Add(new KeyValuePair<ulong, ulong>(masterID, summonID));
    }

    public static void UnregisterLocalSummon(ulong masterID, ulong summonID)
    {
        _summons.Remove(new KeyValuePair<ulong, ulong>(masterID, summonID));
    }

    public static void Clean() { _summons.Clear(); }

    public static int QueryLocalSummonCount { get { return _summons.Count; } }

    public static void QueryLocalSummonID(int indicator, ref string id)
    {
        if (indicator >= 0 && indicator < _summons.Count)
            id = _summons[indicator].Value.ToString();
    }

    public static int QueryMasterSummonCount(ulong masterID)
    {
        return _SummonsOf(masterID).Count;
    }

    public static int QueryMasterSummonCount(string masterID)
    {
        return QueryMasterSummonCount(_ParseID(masterID));
    }

    public static void QueryMasterSummonID(ulong masterID, int indicator, ref string id)
    {
        List<ulong> summons = _SummonsOf(masterID);
        if (indicator >= 0 && indicator < summons.Count)
            id = summons[indicator].ToString();
    }

    public static void QueryMasterSummonID(string masterID, int indicator, ref string id)
    {
        QueryMasterSummonID(_ParseID(masterID), indicator, ref id);
    }

    static List<ulong> _SummonsOf(ulong masterID)
    {
        List<ulong> summons = new List<ulong>();
        foreach (KeyValuePair<ulong, ulong> summon in _summons)
        {
            if (summon.Key == masterID)
                summons.Add(summon.Value);
        }
        return summons;
    }

    //An ID that does not parse names no master.
    static ulong _ParseID(string ID)
    {
        ulong value;
        return ulong.TryParse(ID, out value) ? value : 0;
    }
}
