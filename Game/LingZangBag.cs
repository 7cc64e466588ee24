/*
 * Lists the entries of LingZang.TreasureList in a recycling scroll panel on the left and shows
 * details for the selected map on the right: area picture, names and a centred row of reward
 * icons. Show fills both sides. Clicking a list item changes _curMapProperty, moves the selection
 * frame and refills the right side. The start button passes the selected map's trigger to
 * LingZangMgr and closes the surrounding windows, and the record button lists dig history in a
 * rule window. Both buttons share the one-second _isCanClick flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LingZangBag : BaseSubPanelComp
{
    public UIDragPanelOptimise _dragOptimise;
    public GameObject _hadGo;
    public GameObject _jiLuBtn;
    public GameObject _starBtn;
    public GameObject _selectKuang;
    public GameObject _itemTemplete;
    public UITexture _picTex;
    public UILabel _tipsLab;
    public UILabel _tittle1Lab;
    public UILabel _tittle2Lab;
    public UILabel _contentLab;
    public UIScrollView _itemView;

    /// <summary>
    /// Set from the first TreasureList entry in Init, then by OnClickItem; FillRight and the dig
    /// both read it.
    /// </summary>
    TreasureProperty _curMapProperty;
    TreasureAreaData _curArenaData;

    /// <summary>
    /// Index of the selected list entry, parsed from the item name and compared on each list
    /// refresh.
    /// </summary>
    int _selectIndex;
    /// <summary>
    /// Horizontal spacing between reward icons.
    /// </summary>
    readonly int _itemGap = 72;
    /// <summary>
    /// Reward icons built by FillItems and removed through the window controller on the next fill.
    /// </summary>
    List<GameObject> _itemList = new List<GameObject>();

    /// <summary>
    /// Cleared by either button and restored by ResetStatue one second later.
    /// </summary>
    bool _isCanClick = true; 

    public override void AddReference()
    {
        base.AddReference();
        Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
        FillContent();
    }

    public override void Hide()
    {
        base.Hide();
    }

    void Init()
    {
        _dragOptimise.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;

        UILabel lab = this.GetElement<UILabel>(_jiLuBtn, "Label");
        lab.text = _GetTextName((int)E_TEXTID.eTextId15231);
        UIEventListener.Get(_jiLuBtn).onClick = OnClickJiLuBtn;

        lab = this.GetElement<UILabel>(_starBtn, "Label");
        lab.text = _GetTextName((int)E_TEXTID.eTextId15256);
        UIEventListener.Get(_starBtn).onClick = OnClickStartXunBao;

        _selectKuang.SetActive(false);
        _itemTemplete.SetActive(false);

        // The text table stores literal backslash-n sequences, which are turned into real line
        // breaks here.
        _tipsLab.text = _GetTextName((int)E_TEXTID.eTextId15648).Replace("\\n", "\n");
        DealWithAnNiu();

        // With an empty list, _curMapProperty is not assigned here.
        if (null != UIDataMgr.Ins.LingZang.TreasureList && UIDataMgr.Ins.LingZang.TreasureList.Count > 0)
        {
            _curMapProperty = UIDataMgr.Ins.LingZang.TreasureList[0];
        }
    }

    void FillContent()
    {
        FillLeft();
        FillRight();
    }

    void FillLeft()
    {
        // Feeds TreasureList to the recycling panel, which calls OnRefreshItemCallback for each
        // item it binds.
        _dragOptimise.Begin<TreasureProperty>(UIDataMgr.Ins.LingZang.TreasureList, OnRefreshItemCallback, 5, 0, 0f, null, null, null, true);
    }

    /// <summary>
    /// The button look follows IsHaveTreasureList: active sprite and button text style when true,
    /// grey ones otherwise. The button stays clickable either way.
    /// </summary>
    void DealWithAnNiu()
    {
        UISprite bg = this.GetElement<UISprite>(_starBtn, "Background");
        UILabel lab = this.GetElement<UILabel>(_starBtn, "Label");

        if (UIDataMgr.Ins.LingZang.IsHaveTreasureList)
        {
            bg.spriteName = "GotoAnNiu";
            UICommon.SetLabEffectByType(lab, LabType.Button);
        }
        else
        {
            bg.spriteName = "AnNiuHui";
            UICommon.SetLabEffectByType(lab, LabType.GreyButton);
        }
    }

    /// <summary>
    /// Items are reused by the panel, so the click handler is reassigned on every bind. The frame
    /// is placed on the selected item or released through SetSelectKuang(null).
    /// </summary>
    void OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject goParent, object data)
    {
        UIEventListener.Get(goParent).onClick = OnClickItem;

        //设置当前item的内容
        TreasureProperty tp = (TreasureProperty)data;
        TreasureMapData tmd = UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(tp.TemplateID);
        SetIcon(goParent, tmd);
        if (index == _selectIndex && null != tmd)
        {
            SetSelectKuang(goParent);
        }
        else
        {
            SetSelectKuang(null);
        }
    }

    /// <summary>
    /// Hides items without map data. Otherwise it builds the icon, reusing any P_UIRoleItemIcon
    /// child, and disables the icon's collider so clicks reach the item's OnClickItem.
    /// </summary>
    void SetIcon(GameObject go, TreasureMapData treasure)
    {
        bool isTreasure = null != treasure;

        go.SetActive(isTreasure);

        Transform iconTrans = go.transform.Find("P_UIRoleItemIcon");
        if (null != iconTrans)
        {
            iconTrans.gameObject.SetActive(isTreasure);
        }

        if (!isTreasure)
            return;

        int id = treasure.ID;
        int depotType = treasure.Rank;
        iconTrans = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, E_MaterialType.Treasure, 0, string.Empty),
            Vector3.one * 0.8f, Vector3.zero, go.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, iconTrans == null ? null : iconTrans.gameObject, false).transform;

        iconTrans.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// A TemplateID of 0 shows only the tip, and a missing area record leaves the right side
    /// hidden. Otherwise the area picture, area name and titles are set before the rewards.
    /// </summary>
    void FillRight()
    {
        _hadGo.SetActive(false);
        _tipsLab.gameObject.SetActive(false);

        if (_curMapProperty.TemplateID == 0)
        {
            _tipsLab.gameObject.SetActive(true);
            return;
        }

        _curArenaData = UIDataMgr.Ins.LingZang.GetTreasureAreaData(_curMapProperty.TriggerID);
        if (null == _curArenaData)
        {
            return;
        }

        _hadGo.SetActive(true);
        UICommon.GetTextureByName(_picTex, _curArenaData.SpaceShowName, true, true);
        TreasureMapData mapData = UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(_curMapProperty.TemplateID);
        _contentLab.text = UIDataMgr.Ins.LingZang.GetGuanQiaNameByID(_curArenaData.SpaceTextID);

        _tittle1Lab.text =  _GetTextName(mapData.Name);
        _tittle2Lab.text = _GetTextName((int)E_TEXTID.eTextId15649);

        //再填充右侧的奖励物品
        FillItems();
    }

    void FillItems()
    {
        _itemTemplete.SetActive(false);

        //清空之前的
        for (int i = 0; i < _itemList.Count; i++)
        {
            AllWndInstance.Instance.ReLingZangIns.Comp.Controller.RemoveItemFromWnd(_itemList[i]);
        }
        _itemList.Clear();

        ItemStruct itS;
        EquipData eqD;
        int firstPosX = 0;
        UIDragScrollView dragScroll = null;

        // Rewards come from the first RewardDatalist entry, and every group whose ID equals the
        // map's ShowReward is laid out.
        List<RewardData> data = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList;
        int rewardId = UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(_curMapProperty.TemplateID).ShowReward;
        for (int i = 0; i < data.Count; i++)
        {
            if (data[i].ID != rewardId)
                continue;

            //先设置偏移的位置 创建物品或技能
            firstPosX = -(data[i].Items.Count - 1) * _itemGap / 2;

            for (int j = 0; j < data[i].Items.Count; j++)
            {
                Item item = data[i].Items[j];
                // Items and all other types use different lookups and click handlers. An ID with
                // no record is skipped but keeps its j position, leaving a gap in the row.
                if (item.Type == E_MaterialType.Item)
                {
                    itS = UIDataMgr.Ins.LingZang.GetItemByID(item.ID);
                    if (null == itS)
                    {
                        continue;
                    }
                    GameObject go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(itS.ID, item.Type, 0, string.Empty),
                        Vector3.one * 0.6f, new Vector3(firstPosX + j * _itemGap, 0f, 0f), _itemTemplete.transform.parent, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, null, false);
                    UIEventListener.Get(go).onClick = _ItemInfoOnClick;

                    // A UIDragScrollView linked to _itemView lets a drag on an icon scroll the
                    // reward view; it is wired only when the icon lacks one.
                    dragScroll = go.GetComponent<UIDragScrollView>();
                    if (null == dragScroll)
                    {
                        dragScroll = go.AddComponent<UIDragScrollView>();
                        dragScroll.scrollView = _itemView;
                    }
                    _itemList.Add(go);
                }
                else
                {
                    eqD = UIDataMgr.Ins.LingZang.GetEquipDataByID(item.ID);
                    if (null == eqD)
                    {
                        continue;
                    }
                    GameObject go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(eqD.ID, item.Type, 0, string.Empty),
                        Vector3.one * 0.6f, new Vector3(firstPosX + j * _itemGap, 0f, 0f), _itemTemplete.transform.parent, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, null, false);
                    UIEventListener.Get(go).onClick = _EquipInfoOnClick;

                    dragScroll = go.GetComponent<UIDragScrollView>();
                    if (null == dragScroll)
                    {
                        dragScroll = go.AddComponent<UIDragScrollView>();
                        dragScroll.scrollView = _itemView;
                    }
                    _itemList.Add(go);
                }
            }
        }

    }

    /// <summary>
    /// With an item, records its index from the name part after '_' (Templete_3 gives 3) and moves
    /// the frame onto it at zero offset. With null, the frame is hidden unless it already sits on
    /// the template whose suffix equals _selectIndex, so rebinding other reused items leaves it on
    /// the selected one.
    /// </summary>
    void SetSelectKuang(GameObject goParent)
    {
        if (null == goParent)
        {
            string name = _selectKuang.transform.parent.name;
            if (name.Contains("Templete") && System.Convert.ToInt32(name.Split('_')[1]) == _selectIndex)
            {
                return;
            }
            _selectKuang.SetActive(false);
        }
        else
        {
            _selectIndex = System.Convert.ToInt32(goParent.transform.name.Split('_')[1]);
            _selectKuang.SetActive(true);
            _selectKuang.transform.parent = goParent.transform;
            _selectKuang.transform.localEulerAngles = Vector3.zero;
            _selectKuang.transform.localPosition = Vector3.zero;
            _selectKuang.transform.localScale = Vector3.one;
        }
    }
    void ResetStatue()
    {
        _isCanClick = true;
    }

    /// <summary>
    /// Reads records from the end of DigRecordList back to index 0, so a count of 3 reads 2, 1, 0,
    /// one line each.
    /// </summary>
    void OnClickJiLuBtn(GameObject go)
    {
        if (_isCanClick)
        {
            _isCanClick = false;
            Invoke("ResetStatue", 1);
        }
        SoundManager.Instance.PlayBtnScrollOpenSound();
        int count = Player.LocalPlayer.Property.DigRecordList.Array.Count;
        string strContent = string.Empty;

        for (int i = 0; i < count; i++)
        {
            strContent += UIDataMgr.Ins.LingZang.GetTreasureDigRecordString(Player.LocalPlayer.Property.DigRecordList.Array[count - i - 1].Property) + "\n";
        }
        int funIndex = (int)E_TEXTID.eTextId15258;
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(funIndex), strContent.Replace("\\n","\n"), AllWndInstance.Instance.ReLingZangIns.Comp.Controller);
        
        HayUtil.Debug.Log("OnClickJiLuBtn");
    }

    void OnClickStartXunBao(GameObject go)
    {
        ControlProperty cp = new ControlProperty();
        // When TryClearCD returns true, the dig stops here.
        if (UIDataMgr.Ins.LingZang.TryClearCD(ref cp, true))
        {
            return;
        }

        if (_isCanClick)
        {
            _isCanClick = false;
            Invoke("ResetStatue", 1);
        }
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Without treasures, the button and both sides are refreshed instead of digging.
        if (!UIDataMgr.Ins.LingZang.IsHaveTreasureList)
        {
            DealWithAnNiu();
            FillContent();
            return;
        }

        // The map is stored on the data layer first, because the dig call reads its trigger from
        // there.
        UIDataMgr.Ins.LingZang.CurTreasureProterty = _curMapProperty;
        LingZangMgr.Instance.DigTreasureByTriggerID(UIDataMgr.Ins.LingZang.CurTreasureProterty.TriggerID);

        // After the dig call, the tip and item source windows are destroyed and the main window is
        // shown.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LingZangTip, true);
        AllWndInstance.Instance.GetViewController(WndModuleDefine.WNDMODULE.WND_MAIN).CloseChild(false);
        AllWndInstance.Instance.GetViewController(WndModuleDefine.WNDMODULE.WND_MAIN).Show();
        AllWndInstance.Instance.ItemSourceWndInstance.CloseChild(false);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd, true);
        HayUtil.Debug.Log("OnClickStartXunBao");
    }

    /// <summary>
    /// Ignored while RealMapCount is 0 or the chosen entry's TriggerID is 0; the entry index comes
    /// from the item name suffix.
    /// </summary>
    void OnClickItem(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        if (UIDataMgr.Ins.LingZang.RealMapCount == 0)
        {
            return;
        }
        int index = int.Parse(go.name.Split('_')[1]);
        TreasureProperty selected = UIDataMgr.Ins.LingZang.TreasureList[index];
        if (selected.TriggerID == 0)
        {
            return;
        }
        _curMapProperty = selected;
        SetSelectKuang(go);
        FillRight();
    }

    /// <summary>
    /// Opens the item data window with the icon's UIItemTempleteData, anchored to the icon.
    /// </summary>
    void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData itemTempData = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemTempData, go.transform);
        
    }

    void _EquipInfoOnClick(GameObject go)
    {
    }
}
