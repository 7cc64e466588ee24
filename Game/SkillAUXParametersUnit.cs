/*
 * Holds weighted candidate values for each auxiliary-parameter slot of one skill template.
 * AddSkillAUXParas appends candidates and can be called repeatedly to add more. Verify tells
 * whether any slot has a candidate. Every read of SkillAUXParameters rolls all slots again and
 * returns one shared array.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One skill's auxiliary-parameter table: for each slot a list of values with weights. Each read
/// of SkillAUXParameters draws one value per slot by weight (slots with no values give 0).
/// </summary>
public class SkillAUXParametersUnit
{
    public int SkillTemplate;

    private List<SlotWeight>[] mSlotWeights = new List<SlotWeight>[(int)SkillAuxParameterSlot.SLOTMAX];
    /// <summary>
    /// Reused by every read, so an array kept from an earlier read is overwritten by the next one.
    /// </summary>
    private int[] mSkillAUXParameters = new int[(int)SkillAuxParameterSlot.SLOTMAX];

    // 按Slot(1-15)登记候选值与权重；无效的Slot与权重不大于0的值被忽略
    public void AddSkillAUXParas(SkillSlotWeight[] _slotWeights)
    {
        if (null == _slotWeights)
            return;

        for (int i = 0; i < _slotWeights.Length; i++)
        {
            SkillSlotWeight _slot = _slotWeights[i];
            if (null == _slot || null == _slot.SlotDatas)
                continue;
            SkillAuxParameterSlot _index = SkillAUXParameterGenerateModule.TranSkillAuxParameterSlot(_slot.Slot);
            // SLOTMAX is what the converter returns for an unmapped slot, so such entries are
            // dropped.
            if (_index == SkillAuxParameterSlot.SLOTMAX)
                continue;
            for (int j = 0; j < _slot.SlotDatas.Length; j++)
            {
                SlotWeight _weight = _slot.SlotDatas[j];
                if (null == _weight || _weight.Weight <= 0)
                    continue;
                if (null == mSlotWeights[(int)_index])
                    mSlotWeights[(int)_index] = new List<SlotWeight>();
                mSlotWeights[(int)_index].Add(_weight);
            }
        }
    }

    public bool Verify
    {
        get
        {
            for (int i = 0; i < mSlotWeights.Length; i++)
            {
                if (null != mSlotWeights[i] && mSlotWeights[i].Count > 0)
                    return true;
            }
            return false;
        }
    }

    public int[] SkillAUXParameters
    {
        get
        {
            for (int i = 0; i < mSlotWeights.Length; i++)
            {
                mSkillAUXParameters[i] = RandomByWeight(mSlotWeights[i]);
            }
            return mSkillAUXParameters;
        }
    }

    private static int RandomByWeight(List<SlotWeight> _weights)
    {
        if (null == _weights || _weights.Count == 0)
            return 0;

        int _total = 0;
        for (int i = 0; i < _weights.Count; i++)
            _total += _weights[i].Weight;

        // The roll lies in [0, total). With weights 3 and 1, rolls 0 to 2 pick the first value and
        // roll 3 picks the second. Because every stored weight is positive, the loop returns
        // before the fallback below.
        int _roll = Random.Range(0, _total);
        for (int i = 0; i < _weights.Count; i++)
        {
            if (_roll < _weights[i].Weight)
                return _weights[i].Value;
            _roll -= _weights[i].Weight;
        }
        return _weights[_weights.Count - 1].Value;
    }
}
