/*
 * Score-based arena reward list built on the same flow as the rank list, but driven by the
 * player's PVP-count control property. FormLoad subscribes to ControlList array updates, and Init
 * keeps the entries with a nonzero Score, sorts them and gives them to the drag panel. Row status
 * comes from that property's Flag bits and its UseCount. RewarsManager maps each get button to its
 * data for the claim request, and closing ends the subscription.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 竞技场奖励
/// </summary>

public class UIScroeRankReward : MonoBehaviour
{
    public GameObject goClose;
    public GameObject goBackGround;
    public UIDragPanelOptimise List;
    public UILabel lblTips;

    Dictionary<GameObject, ArenaRewardData> RewarsManager = new Dictionary<GameObject, ArenaRewardData>();
    /// <summary>
    /// Attached to ControlList updates in FormLoad and detached by End in OnCloseWin.
    /// </summary>
    ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> ControlListCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();
    public void FormLoad()
    {
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(ControlListCallback, OnControlListCallback);
        List.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth+20;

        UIEventListener.Get(goClose).onClick = OnCloseWin;
        UIEventListener.Get(goBackGround).onClick = OnCloseWin;

        Init();
    }
    void Init()
    {
        List<ArenaRewardData> data = ViSealedXMLDB<ArenaRewardDatas>.GetData().DataList.FindAll(obj => obj.Score != 0);
        data.Sort(SortList);
        List.Begin(data, OnDataCallBack);
        // The tip shows UseCount times ArenaRewardTimes; for example, UseCount 4 with a multiplier
        // of 10 shows "40".
        lblTips.text = (Player.LocalPlayer.GetControlProperty(ControlType.TYPE_CONTROL_PVP_COUNT).UseCount * ConstValue.ArenaRewardTimes.Value).ToString();
    }

    /// <summary>
    /// Sorts by numeric status value, with ties broken by ascending ID, as in the rank list.
    /// </summary>
    int SortList(ArenaRewardData x, ArenaRewardData y)
    {
        int xstatus = GetStatus(x.ID ,x.Score);
        int ystatus = GetStatus(y.ID, y.Score);

        if (xstatus == ystatus)
        {
            return x.ID - y.ID;
        }
        return xstatus-ystatus;
    }
    void OnDataCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        ArenaRewardData data = (ArenaRewardData)dataElement;

        GameObject goBtnGet = go.transform.Find("btnGet").gameObject;
        UILabel labGet = goBtnGet.transform.Find("lblGet").GetComponent<UILabel>();
        UISprite sprBackGround = goBtnGet.transform.Find("Background").GetComponent<UISprite>();
        GameObject goStatus = go.transform.Find("Geted").gameObject;

        UILabel labRank = go.transform.Find("lblRank").GetComponent<UILabel>();
        UIGrid grid = go.transform.Find("Rewards").GetComponent<UIGrid>();

        // The spMultiple marker appears only while the arena double-reward rate is above 1.
        InitRewards(data.ScoreReward, grid);
        go.transform.Find("spMultiple").gameObject.SetActive(Player.LocalPlayer.GetDoubleRewardRate(DoubleRewardType.TYPE_ARENA) > 1);
        // The threshold is shown as Score times ArenaRewardTimes, the same scale as the tip: Score
        // 5 with a multiplier of 10 shows 50.
        labRank.text = string.Format(UICommon.GetTextName(90300140),data.Score * ConstValue.ArenaRewardTimes.Value);

        // Remove before Add stops Dictionary.Add from throwing when a row object is filled again.
        RewarsManager.Remove(goBtnGet);
        RewarsManager.Add(goBtnGet, data);

        // Resets the row to its default look before the switch applies one status.
        UIEventListener.Get(goBtnGet).onClick = null;
        goStatus.SetActive(false);
        goBtnGet.SetActive(true);
        sprBackGround.spriteName = "LingQuAnNiu";
        labGet.text = UICommon.GetTextName(458);
        UICommon.SetLabelEffectNewVer(labGet, LabType.ButtonNoramlLabelGradient);

        switch (GetStatus(data.ID, data.Score))
        {
            case (int)GetStatusType.CanGet:
                UIEventListener.Get(goBtnGet).onClick = OnGetRewrd;
                break;
            case (int)GetStatusType.NoGet:
                sprBackGround.spriteName = "AnNiuHui";
                UICommon.SetLabelEffectNewVer(labGet, LabType.GreyLabelGradient);
                break;
            case (int)GetStatusType.Got:
                goStatus.SetActive(true);
                goBtnGet.SetActive(false);
                break;
        }
    }

    void OnControlListCallback(uint eventID, ViStreamUInt16 param0, ReceiveDataControlProperty param1)
    {
        // ControlList reports updates for every control type, but only PVP-count updates rebuild
        // the list.
        if (param0.Value != (int)ControlType.TYPE_CONTROL_PVP_COUNT)
            return;

        Init();
        CornerMaskManager.Instance.SetTargetActive();
    }

    /// <summary>
    /// Shift binds tighter than &amp;, so this tests (Flag &gt;&gt; id) &amp; 1, and a set bit
    /// means Got. Otherwise, the raw Score is compared with the unmultiplied UseCount: Score 5 with
    /// UseCount 4 gives NoGet, and with UseCount 5 it gives CanGet.
    /// </summary>
    int GetStatus(int id, int score)
    {
		if((Player.LocalPlayer.GetControlProperty(ControlType.TYPE_CONTROL_PVP_COUNT).Flag >> id & 0x1) == 0x1)
        {
            return (int)GetStatusType.Got;
        }
        if (score > Player.LocalPlayer.GetControlProperty(ControlType.TYPE_CONTROL_PVP_COUNT).UseCount)
        {
            return (int)GetStatusType.NoGet;
        }
        return (int)GetStatusType.CanGet;
    }

    /// <summary>
    /// Does nothing for an unknown reward ID; otherwise it removes the old children, builds one
    /// template per item and re-lays out the grid.
    /// </summary>
    void InitRewards(int rewardid, UIGrid parent)
    {
        List<Item> items = GetRewardByRewardID(rewardid);

        if (items == null)
            return;

        for (int i = 0; i < parent.transform.childCount; i++)
        {
            AllWndInstance.Instance.ArenaMainIns.RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < items.Count; i++)
        {
            GameObject prefab = UIItemTempleteFactory.CreateItemTemplete(
                    UICommon.GetConsumeItems(items[i]), Vector3.one * 0.65f, Vector3.zero,
                    parent.transform, 0, 0, false, string.Empty, string.Empty, string.Empty,
                    (items[i].Type == (int)ItemBigType.EQUIP) ? "1" : items[i].Num.ToString(), null, false);


            UIDragPanelDOptimiseContent content = prefab.AddComponent<UIDragPanelDOptimiseContent>();
            if (items[i].Type == (int)ItemBigType.EQUIP)
            {
                UIEventListener.Get(prefab).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(prefab).onClick = _ItemInfoOnClick;
            }

            UILabel label = prefab.transform.Find("RightDown").GetComponent<UILabel>();
            if (label != null)
            {
                label.fontSize = 26;
            }
        }

        parent.repositionNow = true;
    }

    void _EquipInfoOnClick(GameObject go)
    {
    }

    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

        UIItemTempleteData item = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(item, go.transform);
    }

    /// <summary>
    /// Returns the Items of the first entry whose ID matches, or null when there is no match.
    /// </summary>
    public List<Item> GetRewardByRewardID(int RewardId)
    {
		for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData().missionList.Count; i++) {
			if(ViSealedXMLDB<RewardDatalist>.GetData().missionList[i].ID == RewardId){
				return ViSealedXMLDB<RewardDatalist>.GetData().missionList[i].Items;
			}
		}
		return null;
    }

    void OnGetRewrd(GameObject go)
    {
        // Claims the clicked row's ID as an sbyte, with 1 as the second argument.
        PlayerClientCellInvoker.ArenaReward(Player.LocalPlayer, 1, (sbyte)RewarsManager[go].ID);
    }

    /// <summary>
    /// Hides the window, detaches the update callback and stops coroutines; FormLoad must run again
    /// to resubscribe.
    /// </summary>
    void OnCloseWin(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
        ControlListCallback.End();
 
        StopAllCoroutines();
    }
}
