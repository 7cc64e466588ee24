/*
 * Lists every FestivalSelf table row with its reward icons and a claim button, ordered by claim
 * state. The whole list refreshes when the player's FestivalSelfStateList changes. AddReference
 * finds the list panel and attaches the update callback, so it must run before Init(object).
 * Init(object) then calls FillContent, which sorts the table list in place and feeds it to
 * Optimise. The row callback records each claim button's row data in ButtonManager, which lets
 * OnClickReceive request the right ID. PrefectSelfData supplies claim states (a shared default for
 * IDs with no entry), reward lists and the claim request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PrefectSelfCpt : ActivityBase
{
    private UIDragPanelOptimise Optimise;
    private GameObject _templete, _itemTemplete;
    private FestivalData activityData;
    private GameObject _curGo;
    private List<FestivalSelf> _datas;
    /// <summary>
    /// _itemGap is the horizontal spacing between reward icons in FillItem.
    /// </summary>
    private int _itemGap = 90, _gap = 250;
    /// <summary>
    /// Maps each recycled claim button to the FestivalSelf row it currently shows.
    /// </summary>
    private Dictionary<GameObject, FestivalSelf> ButtonManager = new Dictionary<GameObject, FestivalSelf>();
    /// <summary>
    /// Records the first sprite name seen on each button, so state 1 can restore it after
    /// SetButtonSpr has greyed the button.
    /// </summary>
    private Dictionary<GameObject, string> _normalBtnSpr = new Dictionary<GameObject, string>();
    /// <summary>
    /// Click gate: false for one second after a claim click, until SetStatue reopens it.
    /// </summary>
    private bool m_bMesIsBack = true;
    private ViAsynCallback<ViStreamInt32, ReceiveDataFestivalSelfStateProperty> _ServantCallback =
        new ViAsynCallback<ViStreamInt32, ReceiveDataFestivalSelfStateProperty>();
    public PrefectSelfCpt()
    {
    }

    public override void AddReference()
    {
        Optimise = transform.Find("ListArea/List").GetComponent<UIDragPanelOptimise>();
        Player.LocalPlayer.Property.FestivalSelfStateList.UpdateArrayCallbackList.Attach(_ServantCallback,
            _OnServantUpdate);
        Init();
    }

    public override void RemoveReference()
    {
        _ServantCallback.End();
    }

    public override void Init(object data)
    {
        FillContent();
    }

    public override void ReSetData(object data)
    {
    }

    private void Init()
    {

    }

    private void FillContent()
    {
        // The table's own list is sorted in place, so its order changes for every other reader of
        // Datas.
        _datas = ViSealedXMLHashDB<FestivalSelf, FestivalSelfDataCollect>.Datas;
        _datas.Sort(ListSort);
        Optimise.Begin(_datas, _OnRefreshCallback, 2, 0, 0f, null, null, null, true);
    }

    /// <summary>
    /// Remaps claim state for ordering: 1 (claimable) stays 1, 0 becomes 2, and 2 (claimed) becomes
    /// 3. Ties are ordered by ID. For example, IDs 5 (state 2), 3 (state 0) and 7 (state 1) sort as
    /// 7, 3, 5.
    /// </summary>
    private int ListSort(FestivalSelf x, FestivalSelf y)
    {
        int index1 = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(x.ID);
        int index2 = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(y.ID);
        if (index1 == 0)
            index1 = 2;
        else if (index1 == 2)
            index1 = 3;

        if (index2 == 0)
            index2 = 2;
        else if (index2 == 2)
            index2 = 3;

        if (index1 == index2)
            return x.ID - y.ID;

        return index1 - index2;
    }

    private void _OnRefreshCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        FestivalSelf data = (FestivalSelf) dataElement;
        // A null row element leaves the row unchanged.
        if (data == null) return;
        GameObject item;
        UILabel child = UnityAssisstant.GetChild(go, "Name").GetComponent<UILabel>();
        child.text = data.Name;
        child.enabled = true;
        child = UnityAssisstant.GetChild(go, "Name1").GetComponent<UILabel>();
        child.text = data.Name1;
        child.enabled = true;
        UnityAssisstant.GetChild(go, "YiLing").GetComponent<UISprite>().enabled = true;
        item = UnityAssisstant.GetChild(go, "GetBtn");
        // The remove comes first because a reused button may already be a key, and Add throws on a
        // duplicate key.
        ButtonManager.Remove(item);
        ButtonManager.Add(item, data);
        UIEventListener.Get(item).onClick = OnClickReceive;
        int index1 = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(data.ID);
        SetButtonStatue(item, index1);
        // State 2 (claimed) hides the button and shows the YiLing marker instead.
        if (index1 == 2)
        {
            item.SetActive(false);
            UnityAssisstant.GetChild(go, "YiLing").SetActive(true);
        }
        else
        {
            item.SetActive(true);
            UnityAssisstant.GetChild(go, "YiLing").SetActive(false);
        }

        item = UnityAssisstant.GetChild(go, "Items");
        FillItem(data.RewardID, item);
        UnityAssisstant.GetChild(go, "Di").GetComponent<UISprite>().enabled = true;
    }

    private void FillItem(int rewardId, GameObject goParent)
    {
        goParent.SetActive(true);
        List<Item> Items = UIDataMgr.Ins.PrefectSelf.GetRewardByRewardID(rewardId);
        if (Items == null)
        {
            return;
        }

        // Destroy is deferred to the end of the frame, so childCount stays stable while this loop
        // walks the old icons.
        for (int i = 0; i < goParent.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(goParent.transform.GetChild(i).gameObject);
        }

        // Centers the icons around x = 0. For 3 items, intervel = -(2*90)/2 = -90, giving
        // positions -90, 0 and 90.
        float intervel = -(Items.Count - 1) * _itemGap / 2;
        GameObject template;
        for (int i = 0; i < Items.Count; i++)
        {
            template = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(Items[i]), Vector3.one * .7f,
                new Vector3(intervel + _itemGap * i, 0, 0), goParent.transform,0,0,false,
                string.Empty, string.Empty, string.Empty, Items[i].Type==106?"1":Items[i].Num.ToString(), null, false);
            // UIDragScrollView lets a drag that starts on an icon still scroll the list.
            template.AddComponent<UIDragScrollView>();
            if (Items[i].Type == 106)
            {
                UIEventListener.Get(template).onClick = _EquipInfoOnClick;
            }
            else
                UIEventListener.Get(template).onClick = _ItemInfoOnClick;
        }
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    private void SetButtonStatue(GameObject go, int statue)
    {
        UILabel tLabel = UnityAssisstant.GetChild(go, "Label").GetComponent<UILabel>();
        UISprite tSprite = UnityAssisstant.GetChild(go, "Background").GetComponent<UISprite>();
        // States: 0 shows the claim text on a greyed button, 1 shows it on the restored normal
        // sprite, and any other value shows the claimed text greyed.
        if (!_normalBtnSpr.ContainsKey(go))
            _normalBtnSpr.Add(go, tSprite.spriteName);
        if (statue == 0)
        {
            tLabel.text = UICommon.GetTextName(15396);
            UICommon.SetButtonSpr(go, ButtonType.Gray);
            UICommon.SetLabelEffectNewVer(tLabel, LabType.GreyLabelGradient);
        }
        else if (statue == 1)
        {
            tLabel.text = UICommon.GetTextName(15396);
            tSprite.spriteName = _normalBtnSpr[go];
            // Gradient colours are reset before the normal label effect is applied, which clears
            // what the grey effect left.
            tLabel.gradientTop = default(Color);
            tLabel.gradientBottom = default(Color);
            UICommon.SetLabelEffectNewVer(tLabel, LabType.ButtonNoramlLabelGradient);
        }
        else
        {
            tLabel.text = UICommon.GetTextName(461);
            UICommon.SetButtonSpr(go, ButtonType.Gray);
        }
    }

    void OnClickReceive(GameObject go)
    {
        // The gate closes for one second on any click, even when the state is not 1 and no request
        // is sent.
        FestivalSelf data = ButtonManager[go];
        if (!m_bMesIsBack)
            return;
        m_bMesIsBack = false;
        Invoke("SetStatue",1);

        int statue = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(data.ID);
        if (statue != 1)
        {
            return;
        }
        _curGo = go.transform.parent.gameObject;
        UIDataMgr.Ins.PrefectSelf.GetPrefectSelfReward(data.ID);
    }

    void SetStatue()
    {
        m_bMesIsBack = true;
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemDataWnd wnd = AllWndInstance.Instance.ItemDataWndInstance;
        UIItemTempleteData iTempData = go.GetComponent<UIItemTempleteData>();
        wnd.SetData(iTempData, go.transform);
    }

    /// <summary>
    /// Every state-list change refreshes this activity's corner mark and re-sorts and rebuilds the
    /// list.
    /// </summary>
    public void _OnServantUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataFestivalSelfStateProperty node)
    {

        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eActivityPrefectSelf);
        FillContent();
    }
}

public class PrefectSelfData
{
    public PrefectSelfData()
    {
    }

    /// <summary>
    /// 根据奖励id获取物品库信息
    /// </summary>
    public List<Item> GetRewardByRewardID(int RewardId)
    {
        // Linear search through the first reward table entry's missionList; an unknown ID returns
        // null.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
            }
        }

        return null;
    }

    public void GetPrefectSelfReward(int id)
    {
        PlayerClientCellInvoker.FestivalSelfGetReward(Player.LocalPlayer, id);
    }

    public int GetReceiveStatue(int id)
    {
        // An ID with no state entry reads the State of the shared default object.
        return GetReceiveStatueData(id).State.Value;
    }

    /// <summary>
    /// One instance is returned for every missing ID, so callers must not change it.
    /// </summary>
    static ReceiveDataFestivalSelfStateProperty kDefaultSelfState = new ReceiveDataFestivalSelfStateProperty();

    public ReceiveDataFestivalSelfStateProperty GetReceiveStatueData(int id)
    {
        ViStreamInt32 tStreamInt32 = new ViStreamInt32(id);
        if (Player.LocalPlayer.Property.FestivalSelfStateList.Array.ContainsKey(tStreamInt32))
            return Player.LocalPlayer.Property.FestivalSelfStateList.Array[tStreamInt32].Property;
        return kDefaultSelfState;
    }

    public bool IsShouldShowRedDot()
    {
        return false;
    }
}
