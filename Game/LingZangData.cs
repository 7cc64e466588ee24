/*
 * Keeps the local player's treasure-map state for the treasure UI and answers lookups against the
 * static data tables. Two server-data callbacks are attached in the constructor and ended in
 * Clear. When the treasure list changes, its callback drops the cached map lists, and the next
 * TreasureList read rebuilds them. That read copies the server dictionary, sorts it and groups it
 * into panels. Refresh costs, cooldown clearing, friend boxes and dig-record texts are computed on
 * demand from the cost, text and space tables, and server requests go out through
 * PlayerClientCellInvoker.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HayUtil;
using UnityEngine;

public class LingZangData
{
    // Trigger ids of one area share id / monterDigFixed, as the grouping by 10000 below does (value chosen here).
    public readonly int monterDigFixed = 10000;

    /// <summary>
    /// Needs Player.LocalPlayer to exist, because both callback handles are attached to its
    /// properties at once. They stay attached until Clear ends them.
    /// </summary>
    public LingZangData()
    {
        Player.LocalPlayer.Property.TreasureList.CallbackList.Attach(this._TreasureCallback,
            new ViAsynCallback<ViReceiveDataNode, object>.Callback(this.TreasureCallback));
        Player.LocalPlayer.Property.TreasureSysStatus.CallbackList.Attach(this._TreasureStatusCallback,
            new ViAsynCallback<ViReceiveDataNode, object>.Callback(this.TreasureStatusCallback));
    }

    /// <summary>
    /// Ends the two handles attached in the constructor. No cache is touched, so any cached lists
    /// stay as they are.
    /// </summary>
    public void Clear()
    {
        this._TreasureCallback.End();
        this._TreasureStatusCallback.End();
    }

    /// <summary>
    /// Only the map list is dropped here. The panel list is rebuilt as a side effect the next time
    /// TreasureList is read.
    /// </summary>
    public void ResetList()
    {
        this._treasureList = null;
    }

    /// <summary>
    /// Runs when the server's treasure dictionary changes. It invalidates both caches before any
    /// read, so every TreasureList use below rebuilds them from the new data.
    /// </summary>
    private void TreasureCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        this._treasureList = null;
        this._treasurePanelList = null;
        if (GameWorld.Instance.IsInBigSpace() && AllWndInstance.Instance.MainWndInstance.Comp != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.InitTreasureList();
        }

        // Reading TreasureList.Count here rebuilds the caches dropped above. The info switch runs
        // only when no map is left and the status value is 2.
        if (this.TreasureList.Count == 0 && Player.LocalPlayer.Property.TreasureSysStatus.Value == 2 &&
            AllWndInstance.Instance.MainWndInstance.Comp != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.SwitchAndShowTreasureInfo();
        }

        // The flag marks a pending map gain. When it is set, every map in the server dictionary
        // becomes a reward item and the flag is cleared, so the next change takes the else branch.
        if (LingZangMgr.Instance.IsGetTreasureMap)
        {
            List<Item> list = new List<Item>();
            using (Dictionary<ViStreamInt16, ViReceiveDataDictionaryNode<ViStreamInt16, ReceiveDataTreasureProperty>>
                       .Enumerator enumerator = Player.LocalPlayer.Property.TreasureList.Array.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<ViStreamInt16, ViReceiveDataDictionaryNode<ViStreamInt16, ReceiveDataTreasureProperty>>
                        keyValuePair = enumerator.Current;
                    // The dictionary holds template ids. They are resolved to a TreasureMapData so
                    // that the reward item carries that entry's ID together with the map's rank.
                    TreasureMapData data =
                        this.GetTreasureMapDataByID((int) keyValuePair.Value.Property.TemplateID);
                    list.Add(new Item
                    {
                        ID = data.ID,
                        Rank = (int) keyValuePair.Value.Property.Rank
                    });
                }
            }

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
            AllWndInstance.Instance.ShowRewardWndInstance.SetData(list.ToArray());
            // Confirming the reward window calls LingZangMgr.GetTreasureMapEnd.
            AllWndInstance.Instance.ShowRewardWndInstance.Comp.OnConfirmCallBack =
                new UIShowRewardComponent.ConfirmCallBack(LingZangMgr.Instance.GetTreasureMapEnd);
            LingZangMgr.Instance.IsGetTreasureMap = false;
        }
        else if (AllWndInstance.Instance.MainWndInstance.IsActive())
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.PlayEffect();
            AllWndInstance.Instance.MainWndInstance.Comp.HideTreasureMapInfo();
        }
    }

    /// <summary>
    /// Only a status value of 0 switches the main window's treasure info. Other status values leave
    /// the UI alone here.
    /// </summary>
    private void TreasureStatusCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (Player.LocalPlayer.Property.TreasureSysStatus.Value == 0 &&
            AllWndInstance.Instance.MainWndInstance.Comp != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.SwitchAndShowTreasureInfo();
        }
    }

    public TreasureProperty CurTreasureProterty
    {
        get { return this._curTreasureProterty; }
        set { this._curTreasureProterty = value; }
    }

    public string GetCanJoinTimes()
    {
        return string.Empty;
    }

    /// <summary>
    /// Lazily falls back to the first area in the area table when nothing has been set. Assigning
    /// null restores that fallback on the next read.
    /// </summary>
    public TreasureAreaData CurTreasureData
    {
        get
        {
            if (this._curTreasureData == null)
            {
                this._curTreasureData = this.TreasureDataList[0];
            }

            return this._curTreasureData;
        }
        set { this._curTreasureData = value; }
    }

    public long FinishTime
    {
        get { return this._finishTime; }
        set { this._finishTime = value; }
    }

    /// <summary>
    /// An area counts as open once the player's current mission id reaches the area's ID. For
    /// example, mission 120 opens areas with ID up to 120.
    /// </summary>
    public bool IsOpen(TreasureAreaData data)
    {
        return Player.LocalPlayer.Property.NowMissionID.Value >= data.ID;
    }

    /// <summary>
    /// Reads the table each time rather than caching it.
    /// </summary>
    public List<TreasureAreaData> TreasureDataList
    {
        get { return ViSealedXMLDB<TreasureAreaDataList>.GetData(0).TreasureAreaDatalist; }
    }

    /// <summary>
    /// Scans the cached, sorted map list and returns the first map whose TreasureID matches. When
    /// none matches it returns the type's default value.
    /// </summary>
    public TreasureProperty GetTreasurePropertyByID(int id)
    {
        for (int i = 0; i < this.TreasureList.Count; i++)
        {
            if (this.TreasureList[i].TreasureID == id)
            {
                return this.TreasureList[i];
            }
        }

        return default(TreasureProperty);
    }

    /// <summary>
    /// This and the two lookups below scan their whole table linearly and return the first entry
    /// with the id, or null when none has it.
    /// </summary>
    public BeastStruct GetBeastByID(int id)
    {
        for (int i = 0; i < ViSealedDB<BeastStruct>.Datas.Count; i++)
        {
            if (ViSealedDB<BeastStruct>.Datas[i].ID == id)
            {
                return ViSealedDB<BeastStruct>.Datas[i];
            }
        }

        return null;
    }

    public ItemStruct GetItemByID(int id)
    {
        for (int i = 0; i < ViSealedDB<ItemStruct>.Datas.Count; i++)
        {
            if (ViSealedDB<ItemStruct>.Datas[i].ID == id)
            {
                return ViSealedDB<ItemStruct>.Datas[i];
            }
        }

        return null;
    }

    public EquipData GetEquipDataByID(int id)
    {
        for (int i = 0; i < ViSealedXMLHashDB<EquipData, EquipDataCollect>.Datas.Count; i++)
        {
            if (ViSealedXMLHashDB<EquipData, EquipDataCollect>.Datas[i].ID == id)
            {
                return ViSealedXMLHashDB<EquipData, EquipDataCollect>.Datas[i];
            }
        }

        return null;
    }

    /// <summary>
    /// GameIPFlag picks the text column: a nonzero flag reads Local1 and zero reads Local.
    /// GetTreasureDigRecordString uses the returned text as a format template.
    /// </summary>
    public string GetGuanQiaNameByID(int id)
    {
        string result =
            ((ConstValue.GameIPFlag.Value != 0)
                ? StoryLocalDataManager.Instance.GetData((uint) id).Local1
                : StoryLocalDataManager.Instance.GetData((uint) id).Local);
        return result;
    }

    /// <summary>
    /// This lookup and the next one re-fetch the map table on every step and return the first entry
    /// with the matching TriggerID or ID. They return null when nothing matches.
    /// </summary>
    public TreasureMapData GetTreasureMapDataByTriggerId(int triggerId)
    {
        for (int i = 0; i < ViSealedXMLDB<TreasureMapDataList>.GetData(0).TreasureMapDatalist.Count; i++)
        {
            if (ViSealedXMLDB<TreasureMapDataList>.GetData(0).TreasureMapDatalist[i].TriggerID == triggerId)
            {
                return ViSealedXMLDB<TreasureMapDataList>.GetData(0).TreasureMapDatalist[i];
            }
        }

        return null;
    }

    public TreasureMapData GetTreasureMapDataByID(int id)
    {
        for (int i = 0; i < ViSealedXMLDB<TreasureMapDataList>.GetData(0).TreasureMapDatalist.Count; i++)
        {
            if (ViSealedXMLDB<TreasureMapDataList>.GetData(0).TreasureMapDatalist[i].ID == id)
            {
                return ViSealedXMLDB<TreasureMapDataList>.GetData(0).TreasureMapDatalist[i];
            }
        }

        return null;
    }

    public TreasureBattleShowData GetTreasureBattleShowDataByBattleID(int id)
    {
        for (int i = 0; i < ViSealedXMLDB<TreasureBattleShowDataList>.GetData(0).TreasureBattleShowDatalist.Count; i++)
        {
            if (ViSealedXMLDB<TreasureBattleShowDataList>.GetData(0).TreasureBattleShowDatalist[i].BattleID == id)
            {
                return ViSealedXMLDB<TreasureBattleShowDataList>.GetData(0).TreasureBattleShowDatalist[i];
            }
        }

        return null;
    }

    /// <summary>
    /// suiJi and ShuaCheng both allow a refresh while any map's rank is below 5, and ShuaZi while
    /// any map's rank is below 4. An empty list, or a type not listed, gives false.
    /// </summary>
    public bool IsCanRefresh(LingZangRefreshType type)
    {
        switch (type)
        {
            case LingZangRefreshType.suiJi:
            case LingZangRefreshType.ShuaCheng:
            {
                for (int i = 0; i < this.TreasureList.Count; i++)
                {
                    if (this.TreasureList[i].Rank < 5)
                    {
                        return true;
                    }
                }

                break;
            }
            case LingZangRefreshType.ShuaZi:
            {
                for (int j = 0; j < this.TreasureList.Count; j++)
                {
                    if (this.TreasureList[j].Rank < 4)
                    {
                        return true;
                    }
                }

                break;
            }
        }

        return false;
    }

    /// <summary>
    /// Maps each type to a cost row: suiJi to 7, ShuaZi to 8 and ShuaCheng to 9. It returns that
    /// row's first NumCostDatas cost. The loops do not break, so if a row id repeats, the last
    /// match wins. A missing row gives 0.
    /// </summary>
    public int GetSingleRefreshCost(LingZangRefreshType type)
    {
        int result = 0;
        switch (type)
        {
            case LingZangRefreshType.suiJi:
                using (List<CostData>.Enumerator enumerator1 =
                       ViSealedXMLDB<CostDatalist>.GetData(0).list.GetEnumerator())
                {
                    while (enumerator1.MoveNext())
                    {
                        CostData up = enumerator1.Current;
                        if (up.ID == 7)
                        {
                            result = up.NumCostDatas[0].Cost;
                        }
                    }
                }

                break;
            case LingZangRefreshType.ShuaZi:
            {
                for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++)
                {
                    if (ViSealedXMLDB<CostDatalist>.GetData(0).list[i].ID == 8)
                    {
                        result = ViSealedXMLDB<CostDatalist>.GetData(0).list[i].NumCostDatas[0].Cost;
                    }
                }

                break;
            }
            case LingZangRefreshType.ShuaCheng:
            {
                for (int j = 0; j < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; j++)
                {
                    if (ViSealedXMLDB<CostDatalist>.GetData(0).list[j].ID == 9)
                    {
                        result = ViSealedXMLDB<CostDatalist>.GetData(0).list[j].NumCostDatas[0].Cost;
                    }
                }

                break;
            }
        }

        return result;
    }

    /// <summary>
    /// The total is the unit cost from the same rows as GetSingleRefreshCost, times the number of
    /// maps that would be affected. Those are maps below rank 5 for suiJi and ShuaCheng, and below
    /// rank 4 for ShuaZi.
    /// </summary>
    public int GetRefreshCost(LingZangRefreshType type)
    {
        int unitCost = 0;
        int mapCount = 0;
        switch (type)
        {
            case LingZangRefreshType.suiJi:
                using (List<CostData>.Enumerator enumerator =
                       ViSealedXMLDB<CostDatalist>.GetData(0).list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        CostData current = enumerator.Current;
                        if (current.ID == 7)
                        {
                            unitCost = current.NumCostDatas[0].Cost;
                        }
                    }
                }

                for (int i = 0; i < this.TreasureList.Count; i++)
                {
                    if (this.TreasureList[i].Rank < 5)
                    {
                        mapCount++;
                    }
                }

                break;
            case LingZangRefreshType.ShuaZi:
            {
                for (int j = 0; j < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; j++)
                {
                    if (ViSealedXMLDB<CostDatalist>.GetData(0).list[j].ID == 8)
                    {
                        unitCost = ViSealedXMLDB<CostDatalist>.GetData(0).list[j].NumCostDatas[0].Cost;
                    }
                }

                for (int k = 0; k < this.TreasureList.Count; k++)
                {
                    if (this.TreasureList[k].Rank < 4)
                    {
                        mapCount++;
                    }
                }

                break;
            }
            case LingZangRefreshType.ShuaCheng:
            {
                for (int l = 0; l < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; l++)
                {
                    if (ViSealedXMLDB<CostDatalist>.GetData(0).list[l].ID == 9)
                    {
                        unitCost = ViSealedXMLDB<CostDatalist>.GetData(0).list[l].NumCostDatas[0].Cost;
                    }
                }

                for (int m = 0; m < this.TreasureList.Count; m++)
                {
                    if (this.TreasureList[m].Rank < 5)
                    {
                        mapCount++;
                    }
                }

                break;
            }
        }

        // For example, with a unit cost of 10 and maps of rank 3, 4 and 5, suiJi gives 10 × 2 = 20
        // and ShuaZi gives 10 × 1 = 10. An empty list or a missing row gives 0.
        return unitCost * mapCount;
    }

    /// <summary>
    /// A CostType of 1, or no matching row, since costType starts at 1, gives "JinBi". Any other
    /// CostType gives "ZuanShi".
    /// </summary>
    public string GetRefreshCostType(LingZangRefreshType type)
    {
        // Each case scans the whole list, so the last row with the id sets the type.
        int costType = 1;
        switch (type)
        {
            case LingZangRefreshType.suiJi:
            {
                for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++)
                {
                    if (ViSealedXMLDB<CostDatalist>.GetData(0).list[i].ID == 7)
                    {
                        costType = ViSealedXMLDB<CostDatalist>.GetData(0).list[i].CostType;
                    }
                }

                break;
            }
            case LingZangRefreshType.ShuaZi:
            {
                for (int j = 0; j < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; j++)
                {
                    if (ViSealedXMLDB<CostDatalist>.GetData(0).list[j].ID == 8)
                    {
                        costType = ViSealedXMLDB<CostDatalist>.GetData(0).list[j].CostType;
                    }
                }

                break;
            }
            case LingZangRefreshType.ShuaCheng:
            {
                for (int k = 0; k < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; k++)
                {
                    if (ViSealedXMLDB<CostDatalist>.GetData(0).list[k].ID == 9)
                    {
                        costType = ViSealedXMLDB<CostDatalist>.GetData(0).list[k].CostType;
                    }
                }

                break;
            }
        }

        string result;
        if (costType == 1)
        {
            result = "JinBi";
        }
        else
        {
            result = "ZuanShi";
        }

        return result;
    }

    /// <summary>
    /// The discarded read is there for its side effect: rebuilding TreasureList also refills
    /// _treasurePanelList.
    /// </summary>
    public List<List<TreasureProperty>> TreasurePanelList
    {
        get
        {
            if (this._treasurePanelList == null)
            {
                List<TreasureProperty> treasureList = this.TreasureList;
            }

            return this._treasurePanelList;
        }
    }

    /// <summary>
    /// Built once from the server dictionary and kept until TreasureCallback or ResetList sets it
    /// to null. Each rebuild also refreshes RealMapCount and regroups the panels.
    /// </summary>
    public List<TreasureProperty> TreasureList
    {
        get
        {
            if (this._treasureList == null)
            {
                this._treasureList = new List<TreasureProperty>();
                using (Dictionary<ViStreamInt16, ViReceiveDataDictionaryNode<ViStreamInt16, ReceiveDataTreasureProperty>>
                           .Enumerator enumerator = Player.LocalPlayer.Property.TreasureList.Array.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<ViStreamInt16, ViReceiveDataDictionaryNode<ViStreamInt16, ReceiveDataTreasureProperty>>
                            keyValuePair = enumerator.Current;
                        this._treasureList.Add(keyValuePair.Value.Property);
                    }
                }

                // The sort uses Compare(TreasureProperty, TreasureProperty): rank descending, then
                // TriggerID descending. Equal maps therefore end up next to each other, which the
                // grouping below relies on.
                this._treasureList.Sort(Compare);
                this._realMapCount = this._treasureList.Count;
                if (this._treasurePanelList == null)
                {
                    this._treasurePanelList = new List<List<TreasureProperty>>();
                }

                // The panel list object is reused and cleared instead of replaced, so holders of
                // the old reference see the new grouping.
                this._treasurePanelList.Clear();
                int panelIndex = 0;
                // Only neighbouring maps are compared with the first map of the current panel. A
                // map joins that panel when its area (TriggerID / 10000) and its rank both match;
                // otherwise it opens a new panel. For example, sorted maps (rank 5, 30002), (5,
                // 30001) and (4, 30003) give panel 0 with the first two and panel 1 with the
                // third.
                for (int i = 0; i < this._treasureList.Count; i++)
                {
                    if (this._treasurePanelList.Count > panelIndex)
                    {
                        if (this._treasurePanelList[panelIndex][0].TriggerID / 10000 ==
                                     this._treasureList[i].TriggerID / 10000)
                        {
                            if (this._treasurePanelList[panelIndex][0].Rank == this._treasureList[i].Rank)
                            {
                                this._treasurePanelList[panelIndex].Add(this._treasureList[i]);
                                continue;
                            }
                        }

                        // panelIndex only advances when a panel already exists at panelIndex, so the first map
                        // creates panel 0 without skipping an index.
                        panelIndex++;
                    }

                    this._treasurePanelList.Add(new List<TreasureProperty>());
                    this._treasurePanelList[panelIndex].Add(this._treasureList[i]);
                }
            }

            return this._treasureList;
        }
    }

    /// <summary>
    /// Reads the server dictionary directly, so the answer does not depend on whether the cache has
    /// been built.
    /// </summary>
    public bool IsHaveTreasureList
    {
        get
        {
            bool result;
            if (Player.LocalPlayer.Property.TreasureList.Array.Count <= 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }
    }

    /// <summary>
    /// Updated only when TreasureList rebuilds its cache, so it can lag until that property is read
    /// again.
    /// </summary>
    public int RealMapCount
    {
        get { return this._realMapCount; }
    }

    /// <summary>
    /// Returns null when the remaining amount is zero or below. Otherwise it picks a template by
    /// size: hours and minutes when at least one hour is left, minutes and seconds when at least
    /// one minute is left, else seconds only.
    /// </summary>
    public string GetTime()
    {
        // _timeCherp returns ticks divided by 100, so the remainder is in those units. It is
        // multiplied back by 100 before being converted to a date.
        int remaining = 5184000 - this._timeCherp();
        string result;
        if (remaining <= 0)
        {
            result = null;
        }
        else
        {
            DateTime dateTime = ViTickCount.Date((long) (remaining * 100));
            if (dateTime.Hour >= 1)
            {
                result = string.Format(this._GetTextName(15221), dateTime.Hour, dateTime.Minute);
            }
            else
            {
                if (dateTime.Minute >= 1)
                {
                    result = string.Format(this._GetTextName(15222), dateTime.Minute, dateTime.Second);
                }
                else
                {
                    result = string.Format(this._GetTextName(15223), dateTime.Second);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Only the hour, minute and second of the server time are used, so the result is a time of day
    /// and the date is ignored.
    /// </summary>
    private int _timeCherp()
    {
        long serverTime = ViTimerInstance.SeverTime;
        DateTime dateTime = ViTickCount.Date(serverTime);
        return (int) ViTickCount.GetCount(dateTime.Hour, dateTime.Minute, dateTime.Second) / 100;
    }

    /// <summary>
    /// The area is chosen by city: TriggerID / 10000. For example, trigger 30005 gives city 3, and
    /// the first area with City 3 is returned. An id of zero or below logs and returns null, as
    /// does a city no area has.
    /// </summary>
    public TreasureAreaData GetTreasureAreaData(int triggerId)
    {
        if (triggerId <= 0)
        {
            HayUtil.Debug.Log("mapId不能<= 0");
        }
        else
        {
            int city = triggerId / 10000;
            TreasureAreaData treasureAreaData = null;
            for (int i = 0; i < this.TreasureDataList.Count; i++)
            {
                treasureAreaData = this.TreasureDataList[i];
                if (treasureAreaData.City == city)
                {
                    return treasureAreaData;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Sets the pending box to 0, away from its initial value of -1.
    /// </summary>
    public void ResetBoxId()
    {
        this._curGetBoxId = 0;
    }

    public List<TreasureFriendBoxInfo> FriendBoxInfoList
    {
        get { return this._friendBoxInfoList; }
    }

    /// <summary>
    /// Removes the box by position in the list, then redraws the friend-box view if that component
    /// exists.
    /// </summary>
    public void RemoveFriendBox(int index)
    {
        this._friendBoxInfoList.RemoveAt(index);
        if (AllWndInstance.Instance.ReLingZangIns.Comp != null)
        {
            AllWndInstance.Instance.ReLingZangIns.Comp.RefreshFriendBox();
        }
    }

    /// <summary>
    /// Sorts boxes with SelfGain 0 before the others, then by higher Rank first, then by earlier
    /// FinishTime first.
    /// </summary>
    private int BoxCompare(TreasureFriendBoxInfo left, TreasureFriendBoxInfo right)
    {
        int result;
        if (left.SelfGain != right.SelfGain)
        {
            if (left.SelfGain == 0)
            {
                result = -1;
            }
            else
            {
                result = 1;
            }
        }
        else
        {
            if (left.Rank > right.Rank)
            {
                result = -1;
            }
            else
            {
                if (left.Rank < right.Rank)
                {
                    result = 1;
                }
                else
                {
                    if (left.FinishTime < right.FinishTime)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = 1;
                    }
                }
            }
        }

        return result;
    }

    private int Compare(TreasureFriendBoxInfo left, TreasureFriendBoxInfo right)
    {
        int result;
        if (left.SelfGain == right.SelfGain)
        {
            if (left.Rank > right.Rank)
            {
                result = -1;
            }
            else
            {
                if (left.Rank < right.Rank)
                {
                    result = 1;
                }
                else
                {
                    if (left.FinishTime > right.FinishTime)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }
                }
            }
        }
        else
        {
            if (left.SelfGain == 0)
            {
                result = -1;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// The new list replaces the old reference without copying. If it contains the box last
    /// requested through GetFriendBoxReward, the method returns early without sorting. In that case
    /// the single box is redrawn only when its SelfGain is 1.
    /// </summary>
    public void OnGetFriendBoxList(List<TreasureFriendBoxInfo> kList)
    {
        this._friendBoxInfoList = kList;
        for (int i = 0; i < kList.Count; i++)
        {
            if (kList[i].BoxIndex == this._curGetBoxId)
            {
                if (kList[i].SelfGain == 1 && AllWndInstance.Instance.ReLingZangIns.Comp != null)
                {
                    AllWndInstance.Instance.ReLingZangIns.Comp.RefreshSingleBox();
                }

                return;
            }
        }

        // Reached only when the pending box is not in the list. The whole list is then sorted with
        // BoxCompare and the view is redrawn.
        this._friendBoxInfoList.Sort(BoxCompare);
        if (AllWndInstance.Instance.ReLingZangIns.Comp != null)
        {
            AllWndInstance.Instance.ReLingZangIns.Comp.RefreshFriendBox();
        }
    }

    public void GetFriendBoxList()
    {
        // Only sends the request for the local player; nothing is stored here.
        PlayerClientCellInvoker.TreasureGetFriendBoxList(Player.LocalPlayer);
    }

    /// <summary>
    /// Ids of zero or below are logged and not sent. A valid id is stored before the request, so
    /// that OnGetFriendBoxList can recognise the box when the list comes back.
    /// </summary>
    public void GetFriendBoxReward(int boxId)
    {
        if (boxId <= 0)
        {
            HayUtil.Debug.Log(string.Format("ID 有误，boxId = {0}", boxId));
        }
        else
        {
            this._curGetBoxId = boxId;
            PlayerClientCellInvoker.TreasureGetFriendBoxReward(Player.LocalPlayer, boxId);
        }
    }

    /// <summary>
    /// The row id chooses both the text template and its arguments. Every template gets the dig
    /// time and the area name of TriggerID / 10000. Row 42601 adds the rank name parsed from Param,
    /// rows 42701 and 42801 add Param as it is, and other rows give an empty string.
    /// </summary>
    public string GetTreasureDigRecordString(TreasureDigRecord record)
    {
        int paramNumByID = this.GetParamNumByID(record.RowID);
        string result = string.Empty;
        switch (record.RowID)
        {
            case 42001:
            case 42002:
            case 42003:
            case 42201:
            case 42401:
            case 42501:
                result = string.Format(this.GetGuanQiaNameByID(record.RowID),
                    this.GetTimeFormateString(record.DigTime), this.GetSpaceDataById(record.TriggerID / 10000).Name);
                break;
            case 42601:
                result = string.Format(this.GetGuanQiaNameByID(record.RowID),
                    this.GetTimeFormateString(record.DigTime), this.GetSpaceDataById(record.TriggerID / 10000).Name,
                    this.GetNameByType((BaoZangPinJie) int.Parse(record.Param)));
                break;
            case 42701:
            case 42801:
                result = string.Format(this.GetGuanQiaNameByID(record.RowID),
                    this.GetTimeFormateString(record.DigTime), this.GetSpaceDataById(record.TriggerID / 10000).Name,
                    record.Param);
                break;
        }

        return result;
    }

    /// <summary>
    /// Values outside the three enum members give an empty string rather than a text lookup.
    /// </summary>
    private string GetNameByType(BaoZangPinJie type)
    {
        string result;
        switch (type)
        {
            case BaoZangPinJie.HARD_LOW:
                result = this._GetTextName(15277);
                break;
            case BaoZangPinJie.HARD_MIDDLE:
                result = this._GetTextName(15276);
                break;
            case BaoZangPinJie.HARD_HIGH:
                result = this._GetTextName(15275);
                break;
            default:
                result = string.Empty;
                break;
        }

        return result;
    }

    public SpaceData GetSpaceDataById(int spaceId)
    {
        return ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.GetData(spaceId);
    }

    /// <summary>
    /// The year is passed as a number, while month, day, hour and minute go through
    /// UICommon.GetStringFormat before filling text 15278.
    /// </summary>
    private string GetTimeFormateString(long ti)
    {
        DateTime dateTime = ViTickCount.Date(ti);
        return string.Format(this._GetTextName(15278), new object[]
        {
            dateTime.Year,
            UICommon.GetStringFormat(dateTime.Month),
            UICommon.GetStringFormat(dateTime.Day),
            UICommon.GetStringFormat(dateTime.Hour),
            UICommon.GetStringFormat(dateTime.Minute)
        });
    }

    private int GetParamNumByID(int id)
    {
        switch (id)
        {
            case 42001:
            case 42002:
            case 42003:
            case 42401:
            case 42501:
                return 2;
        }

        return 3;
    }

    private string _GetTextName(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }

    /// <summary>
    /// Uses subtraction, so a positive result puts left after right. For example, left rank 3 and
    /// right rank 5 give 2, so the rank-5 map comes first. Equal ranks fall back to TriggerID,
    /// again highest first.
    /// </summary>
    private int Compare(TreasureProperty left, TreasureProperty right)
    {
        int result;
        if (left.Rank != right.Rank)
        {
            result = right.Rank - left.Rank;
        }
        else
        {
            result = right.TriggerID - left.TriggerID;
        }

        return result;
    }

    /// <summary>
    /// Only error codes 2 and 3 show a notice, each with its own text. Every other code, success
    /// included, does nothing here.
    /// </summary>
    public void OnRefreshTreasure(int errorCode)
    {
        if (errorCode == 2)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(15038));
        }
        else
        {
            if (errorCode == 3)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                    this._GetTextName(150233));
            }
        }
    }

    public ulong PVEPVPNPCID
    {
        get { return this._pvepvpNpcId; }
        set { this._pvepvpNpcId = value; }
    }

    /// <summary>
    /// Fills the caller's ControlProperty for the treasure cooldown through ref. It returns the
    /// time left until that entry's Time, measured against server time; zero or below means the
    /// cooldown is over.
    /// </summary>
    public long CheckClearCD(ref ControlProperty controlProperty)
    {
        controlProperty = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TREASURE_CD);
        return controlProperty.Time - ViTimerInstance.SeverTime;
    }

    /// <summary>
    /// Returns true only when a cooldown is running and the dialog was shown. With checkFlag set,
    /// the entry's Flag must also be above 0. The purchase itself happens later, inside the
    /// dialog's callback.
    /// </summary>
    public bool TryClearCD(ref ControlProperty controlProperty, bool checkFlag = false)
    {
        long cdLeft = this.CheckClearCD(ref controlProperty);
        if (cdLeft > 0L)
        {
            if (!checkFlag || controlProperty.Flag > 0u)
            {
                int minutes;
                int seconds;
                // Only whole minutes are charged; the seconds are dropped.
                ViTickCount.GetTime(cdLeft, out minutes, out seconds);
                // Cost row 14 gives the price per minute, and the first matching row wins. Without
                // that row the cost equals the minute count. For example, 12 minutes at a row cost
                // of 5 gives 60.
                int cost = minutes;
                for (int i = 0; i < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; i++)
                {
                    CostData costData = ViSealedXMLDB<CostDatalist>.GetData(0).list[i];
                    if (costData.ID == 14)
                    {
                        cost = minutes * costData.NumCostDatas[0].Cost;
                        break;
                    }
                }

                UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(77267), cost), delegate()
                {
                    // Checked when the player confirms, not when the dialog opens. Too little
                    // YuanBao opens a second box that leads to the recharge window, and no clear
                    // request is sent.
                    if (Player.LocalPlayer.YuanBao < cost)
                    {
                        UICommon.ShowMessageBox(UICommon.GetTextName(77268), delegate()
                        {
                            AllWndInstance.Instance.MainWndInstance.Comp.OpenWnd(WndModuleDefine.WNDMODULE.WND_Recharge);
                        });
                    }
                    else
                    {
                        PlayerClientCellInvoker.ClearTreasureCD(Player.LocalPlayer);
                    }
                });
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// -1 until a box is requested or ResetBoxId sets 0.
    /// </summary>
    private int _curGetBoxId = -1;
    private TreasureProperty _curTreasureProterty;
    private TreasureAreaData _curTreasureData;
    private long _finishTime;

    private ViAsynCallback<ViReceiveDataNode, object> _TreasureCallback =
        new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Groups of the sorted maps, each sharing an area and a rank. It is written only inside the
    /// TreasureList getter and is nulled by TreasureCallback.
    /// </summary>
    private List<List<TreasureProperty>> _treasurePanelList;
    private List<TreasureProperty> _treasureList;
    private int _realMapCount;
    private List<TreasureFriendBoxInfo> _friendBoxInfoList;

    private ViAsynCallback<ViReceiveDataNode, object> _TreasureStatusCallback =
        new ViAsynCallback<ViReceiveDataNode, object>();

    private ulong _pvepvpNpcId;

    private enum BaoZangPinJie
    {
        HARD_HIGH,
        HARD_MIDDLE,
        HARD_LOW
    }
}
