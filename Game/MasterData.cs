/*
 * Lazily builds lookup tables for dominate equipment and stone data from the first record of two
 * XML hash databases, then combines them with the local player's slot list and item counts to
 * answer upgrade, break, star and master checks for the eight equipment slots. The getters fill
 * each table on first access and cache it in its field, and the check methods read them through
 * those getters. Slot state always comes live from Player.LocalPlayer, and slots missing from the
 * player's list are treated as level 0. Further parts hold UI flags and cached operate-activity
 * records; each Try...OperateActivityBase method fills the field that the matching CanGet... check
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// UI数据管理器
/// 功能:
///		1、主宰强化界面
/// </summary>


/// <summary>
/// UI数据管理器
/// 功能:
///		1、保存各自UI界面数据，独立于NGUI之外
/// </summary>

public partial class MasterData
{
	/// <summary>
	/// 主宰装备建筑位
	/// </summary>
	private Dictionary<int, Dictionary<int, DominateEquip>> _dominateEquipDatas;

	/// <summary>
	/// 主宰装备强化
	/// </summary>
	private Dictionary<int, DominateEquipStrength> _dominateEquipStrengthDatas;

	/// <summary>
	/// 主宰装备突破
	/// </summary>
	private Dictionary<int, DominateEquipBreak> _dominateEquipBreakDatas;

	/// <summary>
	/// 主宰装备星级
	/// </summary>
	private Dictionary<int, DominateEquipStar> _dominateEquipStarDatas;

	/// <summary>
	/// 主宰装备品阶升级
	/// </summary>
	private Dictionary<int, DominateEquipRankUp> _dominateEquipRankUpDatas;

	/// <summary>
	/// 主宰装备强化大师
	/// </summary>
	private Dictionary<int, DominateEquipStrengthMaster> _dominateEquipStrengthMasterDatas;

	/// <summary>
	/// 主宰装备星级大师
	/// </summary>
	private Dictionary<int, DominateEquipStarMaster> _dominateEquipStarMasterDatas;

	/// <summary>
	/// 主宰装备品阶大师
	/// </summary>
	private Dictionary<int, DominateEquipRankMaster> _dominateEquipRankMasterDatas;

	/// <summary>
	/// 主宰装备解锁
	/// </summary>
	private Dictionary<int, DominateEquipUnlock> _dominateEquipUnlockDatas;

	/// <summary>
	/// 主宰宝石等级
	/// </summary>
	private Dictionary<int, DominateStoneLevelData> _dominateStoneLevelData;

	/// <summary>
	/// 主宰装备宝石解锁
	/// </summary>
	private Dictionary<int, DominateEquipStoneUnlockData> _dominateEquipStoneUnlockData;

	/// <summary>
	/// 主宰幻兽宝石解锁
	/// </summary>
	private Dictionary<int, DominateBeastStoneUnlockData> _dominateBeastStoneUnlockData;


	/// <summary>
	/// 解锁宝石
	/// </summary>
	/// <param name="StoneType"></param>
	/// <param name="StoneLevel"></param>
	/// <returns></returns>
	public DominateStoneLevelData GetDominateStoneLevelDatasByTypeAndLevel(int StoneType, int StoneLevel)
	{
		// Scans every stone level row for one whose Level and Tone_Type both match. The loop
		// variable is also the result, so on no match the method returns the last row enumerated,
		// or this fresh instance if the table is empty.
		DominateStoneLevelData datasByTypeAndLevel = new DominateStoneLevelData();
		foreach (KeyValuePair<int, DominateStoneLevelData> current in this.DominateStoneLevelDatas)
		{
			datasByTypeAndLevel = current.Value;
			if (datasByTypeAndLevel.Level == StoneLevel && datasByTypeAndLevel.Tone_Type == StoneType)
			{
				return datasByTypeAndLevel;
			}
		}
		return datasByTypeAndLevel;
	}

	/// <summary>
	/// 装备类型
	/// </summary>
	/// <param name="EquipType"></param>
	/// <returns></returns>
	public DominateEquipStoneUnlockData GetDominateEquipStoneUnlockDataByEquipType(int EquipType)
	{
		DominateEquipStoneUnlockData datasByTypeAndLevel = new DominateEquipStoneUnlockData();
		// The table being scanned is already keyed by Tone_type, so the scan compares on the same
		// field the dictionary uses as its key. On no match it returns the last row visited, or a
		// fresh instance when the table is empty.
		foreach (KeyValuePair<int, DominateEquipStoneUnlockData> current in this.DominateEquipStoneUnlockDatas)
		{
			datasByTypeAndLevel = current.Value;
			if (datasByTypeAndLevel.Tone_type == EquipType)
			{
				return datasByTypeAndLevel;
			}
		}
		return datasByTypeAndLevel;
	}

	/// <summary>
	/// 幻兽类型
	/// </summary>
	/// <param name="BeastType"></param>
	/// <returns></returns>
	public DominateBeastStoneUnlockData GetDominateBeastStoneUnlockDatasByBeastType(int BeastType)
	{
		DominateBeastStoneUnlockData datasByTypeAndLevel = new DominateBeastStoneUnlockData();
		// Same pattern as the equipment version: a linear scan on Tone_type, with the last
		// enumerated row or a new instance returned when nothing matches.
		foreach (KeyValuePair<int, DominateBeastStoneUnlockData> current in this.DominateBeastStoneUnlockDatas)
		{
			datasByTypeAndLevel = current.Value;
			if (datasByTypeAndLevel.Tone_type == BeastType)
			{
				return datasByTypeAndLevel;
			}
		}
		return datasByTypeAndLevel;
	}

	/// <summary>
	/// 主宰装备
	/// </summary>
	public Dictionary<int, Dictionary<int, DominateEquip>> DominateEquipDatas
	{
		get
		{
			if (this._dominateEquipDatas == null)
			{
				this._dominateEquipDatas = new Dictionary<int, Dictionary<int, DominateEquip>>();
				// Only Datas[0] of the database is read. Rows are grouped first by Type and then
				// by EquipRank. A later row with the same Type and rank replaces an earlier one
				// instead of throwing.
				DominateEquip[] dominateEquipDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipSection.DominateEquipDatas;
				for (int i = 0; i < dominateEquipDatas.Length; i++)
				{
					// The first row of a Type creates its inner dictionary. Both branches then
					// store the row under its EquipRank.
					if (!this._dominateEquipDatas.ContainsKey(dominateEquipDatas[i].Type))
					{
						this._dominateEquipDatas[dominateEquipDatas[i].Type] = new Dictionary<int, DominateEquip>();
						this._dominateEquipDatas[dominateEquipDatas[i].Type][dominateEquipDatas[i].EquipRank] = dominateEquipDatas[i];
					}
					else
					{
						this._dominateEquipDatas[dominateEquipDatas[i].Type][dominateEquipDatas[i].EquipRank] = dominateEquipDatas[i];
					}
				}
			}
			return this._dominateEquipDatas;
		}
	}

	/// <summary>
	/// 主宰装备强化
	/// </summary>
	public Dictionary<int, DominateEquipStrength> DominateEquipStrengthDatas
	{
		get
		{
			if (this._dominateEquipStrengthDatas == null)
			{
				this._dominateEquipStrengthDatas = new Dictionary<int, DominateEquipStrength>();
				// Keyed by StrengthRank through the indexer, so a duplicate rank silently keeps
				// the last row. The upgrade checks rely on these ranks running from 1 to Count.
				DominateEquipStrength[] dominateEquipStrengthDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipStrengthSection.DominateEquipStrengthDatas;
				for (int i = 0; i < dominateEquipStrengthDatas.Length; i++)
				{
					this._dominateEquipStrengthDatas[dominateEquipStrengthDatas[i].StrengthRank] = dominateEquipStrengthDatas[i];
				}
			}
			return this._dominateEquipStrengthDatas;
		}
	}

	/// <summary>
	/// 主宰装备突破
	/// </summary>
	public Dictionary<int, DominateEquipBreak> DominateEquipBreakDatas
	{
		get
		{
			if (this._dominateEquipBreakDatas == null)
			{
				this._dominateEquipBreakDatas = new Dictionary<int, DominateEquipBreak>();
				// Keyed by BreakLevel. DominateEquipCanStrengthUp looks rows up here by the
				// StrengthBreak value taken from a strength row.
				DominateEquipBreak[] dominateEquipBreakDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipBreakSection.DominateEquipBreakDatas;
				for (int i = 0; i < dominateEquipBreakDatas.Length; i++)
				{
					this._dominateEquipBreakDatas[dominateEquipBreakDatas[i].BreakLevel] = dominateEquipBreakDatas[i];
				}
			}
			return this._dominateEquipBreakDatas;
		}
	}
	
	/// <summary>
	/// 主宰装备星级
	/// </summary>
	public Dictionary<int, DominateEquipStar> DominateEquipStarDatas
	{
		get
		{
			if (this._dominateEquipStarDatas == null)
			{
				this._dominateEquipStarDatas = new Dictionary<int, DominateEquipStar>();
				// Keyed by StarRank. The star check reads the row for StarLevel + 1, so ranks are
				// expected to be 1 to Count with no gaps.
				DominateEquipStar[] dominateEquipStarDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipStarSection.DominateEquipStarDatas;
				for (int i = 0; i < dominateEquipStarDatas.Length; i++)
				{
					this._dominateEquipStarDatas[dominateEquipStarDatas[i].StarRank] = dominateEquipStarDatas[i];
				}
			}
			return this._dominateEquipStarDatas;
		}
	}

	/// <summary>
	/// 主宰装备品阶升级
	/// </summary>
	public Dictionary<int, DominateEquipRankUp> DominateEquipRankUpDatas
	{
		get
		{
			if (this._dominateEquipRankUpDatas == null)
			{
				this._dominateEquipRankUpDatas = new Dictionary<int, DominateEquipRankUp>();
				// Keyed by EquipRank. The quality check treats Count as the maximum rank and reads
				// the row for RankLevel + 1.
				DominateEquipRankUp[] dominateEquipRankUpDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipRankUpSection.DominateEquipRankUpDatas;
				for (int i = 0; i < dominateEquipRankUpDatas.Length; i++)
				{
					this._dominateEquipRankUpDatas[dominateEquipRankUpDatas[i].EquipRank] = dominateEquipRankUpDatas[i];
				}
			}
			return this._dominateEquipRankUpDatas;
		}
	}

	/// <summary>
	/// 主宰装备强化大师
	/// </summary>
	public Dictionary<int, DominateEquipStrengthMaster> DominateEquipStrengthMasterDatas
	{
		get
		{
			if (this._dominateEquipStrengthMasterDatas == null)
			{
				this._dominateEquipStrengthMasterDatas = new Dictionary<int, DominateEquipStrengthMaster>();
				// Keyed by ID. The master activation check indexes by level + 1, so IDs must be 1
				// to Count.
				DominateEquipStrengthMaster[] dominateEquipStrengthMasterDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipStrengthMasterSection.DominateEquipStrengthMasterDatas;
				for (int i = 0; i < dominateEquipStrengthMasterDatas.Length; i++)
				{
					this._dominateEquipStrengthMasterDatas[dominateEquipStrengthMasterDatas[i].ID] = dominateEquipStrengthMasterDatas[i];
				}
			}
			return this._dominateEquipStrengthMasterDatas;
		}
	}

	/// <summary>
	/// 主宰装备星级大师
	/// </summary>
	public Dictionary<int, DominateEquipStarMaster> DominateEquipStarMasterDatas
	{
		get
		{
			if (this._dominateEquipStarMasterDatas == null)
			{
				this._dominateEquipStarMasterDatas = new Dictionary<int, DominateEquipStarMaster>();
				DominateEquipStarMaster[] dominateEquipStarMasterDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipStarMasterSection.DominateEquipStarMasterDatas;
				for (int i = 0; i < dominateEquipStarMasterDatas.Length; i++)
				{
					this._dominateEquipStarMasterDatas[dominateEquipStarMasterDatas[i].ID] = dominateEquipStarMasterDatas[i];
				}
			}
			return this._dominateEquipStarMasterDatas;
		}
	}

	/// <summary>
	/// 主宰装备品阶大师
	/// </summary>
	public Dictionary<int, DominateEquipRankMaster> DominateEquipRankMasterDatas
	{
		get
		{
			if (this._dominateEquipRankMasterDatas == null)
			{
				this._dominateEquipRankMasterDatas = new Dictionary<int, DominateEquipRankMaster>();
				DominateEquipRankMaster[] dominateEquipRankMasterDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipRankMasterSection.DominateEquipRankMasterDatas;
				for (int i = 0; i < dominateEquipRankMasterDatas.Length; i++)
				{
					this._dominateEquipRankMasterDatas[dominateEquipRankMasterDatas[i].ID] = dominateEquipRankMasterDatas[i];
				}
			}
			return this._dominateEquipRankMasterDatas;
		}
	}

	/// <summary>
	/// 主宰装备解锁
	/// </summary>
	public Dictionary<int, DominateEquipUnlock> DominateEquipUnlockDatas
	{
		get
		{
			if (this._dominateEquipUnlockDatas == null)
			{
				this._dominateEquipUnlockDatas = new Dictionary<int, DominateEquipUnlock>();
				DominateEquipUnlock[] dominateEquipUnlockDatas = ViSealedXMLHashDB<ZhuZaiEquipData, ZhuZaiEquipDataCollect>.Datas[0].DominateEquipUnlockSection.DominateEquipUnlockDatas;
				for (int i = 0; i < dominateEquipUnlockDatas.Length; i++)
				{
					this._dominateEquipUnlockDatas[dominateEquipUnlockDatas[i].Type] = dominateEquipUnlockDatas[i];
				}
			}
			return this._dominateEquipUnlockDatas;
		}
	}

	/// <summary>
	/// 主宰宝石等级
	/// </summary>
	public Dictionary<int, DominateStoneLevelData> DominateStoneLevelDatas
	{
		get
		{
			if (this._dominateStoneLevelData == null)
			{
				this._dominateStoneLevelData = new Dictionary<int, DominateStoneLevelData>();
				// Unlike the equipment tables this uses Add, so a duplicate ID throws. Because the
				// field is assigned before the loop, a later get would return whatever rows were
				// added before the throw.
				DominateStoneLevelData[] dominateStoneLevelDatas = ViSealedXMLHashDB<DominateStoneData, DominateStoneDataCollect>.Datas[0].DominateStoneLevelSection.DominateStoneLevelDatas;
				for (int i = 0; i < dominateStoneLevelDatas.Length; i++)
				{
					this._dominateStoneLevelData.Add(dominateStoneLevelDatas[i].ID, dominateStoneLevelDatas[i]);
				}
			}
			return this._dominateStoneLevelData;
		}
	}

	/// <summary>
	/// 主宰装备宝石解锁
	/// </summary>
	public Dictionary<int, DominateEquipStoneUnlockData> DominateEquipStoneUnlockDatas
	{
		get
		{
			if (this._dominateEquipStoneUnlockData == null)
			{
				this._dominateEquipStoneUnlockData = new Dictionary<int, DominateEquipStoneUnlockData>();
				// Keyed by Tone_type with Add, so two rows with the same Tone_type throw during
				// the first access.
				DominateEquipStoneUnlockData[] dominateEquipStoneUnlockDatas = ViSealedXMLHashDB<DominateStoneData, DominateStoneDataCollect>.Datas[0].DominateEquipStoneUnlockSection.DominateEquipStoneUnlockDatas;
				for (int i = 0; i < dominateEquipStoneUnlockDatas.Length; i++)
				{
					this._dominateEquipStoneUnlockData.Add(dominateEquipStoneUnlockDatas[i].Tone_type, dominateEquipStoneUnlockDatas[i]);
				}
			}
			return this._dominateEquipStoneUnlockData;
		}
	}

	/// <summary>
	/// 主宰幻兽宝石解锁
	/// </summary>
	public Dictionary<int, DominateBeastStoneUnlockData> DominateBeastStoneUnlockDatas
	{
		get
		{
			if (this._dominateBeastStoneUnlockData == null)
			{
				this._dominateBeastStoneUnlockData = new Dictionary<int, DominateBeastStoneUnlockData>();
				DominateBeastStoneUnlockData[] dominateBeastStoneUnlockDatas = ViSealedXMLHashDB<DominateStoneData, DominateStoneDataCollect>.Datas[0].DominateBeastStoneUnlockSection.DominateBeastStoneUnlockDatas;
				for (int i = 0; i < dominateBeastStoneUnlockDatas.Length; i++)
				{
					this._dominateBeastStoneUnlockData.Add(dominateBeastStoneUnlockDatas[i].Tone_type, dominateBeastStoneUnlockDatas[i]);
				}
			}
			return this._dominateBeastStoneUnlockData;
		}
	}


}

public partial class MasterData 
{
	/// <summary>
	/// 装备品阶强化是否能升级
	/// </summary>
    /// <param name="state">1不能，2经验足够1次，3经验足够两次</param>
	/// <returns></returns>
	public bool DominateEquipCanQualityUp(int slot,ref int state)
	{
		DominateEquipSoltInfo info = GetDominateEquipSlotInfo( slot );
		// A RankLevel equal to the table size means the slot is at its top rank. This works only
		// if ranks are numbered 1 to Count.
		if (info.RankLevel == DominateEquipRankUpDatas.Count)
		{
            state = 1;
			return false;
		}
		// A State of 0 is treated as not upgradable here, as in the other slot checks.
		if (info.State == 0)
		{
            state = 1;
			return false;
		}
		// Example: with RankLevel 3 this reads the row for rank 4. That row gives the material,
		// the experience to reach it and the master level it needs.
		DominateEquipRankUp nextLevelUp = DominateEquipRankUpDatas[info.RankLevel + 1];
		int materialNum = _GetItemNum(nextLevelUp.MaterialID);
		// oneExp is how many pieces fill one level-up, truncated to an int. Example: LevelUpExp
		// 1000 and a per-piece value of 30 give 33. Then 40 pieces give a progress of about 1.21
		// and state 3, 25 pieces give about 0.76 and state 2, and 10 pieces give state 1.
		int oneExp = (int)((float)nextLevelUp.LevelUpExp / (float)ConstValue.MasterEquipRankUpPerPieceValue.Value);
        float progress = (float)materialNum / (float)oneExp;
        if (progress > 1)
        {
            state = 3;
        }
        else if (progress > 0.6f)
        {
            state = 2;
        }
        else
        {
           
            state = 1;
        }
        // The checks from here on override the progress-based state with 1 when they fail. So
        // state 2 or 3 survives only past the master level and material checks.
        if (Player.LocalPlayer.Property.DominateCommonProperty.UpgradeActiveLevel.Value < nextLevelUp.RankMasterLevel)
        {
            state = 1;
            return false;
        }
		if( materialNum < nextLevelUp.MaterialNum )
		{
            state = 1;
            return false;
		}
		// When RankUpExp is 0 the method returns false but keeps the state it has already set. A
		// caller can therefore see state 2 or 3 with a false result.
		if (info.RankUpExp == 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 检查装备强化物资是否足够
	/// </summary>
	/// <param name="slot"></param>
	/// <returns></returns>
	public bool DominateEquipCanStrengthUp(int slot)
	{
		DominateEquipSoltInfo info = GetDominateEquipSlotInfo(slot);
		// At the last strength rank there is no next row to read, so the method stops before the
		// lookup.
		if (info.StrengthLevel == DominateEquipStrengthDatas.Count)
		{//已经满级
			return false;
		}
		if (info.State == 0)
		{
			return false;
		}
		DominateEquipStrength nextLevelUp = DominateEquipStrengthDatas[info.StrengthLevel + 1];
		// The break requirement comes from the current level's row, not the next one. Level 0 has
		// no row, so it needs no break. The table is read through UIDataMgr.Ins.UIMasterData
		// rather than through this instance.
		int needBreak = info.StrengthLevel == 0 ? 0 : UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[info.StrengthLevel].StrengthBreak;
		// Example: if the level-10 row has StrengthBreak 2 and the slot's StrengthBreak is 1, the
		// slot must break first. Then the costs of break row 2 are checked instead of the next
		// level's gold cost.
		bool needStop = needBreak != 0 && info.StrengthBreak < needBreak;
		if (needStop)
		{
			DominateEquipBreak breakDate = UIDataMgr.Ins.UIMasterData.DominateEquipBreakDatas[needBreak];
			// Both the break's gold cost and its material count must be covered. Failing either
			// one returns false.
			if (Player.LocalPlayer.JinBi < breakDate.GoldCost)
			{
				return false;
			}
			int materialNum = _GetItemNum(breakDate.MaterialID);
			if (materialNum < breakDate.MaterialNum)
			{
				return false;
			}
		}
		else
		{
			// Without a pending break, only gold is checked for a normal strength level-up.
			if (Player.LocalPlayer.JinBi < nextLevelUp.GoldCost)
			{
				return false;
			}
		}
		return true;
	}

    /// <summary>
    /// 装备检查星级强化物资是否足够
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    public bool DominateEquipCanStarUp(int slot)
    {
        DominateEquipSoltInfo info = GetDominateEquipSlotInfo(slot);
        if (info.StarLevel == DominateEquipStarDatas.Count)
        {//已经满级
            return false;
        }
        if (info.State == 0)
        {
            return false;
        }
        // A star level-up needs gold and two different materials, each checked against its own
        // cost from the next star row.
        DominateEquipStar nextLevelUp = DominateEquipStarDatas[info.StarLevel + 1];
        if (Player.LocalPlayer.JinBi < nextLevelUp.GoldCost)
        {
            return false;
        }
        int materialNum = _GetItemNum(nextLevelUp.Material_1);
        if (materialNum < nextLevelUp.MaterialCost_1)
        {
            return false;
        }
        materialNum = _GetItemNum(nextLevelUp.Material_2);
        if (materialNum < nextLevelUp.MaterialCost_2)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 装备品阶大师是否可以激活
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool DominateEquipQualityMasterCanActive(int level)
    {
        // A level equal to the table size means every master tier is already active. Otherwise the
        // requirement of tier level + 1 is read.
        if ( level == DominateEquipRankMasterDatas.Count )
        {
            return false;
        }
        DominateEquipRankMaster next = DominateEquipRankMasterDatas[level + 1];
        // All eight slots, numbered 1 to 8, must meet the tier's rank requirement. A slot missing
        // from the player's list counts as rank 0 and blocks activation.
        for (int i = 0; i < 8; ++i)
        {
            if (GetDominateEquipSlotInfo(i + 1).RankLevel < next.RankRequire)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 装备强化大师是否可以激活
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool DominateEquipStrengthMasterCanActive(int level)
	{
		if( level == DominateEquipStrengthMasterDatas.Count )
		{
			return false;
		}
        DominateEquipStrengthMaster next = DominateEquipStrengthMasterDatas[level + 1];
		// Same rule for strength: the lowest strength level among slots 1 to 8 decides. One slot
		// below RequireLevel returns false.
		for( int i = 0; i < 8; ++i )
		{
			if( GetDominateEquipSlotInfo(i+1).StrengthLevel < next.RequireLevel )
			{
				return false;
			}
		}
		return true;
    }
    /// <summary>
    /// 装备星级大师是否可以激活
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool DominateEquipStarMasterCanActive(int level)
    {
        if (level == DominateEquipStarMasterDatas.Count)
        {
            return false;
        }
        DominateEquipStarMaster next = DominateEquipStarMasterDatas[level + 1];
        // Star master tiers follow the same rule, checked against every slot's StarLevel.
        for (int i = 0; i < 8; ++i)
        {
            if (GetDominateEquipSlotInfo(i + 1).StarLevel < next.RequireLevel)
            {
                return false;
            }
        }
        return true;
    }

	/// <summary>
	/// Returns the stack count of the local player's item with this id, or 0 when the player has no
	/// such item.
	/// </summary>
	private int _GetItemNum( int id )
	{
		ItemProperty itemProperty;
		if (LocalPlayerControler.Instance.TryGetItemProperty(id, out itemProperty))
		{
			return itemProperty.StackCount;
		}
		return 0;
	}
}

public partial class MasterData
{
    public DominateEquipSoltInfo GetDominateEquipSlotInfo(int key)
    {
        // A slot absent from the player's list comes back with its key as Type and all levels and
        // break set to 0. Callers can therefore index tables with level + 1 without a null check.
        var result = new DominateEquipSoltInfo();
        if (!TryGetDominateEquipSlotInfo(ref result, key))
        {
            result.Type = (sbyte)key;
            result.RankLevel = 0;
            result.StrengthLevel = 0;
            result.StarLevel = 0;
            result.StrengthBreak = 0;
        }
        return result;
    }

    public bool TryGetDominateEquipSlotInfo(ref DominateEquipSoltInfo info, int key)
    {
        // The slot list is keyed by ViStreamInt32 wrapping the slot number, so the key is wrapped
        // once for the lookup and again for the read.
        if (Player.LocalPlayer.Property.DominateEquipSoltInfoList.Array.ContainsKey(new ViStreamInt32(key)))
        {
            info = (DominateEquipSoltInfo)Player.LocalPlayer.Property.DominateEquipSoltInfoList.Array[new ViStreamInt32(key)].Property;
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// 获取装备属性的值
    /// </summary>
    /// <param name="data"></param>
    /// <param name="index">0-1,装备属性条数</param>
    /// <returns></returns>
    public int GetMasterEquipAttributeValue(DominateEquip data, int index,int strengthLevel, int starLevel, int strengthBreak)
    {
        // Strength and break add flat amounts, and the star value acts as a percentage per star on
        // that sum. Example: base 100, +5 per strength for 10 levels, +20 per break for 2 breaks
        // and 10% per star for 3 stars gives (100+50+40)*1.3 = 247. Any index other than 0 or 1
        // returns 0.
        int attribute = 0;
        if (index == 0)
        {
            attribute = (int)((data.BasicValue_1 + (data.StrengthValueUp_1 * strengthLevel) + (data.BreakValueUp_1 * strengthBreak)) * (1 + data.StarValueUp_1 / 100f * starLevel));
        }
        else if (index == 1)
        {
            attribute = (int)((data.BasicValue_2 + data.StrengthValueUp_2 * strengthLevel + data.BreakValueUp_2 * strengthBreak) * (1 + data.StarValueUp_2 / 100f * starLevel));
        }
        return attribute;
    }
}


public partial class MasterData
{
    /// <summary>
    /// 返回是否有品阶提升完成待升阶红点标志
    /// </summary>
    public bool MasterEquipRankUpFlash()
    {
        // True as soon as any of slots 1 to 8 holds nonzero RankUpExp, the same value that makes
        // the quality check return true.
        for (int i = 0; i < 8; i++)
        {
            if (GetDominateEquipSlotInfo(i + 1).RankUpExp != 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 返回是否有品阶提升完成待升阶红点标志
    /// </summary>
    public bool MasterEquipRankUpFlash(int i)
    {
        // Takes a zero-based index and adds 1 to get the slot number, matching the loop in the
        // parameterless overload.
        var info = GetDominateEquipSlotInfo(i + 1);
        if (info.RankUpExp != 0)
        {
            
            return true;
        }
        return false;
    }

    //闪烁上阶提示
    public void SetMasterEquipRankUpFlashState(TweenScale ts,bool b=true,int p=-1)
    {
        // The tween runs only when some slot has pending rank experience, b is true, and either no
        // slot is given (p = -1) or that slot itself has pending experience.
        if (MasterEquipRankUpFlash() && b && (p == -1 || MasterEquipRankUpFlash(p)))
        {
            ts.enabled = true;
        }
        else
        {
            ts.enabled = false;
            // Snapping the value to the end point leaves the scale resting at its final size
            // instead of wherever the tween stopped.
            ts.value = ts.to;
        }
    }
}

public partial class MasterData
{
    /// <summary>
    /// Both flags start true and are only stored here. Reading and resetting them is left to
    /// callers.
    /// </summary>
    private bool _starUpCheckBoxOnce = true;
    /// <summary>
    /// 星级自动购买界面一次
    /// </summary>
    public bool StarUpCheckBoxOnce
    {
        get { return _starUpCheckBoxOnce; }
        set { _starUpCheckBoxOnce = value; }
    }  
    
    private bool _starUpOnce = true;
    /// <summary>
    /// 星级自动购买界面一次
    /// </summary>
    public bool StarUpOnce
    {
        get { return _starUpOnce; }
        set { _starUpOnce = value; } 
    }
}


public partial class MasterData
{
    private ZhuZaiZhengBaDailyInfo _zhuZaiZhengBaDailyInfo = new ZhuZaiZhengBaDailyInfo();
    /// <summary>
    /// 主宰挣霸每日信息
    /// </summary>
    public ZhuZaiZhengBaDailyInfo ZhuZaiZhengBaDailyInfo
    {
        get { return _zhuZaiZhengBaDailyInfo; }
        set { _zhuZaiZhengBaDailyInfo = value; }
    }

    private OperateActivityBase _zhuZaiZhengBaOperateActivityBase = new OperateActivityBase();
    /// <summary>
    /// 主宰挣霸对应的活动
    /// </summary>
    public OperateActivityBase ZhuZaiZhengBaOperateActivityBase
    {
        get { return _zhuZaiZhengBaOperateActivityBase; }
        set { _zhuZaiZhengBaOperateActivityBase = value; }
    }

    /// <summary>
    /// 尝试获取主宰挣霸对应的活动
    /// </summary>
    /// <returns></returns>
    public bool TryGetZhuZaiZhengBaOperateActivityBase()
    {
        // The first activity of this type in the player's list is cached. When none exists the
        // method returns false and leaves the previously cached value in place.
        foreach (var value in Player.LocalPlayer.Property.OperateActivityList.Array)
        {
            if (value.Value.Property.Type.Value == (int)OperateActivityType.ZHUZAIZHENGBA)
            {
                _zhuZaiZhengBaOperateActivityBase = (OperateActivityBase)value.Value.Property;
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// 能不能领取主宰挣霸奖励
	/// </summary>
	/// <returns></returns>
	public bool CanGetZhuZaiZhengBaReward()
	{
		// The cached record is used only for its Index. The red point is read from the live
		// activity list, so it reflects the latest server state rather than the snapshot.
		if( _zhuZaiZhengBaOperateActivityBase.Equals(default(OperateActivityBase)) )
		{
			return false;
		}
		ViStreamInt32 key = new ViStreamInt32( _zhuZaiZhengBaOperateActivityBase.Index );
		if( Player.LocalPlayer.Property.OperateActivityList.Array.ContainsKey(key) ) 
		{
			return Player.LocalPlayer.Property.OperateActivityList.Array[key].Property.RedPoint > 0;
		}
		return false;
	}
}


public partial class MasterData
{
	public ElementSpaceResult ElementResult;

	/// <summary>
	/// 元素空间对应的详情
	/// </summary>
	private ElementBattleDetail _elementBattleDetail = new ElementBattleDetail();
	/// <summary>
	/// 元素空间对应的详情
	/// </summary>
	public ElementBattleDetail ElementBattleDetail
	{
		get { return _elementBattleDetail; }
		set { _elementBattleDetail = value; }
	}

	private OperateActivityBase _elementOperateActivityBase = new OperateActivityBase();
	/// <summary>
	/// 元素空间对应的活动
	/// </summary>
	public OperateActivityBase ElementOperateActivityBase
	{
		get { return _elementOperateActivityBase; }
		set { _elementOperateActivityBase = value; }
	}

	/// <summary>
	/// 尝试获取元素空间对应的活动
	/// </summary>
	/// <returns></returns>
	public bool TryGetElementOperateActivityBase()
	{
		foreach (var value in Player.LocalPlayer.Property.OperateActivityList.Array)
		{
			if (value.Value.Property.Type.Value == (int)OperateActivityType.ELEMENT_BATTLE)
			{
				_elementOperateActivityBase = (OperateActivityBase)value.Value.Property;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 尝试购买元素空间挑战次数
	/// </summary>
	/// <returns></returns>
	public bool TryBuyElementBattleUseCount(int challengeNum)
	{
		// The purchase dialog appears only when challengeNum is 0 or less. Otherwise nothing
		// happens and the method returns false.
		if (challengeNum <= 0)
		{
			ControlProperty mControlProperty = Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ELEMENT_SCORE);

			int userNum = mControlProperty.BuyCount;
			int costZuan = 0;

			for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++)
			{
				CostData data = ViSealedXMLDB<CostDatalist>.GetData(0).list[i];
				// Only the cost row whose ID is 15 is used.
				if (data.ID == 15)
				{
					int buyTimes = 0;
					// The purchase number is BuyCount + 1, capped at the number of price tiers.
					// Example: with 3 tiers and a BuyCount of 5 the third tier is used. If no tier
					// has a matching Num, the displayed cost stays 0.
					if (mControlProperty.BuyCount + 1 > data.NumCostDatas.Count)
					{
						buyTimes = data.NumCostDatas.Count;
					}
					else
					{
						buyTimes = mControlProperty.BuyCount + 1;
					}

					for (int j = 0; j < data.NumCostDatas.Count; j++)
					{
						if (data.NumCostDatas[j].Num == buyTimes)
						{
							costZuan = data.NumCostDatas[j].Cost;
							break;
						}
					}
					break;
				}
			}
			// The message shows the purchases made so far and the next price. The request is sent
			// only when the player confirms, and the method returns true once the dialog is shown,
			// not when the purchase succeeds.
			UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(80162), userNum, costZuan),
						() =>
						{
							SoundManager.Instance.PlayBtnScrollOpenSound();
							PlayerClientCellInvoker.BuyElementBattleCount(Player.LocalPlayer);
						});
			return true;
		}
		return false;
	}

	/// <summary>
	/// 是不是有任务可以领了
	/// </summary>
	/// <returns></returns>
	public bool HaveElementTaskToGet()
	{
		if (_elementOperateActivityBase.Equals(default(OperateActivityBase)))
		{
			return false;
		}

		// The keys are copied into a list and each task is then read by key. The first task whose
		// RewardState is 0 makes the result true.
		List<ViStreamInt32> taskCellIdKeyList = new List<ViStreamInt32>(Player.LocalPlayer.Property.ElementTaskList.Array.Keys);
		for (int j = 0; j < taskCellIdKeyList.Count; j++)
		{
			if (Player.LocalPlayer.Property.ElementTaskList.Array[taskCellIdKeyList[j]].Property.RewardState.Value == 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 能不能领取任务奖励
	/// </summary>
	/// <returns></returns>
	public bool CanGetElementTaskReward()
	{
		if (_elementOperateActivityBase.Equals(default(OperateActivityBase)))
		{
			return false;
		}

		List<ViStreamInt32> taskCellIdKeyList = new List<ViStreamInt32>(Player.LocalPlayer.Property.ElementTaskList.Array.Keys);
		for (int j = 0; j < taskCellIdKeyList.Count; j++)
		{
			// Same scan as HaveElementTaskToGet, but it looks for a RewardState of 2.
			if (Player.LocalPlayer.Property.ElementTaskList.Array[taskCellIdKeyList[j]].Property.RewardState.Value == 2)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// 元素空间积分
	/// </summary>
	/// <returns></returns>
	public bool CanGetElementScoreReward()
	{
		if (_elementOperateActivityBase.Equals(default(OperateActivityBase)))
		{
			return false;
		}
		// The score reward is signalled by the red point on the live element-space activity entry,
		// found through the cached Index.
		ViStreamInt32 key = new ViStreamInt32(_elementOperateActivityBase.Index);
		if (Player.LocalPlayer.Property.OperateActivityList.Array.ContainsKey(key))
		{
			return Player.LocalPlayer.Property.OperateActivityList.Array[key].Property.RedPoint > 0;
		}
		return false;
	}
}


public partial class MasterData
{
	/// <summary>
	/// 九宫格对应详情
	/// </summary>
	private JuGongGeDetail _jiuGongGeDetail = new JuGongGeDetail();

	/// <summary>
	/// 九宫格对应详情
	/// </summary>
	public JuGongGeDetail JuGongGeDetail
	{
		get { return _jiuGongGeDetail; }
		set { _jiuGongGeDetail = value; }
	}

	/// <summary>
	/// 九宫格对应是否已经被初始化了
	/// </summary>
	/// <value></value>
	public bool IsJiuGongGeDetailInited
	{
		// The detail counts as initialised once it no longer equals the default value of its type.
		get{return !_jiuGongGeDetail.Equals(default(JuGongGeDetail));}
	}

	private OperateActivityBase _jiuGongGeOperateActivityBase = new OperateActivityBase();
	/// <summary>
	/// 九宫格对应的活动
	/// </summary>
	public OperateActivityBase JiuGongGeOperateActivityBase
	{
		get { return _jiuGongGeOperateActivityBase; }
		set { _jiuGongGeOperateActivityBase = value; }
	}

	/// <summary>
	/// 尝试获取九宫格对应的活动
	/// </summary>
	/// <returns></returns>
	public bool TryGetJiuGongGeOperateActivityBase()
	{
		// The first ACTIVITY_JIUGONGGE activity found is cached for CanGetJiuGongGeReward. When
		// none exists the earlier value stays in place.
		foreach (var value in Player.LocalPlayer.Property.OperateActivityList.Array)
		{
			if (value.Value.Property.Type.Value == (int)OperateActivityType.ACTIVITY_JIUGONGGE)
			{
				_jiuGongGeOperateActivityBase = (OperateActivityBase)value.Value.Property;
				return true;
			}
		}
		return false;
	}
}


public partial class MasterData
{
    private OperateActivityBase _DayCharge = new OperateActivityBase();
    public OperateActivityBase DayCharge
    {
        get { return _DayCharge; }
        set { _DayCharge = value; }
    }

	/// <summary>
	/// 判断是否显示每日充值特惠
	/// </summary>
	/// <returns></returns>
	public bool IsShowDayCharge()
	{
        #region 判断是否开了每日充值
        bool isBeginOpenActive=false;
		// The loop does not break, so if several daily recharge activities exist, the last one
		// enumerated ends up in DayCharge.
		foreach (var value in Player.LocalPlayer.Property.OperateActivityList.Array)
		{
			if (value.Value.Property.Type.Value == (int)OperateActivityType.ACTIVITY_RECHARGEDAILY)
			{
                isBeginOpenActive = true;
                DayCharge = (OperateActivityBase)value.Value.Property;
			}
		}
        #endregion

        //判断是否显示领取奖励按钮
        #region 判断是否需要显示领取奖励按钮
        bool isShowDayChargeButton = true;
        //1.获取玩家进来后，是几天的日期
        System.TimeSpan t = ViTickCount.Date(ViTimerInstance.SeverTime) - ViTickCount.Date(UIDataMgr.Ins.UIMasterData.DayCharge.StartTime);
        // The day number counts the start date as day 1. Example: a start two calendar days before
        // server time gives Days = 2 and day 3. The start time is read through
        // UIDataMgr.Ins.UIMasterData.DayCharge, which may still hold an older value if no activity
        // was found.
        int ServicDayCount = t.Days + 1;
        //2.判断玩家是否已经领取了
        foreach (var item in Player.LocalPlayer.Property.CommonActivityInfo.Array)
        {
            // The key packs the activity type in the digits from the millions upward and the day
            // number in the last two digits. Example: 5000007 gives type 5 and day 7. The digits
            // in between are ignored.
            int dayOrWeekType=item.Key.Value/1000000;//=type 
            int daycount = item.Key.Value % 100;//=第几日
            // Only today's record for the daily recharge type can hide the button. Without such a
            // record the button stays shown.
            if (dayOrWeekType == (int)OperateActivityType.ACTIVITY_RECHARGEDAILY && daycount == ServicDayCount)
            {
                if (item.Value.Property.Flag.Value == 0) //=0表示没领取，=1表示领取
                {
                    isShowDayChargeButton = true;
                }
                else
                { 
                    isShowDayChargeButton=false;
                }
            }
        }
        #endregion
		// Both conditions must hold: a daily recharge activity exists, and today's reward has not
		// been claimed.
		return isBeginOpenActive && isShowDayChargeButton;
	}
}

public partial class MasterData
{
	/// <summary>
	/// 能不能领取九宫格奖励
	/// </summary>
	/// <returns></returns>
	public bool CanGetJiuGongGeReward()
	{
		// Mirrors the other activity checks. The cached jiugongge record supplies the Index, and
		// the live entry's red point gives the answer.
		if( _jiuGongGeOperateActivityBase.Equals(default(OperateActivityBase)) )
		{
			return false;
		}
		ViStreamInt32 key = new ViStreamInt32( _jiuGongGeOperateActivityBase.Index );
		if( Player.LocalPlayer.Property.OperateActivityList.Array.ContainsKey(key) ) 
		{
			return Player.LocalPlayer.Property.OperateActivityList.Array[key].Property.RedPoint > 0;
		}
		return false;
	}
}
