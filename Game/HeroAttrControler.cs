using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Projects a local player's hero's attributes at another level or star. It starts from the
/// AttributeControler attribute set for that hero and uses the hero's template and star-up rows,
/// all loaded once in the constructor.
/// </summary>
class HeroAttrControler
{
    HeroProperty m_kProperty;
    /// <summary>
    /// Attribute set AttributeControler returns for this hero. GetLevelDiff and GetStarDiff copy it
    /// into fresh lists and never change it.
    /// </summary>
    AttributeList m_kSelfAttr;
    HeroStruct m_kHeroStruct;
    /// <summary>
    /// Star-up row for the hero's star when the controller was built. Its StarUpPro is the growth
    /// multiplier for level projections, so a later star change is not reflected until a new
    /// controller is made.
    /// </summary>
    StarUp m_kStarInfo;
    /// <summary>
    /// The template id selects both the self attributes and the local player's hero. That hero's
    /// TemplateId and Star then key the table lookups, so all four fields describe the same hero
    /// state as of construction.
    /// </summary>
    public HeroAttrControler(int iHeroTemplate)
    {
        m_kSelfAttr = AttributeControler.Instance.SelfHeroAttr(iHeroTemplate);
        m_kProperty = (HeroProperty)Player.LocalPlayer.GetHero(iHeroTemplate);
        m_kHeroStruct = ViSealedDB<HeroStruct>.Data(m_kProperty.TemplateId);
        m_kStarInfo = ViSealedXMLHashDB<StarUp, StarUpCollect>.Data(m_kProperty.Star);
    }

    /// <summary>
    /// The result is the self attributes plus growth for the level difference. AddGrown adds
    /// grown/100 per level and then scales by StarUpPro/100, so one level is worth
    /// grown*StarUpPro/10000. For example, level 10 to 12 with StarUpPro 150 adds 2*150/10000 =
    /// 0.03 of each growth value.
    /// </summary>
    public AttributeList GetLevelDiff(int iLevel)
    {
        AttributeList kAttr = new AttributeList();
        kAttr.Add(m_kHeroStruct.BattleAtt.GetGrownAttr(), (iLevel - m_kProperty.Level) * m_kStarInfo.StarUpPro / 10000.0);
        kAttr.Add(m_kSelfAttr, 1);
        return kAttr;
    }

    /// <summary>
    /// The result is the self attributes, minus base-plus-growth at the current star, plus
    /// base-plus-growth at the target star. Both sides use the current level, so only StarUpPro
    /// differs between them.
    /// </summary>
    public AttributeList GetStarDiff(int iStar)
    {
        AttributeList kAttr = new AttributeList();
        // Self attributes go in first so the subtraction below works against them. Set floors
        // non-scale entries at zero, so an entry that would go negative holds zero before kAfter
        // is added.
        kAttr.Add(m_kSelfAttr, 1);
        AttributeList kCurr = m_kHeroStruct.BattleAtt.GetBaseAttr();
        kCurr.AddGrown(m_kHeroStruct.BattleAtt.GetGrownAttr(), m_kProperty.Level, m_kStarInfo.StarUpPro);
        kAttr.Add(kCurr, -1);
        // Star-up row for the target star; its StarUpPro replaces the current one in the second
        // growth calculation.
        StarUp kNext = ViSealedXMLHashDB<StarUp, StarUpCollect>.Data(iStar);
        AttributeList kAfter = m_kHeroStruct.BattleAtt.GetBaseAttr();
        kAfter.AddGrown(m_kHeroStruct.BattleAtt.GetGrownAttr(), m_kProperty.Level, kNext.StarUpPro);
        kAttr.Add(kAfter, 1);
        return kAttr;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so a caller's changes alter what later
    /// GetLevelDiff and GetStarDiff calls include.
    /// </summary>
    public AttributeList GetAttr()
    {
        return m_kSelfAttr;
    }
}


/// <summary>
/// Sparse map from property index to a double value, where an absent key reads as zero. The seven
/// types in IsScaleType are modifiers in ten-thousandths that Get applies to their paired base
/// property.
/// </summary>
public class AttributeList
{
    /// <summary>
    /// Name-to-index table, filled by GetType on its first call and shared by all instances.
    /// </summary>
    static Dictionary<string, PropertyIndex> m_kNameList = new Dictionary<string, PropertyIndex>();
    Dictionary<PropertyIndex, double> m_kList = new Dictionary<PropertyIndex, double>();

