/*
 * Keeps a damage total and a cure total for each skill instance registered on a character.
 * Register starts or restarts an instance at zero. SetHP adds the size of each change to every
 * instance registered for that character, GetHP reads one total, and UnRegister drops the
 * instance, removing the character once none remain. Changes for characters with no registration
 * are discarded.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// HP change watch for running skills: a skill registers for its caster, and while registered every
/// damage or cure the caster takes is added up for it (GetHP reads the damage or cure total).
/// </summary>
public static class SkillHPOpreation
{
    private class HPRecord
    {
        public int Damaged;
        public int Cured;
    }

    // < 角色ID , < 技能实例ID , 累计值 > >
    private static Dictionary<ulong, Dictionary<int, HPRecord>> mRegisterDict = new Dictionary<ulong, Dictionary<int, HPRecord>>(new ULongCompare());

    public static void Register(ulong _characterID, int _skillUniqueID)
    {
        Dictionary<int, HPRecord> _skills = null;
        if (!mRegisterDict.TryGetValue(_characterID, out _skills))
        {
            _skills = new Dictionary<int, HPRecord>(new IntCompare());
            mRegisterDict.Add(_characterID, _skills);
        }
        // Registering an existing instance again replaces its record, which resets both totals to
        // zero.
        _skills[_skillUniqueID] = new HPRecord();
    }

    public static void UnRegister(ulong _characterID, int _skillUniqueID)
    {
        Dictionary<int, HPRecord> _skills = null;
        if (!mRegisterDict.TryGetValue(_characterID, out _skills))
        {
            return;
        }
        _skills.Remove(_skillUniqueID);
        if (_skills.Count == 0)
        {
            mRegisterDict.Remove(_characterID);
        }
    }

    public static void SetHP(ulong _characterID, bool _isCure, int _value)
    {
        Dictionary<int, HPRecord> _skills = null;
        if (!mRegisterDict.TryGetValue(_characterID, out _skills))
        {
            return;
        }
        // The sign is ignored and only the flag picks the total, so a damage of -30 or 30 both add
        // 30.
        int _abs = Mathf.Abs(_value);
        foreach (var _record in _skills.Values)
        {
            if (_isCure)
                _record.Cured += _abs;
            else
                _record.Damaged += _abs;
        }
    }

    public static int GetHP(ulong _characterID, int _skillUniqueID, bool _isCure)
    {
        Dictionary<int, HPRecord> _skills = null;
        HPRecord _record = null;
        // An unknown character or instance reads as 0, the same as a registered one with nothing
        // recorded.
        if (!mRegisterDict.TryGetValue(_characterID, out _skills) || !_skills.TryGetValue(_skillUniqueID, out _record))
        {
            return 0;
        }
        return _isCure ? _record.Cured : _record.Damaged;
    }

    public static void Clear()
    {
        mRegisterDict.Clear();
    }
}
