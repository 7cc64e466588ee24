/*
 * Translates task condition types to and from text names through two dictionaries that are built
 * together on first use. InitCondition fills the type-to-name map from a fixed table and then
 * derives the name-to-type map from it. GetCondtionType and GetConditionStr each call
 * InitCondition first, so either lookup can run first. An unknown input falls back to
 * CONDITION_NULL or to a fixed string instead of throwing.
 */
using System.Collections.Generic;

class TypeNameControl
{
    /// <summary>
    /// Created along with the class. The constructor is public, and any other instance builds its
    /// own maps on its first lookup.
    /// </summary>
    private static TypeNameControl _instance = new TypeNameControl();

    public static TypeNameControl Instance {
        get {
            return _instance;
        }
    }

    public TypeNameControl()
    {
    }

    private void InitCondition()
    {
        // Only m_kNameToCondition is tested, and it is assigned before the table is filled, so
        // both maps exist once this method returns; later calls return at once.
        if (null != m_kNameToCondition)
        {
            return;
        }

		// Nothing else assigns either map, so after this the reverse map is always derived from
		// the forward table.
		m_kConditionToName = new Dictionary<TaskConditionType, string>();
		m_kNameToCondition = new Dictionary<string, TaskConditionType>();

		// Indexer assignment is used rather than Add, so a type set twice keeps its last name
		// instead of throwing ArgumentException; CONDITION_ZHUJI_NUM and CONDTION_GAIN_HERO are
		// each set twice below.
		m_kConditionToName[TaskConditionType.CONDITION_TALK]			= "Talk";
		m_kConditionToName[TaskConditionType.CONDITION_BATTLE]			= "Battle";
		m_kConditionToName[TaskConditionType.CONDITION_HERO]			= "Hero";
		m_kConditionToName[TaskConditionType.CONDITION_HERO_STAR]		= "HeroStar";
		m_kConditionToName[TaskConditionType.CONDITION_HERO_BREAK]		= "HeroBreak";
		m_kConditionToName[TaskConditionType.CONDITION_HERO_LEVEL]		= "HeroLevel";
        m_kConditionToName[TaskConditionType.CONDITION_GOD_LEVEL]       = "GodLevel";
		m_kConditionToName[TaskConditionType.CONDITION_SKILL_LEVEL]		= "SkillLevel";
		// A name need not echo its enum member: GetCondtionType("SpiritNum") yields
		// CONDITION_TREASURE, while "Treasure" yields CONDITION_NULL.
		m_kConditionToName[TaskConditionType.CONDITION_TREASURE]		= "SpiritNum";
		m_kConditionToName[TaskConditionType.CONDITION_ARENA_NUM]		= "AthleticsNum";
		// CONDITION_TOWER_FLOOR is matched by "TowerLevel", and the arena conditions above and
		// below use "Athletics" wording.
		m_kConditionToName[TaskConditionType.CONDITION_TOWER_FLOOR]		= "TowerLevel";
		m_kConditionToName[TaskConditionType.CONDITION_TOWER_NUM]		= "TowerNum";
		m_kConditionToName[TaskConditionType.CONDITION_EQUIP_STRENGTH]	= "EquipIntensify";
		m_kConditionToName[TaskConditionType.CONDITION_EQUIP_STAR]		= "EquipStar";
		// Letter case inside a name counts: only "Equipevolve" matches CONDITION_EQUIP_UPGRADE,
		// and "EquipEvolve" does not.
		m_kConditionToName[TaskConditionType.CONDITION_EQUIP_UPGRADE]	= "Equipevolve";
		m_kConditionToName[TaskConditionType.CONDITION_EXPEDITION]		= "Expedition";
		m_kConditionToName[TaskConditionType.CONDITION_LINGQI_LEVEL]	= "LingQi";
		m_kConditionToName[TaskConditionType.CONDITION_BEAST_LEVEL]		= "Beast";
		m_kConditionToName[TaskConditionType.CONDITION_LOOK]			= "Look";
		m_kConditionToName[TaskConditionType.CONDITION_FINISH_BATTLE]	= "FinishBattle";
		m_kConditionToName[TaskConditionType.CONDITION_TOWER_SCORE]		= "TowerScore";
        m_kConditionToName[TaskConditionType.CONDITION_TOWER_RANK]      = "TowerRank";
		m_kConditionToName[TaskConditionType.CONDITION_EXPEDITION_RESETNUM]	= "ExpeditionResetNum";
		m_kConditionToName[TaskConditionType.CONDITION_LIESHOU_NUM]		= "LieShouNum";
		m_kConditionToName[TaskConditionType.CONDITION_DMONIATE_GOD]	= "DominateGod";
		m_kConditionToName[TaskConditionType.CONDITION_RES_GAIN]		= "ResGain";
		m_kConditionToName[TaskConditionType.CONDITION_TEAM_LEVEL]		= "TeamLevel";
		m_kConditionToName[TaskConditionType.CONDITION_TOTAL_POWER]		= "TotalPower";
		m_kConditionToName[TaskConditionType.CONDITION_DAILY_RECHARGE]	= "DailyRecharge";
		m_kConditionToName[TaskConditionType.CONDITION_TOTAL_RECHARGE]	= "TotalRecharge";
		m_kConditionToName[TaskConditionType.CONDITION_DAILLOGIN]		= "DailyLogin";
		m_kConditionToName[TaskConditionType.CONDITION_DISCOUNTS_SELLING]	= "DiscountSelling";
		m_kConditionToName[TaskConditionType.CONDITION_ITEM_GAIN]		= "ItemGain";
		m_kConditionToName[TaskConditionType.CONDITION_EQUIP_STRENGTH_COUNT]	= "EquipIntensifyCount";
		m_kConditionToName[TaskConditionType.CONDITION_EQUIP_STAR_COUNT]	= "EquipStarCount";
		m_kConditionToName[TaskConditionType.CONDITION_EQUIP_UPGRADE_COUNT]	= "EquipevolveCount";
		m_kConditionToName[TaskConditionType.CONDITION_EXPEDITION_REWARD_LEVEL]	= "ExpeditionRewardLevel";
		m_kConditionToName[TaskConditionType.CONDITION_STONE_NUM]		= "StoneNum";
		m_kConditionToName[TaskConditionType.CONDITION_HERONUM]			= "HeroNum";
		m_kConditionToName[TaskConditionType.CONDITION_ARENA_RANK]		= "AthleticsRank";
		m_kConditionToName[TaskConditionType.CONDITION_FOUNDITION_NUM]	= "FoundationNum";
		m_kConditionToName[TaskConditionType.CONDITION_SINGLE_RECHARGE]	= "SingleRecharge";
		m_kConditionToName[TaskConditionType.CONDITION_RES_CONSUME]		= "ResConsume";
		m_kConditionToName[TaskConditionType.CONDITION_TOTAL_BATTLE_STAR]	= "TotalBattleStar";
		m_kConditionToName[TaskConditionType.CONDITION_HERO_BREAK_NUM]	= "HeroBreakNum";
		m_kConditionToName[TaskConditionType.CONDITION_HERO_STAR_NUM]	= "HeroStarNum";
		m_kConditionToName[TaskConditionType.CONDITION_BEAST_NUM]		= "BeastNum";
		m_kConditionToName[TaskConditionType.CONDITION_BEAST_STAR_NUM]	= "BeastStarNum";
		m_kConditionToName[TaskConditionType.CONDITION_MONEY_LEVEL]		= "MoneyLevel";
		// Several members are spelled CONDTION_ in the enum, so code that refers to them must use
		// that spelling; the text form is still "MoneyNum".
		m_kConditionToName[TaskConditionType.CONDTION_MONEY_NUM]		= "MoneyNum";
		m_kConditionToName[TaskConditionType.CONDTION_GAIN_HERO]		= "GainHero";
		m_kConditionToName[TaskConditionType.CONDTION_HERO_LEVELUP_NUM]	= "HeroLevelupNum";
		m_kConditionToName[TaskConditionType.CONDTION_LINGQI_LEVELUP_NUM]	= "LingQiLevelupNum";
		m_kConditionToName[TaskConditionType.CONDITION_DALUO_NUM]		= "DaLuoNum";
		m_kConditionToName[TaskConditionType.CONDITION_LEIYU_NUM]		= "LeiYuNum";
		m_kConditionToName[TaskConditionType.CONDITION_BAILONG_NUM]		= "BaiLongNum";
		m_kConditionToName[TaskConditionType.CONDITION_LINGSHOU_NUM]	= "LingShouGuNum";
		// CONDITION_SKYMONSTER_NUM is matched by "TianShouZhanNum", and CONDITION_LINGSHOU_NUM
		// above by "LingShouGuNum", not by their enum wording.
		m_kConditionToName[TaskConditionType.CONDITION_SKYMONSTER_NUM]	= "TianShouZhanNum";
		m_kConditionToName[TaskConditionType.CONDITION_SHENSHI_LEVEL_NUM]	= "ShenShiLevelNum";
		m_kConditionToName[TaskConditionType.CONDITION_ZHUJI_NUM]		= "ZhuJiNum";
		m_kConditionToName[TaskConditionType.CONDITION_SUM_LOGIN_COUNT]	= "SumLoginCount";
		m_kConditionToName[TaskConditionType.CONDITION_SUN_CHARGE_COUNT]	= "SumChargeCount";
		m_kConditionToName[TaskConditionType.CONDITION_INSCRIPTION_STRENTH_NUM]	= "InscriptionStrengthNum";
		m_kConditionToName[TaskConditionType.CONDITION_OPEN_BATTLE_SLOT]	= "OpenBattleSlot";
		m_kConditionToName[TaskConditionType.CONDITION_OFFLINEREWARDBOX_NUM]	= "OfflineRewardBoxNum";
		m_kConditionToName[TaskConditionType.CONDITION_USE_TREASURE_NUM]	= "UseTreasureNum";
		m_kConditionToName[TaskConditionType.CONDITION_BEAST_MOUNT_NUM]	= "BeastMountNum";
		m_kConditionToName[TaskConditionType.CONDITION_DAILYACTIVE_COUNT]	= "DailyActiveCount";
		m_kConditionToName[TaskConditionType.CONDITION_HERO_WING_NUM]	= "HeroWingNum";
		m_kConditionToName[TaskConditionType.CONDITION_INSCRIPTION_NUM]	= "InscriptionNum";
		m_kConditionToName[TaskConditionType.CONDITION_LINGQI_LEVEL_NUM]	= "LingQiLevelNum";
		m_kConditionToName[TaskConditionType.CONDITION_BEAST_LEVELUP_NUM]	= "BeastLevelupNum";
		// Assigns the same name that CONDITION_ZHUJI_NUM already received earlier, so the map does
		// not change.
		m_kConditionToName[TaskConditionType.CONDITION_ZHUJI_NUM]		= "ZhuJiNum";
		m_kConditionToName[TaskConditionType.CONDITION_SHOP_BUY_NUM]	    = "ShopBuyNum";
		m_kConditionToName[TaskConditionType.CONDITION_ELITE_SPACE_NUM]	= "EliteSpaceNum";
		m_kConditionToName[TaskConditionType.CONDITION_POWER_APPEND]	= "PowerAppend";
		m_kConditionToName[TaskConditionType.CONDITION_HERO_LEVEL_NUM]	= "HeroLevelNum";	

		// "HeroSkillLevelNum" differs from "SkillLevel" and "SkillTotalLevel", so each of these
		// keeps its own reverse entry.
		m_kConditionToName[TaskConditionType.CONDITION_SKILL_LEVEL_NUM]	= "HeroSkillLevelNum";
		m_kConditionToName[TaskConditionType.CONDTION_BEAST_LEVELUP_TYPE]	= "BeastLevelType";
		m_kConditionToName[TaskConditionType.CONDITION_EQUIP_TOTAL_LEVEL]	= "EquipTotalLevel";
		// Repeats the earlier CONDTION_GAIN_HERO entry with the same name, so the map does not
		// change.
		m_kConditionToName[TaskConditionType.CONDTION_GAIN_HERO]			= "GainHero";
		m_kConditionToName[TaskConditionType.CONDITION_BAILONG_TOP]		= "BaiLongTop";
		m_kConditionToName[TaskConditionType.CONDITION_HERO_WING_LEVEL_NUM]	= "HeroWingLevelNum";
		m_kConditionToName[TaskConditionType.CONDITION_SWEEP_NUM]		= "BattleSweepNum";
		m_kConditionToName[TaskConditionType.CONDITION_SETTING]			= "Setting";
		m_kConditionToName[TaskConditionType.CONDITION_SKILL_LEVELUP_NUM]	= "SkillLevelUpNum";
		m_kConditionToName[TaskConditionType.CONDITION_ZHUJI_EXP_NUM]	= "ZhuJiExp";
		m_kConditionToName[TaskConditionType.CONDITION_ITEM_CONSUME_NUM]	= "ItemConsumeNum";
		m_kConditionToName[TaskConditionType.CONDITION_ALLROUNDPIECE_USE_NUM]	= "AllRoundPieceUseNum";
		m_kConditionToName[TaskConditionType.CONDITION_LIESHOU_TOP]		= "LieShouTop";
		m_kConditionToName[TaskConditionType.CONDITION_EQUIP_ACTIVE_LEVEL]	= "EquipActiveLevel";
		m_kConditionToName[TaskConditionType.CONDITION_GOD_BLESS_POWER_NUM]	= "HeroGodPowerUp";
		m_kConditionToName[TaskConditionType.CONDITION_SKY_BLESS_POWER_NUM]	= "DominateGodPowerUp";
		m_kConditionToName[TaskConditionType.CONDITION_STONE_COMBINE_NUM]	= "StoneCombineNum";
		m_kConditionToName[TaskConditionType.CONDITION_SKILL_TOTAL_LEVEL]	= "SkillTotalLevel";
		m_kConditionToName[TaskConditionType.CONDITION_BUY_TILI_NUM]	    = "TotalTiLiBuy";
		m_kConditionToName[TaskConditionType.CONDITION_VIP_LEVEL]       = "VipLevel";
		m_kConditionToName[TaskConditionType.CONDITION_ZHUZAIZHENGBA_RANK]   = "ZhuZaiRank";
		m_kConditionToName[TaskConditionType.CONDITION_RANK_POWER_RANK] = "PowerRank";
 		// CONDITION_FINISH_DOWNLOAD is matched by the text "Update".
 		m_kConditionToName[TaskConditionType.CONDITION_FINISH_DOWNLOAD] = "Update";
 		m_kConditionToName[TaskConditionType.CONDITION_ELEMENT_HERO_LEVELUP] = "ElementHeroLevelup";
 		m_kConditionToName[TaskConditionType.CONDITION_ELEMENT_HERO_SLOT] = "ElementHeroJewel";
 		m_kConditionToName[TaskConditionType.CONDITION_ELEMENT_HERO_SKILL_LV] = "ElementHeroSkillLv";

		// The reverse map is built from the finished forward map and holds one entry per distinct
		// name. If two types shared a name, only one would survive, and which one would depend on
		// enumeration order.
		foreach (KeyValuePair<TaskConditionType, string> kInfo in m_kConditionToName)
		{
			m_kNameToCondition[kInfo.Value] = kInfo.Key;
		}
    }