    /// <summary>
    /// Exposes the live dictionary, so edits made through it bypass the zero and negative rules in
    /// Set.
    /// </summary>
    public Dictionary<PropertyIndex, double> Info
    {
        get { return m_kList; }
    }

    public AttributeList()
    {

    }

    /// <summary>
    /// Returns the stored value times a rate taken from the paired scale entry, truncated to int.
    /// For example, MaxHP 1000 with MaxHPScale 500 gives a rate of 1.05 and returns 1050. Types
    /// without a pair use rate 1.
    /// </summary>
    public int Get(PropertyIndex iType)
    {
        double rate = 1;
        if (iType == PropertyIndex.MaxHP)
        {
            rate = 1 + _Get(PropertyIndex.MaxHPScale) / 10000.0f;
        }
        else if (iType == PropertyIndex.PhyDefence)
        {
            rate = 1 + _Get(PropertyIndex.PhyDefenceScale) / 10000.0f;
        }
        else if (iType == PropertyIndex.MagDefence)
        {
            rate = 1 + _Get(PropertyIndex.MagDefenceScale) / 10000.0f;
        }
        else if (iType == PropertyIndex.PhyAttack)
        {
            rate = 1 + _Get(PropertyIndex.PhyAttackAdd) / 10000.0f;
        }
        else if (iType == PropertyIndex.MagAttack)
        {
            rate = 1 + _Get(PropertyIndex.MagAttackAdd) / 10000.0f;
        }
        else if (iType == PropertyIndex.AttackSpeed)
        {
            // Here the scale is subtracted, so a positive AttackSpeedScale lowers the result. The
            // rate is clamped to 0.6–1.4; for example, a scale of 5000 gives 0.5, which is raised
            // to 0.6.
            rate = 1 - _Get(PropertyIndex.AttackSpeedScale) / 10000.0f;
            if (rate < 0.6)
                rate = 0.6;
            else if (rate > 1.4)
                rate = 1.4;
        }
        else if (iType == PropertyIndex.MoveSpeed)
        {
            // The move speed rate is clamped to 0–1.4. A scale of -10000 or lower yields zero, and
            // anything above 4000 is capped at 1.4.
            rate = 1 + _Get(PropertyIndex.MoveSpeedScale) / 10000.0f;
            if (rate < 0f)
                rate = 0f;
            else if (rate > 1.4)
                rate = 1.4;
        }


        // The int cast truncates toward zero, so 1050.9 becomes 1050.
        return (int)(_Get(iType) * rate);
    }

    /// <summary>
    /// A missing key reads as 0 and is not inserted.
    /// </summary>
    public double _Get(PropertyIndex iType)
    {
        if (m_kList.ContainsKey(iType))
            return m_kList[iType];

        return 0;
    }

    /// <summary>
    /// Entries for PROPERTY_INDEX_NULL are ignored. The sum current + value*rate goes through Set,
    /// so its zero and negative rules apply.
    /// </summary>
    public void Add(PropertyIndex iType, double iValue, double fRate = 1.0)
    {
        if (iType == PropertyIndex.PROPERTY_INDEX_NULL) return;
        Set(iType, (_Get(iType) + iValue * fRate));
    }

    public void Set(PropertyIndex iType, int iValue)
    {
        Set(iType, (double)iValue);
    }

    /// <summary>
    /// A zero result, or a negative result for a non-scale type, is never inserted as a new key; if
    /// the key already exists, it is stored as 0. Only scale types can hold negative values. For
    /// example, Add(MaxHP, -50) leaves an empty list empty, but on a list holding MaxHP 30 it
    /// stores 0.
    /// </summary>
    void Set(PropertyIndex iType, double iValue)
    {
        if (iValue == 0.0f || (iValue < 0 && !IsScaleType(iType)))
        {
            if (m_kList.ContainsKey(iType) == false)
                return;
            iValue = 0;
        }
        m_kList[iType] = iValue;
    }

    /// <summary>
    /// Exactly the seven modifiers that Get reads; only these may be stored as negative.
    /// </summary>
    bool IsScaleType(PropertyIndex iType)
    {
        return iType == PropertyIndex.MaxHPScale ||
            iType == PropertyIndex.PhyDefenceScale ||
            iType == PropertyIndex.MagDefenceScale ||
            iType == PropertyIndex.PhyAttackAdd ||
            iType == PropertyIndex.MagAttackAdd ||
            iType == PropertyIndex.AttackSpeedScale ||
            iType == PropertyIndex.MoveSpeedScale;
    }


