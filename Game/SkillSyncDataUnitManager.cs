using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The extra data (ints, strings, positions) that a remote FireSkill message carries for one
/// skill, held until the slave skill context starts and copies it into its own lists.
/// </summary>
public class SkillSyncDataUnit : iSimpleManagedObjectInterface
{
    public int Key;
    public List<int> SyncData_IntType = new List<int>();
    public List<string> SyncData_StringType = new List<string>();
    public List<Vector3> SyncData_Vector3Type = new List<Vector3>();

    public override void Reset()
    {
        base.Reset();
        Key = 0;
        SyncData_IntType.Clear();
        SyncData_StringType.Clear();
        SyncData_Vector3Type.Clear();
    }
}

/// <summary>
/// Keys the received skill sync data: Player stores a FireSkill's lists and passes the key
/// (SyncSkillDataKey, 0 = none) along the skill command; the remote slave's skill context queries
/// it by that key and discards the unit after copying it. The dispatcher resets it between levels.
/// </summary>
public static class SkillSyncDataUnitManager
{
    static Dictionary<int, SkillSyncDataUnit> mSkillSyncDataDict = new Dictionary<int, SkillSyncDataUnit>();
    static int mSkillSyncDataKey = 0;

    public static int StoreSkillSyncData(List<int> _intData, List<string> _stringData, List<ViVector3> _vector3Data)
    {
        SkillSyncDataUnit _unit = SimpleObjectPoolManager.Instance.GetObject<SkillSyncDataUnit>(16, 16, 0);
        // Keys count up from 1 and skip 0, which marks a skill without sync data.
        if (++mSkillSyncDataKey <= 0)
        {
            mSkillSyncDataKey = 1;
        }
        _unit.Key = mSkillSyncDataKey;
        if (_intData != null)
        {
            _unit.SyncData_IntType.AddRange(_intData);
        }
        if (_stringData != null)
        {
            _unit.SyncData_StringType.AddRange(_stringData);
        }
        if (_vector3Data != null)
        {
            for (int i = 0; i < _vector3Data.Count; ++i)
            {
                _unit.SyncData_Vector3Type.Add(MathConvert.Convert(_vector3Data[i]));
            }
        }
        mSkillSyncDataDict[_unit.Key] = _unit;
        return _unit.Key;
    }

    public static SkillSyncDataUnit QuerySkillSyncData(int _key)
    {
        SkillSyncDataUnit _unit;
        if (mSkillSyncDataDict.TryGetValue(_key, out _unit))
        {
            return _unit;
        }
        return null;
    }

    public static void Discard(SkillSyncDataUnit _unit)
    {
        if (_unit == null)
        {
            return;
        }
        mSkillSyncDataDict.Remove(_unit.Key);
        SimpleObjectPoolManager.Instance.Discard<SkillSyncDataUnit>(_unit);
    }

    public static void ResetSkillSyncDataUnitManager()
    {
        foreach (SkillSyncDataUnit _unit in mSkillSyncDataDict.Values)
        {
            SimpleObjectPoolManager.Instance.Discard<SkillSyncDataUnit>(_unit);
        }
        mSkillSyncDataDict.Clear();
        mSkillSyncDataKey = 0;
    }
}
