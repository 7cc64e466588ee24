/*
 * Read-only queries over the local player's owned beasts and the static beast tables: status
 * codes, lookups of base, level, star, property and skill rows by ID, stepping to the next row,
 * and checks of whether a beast can level up, star up or fill a free skill slot. Owned beasts come
 * from Player.LocalPlayer.Property.DominateBeastList.Array, keyed by beast ID. Static rows come
 * from the ViSealedXMLHashDB collections, and several answers depend on the order of those rows.
 * The maximum level and star are taken from the last matching row, or -1 when a beast has none.
 * The only state is the FirstOpen flag, which the class only stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BeastBusiness {
    private bool _firstOpen = true;

    public BeastBusiness() {
    }

    public ReceiveDataDominateBeastProperty GetLastBeastData() {
        return GetLastBeast();
    }

    //获取当前某个异兽的状态
    public int GetBeastStatus(int BeastID) {
        // Returns 2 when the beast is not owned, 1 while its level is below the maximum, 3 when
        // level and star are both at or above their maximums, and 0 when the level is maxed but
        // the star is not. With no level rows MaxLev is -1, so the level check never passes and
        // the result is 3 or 0.
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataDominateBeastProperty>> Beast in Player.LocalPlayer.Property.DominateBeastList.Array) {
            if (Beast.Key == BeastID) {
                if (Beast.Value.Property.Level < MaxLev(BeastID)) {
                    return 1;
                }
                if (Beast.Value.Property.Level >= MaxLev(BeastID) && Beast.Value.Property.StarLevel >= MaxStarLev(BeastID)) {
                    return 3;
                }
                return 0;
            }
        }
        return 2;
    }

    private int MaxStarLev(int beastid) {
        // The last matching row in table order is taken as the maximum, so the star rows must be
        // listed in ascending order; returns -1 when the beast has no rows.
        List<DominateBeastStarUpDetailData> list = ViSealedXMLHashDB<DominateBeastStarUpDetailData, DominateBeastStarUpDetailDataCollect>.Datas.FindAll((DominateBeastStarUpDetailData obj) => obj.BeastID == beastid);
        if (list.Count == 0) {
            return -1;
        }
        return list[list.Count - 1].StarID;
    }


    private int MaxLev(int beastID) {
        // Same rule for levels: the last matching level row is the maximum, and -1 means the beast
        // has no rows.
        List<DominateBeastLevelData> list = ViSealedXMLHashDB<DominateBeastLevelData, DominateBeastLevelDataCollect>.Datas.FindAll((DominateBeastLevelData obj) => obj.BeastID == beastID);
        if (list.Count == 0) {
            return -1;
        }
        return list[list.Count - 1].Level;
    }

    //获取列表中ID最大的异兽
    private ReceiveDataDominateBeastProperty GetLastBeast() {
        // Copies every owned beast, sorts them by ascending ID with SortBeast and returns the last
        // one, the highest ID; returns null when the player owns no beasts.
        List<ReceiveDataDominateBeastProperty> BeastList = new List<ReceiveDataDominateBeastProperty>();
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataDominateBeastProperty>> Beast in Player.LocalPlayer.Property.DominateBeastList.Array) {
            BeastList.Add(Beast.Value.Property);
        }
        BeastList.Sort(SortBeast);
        if (BeastList.Count == 0) {
            return null;
        }
        return BeastList[BeastList.Count - 1];
    }

    //根据ID进行排序
    int SortBeast(ReceiveDataDominateBeastProperty a, ReceiveDataDominateBeastProperty b) {
        return (a.ID - b.ID);
    }

    //根据类型暂时异兽
    public ReceiveDataDominateBeastProperty GetBeastData(int Type) {
        foreach (KeyValuePair<ViStreamInt32, ViReceiveDataDictionaryNode<ViStreamInt32, ReceiveDataDominateBeastProperty>> Beast in Player.LocalPlayer.Property.DominateBeastList.Array) {
            // Matches the dictionary key, the beast ID, against Type; returns null when that beast
            // is not owned.
            if (Beast.Key.Value == Type) {
                return Beast.Value.Property;
            }
        }
        return null;
    }

    //根据异兽ID来获取异兽基本信息
    public DominateBeastBaseData GetBeastBasicData(int ID) {
        return ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas.Find(delegate(DominateBeastBaseData property) { return property.ID == ID; });
    }

    /// <summary>
    /// Returns the base row just before the one with this ID in table order. Returns null when that
    /// row is first, and the last row when the ID is absent.
    /// </summary>
    public DominateBeastBaseData GetPreBeastBasicData(int ID) {
        DominateBeastBaseData preData = null;
        foreach (DominateBeastBaseData property in ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas) {
            if (property.ID == ID) {
                return preData;
            }
            preData = property;
        }
        return preData;
    }

    //根据异兽ID获得异兽培养数据
    public DominateBeastPropertyData GetBeastPeiYangData(int BeastID, int level) {
        // The property table's Type column is matched against BeastID.
        return ViSealedXMLHashDB<DominateBeastPropertyData, DominateBeastPropertyDataCollect>.Datas.Find(delegate(DominateBeastPropertyData property) { return property.Level == level && property.Type == BeastID; });
    }

    //根据异兽培养数据
    public DominateBeastPropertyData GetBeastPropertyData(int iBeastID, int iBeastLevel) {
        // Same lookup as GetBeastPeiYangData, written as a loop; returns the first match or null.
        DominateBeastPropertyData tRetDominateBeastPropertyData = null;
        foreach (DominateBeastPropertyData DominateBeastPropertyData in ViSealedXMLHashDB<DominateBeastPropertyData, DominateBeastPropertyDataCollect>.Datas) {
            if (DominateBeastPropertyData.Type == iBeastID && DominateBeastPropertyData.Level == iBeastLevel) {
                tRetDominateBeastPropertyData = DominateBeastPropertyData;
                break;
            }
        }
        return tRetDominateBeastPropertyData;
    }

    //根据异兽ID等级信息
    public DominateBeastLevelData GetBeastLeveData(int beastID, int beastLevel) {
        return ViSealedXMLHashDB<DominateBeastLevelData, DominateBeastLevelDataCollect>.Datas.Find(delegate(DominateBeastLevelData levData) { return levData.BeastID == beastID && levData.Level == beastLevel; });
    }

    //根据异兽ID等级信息
    public DominateBeastLevelData GetNextBeastLevelData(int beastID, int beastLevel) {
        // Returns the row after beastLevel among this beast's level rows, in table order, or null
        // when beastLevel is the last row. With no row for beastLevel, IndexOf gives -1 and the
        // first row is returned; with no rows at all the result is null.
        List<DominateBeastLevelData> list = ViSealedXMLHashDB<DominateBeastLevelData, DominateBeastLevelDataCollect>.Datas.FindAll((DominateBeastLevelData obj) => obj.BeastID == beastID);
        DominateBeastLevelData data = GetBeastLeveData(beastID, beastLevel);
        int index = list.IndexOf(data);
        if (index + 1 == list.Count) {
            return null;
        }
        return list[index + 1];
    }

    //根据星级ID 获得星级信息
    public DominateBeastStarUpData GetBeastStarData(int StarID) {
        return ViSealedXMLHashDB<DominateBeastStarUpData, DominateBeastStarUpDataCollect>.GetData(StarID);
    }

    //根据BeastID 获得星级信息
    public DominateBeastStarUpDetailData GetBeastStarUpDetailData(int BeastID, int StarID) {
        return ViSealedXMLHashDB<DominateBeastStarUpDetailData, DominateBeastStarUpDetailDataCollect>.Datas.Find(delegate(DominateBeastStarUpDetailData data) { return data.BeastID == BeastID && data.StarID == StarID; });
    }

    //解锁属性信息
    public List<DominateBeastStarUpDetailData> GetUnlockBeastStarUpDetailDataList(int BeastID) {
        List<DominateBeastStarUpDetailData> list = new List<DominateBeastStarUpDetailData>();
        for (int i = 0; i < ViSealedXMLHashDB<DominateBeastStarUpDetailData, DominateBeastStarUpDetailDataCollect>.Datas.Count; i++) {
            DominateBeastStarUpDetailData temp = ViSealedXMLHashDB<DominateBeastStarUpDetailData, DominateBeastStarUpDetailDataCollect>.Datas[i];
            if (temp.BeastID == BeastID && temp.Decribe1 != 0) {
                list.Add(temp);
            }
        }
        return list;
    }


    //根据StarID 获得下级星级信息
    public DominateBeastStarUpData GetNextBeastStarData(int StarID) {
        // Same stepping over the whole star table: returns the row after StarID, or null at the
        // end; an unknown StarID gives the first row.
        DominateBeastStarUpData star = GetBeastStarData(StarID);
        int index = ViSealedXMLHashDB<DominateBeastStarUpData, DominateBeastStarUpDataCollect>.Datas.IndexOf(star);
        if (index + 1 == ViSealedXMLHashDB<DominateBeastStarUpData, DominateBeastStarUpDataCollect>.Datas.Count) {
            return null;
        }
        return ViSealedXMLHashDB<DominateBeastStarUpData, DominateBeastStarUpDataCollect>.Datas[index + 1];
    }

    //根据异兽类型获取技能
    public DominateBeastSkillData GetBeastSkill(int BeastType, int Rank = -1) {
        // A Rank of -1 means no rank filter, so the first skill row for the beast is returned.
        if (Rank != -1) {
            return ViSealedXMLHashDB<DominateBeastSkillData, DominateBeastSkillDataCollect>.Datas.Find(delegate(DominateBeastSkillData SkillData) { return SkillData.BeastID == BeastType && SkillData.Rank == Rank; });
        }
        return ViSealedXMLHashDB<DominateBeastSkillData, DominateBeastSkillDataCollect>.Datas.Find(delegate(DominateBeastSkillData SkillData) { return SkillData.BeastID == BeastType; });
    }

    public DominateBeastSkillData GetBeastSkillByStar(int BeastType, int star) {
        // The star row's Type is used as the skill rank, with 1 as the default when the star row
        // is missing.
        DominateBeastStarUpData info = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(star);
        int rank = (info == null ? 1 : info.Type);
        return ViSealedXMLHashDB<DominateBeastSkillData, DominateBeastSkillDataCollect>.Datas.Find(delegate(DominateBeastSkillData SkillData) { return SkillData.BeastID == BeastType && SkillData.Rank == rank; });
    }


    public bool FirstOpen {
        get { return _firstOpen; }
        set { _firstOpen = value; }
    }

    public bool HaveBeast(int id) {
        // Lookups use keys built as ViStreamInt32 from the ID.
        bool ret = Player.LocalPlayer.Property.DominateBeastList.Array.ContainsKey(new ViStreamInt32(id));
        return ret;
    }

    /// <summary>
    /// Shared lookup for the checks below; beast is null when not owned.
    /// </summary>
    private bool _TryGetBeast(int id, out ReceiveDataDominateBeastProperty beast) {
        if (Player.LocalPlayer.Property.DominateBeastList.Array.ContainsKey(new ViStreamInt32(id))) {
            beast = Player.LocalPlayer.Property.DominateBeastList.Array[new ViStreamInt32(id)].Property;
            return true;
        } else {
            beast = null;
            return false;
        }
    }

    public bool CanBeastLevelUp(int id) {
        ReceiveDataDominateBeastProperty beast;
        if (!_TryGetBeast(id, out beast)) {
            return false;
        }
        // Level-up is blocked at or above the last level row; with no level rows MaxLev is -1, so
        // this always returns false.
        if (beast.Level.Value >= MaxLev(id)) {
            return false;
        }
        DominateBeastLevelData levelData = GetNextBeastLevelData(id, beast.Level.Value);
        if (levelData == null) {
            return false;
        }
        // Costs come from the next level's row: pieces of NeedPieceID and gold.
        if (Player.LocalPlayer.GetItemCount(levelData.NeedPieceID) < levelData.NeedPiece || Player.LocalPlayer.JinBi < levelData.NeedGold) {
            return false;
        }
        return true;
    }

    public bool HaveBeastSkillToSet(int id) {
        if (!HaveBeast(id)) {
            return false;
        }
        // VIP row for the player's VIP level, read for its skill slot allowance OpenBeastSkill.
        VIPData VIPInfo = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
        int setCount = 0;
        // setCount: how many of the three fight slots hold a non-zero value.
        if (Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element0.Value != 0) {
            setCount += 1;
        }
        if (Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element1.Value != 0) {
            setCount += 1;
        }
        if (Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element2.Value != 0) {
            setCount += 1;
        }

        // starSkillCount: owned beasts whose star level has reached their UnlockSkill threshold.
        int starSkillCount = 0;
        for (int i = 0; i < ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas.Count; i++) {
            DominateBeastBaseData temp = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas[i];
            ReceiveDataDominateBeastProperty beast;
            if (_TryGetBeast(temp.ID, out beast)) {
                if (beast.StarLevel.Value >= temp.UnlockSkill) {
                    starSkillCount++;
                }
            }
        }
        // heavySkill: slots opened by player level; 1 by default, 2 or 3 once the ConstValue level
        // thresholds are reached.
        int heavySkill = 1;
        if (Player.LocalPlayer.Property.Level.Value >= ConstValue.SecondBeastSkill.Value) {
            heavySkill = 2;
        }
        if (Player.LocalPlayer.Property.Level.Value >= ConstValue.ThirdBeastSkill.Value) {
            heavySkill = 3;
        }

        // Available slots are limited by the unlocked beasts and by the larger of the level and
        // VIP allowances. Example: 2 unlocked beasts, heavySkill 2, OpenBeastSkill 1 and 1 slot
        // set give min(2, 2) = 2 > 1, so the result is true.
        int avliableCount = Mathf.Min(starSkillCount, Mathf.Max(heavySkill, VIPInfo.OpenBeastSkill));
        if (avliableCount > setCount) {
            return true;
        }
        return false;
    }

    public bool CanBeastStarUp(int id) {
        ReceiveDataDominateBeastProperty beast;
        if (!_TryGetBeast(id, out beast)) {
            return false;
        }
        DominateBeastBaseData baseData = GetBeastBasicData(id);
        // Star-up is blocked at or above the last star row for this beast.
        if (beast.StarLevel.Value >= MaxStarLev(id)) {
            return false;
        }

        DominateBeastStarUpData starData = GetNextBeastStarData(beast.StarLevel.Value);
        // Costs come from the detail row of the current star level: pieces, gold and evolve
        // material.
        DominateBeastStarUpDetailData starDetailData = GetBeastStarUpDetailData(id, beast.StarLevel.Value);
        if (Player.LocalPlayer.GetItemCount(starDetailData.PieceID) < starDetailData.NeedPieceNum || Player.LocalPlayer.JinBi < starDetailData.CostGold || Player.LocalPlayer.GetItemCount(starDetailData.EvolveMaterial) < starDetailData.EvolveNum) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns the ID of the first owned beast, in base table order, that can still gain a level or
    /// a star, without checking costs; returns -1 when every owned beast is maxed or none is owned.
    /// </summary>
    public int GetCurrentLevUpOrStarUpID() {
        ReceiveDataDominateBeastProperty beast;
        List<DominateBeastBaseData> xmlDatas = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas;
        for (int i = 0; i < xmlDatas.Count; i++) {
            if (_TryGetBeast(xmlDatas[i].ID, out beast)) {
                if (beast.Level.Value < MaxLev(xmlDatas[i].ID)) {
                    return xmlDatas[i].ID;
                }
                DominateBeastBaseData baseData = GetBeastBasicData(xmlDatas[i].ID);
                if (beast.StarLevel.Value < MaxStarLev(xmlDatas[i].ID)) {
                    return xmlDatas[i].ID;
                }
            }
        }
        return -1;
    }
}