    /// <summary>
    /// Lists every stored key, including those holding zero, with Get's scaling applied. Scale
    /// entries themselves pass through at rate 1.
    /// </summary>
    public Dictionary<PropertyIndex, int> ShowInfo()
    {
        Dictionary<PropertyIndex, int> result = new Dictionary<PropertyIndex, int>();
        foreach (KeyValuePair<PropertyIndex, double> kv in m_kList)
        {
            result.Add(kv.Key, Get(kv.Key));
        }
        return result;
    }

    /// <summary>
    /// Builds a hero's full attributes and accumulates its FightPower entry. The order is: base,
    /// level power, star growth, star power, passive skills, fates, break ranks, enchants, skill
    /// power, wings. Fate percent rates scale only what precedes them. The talent entries are
    /// multiplied by the star dominate rate last.
    /// </summary>
    public static AttributeList HeroBaseAttr(HeroProperty heroInfo)
    {
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(heroInfo.TemplateId);
        AttributeList attr = heroStruct.BattleAtt.GetBaseAttr();

        float totalLevelPower = 0;
        // The loop includes level 0 and the current level, so level 10 sums 11 rows. The sum is
        // then multiplied by AttributeID/100; for example, a sum of 500 with AttributeID 120 gives
        // 600.
        for (int i = 0; i <= heroInfo.Level; i++)
        {
            HeroLevelStruct stru = ViSealedDB<HeroLevelStruct>.Data(i);
            totalLevelPower += stru.m_iBasicPower;
        }

        totalLevelPower = totalLevelPower * heroStruct.AttributeID * 1.0f / 100;
        attr.Add(PropertyIndex.FightPower, totalLevelPower);

        float totalStarUpPower = 0;
        double starUpDominateRate = 1;
        // GetData may return null. A missing row or an ID of 0 skips star growth and leaves the
        // dominate rate at 1.
        StarUp star = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(heroInfo.Star);
        if (star != null && star.ID != 0)
        {
            attr.AddGrown(heroStruct.BattleAtt.GetGrownAttr(), heroInfo.Level, star.StarUpPro);
            // DominateRate is a percentage: 150 becomes 1.5, applied to the talent entries at the
            // end.
            starUpDominateRate *= star.DominateRate / 100.0;
        }

        // Summing starts at star 2, so star 1 adds no power; star 3 sums the rows for stars 2 and
        // 3.
        for (int i = 2; i <= heroInfo.Star; i++)
        {
            StarUp s = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(i);
            totalStarUpPower += s.BasicPower;
        }

        attr.Add(PropertyIndex.FightPower, totalStarUpPower);

        List<HeroSkillData> allHeroSkillDataFromExcel = new List<HeroSkillData>();
        List<HeroSkillData> allSkills = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;

        // Keeps only passive skills that belong to this hero template.
        foreach (HeroSkillData data in allSkills)
        {
            if (data.HeroID != heroInfo.TemplateId) continue;
            if (data.SkillType == (int)EBattleSkillType.ePassive)
            {
                allHeroSkillDataFromExcel.Add(data);
            }
        }

        // SpellList[i] is the level in slot i, and zero or less means the slot is not learned.
        // Slot i matches public-slot rows whose SlotNum is i+1.
        for (int i = 0; i < (int)SOT.SCT_HARDPOINT; i++)
        {
            if (heroInfo.SpellList[i] <= 0) continue;

            for (int n = 0; n < allHeroSkillDataFromExcel.Count; n++)
            {
                if (allHeroSkillDataFromExcel[n].SlotType == (int)EHeroSkillCategory.ePublicSkill &&  // 通用槽
                    allHeroSkillDataFromExcel[n].SlotNum == i + 1)  // 通用角标与技能角标对应
                {
                    PassiveSkill skill = ViSealedXMLHashDB<PassiveSkill, PassiveSkillCollect>.GetData(allHeroSkillDataFromExcel[n].SkillID);

                    // Only passive skills whose Condition is the active kind add attributes.
                    if (skill != null && skill.Condition == (int)EPassiveSillType.eActive)
                    {
                        // GetAttrByLevel is zero-based, so skill level 1 reads entry 0.
                        AttributeList skillAttr = skill.GetAttrByLevel(heroInfo.SpellList[i] - 1);
                        attr.Add(skillAttr);
                    }
                }
            }
        }

       

        float fatePower = 0;
        // Collects percent rates from every active fate; they are applied together after the fate
        // loop.
        AttributeList fateRate = new AttributeList();
        if (ViSealedXMLHashDB<HeroFateData, HeroFateDataList>.HasData(heroInfo.TemplateId))
        {
            HeroFateData fateId = ViSealedXMLHashDB<HeroFateData, HeroFateDataList>.GetData(heroInfo.TemplateId);
            
            for (int i = 0; i < fateId.FateIDs.Length; i++)
            {
                // Bit i of FateFlag marks the i-th entry of FateIDs as active, and fates missing
                // from the table are skipped.
                if ((heroInfo.FateFlag & (1 << i)) > 0 &&
                    ViSealedXMLHashDB<NewFateData, NewFateDataList>.HasData(fateId.FateIDs[i]))
                {
                    NewFateData fateData = ViSealedXMLHashDB<NewFateData, NewFateDataList>.GetData(fateId.FateIDs[i]);
                    attr.Add(fateData.GetAttr());
                    fateRate.Add(fateData.GetRate());

                    // Each active fate adds fixed power; at star 3 that is 900 + 381*3 = 2043.
                    fatePower += 900 + 381 * heroInfo.Star; // 为了凑数。。。。手动估算
                }
            }//end for
        }

        attr.Add(PropertyIndex.FightPower, fatePower);

        // Multiplies only what has accumulated so far. Break, enchant and wing attributes added
        // below are not scaled. A rate of 20 multiplies by 1.2.
        attr.Scale(fateRate);

        float BreakPower = 0;
        BreakHeroData breakHeroData = null;
        // Completed ranks run from 1 to Rank-1, keyed TemplateId*1000+rank. For template 12 at
        // rank 3, this reads 12001 and 12002 here, and 12003 below as the current rank. Completed
        // ranks add all attributes and count all six slots of power.
        for (int i = 1; i < (int)heroInfo.Rank; i++)
        {
            if(ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.HasData(heroInfo.TemplateId * 1000 + i)){

                breakHeroData = ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.GetData(heroInfo.TemplateId * 1000 + i);
                
                attr.Add(breakHeroData.GetAllAttr());
            }
            if (ViSealedXMLHashDB<BreakData, BreakDataCollect>.HasData(i))
            {
                BreakData breakData = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(i);
                BreakPower += breakData.BasicPower + breakData.SlotPower * 6;
            }
        }

        // 当前的
        if (ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.HasData(heroInfo.TemplateId * 1000 + (int)heroInfo.Rank))
        {
            // The current rank adds its base attributes plus only the slots whose bit (0–5) is set
            // in RankSlotFlag. Power counts those slots; for example, flag 0b000101 counts two.
            breakHeroData = ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.GetData(heroInfo.TemplateId * 1000 + (int)heroInfo.Rank);
            attr.Add(breakHeroData.GetBaseAttr());

            int scount = 0;
            for (int i = 0; i < 6; i++)
            {
                if ((heroInfo.RankSlotFlag & (1 << i)) > 0)
                {
                    attr.Add(breakHeroData.GetSlotAttr(i));
                    scount++;
                }
            }//end for

            if (ViSealedXMLHashDB<BreakData, BreakDataCollect>.HasData((int)heroInfo.Rank))
            {
                BreakData breakData = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData((int)heroInfo.Rank);
                BreakPower += breakData.BasicPower + breakData.SlotPower * scount;
            }
        }//! 当前的

        attr.Add(PropertyIndex.FightPower, BreakPower);

        // 计算四圣器属性
        if (ViSealedXMLHashDB<EnchantHeroData, EnchantHeroDataCollect>.HasData(heroInfo.TemplateId))
        {
            float resultPowerAdd = 0.0f;
            EnchantHeroData data = ViSealedXMLHashDB<EnchantHeroData, EnchantHeroDataCollect>.GetData(heroInfo.TemplateId);
            // Four enchant slots, each with its attribute type from EnchantHeroData.GetType(i).
            // The attribute comes from the current level's row only, while power sums BasicPower
            // over levels 1 to current. Levels missing from the table are skipped.
            for (int i = 0; i < 4; ++i)
            {
                int level = heroInfo.EnchantList[i].Level;
                if (level <= 0)
                {
                    continue;
                }
                if (!ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.HasData(level))
                {
                    continue;
                }
                EnchantBaseData baseData = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.GetData(level);
                PropertyIndex enType = data.GetType(i);
                attr.Add(enType, (double)baseData.GetAttrValue(enType));

                for (int j = 1; j <= level; ++j)
                {
                    if (!ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.HasData(j))
                    {
                        continue;

                    }
                    EnchantBaseData deData = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.GetData(j);
                    resultPowerAdd += deData.BasicPower;
                }
            }
            attr.Add(PropertyIndex.FightPower, resultPowerAdd);
        }


        // 技能表格战力计算
        float skillPower = 0;
        // Adds skill power for each learned slot, at that slot's level. Slots with no skill row
        // for this template are skipped.
        for (int i = 0; i < (int)SOT.SCT_HARDPOINT; i++)
        {
            if (heroInfo.SpellList[i] <= 0) continue;
            HeroSkillData sd = ReHeroHelper.GetHeroSkillDataByTemplateIDAndSlot(heroInfo.TemplateId, i + 1);
            if (null == sd) continue;
            skillPower += ReHeroHelper.GetCostItemBasicPower(sd.SkillType, heroInfo.SpellList[i]);
          }
        // 技能表格战力计算
        attr.Add(PropertyIndex.FightPower, skillPower);
        // 英雄翅膀战力计算
        // 假如玩家有翅膀的升级，先将英雄基础属性加上，然后再将翅膀升级属性加上，计算出翅膀升级的战力
        if (heroInfo.Wing.WingStar > 0)
        {
            // Wing data counts only when WingStar > 0, so a wing level without stars adds nothing.
            // Power sums the per-step power over stars 1..WingStar and levels 1..WingLevel.
            float wingLevelUpPowerAdd = 0.0f;
            AttributeList wingStarUpAttriList = ReHeroHelper.GetHeroWingStarUpAttriList(heroStruct.DefinitionType, heroInfo.Wing.WingStar);
            attr.Add(wingStarUpAttriList);
             
            AttributeList wingLevelUpAttriList = ReHeroHelper.GetHeroWingLevelUpAttriList(heroStruct.DefinitionType, heroInfo.Wing.WingLevel);
            attr.Add(wingLevelUpAttriList);

            for (int i = 1; i <= heroInfo.Wing.WingStar; ++i)
            {
                wingLevelUpPowerAdd += ReHeroHelper.GetHeroWingStarUpPower(heroStruct.DefinitionType, i);
            }
            
            for(int i = 1; i <= heroInfo.Wing.WingLevel; ++i)
            {
                wingLevelUpPowerAdd += ReHeroHelper.GetHeroWingLevelUpPower(heroStruct.DefinitionType, i);
            }
            attr.Add(PropertyIndex.FightPower, wingLevelUpPowerAdd);
        }
        // Runs last, so the dominate rate applies to talent entries from every source above.
        // Absent talents stay absent.
        attr.ScaleValue(PropertyIndex.MaxHPTelent, starUpDominateRate);
        attr.ScaleValue(PropertyIndex.PhyAtkTelent, starUpDominateRate);
        attr.ScaleValue(PropertyIndex.PhyDefTelent, starUpDominateRate);
        attr.ScaleValue(PropertyIndex.MagAtkTelent, starUpDominateRate);
        attr.ScaleValue(PropertyIndex.MagDefTelent, starUpDominateRate);

        return attr;
    }

