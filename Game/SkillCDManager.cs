/*
 * Keeps a singleton linked list of active skill cooldown entries, each keyed by owner ID and skill
 * ID. StartSkill adds an entry unless the list already has it, and EndSkill finds the matching
 * node by value and unlinks it. Other helpers look up skill data in ViSealedDB to decide cooldown
 * rules and length.
 */
using System.Collections.Generic;




public class SkillCDManager : ViDoubleLink3<SkillCDData>
{
    /// <summary>
    /// Created lazily on the first read of Instance.
    /// </summary>
    static SkillCDManager _Instance = null;
    public SkillCDManager(){}


    public static SkillCDManager Instance
    {
        get
        {
            if(null == _Instance)
            {
                _Instance = new SkillCDManager();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Wraps the IDs in a new entry and passes it to Add, which skips entries the list already has.
    /// </summary>
    public void StartSkill(ulong id,uint skill)
    {
        SkillCDData newData = new SkillCDData();
        newData.Init(id, skill);
        Add(newData);
    }

    /// <summary>
    /// Builds a probe entry with the same IDs. GetItem replaces tmpNode with the stored node that
    /// matches under ==, and only that node is removed. If nothing matches, nothing is removed.
    /// </summary>
    public void EndSkill(ulong id,uint skill)
    {
        SkillCDData delData = new SkillCDData();
        delData.Init(id, skill);
        ViDoubleLinkNode3<SkillCDData> tmpNode = new ViDoubleLinkNode3<SkillCDData>(delData);
        if (this.GetItem(delData, ref tmpNode))
        {
            this.Remove(tmpNode);
        }
    }

    /// <summary>
    /// Walks the whole list and returns true for any entry owned by id, whatever its skill.
    /// </summary>
    public bool HasData(ulong id)
    {
        ViDoubleLinkNode3<SkillCDData> trans = GetHead();
        while (!IsEnd(trans))
        {
            if (trans.Data.ID == id)
            {
                return true;
            }
            Next(ref trans);
        }
        return false;
    }

    // old function
    public void EndSkill(ulong id)
    {
    }

    /// <summary>
    /// Appends at the back only when the base Has check reports the entry absent.
    /// </summary>
    public void Add(SkillCDData data)
    {
        if (Has(data))
        {
            return;
        }
        PushBack(data);
    }

    /// <summary>
    /// Linear scan using the overloaded ==, so it matches on IDs rather than on reference, and
    /// returns the first stored match.
    /// </summary>
    public bool GetItem(SkillCDData data,ref SkillCDData resultData)
    {
        ViDoubleLinkNode3<SkillCDData> trans = GetHead();
        while (!IsEnd(trans))
        {
            if (trans.Data == data)
            {
                resultData = trans.Data;
                return true;
            }
            Next(ref trans);
        }
        return false;
    }

    public bool GetItem(SkillCDData data, ref ViDoubleLinkNode3<SkillCDData> resultData)
    {
        ViDoubleLinkNode3<SkillCDData> trans = GetHead();
        while (!IsEnd(trans))
        {
            if (trans.Data == data)
            {
                resultData = trans;
                return true;
            }
            Next(ref trans);
        }
        return false;
    }

	//---------------------------------------------------------------------
	//技能是否要计入cd
	public bool IsNeedCD(uint skillID)
	{
        int type = ViSealedDB<SpellStruct3>.GetData(skillID).SkillType;
		switch (type)
		{
        case (int)emSpellType.RIDE:   //骑乘技能不计入cd
            return false;
        case (int)emSpellType.PASSIVE_SKILL: //被动技能不计入cd
            return false;
		default:
			return true;
		}

    }


    //---------------------------------------------------------------------
    //技能是否要计入公共cd
    public bool IsNeedPublicCD( uint skillID)
    {      
        // An unknown skill ID is logged and treated as exempt from the public cooldown.
        if(null == ViSealedDB<SpellStruct3>.GetData(skillID))
        {
            HayUtil.Debug.LogError("Invalid Skill ID:" + skillID.ToString());
            return false;
        }

        int type = ViSealedDB<SpellStruct3>.GetData(skillID).SkillType;
        switch (type)
        {
            case (int)emSpellType.NOCD:
                return false;
            default:
                return true;
        }

    }

    public float GetSkillCDSecondsLength(uint skillID)
    {
        int cdValue = ViSealedDB<SpellStruct3>.GetData(skillID).CD;
        // Divides by 100, so a stored CD of 250 gives 2.5 seconds.
        return cdValue / 100.0f;
    }

}
