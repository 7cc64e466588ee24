/*
 * Rank-based arena reward list. FormLoad subscribes to changes in the player's
 * ArenaRankRewardInfo, lifts the list panel above this window, wires the close handlers and calls
 * Init. Init takes the reward entries with a nonzero Rank, sorts them by claim status and then by
 * ID, and gives them to the drag panel, which calls OnDataCallBack to fill each row. RewarsManager
 * links each row's get button to its data so that OnGetRewrd can send the claim. Any data change
 * rebuilds the list, and closing ends the subscription.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 竞技场奖励
/// </summary>
public class UIRankReward : MonoBehaviour
{
    public GameObject goClose;
    public GameObject goBackGround;
    public UIDragPanelOptimise List;
    public UILabel lblTips;

    /// <summary>
    /// Keyed by each row's get-button GameObject; OnGetRewrd reads it to find the clicked row's
    /// entry.
    /// </summary>
    Dictionary<GameObject, ArenaRewardData> RewarsManager = new Dictionary<GameObject, ArenaRewardData>();
    /// <summary>
    /// Subscription handle attached in FormLoad; End in OnCloseWin detaches it, so FormLoad must
    /// run again to resubscribe.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, System.Object> ControlListCallback = new ViAsynCallback<ViReceiveDataNode, System.Object>();
    public void FormLoad()
    {
        ((ViReceiveDataNode)Player.LocalPlayer.Property.ArenaRankRewardInfo).CallbackList.Attach(ControlListCallback, OnControlListCallback);
        // Adding 20 to this window's depth makes the scrolling list draw above it.
        List.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 20;

        UIEventListener.Get(goClose).onClick = OnCloseWin;
        UIEventListener.Get(goBackGround).onClick = OnCloseWin;

        Init();
    }
    void Init()
    {
        // Entries with Rank 0 are excluded, and status is recomputed on every Init.
        List<ArenaRewardData> data = ViSealedXMLDB<ArenaRewardDatas>.GetData().DataList.FindAll(obj => obj.Rank != 0);
        data.Sort(SortList);
        List.Begin(data, OnDataCallBack);

        // When TopRank is zero or negative, the tip shows UI text 15043; otherwise it shows the
        // TopRank number itself, each case in its own colour.
        if (UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank <= 0)
        {
            lblTips.color = new Color(223f / 255f, 190f / 255f, 134f / 255f);
            lblTips.text = UICommon.GetTextName(15043);
        }
        else
        {
            lblTips.color = new Color(255f / 255f, 232f / 255f, 202f / 255f);
            lblTips.text = UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank.ToString();
        }
    }

    /// <summary>
    /// Orders rows by their numeric GetStatusType value, breaking ties by ascending ID. For
    /// example, two rows with the same status and IDs 3 and 5 return -2, so ID 3 comes first.
    /// </summary>
    int SortList(ArenaRewardData x, ArenaRewardData y)
    {
        int xstatus = GetStatus(x.ID, x.Rank);
        int ystatus = GetStatus(y.ID, y.Rank);

        if (xstatus == ystatus)
        {
            return x.ID - y.ID;
        }
        return xstatus - ystatus;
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

        InitRewards(data.RankReward, grid);
        labRank.text = string.Format(UICommon.GetTextName(90300090), " " + data.Rank);

        // Remove before Add lets a row object that is filled again replace its old entry, because
        // Dictionary.Add throws on a duplicate key.
        RewarsManager.Remove(goBtnGet);
        RewarsManager.Add(goBtnGet, data);

        // Every row is first reset to the default state: no click handler, Geted marker hidden,
        // and the button shown with the normal sprite and text. This way only the state chosen by
        // the switch remains.
        UIEventListener.Get(goBtnGet).onClick = null;
        goStatus.SetActive(false);
        goBtnGet.SetActive(true);
        sprBackGround.spriteName = "LingQuAnNiu";
        labGet.text = UICommon.GetTextName(458);
        UICommon.SetLabelEffectNewVer(labGet, LabType.ButtonNoramlLabelGradient);

        // Only CanGet rows get a click handler. NoGet greys out the button, and Got hides it and
        // shows the Geted marker.
        switch (GetStatus(data.ID, data.Rank))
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

    /// <summary>
    /// Any change to ArenaRankRewardInfo rebuilds the whole list.
    /// </summary>
    void OnControlListCallback(uint eventID, ViReceiveDataNode param0, System.Object param1)
    {
        Init();
        CornerMaskManager.Instance.SetTargetActive();
    }

    /// <summary>
    /// Bit id of ArenaRankRewardInfo.Value is checked first, so a claimed row stays Got. For
    /// example, Value 4 with id 2 gives (4&gt;&gt;2)&amp;1 = 1. Otherwise, the row is NoGet when
    /// TopRank is zero or below or when rank &lt; TopRank, and CanGet in all other cases. With
    /// TopRank 12, rank 10 gives NoGet and rank 20 gives CanGet.
    /// </summary>
    int GetStatus(int id, int rank)
    {
        if (((Player.LocalPlayer.Property.ArenaRankRewardInfo.Value >> id) & 0x1) == 0x1)
        {
            return (int)GetStatusType.Got;
        }
        if ((rank < UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank) || (UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank <= 0))
        {
            return (int)GetStatusType.NoGet;
        }
        return (int)GetStatusType.CanGet;
    }

    /// <summary>
    /// A reward ID with no match returns early and leaves the grid as it was. Otherwise the old
    /// children are passed to RemoveItemFromWnd, one template is built per item at 0.65 scale, and
    /// repositionNow makes the grid lay them out again.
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
            // Equipment always shows a count of "1"; other items show their Num.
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

            // Sets font size 26 on the template's RightDown label when it exists.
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

    /// <summary>
    /// Opens the resident item-data window and passes it the clicked template's data and transform.
    /// </summary>
    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

        UIItemTempleteData item = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(item, go.transform);
    }

    /// <summary>
    /// Linear search that returns the Items of the first missionList entry whose ID matches, or
    /// null when none does.
    /// </summary>
    public List<Item> GetRewardByRewardID(int RewardId)
    {
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData().missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData().missionList[i].ID == RewardId)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData().missionList[i].Items;
            }
        }
        return null;
    }

    void OnGetRewrd(GameObject go)
    {
        // Sends the clicked row's ID as an sbyte, with 2 as the second argument; the score screen
        // passes 1 there.
        PlayerClientCellInvoker.ArenaReward(Player.LocalPlayer, 2, (sbyte)RewarsManager[go].ID);
    }

    /// <summary>
    /// Hides the window, detaches the data callback and stops this component's coroutines.
    /// </summary>
    void OnCloseWin(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
        ControlListCallback.End();

        StopAllCoroutines();
    }
}
