/*
 * Answers, for the hero screens, whether a hero has something to do right now: skill upgrade,
 * blessing, fate or rune slot activation, level-up, star-up, or wing activation, star-up or
 * level-up. The class also looks up rows in static config tables. Each per-hero check first
 * resolves the hero: -1 picks the hero currently selected in UIDataMgr.Ins.HeroDataMgr, and any
 * other value is searched in HeroInfoList by ID. If the hero is not found, or the player does not
 * own it, the check returns false. CanActiveAnyForHero ORs the individual checks, and
 * CanActiveSlotForMainhero runs it across all heroes. Table lookups are linear scans that return
 * the first match, and all wing lookups read only the first HeroWingData entry.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 英雄的 小助手
/// </summary>
public class ReHeroHelper
{
    /// <summary>
    /// 英雄技能的总数量
    /// </summary>
    public static int HeroSkillMaxNum = 8;

    /// <summary>
    /// 某英雄的某技能 是否可以升级
    /// </summary>
    /// <param name="heroId">英雄Id</param>
    /// <returns></returns>
    public static bool IsCanUpSkill(int heroId = -1)
    {
        // This is the hero lookup repeated in every per-hero check. -1 takes the currently
        // selected hero. Any other value is compared with ReHero.ID across HeroInfoList, the first
        // match wins, and a miss leaves hero null.
        ReHero hero = null;
        if (heroId == -1)
        {
            hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        }
        else
        {
            List<ReHero> reHeroList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
            for (int i = 0; i < reHeroList.Count; i++)
            {
                if (reHeroList[i].ID == heroId)
                {
                    hero = reHeroList[i];
                    break;
                }
            }
        }

        // A missing hero and an unowned hero both give false, so callers cannot tell either case
        // from "nothing to upgrade".
        if (hero == null)
        {
            return false;
        }

        if (hero.IsOwn == false)return false;
        //主角的技能点数
        if (Player.LocalPlayer.SpellPoint >= ConstValue.SPELLPOINT_MAX.Value && UIDataMgr.Ins.HeroDataMgr.CurHeroInfo != null)
        {

            // Reached only when the local player's skill points are at least the configured
            // maximum and some hero is selected. The selection test applies even when heroId names
            // another hero, so with no selected hero this method always returns false.
            int curRoleId = (int)hero.ID;


            HeroProperty curRoleProperty = hero.PlayerProperty;
            // Collects this hero's rows with SlotType 1 in table order. Position i in that list is
            // paired with SpellList[i], so the order of rows in the skill table decides which
            // level belongs to which skill.
            List<HeroSkillData> skillList = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;

            int skillType = 1; //主动技能

            List<HeroSkillData> skillTempALlList = new List<HeroSkillData>();

            for (int i = 0; i < skillList.Count; i++)
            {
                HeroSkillData skillTemp = skillList[i];
                if (skillTemp.HeroID == curRoleId && skillType == skillTemp.SlotType)
                {
                    skillTempALlList.Add(skillTemp);
                }
            }


            int realSkillNum = skillTempALlList.Count;//真正的对应的技能数量


            // Only the first HeroSkillMaxNum positions are read. With 10 matching rows and a cap
            // of 8, positions 8 and 9 are never checked; with 3 rows only positions 0 to 2 are.
            int skillCount = Mathf.Min(realSkillNum, HeroSkillMaxNum); //求出两个之间的最小值
            for (int i = 0; i < skillCount; i++)
            {

                int level = curRoleProperty.SpellList[i];
                // A level of 0 means the skill is not learned yet, so it is skipped rather than
                // counted as upgradable.
                if (level != 0)
                {
                    HeroSkillData skillTemp = skillTempALlList[i];

                    // The cap is the highest level in the cost table minus StartLevel plus one.
                    // For example, a table maximum of 60 and a StartLevel of 5 allow 56 levels for
                    // this skill.
                    int maxLevel = GetSpecifySkillCanUpLevel(skillTemp.StartLevel);


                    if (level < maxLevel)
                    {
                        // The hero's own level also limits the skill. A hero at level 20 with a
                        // StartLevel of 5 gives limitLevel 16, so a skill already at level 16
                        // stops here.
                        int limitLevel = curRoleProperty.Level - skillTemp.StartLevel + 1;
                        if (level < limitLevel)
                        {
                            // Cost rows are keyed by absolute level, so the next upgrade is
                            // StartLevel plus the current level. StartLevel 5 at level 3 looks up
                            // cost row 8 for this SkillType.
                            int nextSpell = skillTemp.StartLevel + level;
                            SkillCostData costData = GetCostItem(skillTemp.SkillType, nextSpell);
                            if (costData != null)
                            {
                                // The first affordable skill decides the answer. The method
                                // returns the fight-value result at once, so if that result is
                                // false no later skill is tried.
                                if (costData.SpellCostGold <= Player.LocalPlayer.JinBi)
                                    return UIDataMgr.Ins.HeroDataMgr.IsFightValueRangeLarge(hero);
                            }
                        }


                    }



                }
            }


        }

        // Reached when skill points are short, no skill is learned, every learned skill is capped,
        // or the next cost row is missing or too expensive.
        return false;

    }


    /// <summary>
    /// 某英雄是否可以激活祝福的装备栏
    /// </summary>
    /// <returns></returns>
    public static bool IsCanActiveSlotForZhuji(int heroId = -1)
    {
        // The blessing feature gate is checked first; while its unlock task is pending, no hero
        // lookup happens at all.
        if(CheckZhuJiOpenFuncState() == false)
        {
            return false;
        }

        ReHero hero = null;
        if (heroId == -1)
        {
            hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        }
        else
        {
            List<ReHero> reHeroList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
            for (int i = 0; i < reHeroList.Count; i++)
            {
                if (reHeroList[i].ID == heroId)
                {
                    hero = reHeroList[i];
                    break;
                }
            }
        }

        if (hero == null)
        {
            return false;
        }
        if (hero.IsOwn == false)return false;

        HeroProperty pro = hero.PlayerProperty;

        // Slot unlock stars come from the enchant row whose HeroID equals the hero's TemplateId. A
        // hero without such a row has no slots to open.
        EnchantHeroData enchantItem = GetEnchantItemByHeroID(pro.TemplateId);
        if (enchantItem == null)
            return false;


        // Four enchant slots are checked in order. A slot with Level 0 is not active yet, and it
        // can be activated once the hero's Star reaches that slot's OpenStar value; the first such
        // slot returns true.
        for (int i = 0; i < 4; i++)
        {
            EnchantProperty ep = pro.EnchantList[i];
            if (ep.Level == 0)
            {
                // GetOpenStarByIndex only returns 0 for indexes outside 0 to 3, and every index in
                // this loop is inside that range.
                int starNum = GetOpenStarByIndex(i, enchantItem);

                if (pro.Star >= starNum)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 某英雄是否可以激活天命的装备栏
    /// </summary>
    /// <returns></returns>
    public static bool IsCanActiveSlotForFate(int heroId = -1)
    {
        ReHero hero = null;
        if (heroId == -1)
        {
            hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        }
        else
        {
            List<ReHero> reHeroList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
            for (int i = 0; i < reHeroList.Count; i++)
            {
                if (reHeroList[i].ID == heroId)
                {
                    hero = reHeroList[i];
                    break;
                }
            }
        }

        if (hero == null)
            return false;
        if (hero.IsOwn == false) return false;

        HeroProperty pro = hero.PlayerProperty;

        int skillGroupId = pro.FateFlag; //第几个技能宫
        List<HeroFateData> fate_list = ViSealedXMLHashDB<HeroFateData, HeroFateDataList>.Datas;

        List<NewFateData> allFateDataList = ViSealedXMLHashDB<NewFateData, NewFateDataList>.Datas;
        List<NewFateData> currFateDataList = new List<NewFateData>();

        int index = 0;      //所有
        // Walks the fate rows whose ID equals the hero's TemplateId. For each fate ID listed
        // there, it scans every NewFateData row for a match, so the cost grows with list length
        // times table size.
        for (int i = 0; i < fate_list.Count; i++)
        {
            if (fate_list[i].ID == pro.TemplateId)
            {
                int[] fate_id_list = fate_list[i].FateIDs;
                foreach (int fate_id in fate_id_list)
                {
                    foreach (NewFateData new_fate_data in allFateDataList)
                    {
                        if (fate_id == new_fate_data.ID)
                        {
                            // These are shared table objects. _Index is overwritten with a running
                            // counter across all matches, and FixState recomputes _FateState for
                            // this hero, so any later reader of these rows sees values set for
                            // this hero.
                            new_fate_data._Index = index++;
                            new_fate_data.FixState(pro.TemplateId);
                            // Returns on the first fate whose state is EFS_Enough. Rows after it
                            // keep whatever _Index and state they had before.
                            if(new_fate_data._FateState == EFateState.EFS_Enough)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 某英雄是否可以激活符文的装备栏
    /// </summary>
    /// <returns></returns>
    public static bool CanActiveSlotForFuwen(int heroId = -1)
    {
        ReHero hero = null;
        if (heroId == -1)
        {
            hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        }
        else
        {
            List<ReHero> reHeroList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
            for (int i = 0; i < reHeroList.Count; i++)
            {
                if (reHeroList[i].ID == heroId)
                {
                    hero = reHeroList[i];
                    break;
                }
            }
        }

        if (hero == null)return false;
        if (hero.IsOwn == false) return false;

        // Without a break row for the next rank, for example at the top rank, there is nothing
        // further to activate and the check stops.
        BreakData next_data = hero.GetBreakData(hero.CurRank + 1);
        if(next_data == null)
        {
            return false;
        }

        // The flag starts true and is cleared by any inactive slot among the six, so it ends true
        // only when all six rank slots are active.
        bool is_have_empty_slot = true; //装备栏是否全部激活
        for (int i = 0; i < 6; ++i)
        {
            if (!hero.IsRankSlotActive(i))
                is_have_empty_slot = false;
        }

        // The six requirements are read from hero.BreakData, the row for the current rank;
        // next_data was only used to confirm that a next rank exists. Each NeedItem pairs a slot's
        // item with its required level and count.
        List<NeedItem> need_item_list = new List<NeedItem>();
        NeedItem need_item1 = new NeedItem(hero.BreakData.SlotItem1, hero.BreakData.SlotReqLevel1, hero.BreakData.SlotItemNum1);
        need_item_list.Add(need_item1);
        NeedItem need_item2 = new NeedItem(hero.BreakData.SlotItem2, hero.BreakData.SlotReqLevel2, hero.BreakData.SlotItemNum2);
        need_item_list.Add(need_item2);
        NeedItem need_item3 = new NeedItem(hero.BreakData.SlotItem3, hero.BreakData.SlotReqLevel3, hero.BreakData.SlotItemNum3);
        need_item_list.Add(need_item3);
        NeedItem need_item4 = new NeedItem(hero.BreakData.SlotItem4, hero.BreakData.SlotReqLevel4, hero.BreakData.SlotItemNum4);
        need_item_list.Add(need_item4);
        NeedItem need_item5 = new NeedItem(hero.BreakData.SlotItem5, hero.BreakData.SlotReqLevel5, hero.BreakData.SlotItemNum5);
        need_item_list.Add(need_item5);
        NeedItem need_item6 = new NeedItem(hero.BreakData.SlotItem6, hero.BreakData.SlotReqLevel6, hero.BreakData.SlotItemNum6);
        need_item_list.Add(need_item6);

        List<sbyte> active_slot_index = new List<sbyte>();
        // A slot qualifies when it is inactive, its NeedItem reports the material as full, and the
        // required level is at or below the hero's level. A requirement of 30 with the hero at 28
        // does not qualify.
        for (int i = 0; i < need_item_list.Count; ++i)
        {
            if(!hero.IsRankSlotActive(i) 
                && need_item_list[i].MaterialIsFull 
                && need_item_list[i].Level <= hero.CurLevel)
            {
                active_slot_index.Add((sbyte)i);
            }
        }


        // True when the flag is set or at least one inactive slot can be filled now.
        bool can_active_one = is_have_empty_slot || active_slot_index.Count > 0;
        if (can_active_one)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 某一个英雄 是否可以更新
    /// </summary>
    /// <returns></returns>
    public static bool CanActiveSlotForLevelUp(int heroId = -1)
    {
        ReHero hero = null;
        if (heroId == -1)
        {
            hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        }
        else
        {
            List<ReHero> reHeroList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
            for (int i = 0; i < reHeroList.Count; i++)
            {
                if (reHeroList[i].ID == heroId)
                {
                    hero = reHeroList[i];
                    break;
                }
            }
        }
        if (hero == null) return false;

        if (hero.IsOwn == false) return false;

        // A hero at or above the configured maximum level cannot level up, whatever experience is
        // available.
        if(hero.CurLevel >= ConstValue.HeroMaxLevel.Value)
        {
            return false;
        }

        // Available experience is the sum over all experience items of count times the item's
        // effect value. For example, 3 items worth 500 and 2 worth 1000 give 3500.
        int currHaveExp = 0; //有多少经验
        List<HeroExpItem> expList = UIDataMgr.Ins.HeroDataMgr.HeroExpItemList;
        for (int i = 0; i < expList.Count;i++ )
        {
            HeroExpItem data = expList[i];
            currHaveExp += (data.Num * data.Item.m_EffectValue);
        }

        // All three conditions must hold: enough experience for the next level, the local player's
        // level at least 5 above the hero's (a player at 30 allows heroes up to 25), and the
        // fight-value check passing.
        bool is_can_up = currHaveExp >= hero.NeedExpToNextLevel
            && Player.LocalPlayer.Property.Level.Value - hero.CurLevel >= 5
            && UIDataMgr.Ins.HeroDataMgr.IsFightValueRangeLarge(hero);
        return is_can_up;
    }


    /// <summary>
    /// 某一个英雄 是否可以升星
    /// </summary>
    /// <returns></returns>
    public static bool CanActiveSlotForStarUp(int heroId = -1)
    {
        ReHero hero = null;
        if (heroId == -1)
        {
            hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        }
        else
        {
            List<ReHero> reHeroList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
            for (int i = 0; i < reHeroList.Count; i++)
            {
                if (reHeroList[i].ID == heroId)
                {
                    hero = reHeroList[i];
                    break;
                }
            }
        }
        if (hero == null) return false;
        if (hero.IsOwn == false) return false;

        // Needs a star that is not full, enough chips, gold covering UpCost, and enough
        // EvolveMaterial. The negated greater-than in the last test is the same as holding at
        // least EvolveNum.
        bool can_star_up = !hero.StarIsFull 
            && hero.NeedChipNum <= hero.HadChipNum 
            && hero.StarUpData.UpCost <= Player.LocalPlayer.JinBi 
            && !(hero.StarUpData.EvolveNum > Player.LocalPlayer.GetItemCount(hero.StarUpData.EvolveMaterial));
        return can_star_up;
    }

    /// <summary>
    /// 某英雄的某一项功能是否已经开启 可以做一些操作了
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static bool CanActiveAnyForHero(int heroId)
    {
        // The checks run left to right and stop at the first true, so later checks and their table
        // scans run only when earlier ones fail. The fate check runs first and can rewrite shared
        // fate rows before anything else is tested.
        return IsCanActiveSlotForFate(heroId) 
            || CanActiveSlotForFuwen(heroId) 
            || CanActiveSlotForLevelUp(heroId) 
            || CanActiveSlotForStarUp(heroId) 
            || IsCanUpSkill(heroId) 
            || IsCanActiveSlotForZhuji(heroId)
            || CheckHeroWingAll(heroId);
    }

    /// <summary>
    /// 主角的某一项功能是否已经开启 可以做一些操作了
    /// </summary>
    /// <returns></returns>
    public static bool CanActiveSlotForMainhero()
    {
        // The required count comes from god-bless data at the current bless level. A required
        // count of 0 never passes, and the player's count must be strictly greater, so holding
        // exactly the amount needed does not count.
        int needGoldNum = UIDataMgr.Ins.UIGodBless.GetGodBlessData(UIDataMgr.Ins.UIGodBless.Level).NeedNum;
        bool is_can = Player.LocalPlayer.GoldBlessNum > needGoldNum && needGoldNum != 0;
        if (is_can)
            return true;
        // Each hero is then classified by GroupNum. A value of 0 makes the whole result true
        // immediately, 1 runs that hero's own checks, and any other value skips the hero.
        List<ReHero> hero_list = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
        int groupNum = 0;
        for (int i = 0; i < hero_list.Count; i++ )
        {
            groupNum = hero_list[i].GroupNum();
            if (groupNum == 0)
            {
                return true;
            }
            else if (groupNum == 1)
            {
                // The hero's TemplateId is passed as the ID, and each called check compares it
                // with ReHero.ID when looking the hero up again.
                if (CanActiveAnyForHero(hero_list[i].PlayerProperty.TemplateId))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取某个具体的附魔项
    /// </summary>
    /// <param name="hero_id"></param>
    /// <returns></returns>
    public static EnchantHeroData GetEnchantItemByHeroID(int hero_id)
    {
        List<EnchantHeroData> data_list = ViSealedXMLHashDB<EnchantHeroData, EnchantHeroDataCollect>.Datas;

        // Returns the first enchant row whose HeroID matches, or null when none does.
        foreach (EnchantHeroData data in data_list)
        {
            if(data.HeroID == hero_id)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取某个装备栏 什么时候会开启
    /// </summary>
    /// <param name="index"></param>
    /// <param name="enchant_item"></param>
    /// <returns></returns>
    public static int GetOpenStarByIndex(int index, EnchantHeroData enchant_item)
    {
        // Maps slots 0 to 3 to OpenStar1 to OpenStar4. Any other index yields 0, which any Star
        // value meets.
        if(index == 0){
            return enchant_item.OpenStar1;
        }else if(index == 1){
            return enchant_item.OpenStar2;
        }else if(index == 2){
            return enchant_item.OpenStar3;
        }else if(index == 3){
            return enchant_item.OpenStar4;
        }
        return 0;
    }

    public static SkillCostData GetCostItem(int skill_type, int level)
    {
        List<SkillCostData> data_list = ViSealedXMLHashDB<SkillCostData, SkillCostDataCollect>.Datas;
        int count = data_list.Count;
        SkillCostData result_data = null;
        // Returns the first row matching both level and skill type. A miss returns null, which
        // IsCanUpSkill treats as not upgradable.
        for(int i = 0;i < count;i++)
        {
            result_data = data_list[i];
            if(result_data.Level == level && result_data.SkillType == skill_type)
            {
                return result_data;
            }
        }
        return null;
    }

    public static float GetCostItemBasicPower(int skill_type, int level)
    {
        float power = 0;
        List<SkillCostData> data_list = ViSealedXMLHashDB<SkillCostData, SkillCostDataCollect>.Datas;
        int count = data_list.Count;
        // This is a running total: it adds the BasicPower of every row of this skill type at or
        // below the given level. Rows 1 to 3 with powers 10, 20 and 30 give 30 for level 2, and
        // the result is 0 when nothing matches.
        for (int i = 0; i < count; i++)
        {
            if(data_list[i].Level <= level && data_list[i].SkillType == skill_type)
            {
                power += data_list[i].BasicPower;
            }
        }
        return power;
    }

    /// <summary>
    /// 根据当前等级 和目标等级 求出 在这个区间内的总的花费了多少金币
    /// </summary>
    /// <param name="skill_type"></param>
    /// <param name="level"></param>
    /// <param name="targetLevel"></param>
    /// <returns></returns>
    public static int GetTotalCostItem(int skill_type, int level, int targetLevel)
    {
        List<SkillCostData> data_list = ViSealedXMLHashDB<SkillCostData, SkillCostDataCollect>.Datas;
        int count = data_list.Count;
        SkillCostData result_data = null;
        int sum_cost = 0;
        // The range is half-open, with level included and targetLevel excluded. Level 3 to target
        // 6 sums the gold of rows 3, 4 and 5; a targetLevel at or below level gives 0.
        for (int i = 0; i < count; i++)
        {
            result_data = data_list[i];
            if(result_data.Level >= level && result_data.Level < targetLevel && result_data.SkillType == skill_type)
            {
                sum_cost += result_data.SpellCostGold;
            }
        }
        return sum_cost;
    }

    /// <summary>
    /// 某技能达到该技能等级后，总技能多少级 可以 继续升级
    /// </summary>
    /// <param name="start_level"></param>
    /// <returns></returns>
    public static int GetSpecifySkillCanUpLevel(int start_level)
    {
        // The result is clamped at 0, so a StartLevel above the table maximum gives no levels.
        // With a maximum of 60, StartLevel 60 gives 1 and StartLevel 61 gives 0.
        int canUpLevels = GetSkillMaxLevel() - start_level + 1;
        canUpLevels = Mathf.Max(canUpLevels, 0);
        return canUpLevels;
    }

    /// <summary>
    /// 技能的最高等级
    /// </summary>
    /// <returns></returns>
    public static int GetSkillMaxLevel()
    {

        List<SkillCostData> data_list = ViSealedXMLHashDB<SkillCostData, SkillCostDataCollect>.Datas;
        int count = data_list.Count;
        SkillCostData result_data = null;

        // Starts at 1, so an empty cost table reports 1. Rows of every skill type count toward the
        // maximum.
        int max_level_num = 1;  //技能等级最高的
        for (int i = 0; i < count; i++)
        {
            result_data = data_list[i];
            if (result_data.Level > max_level_num)
            {
                max_level_num = result_data.Level;
            }
        }

        return max_level_num;
    }

    /// <summary>
    /// 基础属性的最高等级
    /// </summary>
    /// <returns></returns>
    public static int GetBaseMaxLevel()
    {
        // Starts at 0, so an empty base table gives 0.
        int max_level = 0;

        List<EnchantBaseData> data_list = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.Datas;

        foreach (EnchantBaseData data in data_list)
        {
            if (data.Level > max_level)
            {
                max_level = data.Level;
            }
        }

        return max_level;
    }

    /// <summary>
    /// 根据等级获取英雄的基础属性的数据
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static EnchantBaseData GetBaseDataByLevel(int level)
    {
        List<EnchantBaseData> data_list = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.Datas;

        // Returns the first row with exactly this level, or null.
        foreach (EnchantBaseData data in data_list)
        {
            if (data.Level == level)
            {
                return data;
            }
        }

        return null;
    }


    /// <summary>
    /// 根据突飞的次数 获得英雄的基础属性数据
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public static EnchantBaseData GetBaseDataByRank(int rank)
    {
        List<EnchantBaseData> data_list = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.Datas;

        // Returns the first row for the rank in table order, which need not be the lowest level of
        // that rank.
        foreach (EnchantBaseData data in data_list)
        {
            if (data.LimitBreak == rank)
            {
                return data;
            }
        }

        return null;
    }


    /// <summary>
    /// 当前突破等级下的 最高的等级
    /// </summary>
    /// <param name="limitBreak"></param>
    /// <returns></returns>
    public static int GetMaxLevelForLimitBreak(int limitBreak)
    {
        List<EnchantBaseData> data_list = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.Datas;
        
        EnchantBaseData temp;
        EnchantBaseData resultData = null;
        // Keeps the row with the highest Level among rows of this LimitBreak. Rows at levels 20,
        // 30 and 40 for rank 2 give 40.
        for (int i = 0; i < data_list.Count; i++)
        {
            temp = data_list[i];
            if (temp.LimitBreak == limitBreak)
            {
                if (resultData == null)
                {
                    resultData = temp;
                }
                else
                {
                    if (resultData.Level < temp.Level)
                    {
                        resultData = temp;
                    }
                }
            }
        }

        // A rank with no rows gives 0.
        return resultData != null? resultData.Level : (int)0;
    }


    /// <summary>
    /// 下一个基础属性
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public static EnchantBaseData GetNextBaseItem(int rank)
    {
        List<EnchantBaseData> data_list = ViSealedXMLHashDB<EnchantBaseData, EnchantBaseDataCollect>.Datas;


        EnchantBaseData temp;
        EnchantBaseData resultData = null;
        for (int i = 0; i < data_list.Count; i++)
        {
            temp = data_list[i];
            // Finds the row with the smallest LimitBreak strictly above rank; rank 2 with rows for
            // ranks 1, 3 and 5 gives a rank-3 row. Replacement needs a strictly smaller
            // LimitBreak, so among several rows of that rank the first in table order is kept.
            if(temp.LimitBreak > rank)
            {
                if (resultData == null)
                {
                    resultData = temp;
                }
                else
                {
                    if (resultData.LimitBreak > temp.LimitBreak)
                    {
                        resultData = temp;
                    }
                }
            }
        }

        // Null when no row has a LimitBreak above rank.
        return resultData;
    }


    /// <summary>
    /// 附魔,当前最大突破等级提示文本
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public static string GetEnchantBasePromptTextByRank(int rank)
    {
        // The break row is fetched by rank as its key, and its Name fills the localized format
        // text. A missing row gives an empty string.
        BreakData data = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(rank);

        if (data != null)
        {
            return string.Format(UICommon.GetTextName(90080260),data.Name);
        }

        return string.Empty;
    }

    #region 羽翼相關
    /// <summary>
    /// 检测英雄是否有羽翼功能
    /// </summary>
    /// <param name="hero"></param>
    /// <returns></returns>
    public static bool CheckHeroWingOpen(ReHero hero)
    {
        // The wing feature gate is checked before any config lookup, without showing a message.
        if (!CheckOpenFunctionState(OpenFunctionType.HeroWing))
        {
            return false;
        }
        HeroStruct struct_data = ViSealedDB<HeroStruct>.GetData(hero.PlayerProperty.TemplateId);
        if (struct_data != null)
        {
            // A WingStar of 0 in the hero's config means the hero has no wing. Otherwise the
            // hero's Star must reach it, so WingStar 3 opens at star 3; a missing config row also
            // gives false.
            if (struct_data.WingStar == 0)
            {
                return false;
            }
            if (hero.PlayerProperty.Star >= struct_data.WingStar)
            {
                return true;
            }
        }
        return false;
    }

    public static ReHero GetReHeroByID(int heroId = -1)
    {
        // Same lookup rule as the per-hero checks above. A non-default ID that is not in
        // HeroInfoList returns null.
        ReHero hero = null;
        if (heroId == -1)
        {
            hero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        }
        else
        {
            List<ReHero> reHeroList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
            for (int i = 0; i < reHeroList.Count; i++)
            {
                if (reHeroList[i].ID == heroId)
                {
                    hero = reHeroList[i];
                    break;
                }
            }
        }

        return hero;
    }

    /// <summary>
    /// 检测某英雄的羽翼是否可以升星
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static bool CheckHeroWingUpStar(int heroId = -1)
    {
        // Resolves the hero by ID and hands it to the ReHero overload.
        return CheckHeroWingUpStar(GetReHeroByID(heroId));
    }

    /// <summary>
    /// 检测某英雄的羽翼是否可以升级
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static bool CheckHeroWingUpLevel(int heroId = -1)
    {
        // Resolves the hero by ID and hands it to the ReHero overload for wing level.
        return CheckHeroWingUpLevel(GetReHeroByID(heroId));
    }

    /// <summary>
    /// 检测羽翼图标的tips
    /// </summary>
    public static bool CheckHeroWingAll(int heroId = -1)
    {
        // The resolved hero is tested for null here before the wing rules run.
        ReHero reData = GetReHeroByID(heroId);
        if (reData != null)
        {
            return CheckHeroWingHandleState(reData);
        }
        return false;
    }

    /// <summary>
    /// 检测羽翼图标的tips
    /// </summary>
    public static bool CheckHeroWingHandleState(ReHero hero)
    {
        // Both the ReHero and its Hero object are required, because every wing table below is
        // keyed by Hero.DefinitionType.
        if (hero == null || hero.Hero == null)
        {
            return false;
        }

        if (!CheckHeroWingOpen(hero))
        {
            return false;
        }

        // A wing star of 0 means the wing is not yet activated. Activation uses star row 1 for
        // this hero type and checks only materials, not gold.
        if (hero.PlayerProperty.Wing.WingStar == 0)
        {
            WingStarUpData star_data = GetWingStarUpData(1,hero.Hero.DefinitionType);

            if (star_data != null)
            {
                if (IsEnoughForMaterialNum(star_data))
                {
                    return true;    //材料够，可激活
                }
            }
        }
        else
        {
            // Once the star has reached the type's maximum, only level-up remains. Otherwise
            // star-up is tried first and level-up second, and either can return true.
            int max_level = GetWingStarUpMaxLevel(hero.Hero.DefinitionType);
            if (max_level <= hero.PlayerProperty.Wing.WingStar)
            {
                max_level = GetWingLevelUpMaxLevel(hero.Hero.DefinitionType);
                if (hero.PlayerProperty.Wing.WingLevel < max_level)
                {
                    // Level-up needs a row for the current wing level, enough gold and every
                    // listed material.
                    WingLevelUpData level_data = GetWingLevelUpData(hero.PlayerProperty.Wing.WingLevel,hero.Hero.DefinitionType);
                    if (level_data != null && level_data.GoldNum <= Player.LocalPlayer.JinBi && IsEnoughForMaterialNum(level_data))
                    {
                        return true;    //材料够，可升级
                    }
                }
            }
            else
            {
                // The star-up row is keyed by the current star number and needs its gold plus
                // every listed material.
                WingStarUpData star_data = GetWingStarUpData(hero.PlayerProperty.Wing.WingStar,hero.Hero.DefinitionType);
                if (star_data != null && star_data.GoldNum <= Player.LocalPlayer.JinBi && IsEnoughForMaterialNum(star_data))
                {
                    return true;    //材料够，可升星
                }

                max_level = GetWingLevelUpMaxLevel(hero.Hero.DefinitionType);
                if (hero.PlayerProperty.Wing.WingLevel < max_level)
                {
                    WingLevelUpData level_data = GetWingLevelUpData(hero.PlayerProperty.Wing.WingLevel,hero.Hero.DefinitionType);
                    if (level_data != null && level_data.GoldNum <= Player.LocalPlayer.JinBi && IsEnoughForMaterialNum(level_data))
                    {
                        return true;    //材料够，可升级
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Fills two parallel lists from the three item slots of a star row. Each nonzero ID and its
    /// count are appended at the same index, so id_list[i] pairs with num_list[i]; slots with ID 0
    /// are skipped.
    /// </summary>
    private static void GetMaterialNumList(WingStarUpData data, ref List<int> id_list, ref List<int> num_list)
    {
        if (data.ItemID1 != 0)
        {
            id_list.Add(data.ItemID1);
            num_list.Add(data.ItemNum1);
        }
        if (data.ItemID2 != 0)
        {
            id_list.Add(data.ItemID2);
            num_list.Add(data.ItemNum2);
        }
        if (data.ItemID3 != 0)
        {
            id_list.Add(data.ItemID3);
            num_list.Add(data.ItemNum3);
        }
    }

    /// <summary>
    /// Same pairing as the star-row version, applied to a level-up row.
    /// </summary>
    private static void GetMaterialNumList(WingLevelUpData data, ref List<int> id_list, ref List<int> num_list)
    {
        if (data.ItemID1 != 0)
        {
            id_list.Add(data.ItemID1);
            num_list.Add(data.ItemNum1);
        }
        if (data.ItemID2 != 0)
        {
            id_list.Add(data.ItemID2);
            num_list.Add(data.ItemNum2);
        }
        if (data.ItemID3 != 0)
        {
            id_list.Add(data.ItemID3);
            num_list.Add(data.ItemNum3);
        }
    }
    /// <summary>
    /// 检测材料数量是否足够
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static bool IsEnoughForMaterialNum(int id, int num)
    {
        // True when the held stack count is at least num, so a num of 0 or less always passes.
        if (GetMaterialNum(id) >= num)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断某英雄的羽翼的升星数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool IsEnoughForMaterialNum(WingStarUpData data)
    {
        // Materials are checked in order, and the first shortfall returns false. A row with no
        // nonzero item IDs passes.
        List<int> id_list = new List<int>();
        List<int> num_list = new List<int>();
        GetMaterialNumList(data, ref id_list, ref num_list);
        int length = id_list.Count;
        int is_enough_num = 0;
        for (int i = 0; i < length; i++)
        {
            if (IsEnoughForMaterialNum(id_list[i], num_list[i]))
            {
                is_enough_num += 1;
            }
            else
            {
                return false;
            }
        }
        if (is_enough_num >= length)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断某英雄的羽翼升级所需材料数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool IsEnoughForMaterialNum(WingLevelUpData data)
    {
        // Returns false at the first material held in too small a number. With no nonzero item IDs
        // the result is true.
        List<int> id_list = new List<int>();
        List<int> num_list = new List<int>();
        GetMaterialNumList(data, ref id_list, ref num_list);
        for (int i = 0; i < id_list.Count; i++)
        {
            if (!IsEnoughForMaterialNum(id_list[i], num_list[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 检测某英雄的羽翼是否可以升星
    /// </summary>
    /// <param name="hero"></param>
    /// <returns></returns>
    public static bool CheckHeroWingUpStar(ReHero hero)
    {
        // Star-up is refused once the current star reaches the highest star ID for this definition
        // type, when gold is short, or when any material is short. A missing config or star row
        // also gives false.
        HeroStruct struct_data = ViSealedDB<HeroStruct>.GetData(hero.PlayerProperty.TemplateId);
        if (struct_data != null)
        {
            int max_level = GetWingStarUpMaxLevel(struct_data.DefinitionType);
            if (max_level <= hero.PlayerProperty.Wing.WingStar)
            {
                return false;
            }

            WingStarUpData data = GetWingStarUpData(hero.PlayerProperty.Wing.WingStar,struct_data.DefinitionType);
            if (data != null)
            {
                if (data.GoldNum > Player.LocalPlayer.JinBi)
                {
                    return false;
                }
                List<int> id_list = new List<int>();
                List<int> num_list = new List<int>();
                // Builds the same ID and count pairs as GetMaterialNumList, then compares each
                // against the held stack count.
                if (data.ItemID1 != 0)
                {
                    id_list.Add(data.ItemID1);
                    num_list.Add(data.ItemNum1);
                }
                if (data.ItemID2 != 0)
                {
                    id_list.Add(data.ItemID2);
                    num_list.Add(data.ItemNum2);
                }
                if (data.ItemID3 != 0)
                {
                    id_list.Add(data.ItemID3);
                    num_list.Add(data.ItemNum3);
                }
                for (int i = 0; i < id_list.Count; i++)
                {
                    if (GetMaterialNum(id_list[i]) < num_list[i])
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检测某英雄的羽翼是否可以升级
    /// </summary>
    /// <param name="hero"></param>
    /// <returns></returns>
    public static bool CheckHeroWingUpLevel(ReHero hero)
    {
        // Same rules for wing level. The level is capped by the highest level ID for this type,
        // then the current level's row must be covered in gold and materials.
        HeroStruct struct_data = ViSealedDB<HeroStruct>.GetData(hero.PlayerProperty.TemplateId);
        if (struct_data != null)
        {
            int max_level = GetWingLevelUpMaxLevel(struct_data.DefinitionType);
            if (max_level <= hero.PlayerProperty.Wing.WingLevel)
            {
                return false;
            }

            WingLevelUpData data = GetWingLevelUpData(hero.PlayerProperty.Wing.WingLevel,struct_data.DefinitionType);
            if (data != null)
            {
                if (data.GoldNum > Player.LocalPlayer.JinBi)
                {
                    return false;
                }
                List<int> id_list = new List<int>();
                List<int> num_list = new List<int>();
                if (data.ItemID1 != 0)
                {
                    id_list.Add(data.ItemID1);
                    num_list.Add(data.ItemNum1);
                }
                if (data.ItemID2 != 0)
                {
                    id_list.Add(data.ItemID2);
                    num_list.Add(data.ItemNum2);
                }
                if (data.ItemID3 != 0)
                {
                    id_list.Add(data.ItemID3);
                    num_list.Add(data.ItemNum3);
                }
                for (int i = 0; i < id_list.Count; i++)
                {
                    if (GetMaterialNum(id_list[i]) < num_list[i])
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取材料的数量
    /// </summary>
    /// <param name="materialId"></param>
    /// <returns></returns>
    public static int GetMaterialNum(int materialId)
    {
        ItemProperty item;
        // The held count is the StackCount of the item property found for this ID. An ID the
        // player does not hold gives 0.
        if (LocalPlayerControler.Instance.TryGetItemProperty(materialId, out item))
        {
            return item.StackCount;
        }
        return 0;
    }

    /// <summary>
    /// 改变羽翼预览的颜色
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Color GetColorByPreviewID(int id)
    {
        // Preview IDs 1 to 5 each map to a fixed RGB color, and any other ID falls back to white.
        if (id == 1)
        {
            return UICommon.GetColorByNum(135, 243, 75);
        }
        if (id == 2)
        {
            return UICommon.GetColorByNum(0, 186, 255);
        }
        if (id == 3)
        {
            return UICommon.GetColorByNum(233, 75, 243);
        }
        if (id == 4)
        {
            return UICommon.GetColorByNum(255, 191, 68);
        }
        if (id == 5)
        {
            return UICommon.GetColorByNum(255, 36, 36);
        }
        return Color.white;
    }

    /// <summary>
    /// 查询某星的数据
    /// </summary>
    /// <param name="level">星数</param>
    /// <returns></returns>
    public static WingStarUpData GetWingStarUpData(int level,int hero_type)
    {
        // Wing data is read only from the first HeroWingData entry. Star rows match on ID, used as
        // the star number, and on HeroType; the first such row is returned, or null.
        List<WingStarUpData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].WingStarUpSection.WingStarUpDatas;

        foreach (WingStarUpData data in data_list)
        {
            if (data.ID == level && hero_type == data.HeroType)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// 查询预览数据
    /// </summary>
    /// <param name="id">id</param>
    /// <returns></returns>
    public static PreviewData GetPreviewData(int id)
    {
        // Returns the first preview row with this ID, or null.
        List<PreviewData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].PreviewSection.PreviewDatas;

        foreach (PreviewData data in data_list)
        {
            if (data.ID == id)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// 查询某个英雄的当前的颜色
    /// </summary>
    /// <param name="hero"></param>
    /// <returns></returns>
    public static int GetCurrPreviewIDByRehero(ReHero hero)
    {
        // The preview ID comes from the star row for the hero's current wing star. It is 0 when
        // the config row or star row is missing.
        HeroStruct struct_data = ViSealedDB<HeroStruct>.GetData(hero.PlayerProperty.TemplateId);
        if (struct_data != null)
        {
            WingStarUpData current_data = GetWingStarUpData(hero.PlayerProperty.Wing.WingStar, struct_data.DefinitionType);
            if (current_data != null)
            {
                return current_data.PreviewID;
            }
        }
        return 0;
    }

    /// <summary>
    /// 查询某级的数据
    /// </summary>
    /// <param name="level">羽翼等级</param>
    /// <returns></returns>
    public static WingLevelUpData GetWingLevelUpData(int level,int hero_type)
    {
        // Level rows match on ID, used as the wing level, and on HeroType; the first match is
        // returned, or null.
        List<WingLevelUpData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].WingLevelUpSection.WingLevelUpDatas;

        foreach (WingLevelUpData data in data_list)
        {
            if (data.ID == level && hero_type == data.HeroType)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取羽翼升级的最大等级
    /// </summary>
    /// <returns></returns>
    public static int GetWingLevelUpMaxLevel(int hero_type)
    {
        // Highest level ID among rows for this hero type. It is 0 when the type has no rows, which
        // makes any current level count as already at maximum in the checks above.
        int max_level = 0;
        List<WingLevelUpData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].WingLevelUpSection.WingLevelUpDatas;

        foreach (WingLevelUpData data in data_list)
        {
            if (hero_type == data.HeroType && max_level < data.ID)
            {
                max_level = data.ID;
            }
        }
        return max_level;
    }

    /// <summary>
    /// 获取羽翼升星的最大等级
    /// </summary>
    /// <returns></returns>
    public static int GetWingStarUpMaxLevel(int hero_type)
    {
        // Highest star ID among rows for this hero type, or 0 when there are none; the star-up
        // checks treat the current star as maxed in that case.
        int max_level = 0;
        List<WingStarUpData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].WingStarUpSection.WingStarUpDatas;

        foreach (WingStarUpData data in data_list)
        {
            if (hero_type == data.HeroType && max_level < data.ID)
            {
                max_level = data.ID;
            }
        }

        return max_level;
    }

    /// <summary>
    /// 获取天命数字的汉字描述
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string GetSumChn(int num)
    {
        // The localized text is split on ':' and num selects a piece. Negative or out-of-range
        // values give an empty string.
        string str = UICommon.GetTextName(90110350);

        string[] strs = str.Split(':');
        if(num >= 0 && num < strs.Length)
        {
            return strs[num];
        }
        return string.Empty;
    }

    public static string GetColorName(int preview_id)
    {
        // Maps preview IDs 1 to 5 to localized text entries; any other ID gives an empty string.
        if (1 == preview_id)
        {
            return UICommon.GetTextName(80022);
        }
        if (2 == preview_id)
        {
            return UICommon.GetTextName(80023);
        }
        if (3 == preview_id)
        {
            return UICommon.GetTextName(80024);
        }
        if (4 == preview_id)
        {
            return UICommon.GetTextName(80025);
        }
        if (5 == preview_id)
        {
            return UICommon.GetTextName(80027);
        }
        return string.Empty;
    }

    /// <summary>
    /// 文本中换行
    /// </summary>
    /// <param name="content">需要转换的
    /// 文本内容</param>
    /// <returns></returns>
    public static string GetLabelNewLineStr(string content)
    {
        // Replaces each backslash followed by the letter n with a real newline, and skips the n
        // after replacing. A backslash at the very end, or before any other character, is copied
        // unchanged. The four-character text a\nb becomes a, a newline, then b.
        char[] strChar = content.ToCharArray();
        string strLabel = "";
        int maxCount = strChar.Length;
        for (int j = 0; j < maxCount; j++)
        {
            if (strChar[j] == (char)92 && j < maxCount - 1)
            {
                if ((int)strChar[j + 1] == 110)
                {
                    strLabel += "\n";
                    j += 1;
                }
                else
                {
                    strLabel += strChar[j];
                }
            }
            else
            {
                strLabel += strChar[j];
            }
        }
        return strLabel;
    }
    #endregion


    /// <summary>
    /// 检测功能是否开启 带提示
    /// </summary>
    /// <param name="open_id"></param>
    /// <returns></returns>
    public static bool CheckOpenFunctionPrompt(int open_id)
    {
        // Same check as CheckOpenFunctionState, with the locked-feature message turned on.
        return CheckOpenFunctionState(open_id, true);
    }

    /// <summary>
    /// 检测功能是否开启 带提示
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool CheckOpenFunctionPrompt(OpenFunctionType type)
    {
        return CheckOpenFunctionPrompt((int)type);
    }

    /// <summary>
    /// 检测功能是否开启
    /// </summary>
    /// <param name="type"></param>
    /// <param name="is_tips"></param>
    /// <returns></returns>
    public static bool CheckOpenFunctionState(OpenFunctionType type, bool is_tips = false)
    {
        return CheckOpenFunctionState((int)type, is_tips);
    }

    /// <summary>
    /// 检测功能是否开启
    /// </summary>
    /// <param name="open_id"></param>
    /// <param name="is_tips"></param>
    /// <returns></returns>
    public static bool CheckOpenFunctionState(int open_id, bool is_tips = false)
    {
        // A feature counts as open when GetTaskID returns -1. Any other value is the task still
        // required, and the result is then false.
        int task_id = UIDataMgr.Ins.OpenFunctionData.GetTaskID(open_id);

        if (task_id != -1)
        {
            // With is_tips, a message built from the task's ChapterID is shown. If the task row is
            // missing, no message appears but the result is still false.
            if (is_tips)
            {
                TaskTableData data = UIDataMgr.Ins.TaskBusinessData.GetTask(task_id);

                if (data != null)
                {
                    UICommon.ShowMessage(string.Format(UICommon.GetTextName(90100060), data.ChapterID));
                }
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检测祝福的是否开启
    /// </summary>
    /// <returns></returns>
    public static bool CheckZhuJiOpenFuncState()
    {
        // Checks the blessing gate without showing a message.
        return CheckOpenFunctionState(OpenFunctionType.ZhuJi);
    }

    /// <summary>
    /// 检测某英雄的主动技能是否开启 str=>开启的条件
    /// </summary>
    /// <param name="hero_id"></param>
    /// <param name="skill_id"></param>
    /// <returns></returns>
    public static bool CheckSkillOpen(int hero_id, int skill_id, out string str_content)
    {
        // index counts this hero's rows with SlotType 1 and SkillType 1 in table order. It is the
        // skill's position among those rows and selects the matching SpellList entry.
        List<HeroSkillData> data_list = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;
        HeroSkillData data;
        int count = data_list.Count;
        int slot_type = 1;
        int index = 0;
        str_content = string.Empty;
        for (int i = 0; i < count; i++)
        {
            data = data_list[i];
            if (data.HeroID == hero_id && slot_type == data.SlotType && data.SkillType == 1)
            {
                if (data.SkillID == skill_id)
                {
                    // The break row keyed by the skill's Value supplies str_content. It is set
                    // even when the skill is not learned and the method returns false.
                    BreakData break_data = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(data.Value);
                    if (break_data != null)
                    {
                        str_content = break_data.Name;
                    }
                    ReceiveDataHeroProperty rec_data = Player.LocalPlayer.GetHero(hero_id);
                    // Open means the player has this hero, the position is within the first 8, and
                    // the spell level there is nonzero. Otherwise the scan continues and may meet
                    // another row with the same SkillID.
                    if (rec_data != null && index < 8 &&
                        rec_data.SpellList[index] != 0)
                    {
                        return true;
                    }
                }
                ++index;
            }
        }
        return false;
    }

    #region 羽翼属性与技能数据
    /// <summary>
    /// 获取某英雄的某个升星羽翼的属性
    /// </summary>
    /// <param name="id">羽翼数/颜色id</param>
    /// <returns></returns>
    public static AttributeList GetHeroWingStarUpAttriList(int hero_type,int id)
    {
        // Only the first row matching ID and hero type is used, and each of its five stats is
        // added with a factor of 1. With no match, an empty list is returned.
        AttributeList attri_list = new AttributeList();
        List<WingStarUpData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].WingStarUpSection.WingStarUpDatas;
        foreach (WingStarUpData data in data_list)
        {
            if(data.ID == id && hero_type == data.HeroType)
            {
                attri_list.Add(PropertyIndex.MagAttack, data.MagAttack, 1f);
                attri_list.Add(PropertyIndex.MagDefence, data.MagDefence, 1f);
                attri_list.Add(PropertyIndex.MaxHP, data.MaxHP, 1f);
                attri_list.Add(PropertyIndex.PhyAttack, data.PhyAttack, 1f);
                attri_list.Add(PropertyIndex.PhyDefence, data.PhyDefence, 1f);
                return attri_list;
            }
        }
        return attri_list;
    }
    /// <summary>
    /// 获取羽翼某等级升星的基础战力
    /// </summary>
    /// <param name="heroType"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static float GetHeroWingStarUpPower(int heroType, int id)
    {
        // Takes the BasicPower of the first star row matching ID and hero type, or 0 when none
        // matches.
        float power = 0.0f;
        AttributeList attri_list = new AttributeList();
        List<WingStarUpData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].WingStarUpSection.WingStarUpDatas;
        foreach (WingStarUpData data in data_list)
        {
            if (data.ID == id && heroType == data.HeroType)
            {
                power = data.BasicPower;
                break;
            }
        }
        return power;
    }

    /// <summary>
    /// 获取某英雄的某个升级羽翼的属性
    /// </summary>
    /// <param name="id">羽翼数/颜色id</param>
    /// <returns></returns>
    public static AttributeList GetHeroWingLevelUpAttriList(int hero_type, int id)
    {
        // Builds the same five-stat list from the first level row matching ID and hero type, or
        // returns an empty list.
        AttributeList attri_list = new AttributeList();
        List<WingLevelUpData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].WingLevelUpSection.WingLevelUpDatas;
        foreach (WingLevelUpData data in data_list)
        {
            if (data.ID == id && hero_type == data.HeroType)
            {
                attri_list.Add(PropertyIndex.MagAttack, data.MagAttack, 1f);
                attri_list.Add(PropertyIndex.MagDefence, data.MagDefence, 1f);
                attri_list.Add(PropertyIndex.MaxHP, data.MaxHP, 1f);
                attri_list.Add(PropertyIndex.PhyAttack, data.PhyAttack, 1f);
                attri_list.Add(PropertyIndex.PhyDefence, data.PhyDefence, 1f);
                return attri_list;
            }
        }
        return attri_list;
    }
    /// <summary>
    /// 获取羽翼某等级升级的基础战力
    /// </summary>
    /// <param name="heroType"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static float GetHeroWingLevelUpPower(int heroType, int id)
    {
        // Takes the BasicPower of the first level row matching ID and hero type, or 0 when none
        // matches.
        float power = 0.0f;
        AttributeList attri_list = new AttributeList();
        List<WingLevelUpData> data_list = ViSealedXMLHashDB<HeroWingData, HeroWingDataCollect>.Datas[0].WingLevelUpSection.WingLevelUpDatas;
        foreach (WingLevelUpData data in data_list)
        {
            if (data.ID == id && heroType == data.HeroType)
            {
                power = data.BasicPower;
                break;
            }
        }
        return power;
    }


    /// <summary>
    /// 根据英雄的Id和技能Id 获取 技能的数据
    /// </summary>
    /// <param name="HeroId"></param>
    /// <param name="SkillId"></param>
    /// <returns></returns>
    public static HeroSkillData GetHeroSkillDataByIdAndSkilId(int HeroId, int SkillId)
    {
        // Matches on HeroID and SkillID. When nothing matches, a new default HeroSkillData is
        // returned instead of null, so callers get default field values.
        List<HeroSkillData> skillList = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;
        int count = skillList.Count;

        for (int i = 0; i < count;i++)
        {
            HeroSkillData temp = skillList[i];

            if (temp.HeroID == HeroId && SkillId == temp.SkillID)
            {
                return temp;
            }
        }

        return new HeroSkillData();
    }

    /// <summary>
    /// 根据特定的英雄 和技能的槽位 获得技能数据
    /// </summary>
    /// <param name="iHeroTemplateID"></param>
    /// <param name="iSlotID"></param>
    /// <returns></returns>
    public static HeroSkillData GetHeroSkillDataByTemplateIDAndSlot(int iHeroTemplateID, int iSlotID)
    {
        // Matches on HeroID and SlotNum. Unlike the lookup above, a miss returns null.
        List<HeroSkillData> skillList = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;
        int count = skillList.Count;

        for (int i = 0; i < count; i++)
        {
            var temp = skillList[i];

            if (temp.HeroID == iHeroTemplateID && temp.SlotNum == iSlotID)
            {
                return temp;
            }
        }

        return null;
    }


    /// <summary>
    /// 根据id设置羽翼的颜色特效(1绿/2蓝/3紫/4橙/5红)
    /// </summary>
    public static void SetHeroWingByPreviewID(int id,int hero_id, GameObject hero_obj, float scale, UIPanel panel = null, int depth = 0)
    {
        // An unknown preview ID leaves the hero object untouched.
        PreviewData previewData = GetPreviewData(id);

        if (previewData != null)
        {
            // The effect named by the preview row is attached to hero_obj for this hero ID and
            // then scaled. When a panel is given, the effect's render queue is set from that panel
            // and depth.
            ParticleScaleComp eff = ResourceModuleAux.HostAttachJewelryWing(
                hero_obj, (uint)hero_id, 
                previewData.Effect);
            {
                eff.SetScaleParam(scale);
                if (panel != null)
                    UICommon.SetPrefabEffectRenderQueue(eff.gameObject, panel, depth);
            }
        }
    }
    #endregion
}