    /// <summary>
    /// For each grown key: (current + grown*(level-1)/100) * StarParam/100. This also scales the
    /// existing value, and keys not in kGrown are left untouched. For example, base 200, grown 50,
    /// level 11 and StarParam 120 give (200 + 5) * 1.2 = 246; at level 1 no growth is added.
    /// </summary>
    public void AddGrown(AttributeList kGrown, int iLevel, int StarParam)
    {
        double value = 0;
        foreach (var iter in kGrown.m_kList)
        {
            value = (_Get(iter.Key) + iter.Value * (iLevel - 1) / 100.0) * StarParam / 100.0;
            Set(iter.Key, value);
        }
    }

    /// <summary>
    /// FightPower has no paired scale in Get, so this is the summed power truncated to int.
    /// </summary>
    public static int HeroBasePower(HeroProperty heroInfo)
    {
        return HeroBaseAttr(heroInfo).Get(PropertyIndex.FightPower);
    }

    /// <summary>
    /// NormalLevel 5, StengthLevel 2 and QualityValue 30 give 50 + 40 + 30 = 120.
    /// </summary>
    public static int EquipPower(EquipProperty kEquip)
    {
        return kEquip.NormalLevel * 10 + kEquip.StengthLevel * 20 + kEquip.QualityValue;
    }

