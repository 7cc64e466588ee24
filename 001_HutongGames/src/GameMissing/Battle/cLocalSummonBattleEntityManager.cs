using System.Collections.Generic;

/// <summary>
/// Registry of the local battle's summoned entities: every summon in creation order, and each
/// master's own summons. Queries by index answer the character ID string, or leave the given
/// string unchanged when the index is out of range.
/// </summary>
public static class cLocalSummonBattleEntityManager
{
    private static List<ulong> mLocalSummonList = new List<ulong>();
    private static Dictionary<ulong, List<ulong>> mMasterSummonDict = new Dictionary<ulong, List<ulong>>(new ULongCompare());

    public static void RegisterLocalSummon(ulong _masterID, ulong _summonID)
    {
        if (!mLocalSummonList.Contains(_summonID))
        {
            mLocalSummonList.Add(_summonID);
        }

        List<ulong> _summons = null;
        if (!mMasterSummonDict.TryGetValue(_masterID, out _summons))
        {
            _summons = new List<ulong>();
            mMasterSummonDict.Add(_masterID, _summons);
        }
        if (!_summons.Contains(_summonID))
        {
            _summons.Add(_summonID);
        }
    }

    public static void UnregisterLocalSummon(ulong _masterID, ulong _summonID)
    {
        mLocalSummonList.Remove(_summonID);

        List<ulong> _summons = null;
        if (mMasterSummonDict.TryGetValue(_masterID, out _summons))
        {
            _summons.Remove(_summonID);
            if (_summons.Count == 0)
            {
                mMasterSummonDict.Remove(_masterID);
            }
        }
    }

    public static void Clean()
    {
        mLocalSummonList.Clear();
        mMasterSummonDict.Clear();
    }

    public static int QueryLocalSummonCount
    {
        get { return mLocalSummonList.Count; }
    }

    public static void QueryLocalSummonID(int _indicator, ref string _idStr)
    {
        if (_indicator < 0 || _indicator >= mLocalSummonList.Count)
        {
            return;
        }
        _idStr = cCharacterManager.GetCharacterStringIDFromUlongID(mLocalSummonList[_indicator]);
    }

    public static int QueryMasterSummonCount(ulong _masterID)
    {
        List<ulong> _summons = null;
        if (mMasterSummonDict.TryGetValue(_masterID, out _summons))
        {
            return _summons.Count;
        }
        return 0;
    }

    public static int QueryMasterSummonCount(string _masterIDStr)
    {
        return QueryMasterSummonCount(cCharacterManager.GetCharacterUlongIDFromStringID(_masterIDStr));
    }

    public static void QueryMasterSummonID(ulong _masterID, int _indicator, ref string _idStr)
    {
        List<ulong> _summons = null;
        if (!mMasterSummonDict.TryGetValue(_masterID, out _summons))
        {
            return;
        }
        if (_indicator < 0 || _indicator >= _summons.Count)
        {
            return;
        }
        _idStr = cCharacterManager.GetCharacterStringIDFromUlongID(_summons[_indicator]);
    }

    public static void QueryMasterSummonID(string _masterIDStr, int _indicator, ref string _idStr)
    {
        QueryMasterSummonID(cCharacterManager.GetCharacterUlongIDFromStringID(_masterIDStr), _indicator, ref _idStr);
    }
}
