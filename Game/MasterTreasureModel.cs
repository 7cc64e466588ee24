/*
 * Holds the selection state for the treasure page and answers queries against the first record of
 * the treasure config DB and the local player's treasure list. GetDBTypeList builds and stores the
 * Seq-sorted type list that mSelectIndex indexes into, so GetPropertyBySelectIndex depends on it
 * having run. IsTreasureCanHandle scans the player's treasures to tell whether any can be levelled
 * with items at hand or unlocked. OpenTreasure records a treasure ID and switches to the master
 * window in treasure mode. Lookups scan arrays linearly and return null or an empty string when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MasterTreasureModel {

    /// <summary>
    /// Filled by GetDBTypeList and sorted by Seq; mSelectIndex is a position in it.
    /// </summary>
    public List<DominateLingQiType> mTypeList = new List<DominateLingQiType>();
    public List<DominateLingQiLevelUpProperty> mChangePropertyList = new List<DominateLingQiLevelUpProperty>();
    public int mChangePropertyListMaxLevel;
    public int mSelectIndex;
    /// <summary>
    /// -1 means no treasure is chosen; OpenTreasure sets it and Reset restores -1.
    /// </summary>
    public int mTreasureID = -1;

    public MasterTreasureModel() {
        
    }

    public void Init() {

    }

    public void Release() {

    }

    public void Reset() {
        // After this, GetPropertyBySelectIndex returns null until GetDBTypeList refills mTypeList.
        mSelectIndex = 0;
        mTypeList.Clear();
        mChangePropertyList.Clear();
        mTreasureID = -1;
    }

    public ReceiveDataDominateLingQiProperty GetPropertyBySelectIndex() {
        // Null when the player has no treasures or the type list hasn't been built. Otherwise the
        // type at mSelectIndex is read, and its ID, cast to UInt16, is the key into the player's
        // treasure list.
        if (Player.LocalPlayer.Property.DominateLingQiList.Array.Count == 0 || mTypeList.Count == 0) {
            return null;
        }
        DominateLingQiType item = mTypeList[mSelectIndex];
        if (item == null) {
            return null;
        }
        ViStreamUInt16 key = new ViStreamUInt16((UInt16)(item.ID));
        return Player.LocalPlayer.Property.DominateLingQiList.Array[key].Property;
    }

    /// <summary>
    /// 获取类型的策划配置项
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public DominateLingQiType GetDBLingQiType(int id) {
        // Linear scan of the type rows for a matching ID; null if none.
        ZhuZaiLingQiData dataInfo = ViSealedXMLHashDB<ZhuZaiLingQiData, ZhuZaiLingQiDataCollect>.Datas[0];
        DominateLingQiType[] typeList = dataInfo.DominateLingQiTypeSection.DominateLingQiTypeDatas;
        for (int i = 0, max = typeList.Length; i < max; i++) {
            DominateLingQiType item = typeList[i];
            if(item.ID == id) {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取当前等级对应的升级属性
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public DominateLingQiLevel GetDBLevelItem(int level,int id) {
        // A level row matches only when both Level and ID agree.
        ZhuZaiLingQiData dataInfo = ViSealedXMLHashDB<ZhuZaiLingQiData, ZhuZaiLingQiDataCollect>.Datas[0];
        DominateLingQiLevel[] typeList = dataInfo.DominateLingQiLevelSection.DominateLingQiLevelDatas;
        for (int i = 0, max = typeList.Length; i < max; i++) {
            DominateLingQiLevel item = typeList[i];
            if (item.Level == level && item.ID == id) {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取最大等级
    /// </summary>
    /// <returns></returns>
    public int GetMaxLevel() {
        // Highest Level across all rows of every ID; 0 if the table is empty, since level starts
        // at 0.
        int level = 0;
        ZhuZaiLingQiData dataInfo = ViSealedXMLHashDB<ZhuZaiLingQiData, ZhuZaiLingQiDataCollect>.Datas[0];
        DominateLingQiLevel[] typeList = dataInfo.DominateLingQiLevelSection.DominateLingQiLevelDatas;
        for (int i = 0, max = typeList.Length; i < max; i++) {
            DominateLingQiLevel item = typeList[i];
            if (item.Level > level) {
                level = item.Level;
            }
        }
        return level;
    }

    /// <summary>
    /// 获取类型列表
    /// </summary>
    /// <returns></returns>
    public List<DominateLingQiType> GetDBTypeList() {
        // Copies the config array into a new list before sorting, so the DB array keeps its order;
        // the sorted list also replaces mTypeList.
        ZhuZaiLingQiData dataInfo = ViSealedXMLHashDB<ZhuZaiLingQiData, ZhuZaiLingQiDataCollect>.Datas[0];
        DominateLingQiType[] typeList = dataInfo.DominateLingQiTypeSection.DominateLingQiTypeDatas;
        List<DominateLingQiType> list = new List<DominateLingQiType>();
        for (int i = 0, max = typeList.Length; i < max; i++) {
            list.Add(typeList[i]);
        }
        list.Sort(OnCompareTypeData);

        mTypeList = list;
        return list;
    }


    /// <summary>
    /// Sorts ascending by Seq; equal Seq gives 0.
    /// </summary>
    private int OnCompareTypeData(DominateLingQiType type1,DominateLingQiType type2) {
        if (type1.Seq < type2.Seq) {
            return -1;
        }
        else if (type1.Seq > type2.Seq) {
            return 1;
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// 获取条件描述
    /// </summary>
    /// <param name="condit_type"></param>
    /// <returns></returns>
    public string GetConditionDesc(string condit_type) {
        // Returns the text of the first note whose UnlockCondition equals condit_type exactly,
        // using the note's ID as the text key; empty string if none.
        ZhuZaiLingQiData dataInfo = ViSealedXMLHashDB<ZhuZaiLingQiData, ZhuZaiLingQiDataCollect>.Datas[0];
        LingQiUnlockNote[] noteList = dataInfo.LingQiUnlockNoteSection.LingQiUnlockNoteDatas;
        for (int i = 0,max = noteList.Length; i < max; i++ ) {
            LingQiUnlockNote item = noteList[i];
            if (item.UnlockCondition == condit_type) {
                return UICommon.GetTextName(item.ID);
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取前一个灵器类型
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public DominateLingQiType PreTypeItem(int id) {
        // The previous type is the one whose Seq is one less: Seq 3 looks for Seq 2. An unknown
        // id, Seq 0, or no row with that Seq gives null.
        DominateLingQiType type = GetTypeItem(id);
        if (type == null) {
            return null;
        }
        int prev = type.Seq - 1;
        if (prev < 0) {
            return null;
        }
        ZhuZaiLingQiData dataInfo = ViSealedXMLHashDB<ZhuZaiLingQiData, ZhuZaiLingQiDataCollect>.Datas[0];
        DominateLingQiType[] typeList = dataInfo.DominateLingQiTypeSection.DominateLingQiTypeDatas;
        for (int i = 0,max = typeList.Length; i < max; i++ ) {
            DominateLingQiType item = typeList[i];
            if (item.Seq == prev) {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取灵器类型
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public DominateLingQiType GetTypeItem(int id) {
        ZhuZaiLingQiData dataInfo = ViSealedXMLHashDB<ZhuZaiLingQiData, ZhuZaiLingQiDataCollect>.Datas[0];
        DominateLingQiType[] typeList = dataInfo.DominateLingQiTypeSection.DominateLingQiTypeDatas;
        for (int i = 0, max = typeList.Length; i < max; i++) {
            DominateLingQiType item = typeList[i];
            if (item.ID == id) {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 检测灵器是否可以操作
    /// </summary>
    public bool IsTreasureCanHandle() {
        // Returns false when the feature isn't open; otherwise returns true as soon as one
        // treasure qualifies.
        if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingQi, false)) {
            return false;
        }
        int index;
        int mask;
        int conditionSlots = 5;
        int meet = 0;
        int condition_type;
        DominateLingQiType dtype;
        int maxLevel = GetMaxLevel();
        // Probes keys 0 through Count inclusive and skips keys the player's list lacks.
        for(int i = 0,max = Player.LocalPlayer.Property.DominateLingQiList.Array.Count; i <= max; i++) {
            ViStreamUInt16 type = new ViStreamUInt16((UInt16)(i));
            if (!Player.LocalPlayer.Property.DominateLingQiList.Array.ContainsKey(type)) {
                continue;
            }
            ReceiveDataDominateLingQiProperty pro = Player.LocalPlayer.Property.DominateLingQiList.Array[type].Property;
            // The config type comes from the treasure's TemplateID.
            dtype = GetDBLingQiType(pro.TemplateID.Value);
            //已经激活
            if (pro.Active.Value == 1) {
                // Active: a treasure below the highest config level qualifies when the player
                // holds at least ItemNum of its level row's item; an item not held counts as 0.
                // Example: ItemNum 5 with a stack of 6 returns true.
                DominateLingQiLevel dbItem = GetDBLevelItem(pro.Level.Value, dtype.ID);
                if (dbItem != null) {
                    if (dbItem.Level >= maxLevel) {
                        continue;
                    }
                    ReceiveDataItemProperty item = Player.LocalPlayer.GetItem(dbItem.Item);
                    int itemCount = 0;
                    if (item != null) {
                        itemCount = item.StackCount.Value;
                    }
                    if (itemCount >= dbItem.ItemNum) {
                        return true;
                    }
                }
            }
            //未激活
            else {
                // index counts satisfied conditions; meet counts configured ones and both start
                // again at zero for each inactive treasure.
                index = 0;
                meet = 0;
                int unlockState = pro.UnlockState.Value;
                // Each of up to five passes reads the column selected by meet. meet rises only
                // when that column is filled, and the condition name is parsed into an
                // eLingQiConditionType value.
                for (int j = 0; j < conditionSlots; j++) {
                    if (meet == 0) {
                        if (string.IsNullOrEmpty(dtype.Condition_Type1)) {
                            continue;
                        }
                        condition_type = (int)Enum.Parse(typeof(eLingQiConditionType), dtype.Condition_Type1);
                        meet++;
                    }
                    else if (meet == 1) {
                        if (string.IsNullOrEmpty(dtype.Condition_Type2)) {
                            continue;
                        }
                        condition_type = (int)Enum.Parse(typeof(eLingQiConditionType), dtype.Condition_Type2);
                        meet++;
                    }
                    else if (meet == 2) {
                        if (string.IsNullOrEmpty(dtype.Condition_Type3)) {
                            continue;
                        }
                        condition_type = (int)Enum.Parse(typeof(eLingQiConditionType), dtype.Condition_Type3);
                        meet++;
                    }
                    else if (meet == 3) {
                        if (string.IsNullOrEmpty(dtype.Condition_Type4)) {
                            continue;
                        }
                        condition_type = (int)Enum.Parse(typeof(eLingQiConditionType), dtype.Condition_Type4);
                        meet++;
                    }
                    else if (meet == 4) {
                        if (string.IsNullOrEmpty(dtype.Condition_Type5)) {
                            continue;
                        }
                        condition_type = (int)Enum.Parse(typeof(eLingQiConditionType), dtype.Condition_Type5);
                        meet++;
                    }
                    else {
                        continue;
                    }
                    // Each condition is a bit in UnlockState: condition value 3 gives mask 8, and
                    // UnlockState 10 (binary 1010) has that bit set, so it counts as satisfied.
                    mask = 1 << condition_type;
                    if ((unlockState & mask) != 0) {
                        index++;
                    }
                }
                // The inactive treasure qualifies when the satisfied conditions reach the number
                // read.
                if (index >= meet) {
                    return true;
                }
            }
        }
        return false;
    }


    public void OpenTreasure(int id, ViewController view_controller = null) {
        // Defaults to the main window's controller when none is given.
        if (view_controller == null) {
            view_controller = AllWndInstance.Instance.MainWndInstance;
        }
        // The ID and treasure mode are set before switching, so the master window opens with them
        // already in place.
        mTreasureID = id;
        AllWndInstance.Instance.MasterWndInstance.mType = MasterType.Type_Treasure;
        view_controller.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
    }
}