    public static AttributeList FateAttr(FateData kFataData, int iFateLevel, short iStar)
    {
        AttributeList attr = new AttributeList();
       
        return attr;
    }

    /// <summary>
    /// A null list is ignored. Each entry goes through Add with the same rate, so a rate of -1
    /// subtracts.
    /// </summary>
    public void Add(AttributeList other, double fRate = 1.0)
    {
        if (other == null)
            return;

        foreach (var attr in other.m_kList)
        {
            Add(attr.Key, attr.Value, fRate);
        }
    }

    /// <summary>
    /// An absent key stays absent because a zero result is not inserted, and a negative rate on a
    /// non-scale type stores 0.
    /// </summary>
    public void ScaleValue(PropertyIndex iType, double fRate)
    {
        Set(iType, _Get(iType) * fRate);
    }

    /// <summary>
    /// Rates are percentages applied per key: 20 multiplies by 1.2. Keys present only in kRate stay
    /// absent.
    /// </summary>
    public void Scale(AttributeList kRate)
    {
        foreach (var kv in kRate.m_kList)
        {
            Set(kv.Key, _Get(kv.Key) * (1 + kv.Value / 100.0));
        }
    }

    /// <summary>
    /// Input looks like "MaxHP,100;PhyAttack,20". Parts with fewer than two fields or an unknown
    /// name are skipped. Repeated names are summed, and double.Parse throws on a malformed number.
    /// </summary>
    public void Init(string StrVal)
    {
        string[] sList = StrVal.Split(';');
        if (sList == null) return;
        for (int i = 0; i < sList.Length; i++)
        {
            string[] sItem = sList[i].Split(',');
            if (sItem.Length < 2) continue;
            PropertyIndex eType = GetType(sItem[0]);
            if (eType == PropertyIndex.PROPERTY_INDEX_NULL) continue;
            Add(eType, double.Parse(sItem[1]));
        }
    }