    public TaskConditionType GetCondtionType(string strCondition)
    {
        // Without this call, the first lookup would dereference a null dictionary.
        InitCondition();

        // Matching is exact and case-sensitive under the default comparer, so "talk" gives
        // CONDITION_NULL. A null argument makes ContainsKey throw ArgumentNullException.
        if (m_kNameToCondition.ContainsKey(strCondition))
        {
            return m_kNameToCondition[strCondition];
        }

        // An unmatched name returns CONDITION_NULL rather than throwing, so callers must test for
        // CONDITION_NULL to tell a bad name from a real condition.
        return TaskConditionType.CONDITION_NULL;
    }

    public string GetConditionStr(TaskConditionType Type)
    {
        InitCondition();

        // CONDITION_NULL has no table entry, so it gets the fallback text, as does any other type
        // left out of the table.
        if (m_kConditionToName.ContainsKey(Type))
        {
            return m_kConditionToName[Type];
        }

        // No table entry has this fallback text as its name, so passing it back to GetCondtionType
        // gives CONDITION_NULL.
        return "known condition";
    }

    /// <summary>
    /// Stays null until the first lookup, and InitCondition tests exactly this null state.
    /// </summary>
    private Dictionary<string, TaskConditionType> m_kNameToCondition;
    /// <summary>
    /// The type-to-name table is the only source for both lookup directions.
    /// </summary>
    private Dictionary<TaskConditionType, string> m_kConditionToName;
}
