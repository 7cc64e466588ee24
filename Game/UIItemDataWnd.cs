/*
 * Shows a detail popup for a tapped item, resource, treasure map, stone or nameplate, and for some
 * items a pick-one reward list. UIItemDataWnd finds or attaches UIItemDataComponent under
 * "Anchors", and its SetData chooses one of the component's fill methods by the template's
 * resource type. Each fill method places an icon from UIItemTempleteFactory under _photo and
 * writes the name, count or attribute lines, description and source labels. In the reward-list
 * path, UIMultipleItem rows report a choice through OnCheckBtnClick, which stores checkRewardId on
 * the component. The use button then passes itemId and checkRewardId to the use-item window, but
 * only when isUse is true.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 背包使用界面,
/// </summary>
public class UIItemDataComponent : BaseSubPanelComp
{
    /// <summary>
    /// Read only by OnClickUseBtn: when true the use button opens the use-item window, and when
    /// false it just closes this popup.
    /// </summary>
    [System.NonSerialized]
    public bool isUse = false;
    /// <summary>
    /// 按钮
    /// </summary>
    public GameObject _backBtn;
    /// <summary>
    /// 背景相框
    /// </summary>
    public UISprite _frame;
    /// <summary>
    /// 图片
    /// </summary>
    public GameObject _photo;
    /// <summary>
    /// 名称
    /// </summary>
    public UILabel _name;
    /// <summary>
    /// 个数
    /// </summary>
    public UILabel _info;
    /// <summary>
    /// Second attribute line. The item, resource and map paths hide it; the stone and nameplate
    /// paths show it when a second attribute exists.
    /// </summary>
    public UILabel _info1;
    /// <summary>
    /// 描述
    /// </summary>
    public UILabel _desc;

    /// <summary>
    /// Source text, taken from the item's m_uitextID, the stone's Source, or a fixed text id for
    /// nameplates.
    /// </summary>
    public UILabel _res;
    /// <summary>
    /// Holds the "NullRoot" and "NormalRoot" children that SetPlateData turns on to show either no
    /// extra properties or a property list.
    /// </summary>
    public GameObject _nameplateRoot;
    /// <summary>
    /// Tap targets outside the panels: shader1 goes through OnNormalShaderBtnOnClick, and shader2
    /// always closes the window.
    /// </summary>
    public GameObject shader1;
    public GameObject shader2;
    public GameObject backBtn1;
    /// <summary>
    /// SetItemData turns on exactly one of these two panels. The other fill methods turn on the
    /// normal panel only.
    /// </summary>
    public GameObject normalPanelGo;
    public GameObject multiplePanelGo;
    /// <summary>
    /// Row list for the pick-one rewards; each row is filled through OnRefreshItemCallback.
    /// </summary>
    public UIDragPanelOptimise multipleDragPanel;
    public GameObject useBtnGo;
    /// <summary>
    /// _frame相框宽度
    /// </summary>
    private float _width;
    /// <summary>
    ///  _frame相框高度
    /// </summary>
    private float _height;

    private int amount;

    /// <summary>
    /// Set only in the reward-list branch of SetItemData; it is the item id sent to the use-item
    /// window.
    /// </summary>
    private int itemId;

    /// <summary>
    /// Reward chosen in the list; 0 counts as nothing chosen. Row clicks change it, and no fill
    /// method resets it.
    /// </summary>
    private int checkRewardId;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    /// <summary>
    /// Sets panel depths so the normal panel (9200) draws above the reward list (9104), which draws
    /// above the parent panel (9100). It also wires the back, use and shader buttons.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        // The parent may carry no UIPanel; its depth is set only when one is found.
        UIPanel parentPanel = gameObject.transform.parent.GetComponent<UIPanel>();
        if (parentPanel != null)
        {
            parentPanel.depth = 9100;
        }

        multipleDragPanel.GetComponent<UIPanel>().depth = 9104;
        normalPanelGo.GetComponent<UIPanel>().depth = 9200;
        UIEventListener.Get(_backBtn).onClick = this._BackBtnOnClick;
        UIEventListener.Get(backBtn1).onClick = this._BackBtnOnClick;

        UIEventListener.Get(useBtnGo).onClick = OnClickUseBtn;

        UIEventListener.Get(shader1).onClick = this.OnNormalShaderBtnOnClick;

        UIEventListener.Get(shader2).onClick = this.OnMutipleShaderBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// Every close path ends here. It plays the close sound and destroys the resident WND_ItemData
    /// window. The GameObject argument is ignored, so callers may pass null.
    /// </summary>
    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData, true);
    }

    private void OnMutipleShaderBtnOnClick(GameObject go)
    {
        _BackBtnOnClick(go);
    }

    /// <summary>
    /// When the reward list is open, a tap outside the normal panel only hides that panel, leaving
    /// the list visible. With no list open, the whole window is closed.
    /// </summary>
    private void OnNormalShaderBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        if (multiplePanelGo.activeSelf)
        {
            normalPanelGo.SetActive(false);
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData, true);
        }
    }

    /// <summary>
    /// 创建飘窗道具
    /// </summary>
    /// <param name="data"></param>
    /// <param name="trans"></param>
    public void SetData(ItemDataBase data, Transform trans)
    {
        // Fills the normal panel from an ItemDataBase. Unlike the other fill methods it does not
        // activate normalPanelGo, so the caller must make sure that panel is visible.
        ItemStruct item = ViSealedDB<ItemStruct>.Data(data.ItemTemplate);
        _width = _frame.width;
        _height = _frame.height;

        // Any icon left by an earlier fill is looked up and handed to the factory as its last
        // argument; on the first fill it is null.
        Transform title = _photo.transform.Find("P_UIRoleItemIcon");
        GameObject newGroup = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(data.ItemTemplate, (int)ResValueType.RES_VALUE_ITEM), Vector3.one * 0.81f, Vector3.zero, _photo.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, title == null ? null : title.gameObject);
        // With its collider off, the icon inside the popup ignores taps.
        newGroup.transform.GetComponent<BoxCollider>().enabled = false;
        // The name is copied from the new icon's "Label" child, so the popup title matches the
        // icon text.
        _name.text = newGroup.transform.Find("Label").GetComponent<UILabel>().text;
        // Usable items above the player's level show the required-level text 437. Every other case
        // shows the owned-count text 439. Example: m_ReqLevel 30 and player level 25 gives text
        // 437 formatted with 30.
        if (item.CanUseItem() && Player.LocalPlayer.Property.Level.Value < item.m_ReqLevel)
        {
            _info.text = string.Format(_GetTextName(437), item.m_ReqLevel);
        }
        else
        {
            int count = Player.LocalPlayer.GetItemCount(data.ItemTemplate);
            _info.text = string.Format(_GetTextName(439), count);
        }
        _info.gameObject.SetActive(true);
        _info1.gameObject.SetActive(false);
        _desc.text = UICommon.GetTextName(item.NoteLocalID);
        _res.text = _GetTextName(item.m_uitextID);
    }

    /// <summary>
    /// Called by the row list for each visible row, with dataElement holding a boxed reward id. The
    /// row is marked checked when its id equals checkRewardId. The click handler is assigned with
    /// '=', so a refresh replaces the earlier one instead of stacking.
    /// </summary>
    private void OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, System.Object dataElement)
    {
        UIMultipleItem multipleItem = go.GetComponent<UIMultipleItem>();
        int rewardId = Convert.ToInt32(dataElement);
        multipleItem.UpdateUI(rewardId, rewardId == checkRewardId);
        multipleItem.OnCheckBtnClick = (int selectId) =>
        {
            checkRewardId = selectId;
            // Walks every child under the list's Gc container and sets IsCheck by id. Only rows
            // carrying the chosen reward id show a check mark.
            for (int i = 0, count = _itemPanel.Gc.transform.childCount; i < count; i++)
            {
                UIMultipleItem item = _itemPanel.Gc.transform.GetChild(i).GetComponent<UIMultipleItem>();
                item.IsCheck = checkRewardId == item.rewardId;
            }
        };
    }

    private void OnClickUseBtn(GameObject go)
    {
        if (isUse)
        {
            // Nothing chosen yet, so the use-item window is not opened and a touch notice with
            // text 90501190 is shown instead.
            if (checkRewardId == 0)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90501190));
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UseItem);
                AllWndInstance.Instance.UseItemWndInstance.SetData(itemId, 0, checkRewardId);   
            }
        }
        else
        {
            _BackBtnOnClick(null);
        }
    }

    /// <summary>
    /// 创建飘窗道具
    /// </summary>
    /// <param name="data"></param>
    /// <param name="trans"></param>
    public void SetItemData(int id, int rank, Transform trans)
    {
        // A view type of 5 while the bag window is open shows the pick-one reward list. Any other
        // case fills the normal panel the same way SetData does, keyed by id.
        ItemStruct item = ViSealedDB<ItemStruct>.Data(id);
        if (item.m_viewType == 5 && AllWndInstance.Instance.BagWndInstance.IsOpen())
        {
            multiplePanelGo.SetActive(true);
            // The reward ids come from m_MultiEffectValue split on '|'. For example "101|102|103"
            // becomes [101, 102, 103]. A piece that is not a number, including an empty piece from
            // a doubled or trailing '|', makes Convert.ToInt32 throw FormatException.
            string[] multiEffctValues = item.m_MultiEffectValue.Split('|');
            List<int> dataElements = new List<int>();
            foreach (string effectValueStr in multiEffctValues)
            {
                dataElements.Add(Convert.ToInt32(effectValueStr));
            }
            multipleDragPanel.Begin(dataElements, OnRefreshItemCallback, 4);
            // Stored after the list is started, so a later use-button tap sends this item's id
            // together with the chosen reward.
            itemId = id;
        }
        else
        {
            normalPanelGo.SetActive(true);
            _width = _frame.width;
            _height = _frame.height;

            Transform title = _photo.transform.Find("P_UIRoleItemIcon");
            GameObject newGroup = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, (int)ResValueType.RES_VALUE_ITEM), Vector3.one * 0.81f, Vector3.zero, _photo.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, title == null ? null : title.gameObject);
            newGroup.transform.GetComponent<BoxCollider>().enabled = false;
            _name.text = newGroup.transform.Find("Label").GetComponent<UILabel>().text;
            if (item.CanUseItem() && Player.LocalPlayer.Property.Level.Value < item.m_ReqLevel)
            {
                _info.text = string.Format(_GetTextName(437), item.m_ReqLevel);
            }
            else
            {
                int count = Player.LocalPlayer.GetItemCount(id);
                _info.text = string.Format(_GetTextName(439), count);
            }
            _info.gameObject.SetActive(true);
            _info1.gameObject.SetActive(false);
            _desc.text = UICommon.GetTextName(item.NoteLocalID);
            _res.text = _GetTextName(item.m_uitextID);
        }
    }
    /// <summary>
    /// 创建飘窗道具
    /// </summary>
    /// <param name="data"></param>
    /// <param name="trans"></param>
    public void SetResData(int id, ResValueType type, Transform trans)
    {
        // Fills the normal panel for a resource. The icon and texts still come from the item table
        // by id. The count source depends on type: lucky wheel BuyCount, element UseCount, the
        // daily element rank value, or ResValue(type) for any other type.
        normalPanelGo.SetActive(true);
        ItemStruct item = ViSealedDB<ItemStruct>.Data(id);
        _width = _frame.width;
        _height = _frame.height;

        Transform title = _photo.transform.Find("P_UIRoleItemIcon");
        GameObject newGroup = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, (int)ResValueType.RES_VALUE_ITEM), Vector3.one * 0.81f, Vector3.zero, _photo.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, title == null ? null : title.gameObject);
        newGroup.transform.GetComponent<BoxCollider>().enabled = false;
        _name.text = newGroup.transform.Find("Label").GetComponent<UILabel>().text;
        if (type == ResValueType.RES_VALUE_WHEEL_COUNT)
        {
            _info.text = string.Format(_GetTextName(439), Player.LocalPlayer.GetControlProperty(ControlType.TYPE_LUCKYWHEEL_SCORE).BuyCount);
        }
        else if (type == ResValueType.RES_VALUE_ELEMENT_COUNT)
        {
            _info.text = string.Format(_GetTextName(439), Player.LocalPlayer.GetControlProperty(ControlType.CONTROL_TYPE_ELEMENT_SCORE).UseCount);
        }
        else if (type == ResValueType.RES_VALUE_ELEMENT_SCORE)
        {
            _info.text = string.Format(_GetTextName(439), Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_DAILY));
        }
        else
        {
            _info.text = string.Format(_GetTextName(439), Player.LocalPlayer.ResValue(type));
        }       
        _info.gameObject.SetActive(true);
        _info1.gameObject.SetActive(false);
        _desc.text = UICommon.GetTextName(item.NoteLocalID);
        _res.text = _GetTextName(item.m_uitextID);
    }

    /// <summary>
    /// 创建飘窗道具
    /// </summary>
    /// <param name="data"></param>
    /// <param name="trans"></param>
    public void SetMapData(int id, TreasureMapData mapData, Transform trans)
    {
        // Shows a treasure map and counts how many owned treasure entries belong to the same map
        // and rank. The count is shown with text 439 and is 0 when nothing matches.
        normalPanelGo.SetActive(true);
        ItemStruct item = ViSealedDB<ItemStruct>.Data(id);
        _width = _frame.width;
        _height = _frame.height;

        Transform title = _photo.transform.Find("P_UIRoleItemIcon");
        GameObject newGroup = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, (int)ResValueType.RES_VALUE_ITEM), Vector3.one * 0.81f, Vector3.zero, _photo.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, title == null ? null : title.gameObject);
        newGroup.transform.GetComponent<BoxCollider>().enabled = false;
        _name.text = newGroup.transform.Find("Label").GetComponent<UILabel>().text;

        int count = 0;
        foreach (var item1 in Player.LocalPlayer.Property.TreasureList.Array)
        {
            // Map triggers are grouped by integer division by monterDigFixed, so every trigger in
            // the same block counts as the same map. With 10000 as the divisor, triggers 50012 and
            // 50099 both give 5. A map must also match on rank to be counted.
            if (item1.Value.Property.TriggerID.Value / UIDataMgr.Ins.LingZang.monterDigFixed == mapData.TriggerID / UIDataMgr.Ins.LingZang.monterDigFixed
                && item1.Value.Property.Rank.Value == mapData.Rank)
            {
                count++;
            }
        }
        _info.text = string.Format(_GetTextName(439), count);
        _info.gameObject.SetActive(true);
        _info1.gameObject.SetActive(false);
        _desc.text = UICommon.GetTextName(item.NoteLocalID);
        _res.text = _GetTextName(item.m_uitextID);
    }

    /// <summary>
    /// Fills the normal panel for a stone from DominateStoneLevelDatas. The icon is built as
    /// RES_VALUE_DOMINATE_STONE. The first attribute always goes to _info; the second goes to
    /// _info1 only when AttrValue_2 is non-zero.
    /// </summary>
    public void SetStoneData(int id, Transform trans)
    {
        normalPanelGo.SetActive(true);
        DominateStoneLevelData stoneItem = UIDataMgr.Ins.UIMasterData.DominateStoneLevelDatas[id];
        _width = _frame.width;
        _height = _frame.height;
        Transform title = _photo.transform.Find("P_UIRoleItemIcon");
        GameObject newGroup = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, (int)ResValueType.RES_VALUE_DOMINATE_STONE), Vector3.one * 0.81f, Vector3.zero, _photo.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, title == null ? null : title.gameObject);
        newGroup.transform.GetComponent<BoxCollider>().enabled = false;
        _name.text = newGroup.transform.Find("Label").GetComponent<UILabel>().text;

        PropertyIndex type = UICommon.GetPropertyIndexByAttriName(stoneItem.AttrType_1);
        // Each line is the light-brown colour code, the attribute name, "[-]" to close the NGUI
        // colour, then "：" and the value. A value of 120 ends the line with "：120".
        _info.text = string.Format("{0}{1}{2}：{3}", UICommon.LightBrownStr, UICommon.GetAttriNameByPropertyIndex(type), "[-]", stoneItem.AttrValue_1);
        _info.gameObject.SetActive(true);
        if (stoneItem.AttrValue_2 != 0)
        {
            type = UICommon.GetPropertyIndexByAttriName(stoneItem.AttrType_2);
            _info1.gameObject.SetActive(true);
            _info1.text = string.Format("{0}{1}{2}：{3}", UICommon.LightBrownStr, UICommon.GetAttriNameByPropertyIndex(type), "[-]", stoneItem.AttrValue_2);
            _info1.gameObject.SetActive(true);
        }
        _desc.text = UICommon.GetTextName(stoneItem.Note);
        _res.text = _GetTextName(stoneItem.Source);
    }

    #region 铭牌  

    /// <summary>
    /// Fills the normal panel for a nameplate. num chooses the lower section: above 0 it encodes a
    /// create record, 0 shows text 90320510, and -2 reads the rebuy append info. Other negative
    /// values leave the description as it was. The source line is always text 9210036.
    /// </summary>
    public void SetPlateData(int Id, int num, Transform trans)
    {
        normalPanelGo.SetActive(true);
        _width = _frame.width;
        _height = _frame.height;

        IntensifyData intensifyData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByID(Id);
        BaseInfoData baseInfoData = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByTypeAndRank(intensifyData.Type, intensifyData.Rank);

        string StarStr = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(intensifyData.Level);
        Transform title = _photo.transform.Find("P_UIRoleItemIcon");
        // StarStr from the intensify level is passed as the template's text argument, and -1 is
        // passed to GetConsumeItems as stored.
        GameObject newGroup = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(Id, (int)ResValueType.RES_VALUE_MASTER_PLATE, -1), Vector3.one * 0.81f, Vector3.zero, _photo.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, StarStr, title == null ? null : title.gameObject);
        newGroup.transform.GetComponent<BoxCollider>().enabled = false;

        // The name is wrapped in the rank colour and closed with "[-]" rather than copied from the
        // icon label.
        _name.text = UICommon.GetNameColorByRank(baseInfoData.Rank, SystemType.item) + UICommon.GetTextName(baseInfoData.NameID) + "[-]";

        //兑换铭牌强化属性
        Dictionary<int, int> attList;
        UIDataMgr.Ins.NameplateDataMng.CalcSinglePropertyByIntensify(intensifyData, out attList);
        int attCount = attList.Count;
        int i = 1;
        // The first entry goes to _info. Because i stays 2 after that, each later entry overwrites
        // _info1, so _info1 ends up showing the last entry in enumeration order.
        foreach (var item in attList)
        {
            if (i == 1)
            {
                _info.text = string.Format("{0}{1}{2}：{3}", UICommon.LightBrownStr, UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key), "[-]", item.Value);
                _info.gameObject.SetActive(true);
                i++;
            }
            else if (i == 2)
            {
                _info1.text = string.Format("{0}{1}{2}：{3}", UICommon.LightBrownStr, UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key), "[-]", item.Value);
                _info1.gameObject.SetActive(true);
            }
        }

        if (num > 0)//激发
        {
            // Integer division by 100 gives the create id. Example: num 1203 gives 12.
            int orginNum =num/100 ;
            CreateData createData = UIDataMgr.Ins.NameplateDataMng.GetNeedCreateDataById(orginNum);
            // With no create record for that id, the description shows text 90320510 and no
            // property list appears.
            if (createData != null)
            {
                _desc.gameObject.SetActive(false);

                //激发铭牌强化属性
                Dictionary<int, int[]> extProAtts;
                UIDataMgr.Ins.NameplateDataMng.GetDiconaryCreteData(createData, out extProAtts);
                int extProAttCount = extProAtts.Count;
                // An empty property map shows NullRoot. Otherwise NormalRoot lists one line per
                // entry.
                if (extProAttCount == 0)
                {
                    _nameplateRoot.transform.Find("NullRoot").gameObject.SetActive(true);
                }
                else
                {
                    _nameplateRoot.transform.FindChild("NormalRoot").gameObject.SetActive(true);
                    string Str = string.Empty;
                    int j = 0;
                    foreach (var item in extProAtts)
                    {
                        // j counts entries so the last line gets no trailing "\n".
                        j++;
                        if (extProAttCount == j)
                        {
                            // Value[0] is the amount and Value[1] is the rank used for the colour.
                            // The percent is amount × 100 divided by GetPercentValueProperty.
                            // Example: 50 against 200 gives 25. Float division keeps fractions,
                            // and a divisor of 0 gives Infinity instead of throwing.
                            var value = ((float)item.Value[0] * 100 / UIDataMgr.Ins.NameplateDataMng.GetPercentValueProperty(((PropertyIndex)item.Key).ToString(), item.Value[0], baseInfoData.ID));
                            Str += string.Format("{0}{1} +{2} ({3}%)[-]", UICommon.GetNameColorByRank(item.Value[1], SystemType.item), UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key), item.Value[0],value);
                        }
                        else
                        {
                            var value =  ((float)item.Value[0] * 100 / UIDataMgr.Ins.NameplateDataMng.GetPercentValueProperty(((PropertyIndex)item.Key).ToString(), item.Value[0], baseInfoData.ID));
                            Str += string.Format("{0}{1} +{2} ({3}%)[-]", UICommon.GetNameColorByRank(item.Value[1], SystemType.item), UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key), item.Value[0],value) + "\n";
                        }
                    }
                    _nameplateRoot.transform.FindChild("NormalRoot/Property").GetComponent<UILabel>().text = Str;
                }
            }
            else
            {
                _desc.text = UICommon.GetTextName(90320510);
            }        
        }
        else if (num == 0)
        {
            _desc.text = UICommon.GetTextName(90320510);
        }
        else if (num == -2)
        {
            _desc.gameObject.SetActive(false);
            // The rebuy append string is parsed into an inscription property, and the random added
            // properties are computed from it.
            InscriptionItemProperty intensifyProperty;
            ConsumeItemPropertyControl.Instance.InscriptionItemPropertyFormStr(UIDataMgr.Ins.SkyMonsterModel.RollDetailInfo.RebuyInfo.Info.AppendInfo, out intensifyProperty);
            Dictionary<int, int[]> addedProperty;
            UIDataMgr.Ins.NameplateDataMng.CalcSingleRandonProperty(intensifyProperty, out addedProperty);
            int tmpNum = 0;

            // Only entries with a non-zero amount are counted. The same filter is applied while
            // listing, so tmpNum matches the number of lines and j finds the last one.
            foreach (var item in addedProperty)
            {
                if (item.Value[0] != 0)
                    tmpNum++;
            }

            if (tmpNum == 0)
            {
                _nameplateRoot.transform.Find("NullRoot").gameObject.SetActive(true);
            }
            else
            {
                _nameplateRoot.transform.FindChild("NormalRoot").gameObject.SetActive(true);
                string Str = string.Empty;
                int j = 0;
                foreach (var item in addedProperty)
                {
                    if (item.Value[0] == 0) continue;
                    j++;
                    if (tmpNum == j)
                    {
                        var value = ((float)item.Value[0] * 100 / UIDataMgr.Ins.NameplateDataMng.GetPercentValueProperty(((PropertyIndex)item.Key).ToString(), item.Value[0], baseInfoData.ID));
                        Str += string.Format("{0}{1} +{2} ({3}%)[-]", UICommon.GetNameColorByRank(item.Value[1], SystemType.item), UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key), item.Value[0],value);
                    }
                    else
                    {
                        var value = ((float)item.Value[0] * 100 / UIDataMgr.Ins.NameplateDataMng.GetPercentValueProperty(((PropertyIndex)item.Key).ToString(), item.Value[0], baseInfoData.ID));
                        Str += string.Format("{0}{1} +{2} ({3}%)[-]", UICommon.GetNameColorByRank(item.Value[1], SystemType.item), UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key), item.Value[0],value) + "\n";
                    }
                }
                _nameplateRoot.transform.FindChild("NormalRoot/Property").GetComponent<UILabel>().text = Str;
            }
        }
        _res.text = UICommon.GetTextName(9210036);
    }

    #endregion

    /// <summary>
    /// 设置窗口位置
    /// </summary>
    /// <param name="trans">想要显示的地方,意思也就是参照点</param>
    private void _SetPosition(Transform trans)
    {
        // Places the popup beside the reference object, whose size is its BoxCollider size times
        // its local scale. A reference in the right half of the root (x >= 0) puts the popup on
        // its left (dir -1); otherwise the popup goes on the right.
        BoxCollider bc = trans.GetComponent<BoxCollider>();
        float width = bc.size.x * trans.localScale.x;
        float height = bc.size.y * trans.localScale.y;

        int dir;
        if (NGUITools.GetRoot(gameObject).transform.InverseTransformPoint(trans.position).x >= 0)
        {
            dir = -1;
        }
        else
        {
            dir = 1;
        }
        int ydir = -1;
        // tx moves centres apart by half the summed widths, so the edges meet. Example: _width 400
        // and width 100 with dir -1 give tx -250. ty moves the popup down by half the height
        // difference.
        float tx = dir * (_width + width) / 2;
        float ty = ydir * (_height - height) / 2;
        // A probe point further out, at the full _width plus half the reference width, is
        // converted to root space to test the limits.
        Vector3 pos = NGUITools.GetRoot(gameObject).transform.InverseTransformPoint(trans.parent.TransformPoint(trans.localPosition + new Vector3(dir * (_width + width / 2), ydir * (_height - height / 2), 0)));
        if (dir == 1)       //第二第三象限
        {
            // Past the x limit of 568 (or -568 on the other side), tx is negated so the popup
            // flips to the other side of the reference.
            if (pos.x > 568)
            {
                tx = -tx;
            }
        }
        else                //第一第四象限
        {
            if (pos.x < -568)
            {
                tx = -tx;
            }
        }
        // Below y -320 the vertical offset is flipped, moving the popup upward instead.
        if (pos.y < -320)       //第三第四象限
        {
            ty = -ty;
        }

        // The offset is applied in the reference's parent space, then converted into this popup's
        // parent space.
        transform.localPosition = transform.parent.InverseTransformPoint(trans.parent.TransformPoint(trans.localPosition + new Vector3(tx, ty, 0)));
    }
}

/// <summary>
/// Window controller for the popup. It owns the component found in AddReference and routes tapped
/// templates to the right fill method.
/// </summary>
public class UIItemDataWnd : ViewController
{
    private UIItemDataComponent _comp;
    public UIItemDataComponent Comp
    {
        get { return _comp; }
    }

    public UIItemDataWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // The component is looked up on "Anchors" and added there if missing, so the fill methods
        // always have a target after this runs.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIItemDataComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIItemDataComponent>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Before AddReference runs, _comp is null and the call does nothing. Treasure maps are looked
    /// up by OriginId while the icon uses Id. For nameplates, Amount becomes num, which chooses the
    /// lower section of SetPlateData.
    /// </summary>
    public void SetData(UIItemTempleteData data, Transform trans)
    {
        if (_comp != null)
        {
            ResValueType type = ItemStruct.GetItemType(data);
            if (type == ResValueType.RES_VALUE_ITEM)
            {
                _comp.SetItemData(data.Id, data.Rank, trans);
            }
            else if (type == ResValueType.RES_VALUE_TREASURE)
            {
                TreasureMapData mapData = UIDataMgr.Ins.LingZang.GetTreasureMapDataByID(data.OriginId);
                _comp.SetMapData(data.Id, mapData, trans);
            }
            else if (type == ResValueType.RES_VALUE_DOMINATE_STONE)
            {
                _comp.SetStoneData(data.Id, trans);
            }
            // 铭牌
            else if (type == ResValueType.RES_VALUE_MASTER_PLATE)
            {
                _comp.SetPlateData(data.Id,data.Amount, trans);
            }
            else
            {
                _comp.SetResData(data.Id, type, trans);
            }
        }
    }

    /// <summary>
    /// isSoulStone overrides rank. Ranks 1 to 6 map to fixed sprite names, and any other rank
    /// leaves the sprite unchanged.
    /// </summary>
    public void SetItemRankFrame(UISprite frame, int rank, bool isSoulStone)
    {
        if (isSoulStone)
        {
            frame.spriteName = "SuiPian";
        }
        else
        {
            switch (rank)
            {
                case 1:
                    frame.spriteName = "Bai";
                    break;
                case 2:
                    frame.spriteName = "Lv";
                    break;
                case 3:
                    frame.spriteName = "Lan";
                    break;
                case 4:
                    frame.spriteName = "Zi";
                    break;
                case 5:
                    frame.spriteName = "Cheng";
                    break;
                case 6:
                    frame.spriteName = "Hong.PNG";
                    break;
            }
        }
    }

    /// <summary>
    /// Ranks 1 to 6 set the label colour; rank 5 uses a Color32 byte colour. Any other rank leaves
    /// the colour unchanged.
    /// </summary>
    public void SetRankName(UILabel name, int rank)
    {
        switch (rank)
        {
            case 1:
                name.color = new Color(255, 255, 255);
                break;
            case 2:
                name.color = new Color(0, 255, 0);
                break;
            case 3:
                name.color = new Color(0, 255, 255);
                break;
            case 4:
                name.color = new Color(255, 0, 255);
                break;
            case 5:
                name.color = new Color32(235, 138, 0, 255);
                break;
            case 6:
                name.color = new Color(255, 0, 0);
                break;
        }
    }
}

/// <summary>
/// One row of the pick-one reward list. It shows the first reward of a reward id and a check mark,
/// and reports clicks to the owner through OnCheckBtnClick.
/// </summary>
public class UIMultipleItem : MonoBehaviour
{
    public GameObject itemAnchorGo;
    public GameObject checkBtnGo;
    public GameObject checkMarkGo;
    public UILabel itemDescTxt;

	/// <summary>
	/// Starts as an empty delegate, so a click before the owner assigns a handler does nothing
	/// instead of throwing.
	/// </summary>
	public Action<int> OnCheckBtnClick = delegate { };
   
    public int rewardId;

    private bool isCheck;
    /// <summary>
    /// The setter also toggles checkMarkGo, so assigning through IsCheck keeps the mark in step
    /// with the stored value.
    /// </summary>
    public bool IsCheck
    {
        get { return isCheck; }
        set 
        { 
            isCheck = value;
            checkMarkGo.SetActive(IsCheck);
        }
    }
	
	/// <summary>
	/// Unity calls Start once, after the object is first enabled, and this wires the check button.
	/// </summary>
	public void Start () 
	{
        UIEventListener.Get(checkBtnGo).onClick = OnClickCheckBtn;
	}

    /// <summary>
    /// Only the first reward of the id is shown. When the reward list is empty, the icon and text
    /// keep whatever they held before.
    /// </summary>
    public void UpdateUI(int rewardId, bool isCheck)
    {
        this.rewardId = rewardId;

        IsCheck = isCheck;

        List<Item> rolls = UIDataMgr.Ins.SevenDayActive.GetRewardByRewardID(rewardId);

        if (rolls.Count > 0)
        {
            Item iteminfo = rolls[0];
            Transform oldIcon = itemAnchorGo.transform.Find("P_UIRoleItemIcon");
            // For type 106 the count text is fixed at "1", and the icon's tap handler is removed
            // below. Other types show Num and open the detail popup on tap.
            GameObject titlef1 = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(iteminfo), Vector3.one * 0.7f, Vector3.zero, itemAnchorGo.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, iteminfo.Type == 106 ? "1" : iteminfo.Num.ToString(), oldIcon == null ? null : oldIcon.gameObject);
            ItemStruct measureData = ViSealedDB<ItemStruct>.Data(iteminfo.ID);
            itemDescTxt.text = UICommon.GetTextName(measureData.NameLocalID);

            // Adding UIDragScrollView lets a drag that starts on the icon scroll the list.
            if (titlef1.GetComponent<UIDragScrollView>() == null)
            {
                titlef1.AddComponent<UIDragScrollView>();
            }
            if (iteminfo.Type == 106)
            {
                UIEventListener.Get(titlef1).onClick = null;
            }
            else
            {
                UIEventListener.Get(titlef1).onClick = this.ItemInfoOnClick;
            }
        }
    }

	private void OnClickCheckBtn(GameObject go)
	{
	        OnCheckBtnClick(rewardId);
	}

    /// <summary>
    /// Opens the item popup for the tapped reward, using the UIItemTempleteData on the icon and the
    /// icon itself as the reference transform.
    /// </summary>
    private void ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        UIItemTempleteData templete = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(templete, go.transform);
    }
}

public class IconSourceTemplate:MonoBehaviour
{
   
}