    /// <summary>
    /// Each Type is cast straight to PropertyIndex, and values are added, so duplicate types are
    /// summed.
    /// </summary>
    public void Init(List<BattleAttr> kList)
    {
        for (int i = 0; i < kList.Count; i++)
        {
            Add((PropertyIndex)kList[i].Type, kList[i].Value);
        }
    }

    /// <summary>
    /// Names must match exactly, case-sensitively. Null or unknown names return
    /// PROPERTY_INDEX_NULL, which Init and Add skip.
    /// </summary>
    public static PropertyIndex GetType(string DmgStr)
    {
        if (m_kNameList.Count == 0)
        {
            m_kNameList["MaxHP"] = PropertyIndex.MaxHP;
            m_kNameList["MaxHPScale"] = PropertyIndex.MaxHPScale;
            m_kNameList["PhyAttack"] = PropertyIndex.PhyAttack;
            m_kNameList["MagAttack"] = PropertyIndex.MagAttack;
            m_kNameList["PhyDefence"] = PropertyIndex.PhyDefence;
            m_kNameList["PhyDefenceScale"] = PropertyIndex.PhyDefenceScale;
            m_kNameList["PhyDefenceDec"] = PropertyIndex.PhyDefenceDec;
            m_kNameList["PhyDefenceDecScale"] = PropertyIndex.PhyDefenceDecScale;
            m_kNameList["MagDefence"] = PropertyIndex.MagDefence;
            m_kNameList["MagDefenceScale"] = PropertyIndex.MagDefenceScale;
            m_kNameList["MagDefenceDec"] = PropertyIndex.MagDefenceDec;
            m_kNameList["MagDefenceDecScale"] = PropertyIndex.MagDefenceDecScale;
            m_kNameList["Hit"] = PropertyIndex.Hit;
            m_kNameList["HitRate"] = PropertyIndex.HitRate;
            m_kNameList["Dodge"] = PropertyIndex.Dodge;
            m_kNameList["DodgeRate"] = PropertyIndex.DodgeRate;
            m_kNameList["CritVal"] = PropertyIndex.CritVal;
            m_kNameList["CritRate"] = PropertyIndex.CritRate;
            m_kNameList["CritDefence"] = PropertyIndex.CritDefence;
            m_kNameList["CritDefenceRate"] = PropertyIndex.CritDefenceRate;
            m_kNameList["CommAttackAdd"] = PropertyIndex.CommAttackAdd;
            m_kNameList["SkillAdd"] = PropertyIndex.SkillAdd;
            m_kNameList["PhyAttackAdd"] = PropertyIndex.PhyAttackAdd;
            m_kNameList["MagAttackAdd"] = PropertyIndex.MagAttackAdd;
            m_kNameList["CritHurtAdd"] = PropertyIndex.CritHurtAdd;
            m_kNameList["RealHurt"] = PropertyIndex.RealHurt;
            m_kNameList["HurtAdd"] = PropertyIndex.HurtAdd;
            m_kNameList["CureAdd"] = PropertyIndex.CureAdd;
            m_kNameList["CuredAdd"] = PropertyIndex.CuredAdd;
            m_kNameList["CommAttackDec"] = PropertyIndex.CommAttackDec;
            m_kNameList["SkillDec"] = PropertyIndex.SkillDec;
            m_kNameList["PhyAttackDec"] = PropertyIndex.PhyAttackDec;
            m_kNameList["MagAttackDec"] = PropertyIndex.MagAttackDec;
            m_kNameList["CritHurtDec"] = PropertyIndex.CritHurtDec;
            m_kNameList["RealHurtDec"] = PropertyIndex.RealHurtDec;
            m_kNameList["HurtDec"] = PropertyIndex.HurtDec;
            m_kNameList["EarthScale"] = PropertyIndex.EarthScale;
            m_kNameList["WindScale"] = PropertyIndex.WindScale;
            m_kNameList["WaterScale"] = PropertyIndex.WaterScale;
            m_kNameList["FireScale"] = PropertyIndex.FireScale;
            m_kNameList["EarthDefenceScale"] = PropertyIndex.EarthDefenceScale;
            m_kNameList["WindDefenceScale"] = PropertyIndex.WindDefenceScale;
            m_kNameList["WaterDefenceScale"] = PropertyIndex.WaterDefenceScale;
            m_kNameList["FireDefenceScale"] = PropertyIndex.FireDefenceScale;
            m_kNameList["BreakDefence"] = PropertyIndex.BreakDefence;
            m_kNameList["Break"] = PropertyIndex.Break;
            m_kNameList["MoveSpeed"] = PropertyIndex.MoveSpeed;
            m_kNameList["MoveSpeedScale"] = PropertyIndex.MoveSpeedScale;
            m_kNameList["AttackSpeed"] = PropertyIndex.AttackSpeed;
            m_kNameList["AttackSpeedScale"] = PropertyIndex.AttackSpeedScale;
            m_kNameList["AttackDistance"] = PropertyIndex.AttackDistance;
            m_kNameList["HPResume"] = PropertyIndex.HPResume;
            m_kNameList["CDDec"] = PropertyIndex.CDDec;
            m_kNameList["BloodRate"] = PropertyIndex.BloodRate;
            m_kNameList["ReturnHurtRate"] = PropertyIndex.ReturnHurtRate;
            m_kNameList["DebuffTimeDecRate"] = PropertyIndex.DebuffTimeDecRate;

            m_kNameList["MaxHPTelent"] = PropertyIndex.MaxHPTelent;
            m_kNameList["PhyAtkTelent"] = PropertyIndex.PhyAtkTelent;
            m_kNameList["MagAtkTelent"] = PropertyIndex.MagAtkTelent;
            m_kNameList["PhyDefTelent"] = PropertyIndex.PhyDefTelent;
            m_kNameList["MagDefTelent"] = PropertyIndex.MagDefTelent;
        }
        PropertyIndex iType;
        if (DmgStr != null && m_kNameList.TryGetValue(DmgStr, out iType))
        {
            return iType;
        }
        return PropertyIndex.PROPERTY_INDEX_NULL;
    }
}
