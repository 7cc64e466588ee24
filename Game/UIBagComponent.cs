/*
 * Shows the local player's bag as a five-column grid with category tabs and a detail pane for the
 * selected item. A change callback on the player's item list rebuilds every category list,
 * splitting large stacks into several cells, and a tab handler then pads the chosen list with
 * blank cells and hands it to the drag panel. The panel calls back once per visible cell; that
 * callback records where each item's run of cells starts and schedules one deferred selection
 * pass. The selection pass puts the highlight back on the same relative cell after a refresh, then
 * fills the detail pane and the sell and use buttons. Selection state is held in fields shared by
 * all these steps, so the order rebuild, then render, then select matters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIBagComponent : BaseSubPanelComp {

    // 物品列表滚动条
    protected UIDragPanelOptimise _itemPanel;
    // 当前显示分类物品栏
    private List<ItemProperty> _curList;
    // 当前选中的物品按钮
    private GameObject _curItemBtn;
    // 当前选中的物品按钮序号
    private int _curItemBtnNum = 0;
    // 当前选中的物品按钮相对物品列表第一格按钮的差值
    private int _curItemBtnDifferenceNum = 0;
    // 玩家拥有该物品的数目
    private int _curItemAmount;
    // 当前选中的物品总数
    private int _curItemTotalAmount;
    // 当前选中的物品减量
    private int _curItemDecrease;
    // 当前选中的物品ID
    private int _curItemId;
    // “全部”按钮
    private GameObject _allBtn;
    // “材料”按钮
    private GameObject _materialBtn;
    // “消耗品”按钮
    private GameObject _consumptionBtn;
    // “碎片”按钮
    private GameObject _fragmentBtn;
    // “魂石”按钮
    private GameObject _soulStoneBtn;
    // 物品名字
    private UILabel _itemName;
    // 物品名字底框
    private UISprite _itemNameBack;
    // 物品数目
    private UILabel _itemAmount;
    // 使用等级
    private UILabel _itemUseLevel;
    // 详细说明
    private UILabel _itemDescription;
    // 出售价格
    private UILabel _itemCost;
    // 出售按钮
    private GameObject _sellBtn;
    // 使用按钮
    private GameObject _useBtn;

    // 物品列表的数据所有数据
    private ViAsynCallback<ViReceiveDataNode, object> _itemValueChangeCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    // 物品列表是否改变
    private bool _itemPropertyListChange;
    // “全部”物品列表
    private List<ItemProperty> _allList = new List<ItemProperty>();
    // “材料”物品列表
    private List<ItemProperty> _materialList = new List<ItemProperty>();
    // “消耗品”物品列表
    private List<ItemProperty> _consumptionList = new List<ItemProperty>();
    // “碎片”物品列表
    private List<ItemProperty> _fragmentList = new List<ItemProperty>();
    // “魂石”物品列表
    private List<ItemProperty> _soulStoneList = new List<ItemProperty>();
    // 点击Item时选中物品列表Item的第一个序号
    private int _curItemBtnFirstNum = -1;
    // 点击Item时选中物品列表(key:itemId value: first)
    private Dictionary<int ,int> _ItemBtnFirstNumDic = new Dictionary<int, int>();
    // 是否重置物品按钮选中状态
    private bool _resetItemBtn = true;

    private bool _showYuanBaoEffect;
    private bool _showJinBiEffect;
    private bool _showTiLiEffect;
    private bool _waitUntilShowRewardOver;
    private string _tempYuanBao = string.Empty;
    private string _tempJinBi = string.Empty;
    private string _tempTiLi = string.Empty;

    // 背景
    private UITexture bg;
    // 分类栏
    private GameObject tabContainer;
    // 内容容器
    private GameObject contentContainer;

    // 标题栏
    private UITopTitleComp _title;

    /// <summary>
    /// Guards the slide-in animation in AddReference so it only plays the first time references are
    /// added.
    /// </summary>
    private bool _once = true;

    public override void Show() {
        base.Show();
    }
    public override void Hide() {
        base.Hide();
        // Clears the bag data's IsShowRP flag whenever the panel is hidden.
        UIDataMgr.Ins.BagData.IsShowRP = false;
    }

    public override void AddReference() {
        base.AddReference();
        // Each tab gets the same localized text on both its normal and checked label through
        // _SetTabbedBtnLabel.
        _allBtn = transform.Find("AnchorCenter/TabbedBtn/AllBtn").gameObject;
        _SetTabbedBtnLabel(_allBtn, 75053);
        _materialBtn = transform.Find("AnchorCenter/TabbedBtn/MaterialBtn").gameObject;
        _SetTabbedBtnLabel(_materialBtn, 75054);
        _consumptionBtn = transform.Find("AnchorCenter/TabbedBtn/ConsumptionBtn").gameObject;
        _SetTabbedBtnLabel(_consumptionBtn, 75055);
        _fragmentBtn = transform.Find("AnchorCenter/TabbedBtn/FragmentBtn").gameObject;
        _SetTabbedBtnLabel(_fragmentBtn, 75056);
        _soulStoneBtn = transform.Find("AnchorCenter/TabbedBtn/SoulStoneBtn").gameObject;
        _SetTabbedBtnLabel(_soulStoneBtn, 75057);
        _itemName = transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemName").GetComponent<UILabel>();
        _itemNameBack = transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemNameBack").GetComponent<UISprite>();
        _itemAmount = transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemAmount").GetComponent<UILabel>();
        _itemUseLevel = transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemUseLevel").GetComponent<UILabel>();
        _itemDescription = transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemDescription/Label").GetComponent<UILabel>();
        _itemCost = transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemCost/Value").GetComponent<UILabel>();
        _sellBtn = transform.Find("AnchorCenter/ContentPanel/Content/SellBtn").gameObject;
        _useBtn = transform.Find("AnchorCenter/ContentPanel/Content/UseBtn").gameObject;
        _itemPanel = transform.Find("AnchorCenter/ContentPanel/Content/ItemPanel").GetComponent<UIDragPanelOptimise>();
        _itemPanel.DragEffect = UIDragPanelOptimise.DragEffectType.Momentum;
        // Five cells per row; the padding arithmetic in the tab handlers rounds list lengths to
        // this width.
        _itemPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 5;

        // The "all" tab is the default view; the change callback compares _curList by reference to
        // decide which tab to redraw.
        _curList = _allList;
        // Builds the lists and the grid through a deferred call rather than inline, so it runs
        // after the rest of setup has finished.
        Invoke("_Init", 0f);

        _title = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold_Tili, "BeiBao", _BackBtnOnClick).GetComponent<UITopTitleComp>();
        bg = transform.Find("Cover/Background").GetComponent<UITexture>();
        tabContainer = transform.Find("AnchorCenter/TabbedBtn").gameObject;
        contentContainer = transform.Find("AnchorCenter/ContentPanel").gameObject;

        if (_once) {
            _once = false;
            _title.ShowTitleMove();
            // Screen width in UI units, taken as the camera aspect ratio times the UI root's
            // manual height, so each container starts fully off screen.
            float camerawidth = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
            Vector3 vectMove = tabContainer.transform.localPosition;
            // The tab column starts one screen width to the left and the content panel one width
            // to the right. Both tween back to their saved positions over 0.7 s after a 0.1 s
            // delay, and the saved local positions are converted to world space through the parent
            // before being passed to the tween.
            tabContainer.transform.localPosition -= new Vector3(camerawidth, 0f, 0f);
            iTween.MoveTo(tabContainer, iTween.Hash("position", tabContainer.transform.parent.TransformPoint(vectMove), "time", 0.7f, "delay", 0.1f));
            vectMove = contentContainer.transform.localPosition;
            contentContainer.transform.localPosition += new Vector3(camerawidth, 0f, 0f);
            iTween.MoveTo(contentContainer, iTween.Hash("position", contentContainer.transform.parent.TransformPoint(vectMove), "time", 0.7f, "delay", 0.1f));
        }
    }

    public override void AddEventListener() {
        base.AddEventListener();
        UIEventListener.Get(_allBtn).onClick = _AllBtnOnClick;
        UIEventListener.Get(_materialBtn).onClick = _MaterialBtnOnClick;
        UIEventListener.Get(_consumptionBtn).onClick = _ConsumptionBtnOnClick;
        UIEventListener.Get(_fragmentBtn).onClick = _FragmentBtnOnClick;
        UIEventListener.Get(_soulStoneBtn).onClick = _SoulStoneBtnOnClick;
        UIEventListener.Get(_sellBtn).onClick = _SellBtnOnClick;
        UIEventListener.Get(_useBtn).onClick = _UseBtnOnClick;
        // Subscribes to changes in the player's item list; RemoveEventListener ends this same
        // callback object, so the two calls must stay paired.
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_itemValueChangeCallBack, _OnItemPropertyListChangeCallBack);
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
        _itemValueChangeCallBack.End();
    }

    /// <summary>
    /// 设置分类按钮名称
    /// </summary>
    private void _SetTabbedBtnLabel(GameObject go, int index) {
        // Both the unchecked (Background) and checked (Checkmark) labels get the same text, so the
        // caption stays the same when the tab toggles.
        UILabel label1 = go.transform.Find("Background/Label").GetComponent<UILabel>();
        UILabel label2 = go.transform.Find("Checkmark/Label").GetComponent<UILabel>();
        label1.text = _GetTextName(index);
        label2.text = _GetTextName(index);
    }

    private void _Init() {
        // Runs the item-list change handler with empty arguments to build the lists for the first
        // time; the handler does not read these arguments.
        _OnItemPropertyListChangeCallBack(0, null, null);
    }

    private void _BackBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Returns through the parent controller; Back below does the same without the sound.
        _GetController().GetParent().Back();
    }

    public void Back() {
        _GetController().GetParent().Back();
    }
    
    /// <summary>
    /// 添加物品列表
    /// </summary>
    private void _RefreshItems(List<ItemProperty> list) {

        // Counts the real entries at the head of the list, stopping at the first blank (template
        // 0). Blanks are only appended after the real items, so this gives the number of real
        // items, for example 0 for a list of 25 blanks.
        int index = 0;
        for (int i = 0; i < list.Count; i++ ) {
            if (list[i].Template != 0) {
                index++;
            } else {
                break;
            }
        }

        // With no real items the content pane is swapped for the empty view, and any leftover
        // highlight is turned off.
        if (index == 0) {
            transform.Find("AnchorCenter/ContentPanel/Content").gameObject.SetActive(false);
            transform.Find("AnchorCenter/ContentPanel/Empty").gameObject.SetActive(true);
            if (null != _curItemBtn) {
                _curItemBtn.transform.Find("ChosenFrame").gameObject.SetActive(false);
            }
        } else {
            transform.Find("AnchorCenter/ContentPanel/Content").gameObject.SetActive(true);
            transform.Find("AnchorCenter/ContentPanel/Empty").gameObject.SetActive(false);
        }

        // The first-cell map is rebuilt by _OnRefreshItemCallback as cells are drawn, so it must
        // be cleared before Begin starts drawing.
        _ItemBtnFirstNumDic.Clear();

        _itemPanel.Begin<ItemProperty>(list, _OnRefreshItemCallback, 5);
        // Every refresh scrolls back to the top of the grid.
        _itemPanel.ForceScroll(0);
    }

    /// <summary>
    /// 刷新物品
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement) {

        // Called by the drag panel for each cell it fills; go is the cell object, whose name
        // carries its grid index after an underscore (for example "Item_7").
        ItemProperty itemProperty = (ItemProperty)dataElement;
        int templateId = itemProperty.Template;

        Transform item = go.transform.Find("P_UIRoleItemIcon");

        // 显示使用标示
        ItemStruct itemIns = ViSealedDB<ItemStruct>.Data(templateId);
        // Overlay markers depend on the item's view type: value 2 shows UseImg and value 5 shows
        // MultipleImg.
        go.transform.Find("UseImg").gameObject.SetActive(itemIns.m_viewType == 2);
        go.transform.Find("MultipleImg").gameObject.SetActive(itemIns.m_viewType == 5);
        
        // Blank padding cells hide the icon and the highlight and get no click handler.
        if (templateId == 0) {
            if (item != null) { item.gameObject.SetActive(false); }
            go.transform.Find("ChosenFrame").gameObject.SetActive(false);
        } else {
            ConsumeItems ci = UICommon.GetConsumeItems(templateId ,101);
            Vector3 vect = Vector3.one * 0.72f;
            Vector3 vect2 = new Vector3(0f, 0f, 0f);
            int index1 = 0, index2 = 0;
            bool showDetail = false;
            string limitTime = "", source = "", head = "";
            ItemProperty itemShow = (ItemProperty)dataElement;
            string stackCount = itemShow.StackCount.ToString();

            // Reuses the cell's existing icon object when there is one; otherwise the factory
            // builds a new one under the cell.
            item = UIItemTempleteFactory.CreateItemTemplete(ci, vect, vect2, go.transform, index1, index2, showDetail, limitTime, source, head, stackCount, item == null ? null : item.gameObject).transform;
            item.GetComponent<UIItemTempleteData>().Amount = itemProperty.StackCount;
            // The icon's collider is disabled so clicks reach the cell object, which carries the
            // _ItemBtnOnClick handler.
            item.GetComponent<BoxCollider>().enabled = false;
            item.gameObject.SetActive(true);
            UIEventListener.Get(go).onClick = _ItemBtnOnClick;

            //查看按钮前后，是否是选中状态，（决定是否要刷新右侧详细信息界面）
            go.transform.Find("ChosenFrame").gameObject.SetActive(int.Parse(go.name.Split('_')[1]) == _curItemBtnNum);

            // 物品第一格按钮序号
            if (!_ItemBtnFirstNumDic.ContainsKey(templateId)) {
                // Only the first cell seen for a template is recorded. With cells 4, 5 and 6 all
                // holding one item, the map stores 4 for it. If that item is the selected one, its
                // start index is saved so _SelectItem can rebuild the selected cell index.
                _ItemBtnFirstNumDic[templateId] = int.Parse(go.name.Split('_')[1]);
                if (templateId == _curItemId) {
                    _curItemBtnFirstNum = _ItemBtnFirstNumDic[templateId];
                }
            }
        }
        // 选中物品
        CancelInvoke("_SelectItem");
        // Cancelling before re-invoking merges the many per-cell callbacks of one refresh into a
        // single deferred _SelectItem run, after the cells and the map are filled.
        Invoke("_SelectItem", 0f);
    }

    /// <summary>
    /// 选中物品
    /// </summary>
    private void _SelectItem() {
        // Does nothing until at least one real cell has been drawn and recorded in the map.
        if (_ItemBtnFirstNumDic.Count != 0) {
            if (_curItemBtnFirstNum != -1) {
                // Rebuilds the selected index from the item's new start cell plus the stored
                // offset within its run. For example, start 7 and offset 2 give cell 9, even if
                // earlier items shifted the run.
                _curItemBtnNum = _curItemBtnFirstNum + _curItemBtnDifferenceNum;
            }
            
            // _resetItemBtn asks for the selection to move back one cell, used when the selected
            // cell has disappeared. It is applied once and then cleared, and index 0 is never
            // moved below zero.
            if (_resetItemBtn) {
                if (_curItemBtnNum - 1 >= 0) {
                    _resetItemBtn = false;
                    _curItemBtnNum -= 1;
                } else {
                    _resetItemBtn = false;
                }
            }

            Transform tempItemBtn = transform.Find("AnchorCenter/ContentPanel/Content/ItemPanel/gc/Item_" + _curItemBtnNum.ToString());
            if (tempItemBtn != null) {
                _ResetItemBtn(tempItemBtn.gameObject);
                // The detail pane is only refreshed while the content view is active, that is,
                // while the list has real items.
                if (transform.Find("AnchorCenter/ContentPanel/Content").gameObject.activeInHierarchy) {
                    _RefreshItemInfo();
                }
            }
            // Clears the found start so a later refresh where the selected item no longer appears
            // does not reuse a stale index.
            _curItemBtnFirstNum = -1;
        }
    }

    /// <summary>
    /// 选中Item
    /// </summary>
    private void _ResetItemBtn(GameObject itemBtn) {
        // Moves the highlight to itemBtn and takes the index, item id and offset from that cell.
        // The item id must already be a key in the first-cell map, because the map indexer is used
        // to work out the offset.
        if (null != _curItemBtn) {
            _curItemBtn.transform.Find("ChosenFrame").gameObject.SetActive(false);
        }
        _curItemBtn = itemBtn;
        _curItemBtn.transform.Find("ChosenFrame").gameObject.SetActive(true);

        _curItemBtnNum = int.Parse(_curItemBtn.transform.name.Split('_')[1]);
        _curItemId = _curItemBtn.transform.Find("P_UIRoleItemIcon").GetComponent<UIItemTempleteData>().Id;
        _curItemBtnDifferenceNum = _curItemBtnNum - _ItemBtnFirstNumDic[_curItemId];
    }

    /// <summary>
    /// 同步玩家物品数据
    /// </summary>
    private void _OnItemPropertyListChangeCallBack(uint eventID, ViReceiveDataNode node, object oldObject) {

        // Counts the real cells of the list shown before the rebuild; this count is used below to
        // tell whether the selected cell was the last real one.
        int itemCount1 = 0;
        for (int i = 0; i < _curList.Count; i++)
        {
            if (_curList[i].Template != 0)
            {
                itemCount1++;
            }
        }

        // The lists are cleared and refilled rather than replaced, so _curList keeps pointing at
        // the same object and the reference checks further down still find the active tab.
        _allList.Clear();
        _materialList.Clear();
        _consumptionList.Clear();
        _fragmentList.Clear();
        _soulStoneList.Clear();

        bool curItemIsEmpty = true;

        foreach (var propertyNode in Player.LocalPlayer.Property.ItemList.Array) {
            ReceiveDataItemProperty itemProperty = propertyNode.Value.Property;
            int templateId = itemProperty.Template;   
            ItemStruct itemIns = ViSealedDB<ItemStruct>.Data(templateId);
            // Items without a database entry are left out of every list.
            if (null == itemIns) continue;

            if (templateId == _curItemId) {
                curItemIsEmpty = false;
                // The decrease is how many units of the selected item were lost since the detail
                // pane last read its total. For example, a total of 12 now reported as a stack of
                // 9 gives a decrease of 3.
                _curItemDecrease = _curItemTotalAmount - (int)itemProperty.StackCount;
            }
            // 将物品拆分成单个显示
            int itemType = itemIns.m_viewType;
            int itemCountTemp = (int)itemProperty.StackCount;
            while (itemCountTemp > 0) {        
                ItemProperty item = (ItemProperty)itemProperty;
                // Splits a stack into cells of at most m_Stack units. For example, 250 units with
                // m_Stack 99 give cells of 99, 99 and 52. If m_Stack is 0 or less, the whole count
                // goes into one cell.
                if (itemIns.m_Stack > 0 && itemCountTemp > itemIns.m_Stack) {
                    item.StackCount = (ushort)itemIns.m_Stack;
                    itemCountTemp -= itemIns.m_Stack;
                } else {
                    item.StackCount = (ushort)itemCountTemp;
                    itemCountTemp = 0;
                }
                _AddItem(itemType, item);
            }
        }

        // 发生变化的物品是否是已经展示的物品 
        if (null != _curItemBtn) {
            int curItemId = _curItemId;
            _resetItemBtn = true;
            if (_curItemAmount > _curItemDecrease && !curItemIsEmpty) { // 减量 不为0   
                _resetItemBtn = false;
            } else {
                if (curItemIsEmpty && (_ItemBtnFirstNumDic.Count != 0)) {
                    // When the selected item is gone completely, the index comes from the selected
                    // cell's name, because no start cell will be found for it.
                    _curItemBtnNum = int.Parse(_curItemBtn.transform.name.Split('_')[1]);
                }
                if (int.Parse(_curItemBtn.transform.name.Split('_')[1]) != itemCount1 - 1) {  //如果不是已经显示的最后一行
                    if (curItemId == _curItemBtn.transform.parent.Find("Item_" + (int.Parse(_curItemBtn.transform.name.Split('_')[1]) + 1).ToString() + "/P_UIRoleItemIcon").GetComponent<UIItemTempleteData>().Id) {
                        _resetItemBtn = false;
                    }
                }
            }
        }

        // Each category is sorted before the all list is assembled in the order consumables, soul
        // stones, fragments, materials. Because it is built only from these four lists, view types
        // that _AddItem ignores never appear in it.
        _SortList(_soulStoneList);
        _SortList(_consumptionList);
        _SortList(_materialList);
        _SortList(_fragmentList);
        _allList.AddRange(_consumptionList);
        _allList.AddRange(_soulStoneList);
        _allList.AddRange(_fragmentList);
        _allList.AddRange(_materialList);

        // Keeps _CheckItemPropertyListChange from resetting the selection while the active tab is
        // redrawn for a data change; the flag is cleared again right after.
        _itemPropertyListChange = true;
        if (_curList == _allList) {
            // The redraw goes through the tab's click handler with a null sender, so the click
            // sound plays here as well.
            _AllBtnOnClick(null);
        } else if (_curList == _soulStoneList) {
            _SoulStoneBtnOnClick(null);
        } else if (_curList == _consumptionList) {
            _ConsumptionBtnOnClick(null);
        } else if (_curList == _materialList) {
            _MaterialBtnOnClick(null);
        } else if (_curList == _fragmentList) {
            _FragmentBtnOnClick(null);
        }
        _itemPropertyListChange = false;
    }

    /// <summary>
    /// 添加物品到对应类型物品表
    /// </summary>
    private void _AddItem(int type, ItemProperty item) {
        // Consumables and MULTIPLE view types share the consumables tab; any other view type is
        // added to no list.
        switch (type) {
            case (int)ItemGameType.GEMLET:
                _soulStoneList.Add(item);
                break;
            case (int)ItemGameType.USE:
                _consumptionList.Add(item);
                break;
            case (int)ItemGameType.MATERIAL:
                _materialList.Add(item);
                break;
            case (int)ItemGameType.CHIP_ITEM:
                _fragmentList.Add(item);
                break;
            case (int)ItemGameType.MULTIPLE:
                _consumptionList.Add(item);
                break;
        }
    }

    /// <summary>
    /// 整理物品
    /// </summary>
    private void _SortList(List<ItemProperty> list) {
        list.Sort(delegate(ItemProperty t1, ItemProperty t2) {
            // Different templates sort by ascending template id, with template 39000 treated as -1
            // so it comes before every id above -1. The same template sorts by stack count,
            // largest first, so a full 99 comes before a 52.
            if (t1.Template != t2.Template) {
                int x = t1.Template;//technique的值写死为-1，应该是配置中该种物品属性m_viewType的值写的不对
                if (x == 39000) {
                    x = -1;
                }
                int y = t2.Template;
                if (y == 39000) {
                    y = -1;
                }
                return x - y;
            } else {
                return t2.StackCount - t1.StackCount;
            }
        });
    }

    /// <summary>
    /// “全部”按钮
    /// </summary>
    private void _AllBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayButtonClickSound();
        _curList = _allList;
        // 计算空位
        int _itemCount = 0;
        // Pads with blank cells to at least 25 cells (five full rows), or else up to the next
        // multiple of 5. For example, 12 items give 13 blanks, 27 give 3 and 30 give 0. A list
        // that was already padded ends up with 0 new blanks, so clicking the same tab again does
        // not make it grow.
        if (_allList.Count < 25) {
            _itemCount = 25 - _allList.Count;
        } else if (_allList.Count % 5 == 0) {
            _itemCount = 0;
        } else {
            _itemCount = (_allList.Count / 5 + 1) * 5 - _allList.Count;
        }
        for (int i = 0; i < _itemCount; i++) {
            
            ItemProperty item = new ItemProperty();
            item.Template = 0;
            _allList.Add(item);
        }
        // Resets the selection to the first cell when the user switches tabs, but not during a
        // data-change redraw.
        _CheckItemPropertyListChange();
        _RefreshItems(_curList);
    }

    /// <summary>
    /// “材料”按钮
    /// </summary>
    private void _MaterialBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayButtonClickSound();
        _curList = _materialList;
        // 计算空位
        int _itemCount = 0;
        // Same padding rule as the all tab: at least 25 cells, otherwise rounded up to full rows
        // of 5.
        if (_materialList.Count < 25) {
            _itemCount = 25 - _materialList.Count;
        } else if (_materialList.Count % 5 == 0) {
            _itemCount = 0;
        } else {
            _itemCount = (_materialList.Count / 5 + 1) * 5 - _materialList.Count;
        }
        for (int i = 0; i < _itemCount; i++) {
            ItemProperty item = new ItemProperty();
            item.Template = 0;
            _materialList.Add(item);
        }
        _CheckItemPropertyListChange();
        _RefreshItems(_curList);
    }

    /// <summary>
    /// “消耗品”按钮
    /// </summary>
    private void _ConsumptionBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayButtonClickSound();
        _curList = _consumptionList;
        // 计算空位
        int _itemCount = 0;
        // Same padding rule as the all tab: at least 25 cells, otherwise rounded up to full rows
        // of 5.
        if (_consumptionList.Count < 25) {
            _itemCount = 25 - _consumptionList.Count;
        } else if (_consumptionList.Count % 5 == 0) {
            _itemCount = 0;
        } else {
            _itemCount = (_consumptionList.Count / 5 + 1) * 5 - _consumptionList.Count;
        }
        for (int i = 0; i < _itemCount; i++) {
            ItemProperty item = new ItemProperty();
            item.Template = 0;
            _consumptionList.Add(item);
        }
        _CheckItemPropertyListChange();
        _RefreshItems(_curList);
    }

    /// <summary>
    /// “碎片”按钮
    /// </summary>
    private void _FragmentBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayButtonClickSound();
        _curList = _fragmentList;
        // 计算空位
        int _itemCount = 0;
        // Same padding rule as the all tab: at least 25 cells, otherwise rounded up to full rows
        // of 5.
        if (_fragmentList.Count < 25) {
            _itemCount = 25 - _fragmentList.Count;
        } else if (_fragmentList.Count % 5 == 0) {
            _itemCount = 0;
        } else {
            _itemCount = (_fragmentList.Count / 5 + 1) * 5 - _fragmentList.Count;
        }
        for (int i = 0; i < _itemCount; i++) {
            ItemProperty item = new ItemProperty();
            item.Template = 0;
            _fragmentList.Add(item);
        }
        _CheckItemPropertyListChange();
        _RefreshItems(_curList);
    }

    /// <summary>
    /// “魂石”按钮
    /// </summary>
    private void _SoulStoneBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayButtonClickSound();
        _curList = _soulStoneList;
        // 计算空位
        int _itemCount = 0;
        // Same padding rule as the all tab: at least 25 cells, otherwise rounded up to full rows
        // of 5.
        if (_soulStoneList.Count < 25) {
            _itemCount = 25 - _soulStoneList.Count;
        } else if (_soulStoneList.Count % 5 == 0) {
            _itemCount = 0;
        } else {
            _itemCount = (_soulStoneList.Count / 5 + 1) * 5 - _soulStoneList.Count;
        }
        for (int i = 0; i < _itemCount; i++) {
            ItemProperty item = new ItemProperty();
            item.Template = 0;
            _soulStoneList.Add(item);
        }
        _CheckItemPropertyListChange();
        _RefreshItems(_curList);
    }

    /// <summary>
    /// 检查物品列表是否改变
    /// </summary>
    private void _CheckItemPropertyListChange() {
        if (!_itemPropertyListChange) {
            // Index 0 combined with _resetItemBtn means _SelectItem clears the step-back flag
            // without moving and selects the first cell.
            _curItemBtnNum = 0;
            _curItemBtnFirstNum = -1;
            _curItemBtnDifferenceNum = 0;
            _curItemId = 0;
            _resetItemBtn = true;
        }
    }

    /// <summary>
    /// 选中物品按钮
    /// </summary>
    private void _ItemBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayButtonClickSound();
        // Clicking the cell that is already selected does nothing, and cells whose icon is hidden
        // (blank padding) are skipped.
        if (go != _curItemBtn) {
            if (!go.transform.Find("P_UIRoleItemIcon").gameObject.activeInHierarchy) {
                return;
            }
            if (null != _curItemBtn) {
                _curItemBtn.transform.Find("ChosenFrame").gameObject.SetActive(false);
            }
            _curItemBtn = go;
            _curItemBtn.transform.Find("ChosenFrame").gameObject.SetActive(true);

            _curItemBtnNum = int.Parse(_curItemBtn.transform.name.Split('_')[1]);
            _curItemId = _curItemBtn.transform.Find("P_UIRoleItemIcon").GetComponent<UIItemTempleteData>().Id;
            // The offset from the item's first cell is stored so the same relative cell can be
            // selected again after the list is rebuilt.
            _curItemBtnDifferenceNum = _curItemBtnNum - _ItemBtnFirstNumDic[_curItemId];
            _RefreshItemInfo();
        }
    }

    /// <summary>
    /// 刷新物品信息
    /// </summary>
    private void _RefreshItemInfo() {

        int itemId = _curItemId;
        // An id of 0 means nothing is selected, so the pane is left unchanged.
        if (itemId == 0) { return; }

        // The shown total counts every unit of the item the player owns, while _curItemAmount is
        // only the units in this one split cell, and that cell amount is what the use windows
        // receive.
        _curItemTotalAmount = Player.LocalPlayer.GetItemCount(itemId);
        _itemAmount.text = string.Format(_GetTextName(439), _curItemTotalAmount); 
        _curItemAmount = _curItemBtn.transform.Find("P_UIRoleItemIcon").GetComponent<UIItemTempleteData>().Amount;

        // The required-level line only shows for usable items the player is still too low to use;
        // its {0} placeholder is replaced with the required level.
        if (ViSealedDB<ItemStruct>.Data(itemId).CanUseItem() && Player.LocalPlayer.Property.Level.Value < ViSealedDB<ItemStruct>.Data(itemId).m_ReqLevel) {
            _itemUseLevel.gameObject.SetActive(true);
            string tempText = _GetTextName(437);
            tempText = tempText.Replace("{0}", ViSealedDB<ItemStruct>.Data(itemId).m_ReqLevel.ToString());
            _itemUseLevel.text = tempText;
        } else {
            _itemUseLevel.gameObject.SetActive(false);
        }
        _itemDescription.text = UICommon.GetTextName(ViSealedDB<ItemStruct>.Data(itemId).NoteLocalID);
        _itemCost.text = ViSealedDB<ItemStruct>.Data(itemId).m_SoldPrice.ToString();

        // 物品详细信息计算
        Transform tempItem = transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemIcon/P_UIRoleItemIcon");
        tempItem = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(itemId, 101), Vector3.one * 0.72f, Vector3.zero, transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemIcon"), 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, tempItem == null ? null : tempItem.gameObject).transform;

        // The name is copied from the label the item template builds. Its backing sprite is sized
        // to the label width plus 30, at a height of 28.
        _itemName.text = tempItem.Find("Label").GetComponent<UILabel>().text;
        _itemNameBack.SetDimensions(30 + _itemName.width, 28);

        SetSellUseBtnState();
    }

    /// <summary>
    /// 出售按钮
    /// </summary>
    private void _SellBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SellItem);
        // The sell window is opened first and then handed the selected item id.
        AllWndInstance.Instance.SellItemWndInstance.SetData(_curItemId);
    }

    /// <summary>
    /// 使用按钮
    /// </summary>
    private void _UseBtnOnClick(GameObject go) {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        int itemId = _curItemId;
        // 使用等级数较高时提示 技能书
        if (Player.LocalPlayer.Property.Level.Value < ViSealedDB<ItemStruct>.Data(itemId).m_ReqLevel) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(438));
            return;
        }
        int needItem = ViSealedDB<ItemStruct>.Data(itemId).m_NeedItem;
        if (needItem != 0) {
            int count = Player.LocalPlayer.GetItemCount(needItem);
            if (count == 0) {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "缺少" + UICommon.GetTextName(ViSealedDB<ItemStruct>.Data(needItem).NameLocalID));
                return;
            }
            // The amount offered is the smaller of the needed-item count and the cell amount. For
            // example, 3 needed items against a cell of 10 offers 3.
            if (count < _curItemAmount) {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UseItem);
                AllWndInstance.Instance.UseItemWndInstance.SetData(itemId, count);
            } else {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UseItem);
                AllWndInstance.Instance.UseItemWndInstance.SetData(itemId, _curItemAmount);
            }
        }
        // 碎片界面
        else if (ViSealedDB<ItemStruct>.Data(itemId).m_Type.Value == Convert.ToInt32(ItemType.CHIP_QI_ITEM)) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CombineItem);
            AllWndInstance.Instance.CombineItemWndInstance.Comp.SetData(itemId, _curItemAmount);
        }
        // 英雄卡牌
        else if (ViSealedDB<ItemStruct>.Data(itemId).m_viewType == (int)ItemGameType.MULTIPLE) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
            UIItemTempleteData data = new UIItemTempleteData();
            data.Id = itemId;
            data.Type = (int)ResValueType.RES_VALUE_ITEM;
            AllWndInstance.Instance.ItemDataWndInstance.Comp.isUse = true;
            // The clicked button's transform is passed to the item data window together with an
            // item descriptor marked for use.
            AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
        } else {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UseItem);
            AllWndInstance.Instance.UseItemWndInstance.SetData(itemId, _curItemAmount);
        }
    }

    /// <summary>
    /// 设置的显示
    /// </summary>
    public void SetSellUseBtnState() {

        int itemId = _curItemId;
        // 出售和使用按钮
        bool _canSell = false;
        bool _canUse = false;

        // A sold price of -1 hides the sell button together with the price row.
        if (ViSealedDB<ItemStruct>.Data(itemId).m_SoldPrice != -1) {
            _sellBtn.SetActive(true);
            transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemCost").gameObject.SetActive(true);
            _canSell = true;
        } else {
            _sellBtn.SetActive(false);
            transform.Find("AnchorCenter/ContentPanel/Content/ItemInfo/ItemCost").gameObject.SetActive(false);
        }
        if (ViSealedDB<ItemStruct>.Data(itemId).CanUseItem()) {
            _useBtn.SetActive(true);
            _canUse = true;
            // Fragment-type items get a different caption on the use button from other usable
            // items.
            if (ViSealedDB<ItemStruct>.Data(itemId).m_Type.Value == Convert.ToInt32(ItemType.CHIP_QI_ITEM)) {
                _useBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(70061);
            } else {
                _useBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(70062);
            }
        } else {
            _useBtn.SetActive(false);
        }
        // With both buttons visible they sit side by side at x = -90 and x = 90; a single visible
        // button is placed at x = -3. When neither is visible, no position is changed.
        if (_canSell && _canUse) {
            _sellBtn.transform.localPosition = new Vector3(-90f, -258f, 0f);
            _useBtn.transform.localPosition = new Vector3(90f, -258f, 0f);
        } else if (_canSell) {
            _sellBtn.transform.localPosition = new Vector3(-3f, -258f, 0f);
        } else if (_canUse) {
            _useBtn.transform.localPosition = new Vector3(-3f, -258f, 0f);
        }

    }

    //点击元宝
    public void ShowYuanBaoEffect() {
    }

    //点击金币
    public void ShowJinBiEffect() {
    }

    //点击体力
    public void ShowTiLiEffect() {
    }

    private void _ShowYuanBaoEffect() {
    }

    private void _ShowJinBiEffect() {
    }

    private void _ShowTiLiEffect() {
    }

    public void DoShowEffectUntilShowRewardOver() {
    }

    public void DoNotShowEffectUntilShowRewardOver() {
    }

    public void ShowEffectUntilShowRewardOver() {
    }

}
