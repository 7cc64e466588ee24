/*
 * Drives a panel for an eight-day event: a scrolling column of day rows, per-day page tabs, a task
 * list or a single-purchase shop for the chosen page, and a hero-wing view with a chest progress
 * bar and a rotatable model preview. Init reads the event data from UIDataMgr.Ins.EightDayData,
 * clamps the starting day to the player's CreateDays, builds the rows, tabs and list, and then
 * switches to the hero-wing view. CurrentDay and CurrentActivity are the shared state that the
 * rebuild methods read, and CurrentDay -1 selects the hero-wing view instead of a day. Clicks
 * change these fields and then call ChooseDay, InitTabFunction and InitActivity in turn. Callbacks
 * attached in AddEventListener to player properties redraw the affected parts when the shop, task
 * or chest records change, and the buttons send their requests through PlayerClientCellInvoker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEightDayComp : BaseSubPanelComp
{
    //Days
    public UIDragPanelOptimise DaysDragPanel;
    /// <summary>
    /// Maps each day row object created by DaysDragPanel to the day data it shows, so OnDayClick
    /// and ChooseDay can find the day behind a row.
    /// </summary>
    private Dictionary<GameObject, EightDayInfoProperty> DaysManager = new Dictionary<GameObject, EightDayInfoProperty>();

    public UILabel lblEndTime;
    public UISlider sdLine;

    public GameObject goBoxTemp;
    public Transform tfBoxParent;
    /// <summary>
    /// Maps each tab child of tfFunction to its page data; OnFunctionClick reads PageType from it.
    /// </summary>
    private Dictionary<GameObject, EightDayPageDetailProperty> ActivityManager = new Dictionary<GameObject, EightDayPageDetailProperty>();
    public Transform tfFunction;

    public GameObject goListArea;
    public GameObject goShopArea;

    public UIDragPanelOptimise AcitivityDragPanel;
    /// <summary>
    /// Keyed by the action button inside each task row, not by the row itself, because the button
    /// click handlers receive the button object.
    /// </summary>
    private Dictionary<GameObject, EightDayDetailBaseProperty> Activitys = new Dictionary<GameObject, EightDayDetailBaseProperty>();

    //Shop
    public Transform tfShopProductsContainer;
    public UILabel lblPrice;
    public UILabel lblCurrentPrice;
    public UILabel lblAmount;
    public GameObject BtnBuy;

    /// <summary>
    /// Maps chest objects to chest data for OnShowBoxReward; nothing in this class adds entries, so
    /// lookups depend on entries being added elsewhere.
    /// </summary>
    private Dictionary<GameObject, EightDayChestDataInfoProperty> BoxManager = new Dictionary<GameObject, EightDayChestDataInfoProperty>();
    public GameObject tabContainer;
    public GameObject contentContainer;
    private UITopTitleComp _title;

    //Box
    public UIBoxReward BoxReward;

    public GameObject heroWingBtn;
    public GameObject goHeroWingArea;
    public UISprite bar;
    public UILabel barLabel;
    public GameObject exchangeBtn;

    public GameObject heroWingEffect;
    public GameObject showBtn;
    public GameObject showPanel;
    public GameObject showRoot;
    private GameObject _modGo = null;

    /// <summary>
    /// Red-point markers, keyed by the ItemId string they were bound with: a day number such as "3"
    /// for day rows, or day_pageType such as "3_2" for tabs.
    /// </summary>
    private Dictionary<string, CornerMaskComp> redpoint = new Dictionary<string, CornerMaskComp>();
    /// <summary>
    /// A 1-based event day, or -1 while the hero-wing view is shown; InitActivity, InitTabFunction,
    /// ChooseDay and the shop code all branch on it.
    /// </summary>
    private int CurrentDay = 1;
    /// <summary>
    /// Holds a PageType rather than a tab index; the value 4 makes InitActivity show the shop
    /// instead of a task list.
    /// </summary>
    private int CurrentActivity = 1;
    /// <summary>
    /// Makes the slide-in animation in AddReference run only the first time on this component
    /// instance.
    /// </summary>
    private bool _once = true;

    private ViAsynCallback<ViReceiveDataNode, object> ShopCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> ActivityFinishedCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> BoxRewardCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> BoxGetCountCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddReference()
    {
        base.AddReference();
        // The top title is created on every AddReference, but only the first call animates it.
        _title = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold, "BaRiKuangHuan", this.BackBtnOnClick, null).GetComponent<UITopTitleComp>();

        if (_once)
        {
            _once = false;
            _title.ShowTitleMove(0.5f, 0.1f);
            // The screen width in UI units, derived from the camera aspect and the root's manual
            // height, for example 16/9 * 720 = 1280. Shifting by this amount places each container
            // fully off screen.
            var target = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;
            // The resting position is saved before the offset, so the tween returns the container
            // to exactly where it started.
            var temp = tabContainer.transform.localPosition;
            tabContainer.transform.localPosition -= new Vector3(target, 0, 0);
            // The saved local position is converted to world space through the parent because the
            // tween is given a plain position target rather than a local one.
            iTween.MoveTo(tabContainer, iTween.Hash("position", tabContainer.transform.parent.TransformPoint(temp), "time", 0.7f, "delay", 0.1f));
            temp = contentContainer.transform.localPosition;
            // The content container slides in from the opposite side to the tabs, so it is pushed
            // right by the same width.
            contentContainer.transform.localPosition += new Vector3(target, 0, 0);
            iTween.MoveTo(contentContainer, iTween.Hash("position", contentContainer.transform.parent.TransformPoint(temp), "time", 0.7f, "delay", 0.1f));
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Panel depths are set relative to the parent panel so that the lists draw above it. The
        // days list is at +10, while the task list and the show panel are at +20.
        DaysDragPanel.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth + 10;
        AcitivityDragPanel.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth + 20;
        // The tab panel is set to days depth +10, which is parent +20, so the tabs draw over the
        // day rows.
        tfFunction.GetComponent<UIPanel>().depth = DaysDragPanel.GetComponent<UIPanel>().depth + 10;
        showPanel.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth + 20;
        // Each property change is routed to one handler: the shop purchase bits to
        // OnShopBuyCallBack, the task list to OnActivityFinished, the chest records to
        // OnBoxRewardFinished and the chest progress to OnGetCount.
        Player.LocalPlayer.Property.FestivalInfo.DaySellItem.CallbackList.Attach(ShopCallBack, OnShopBuyCallBack);
        Player.LocalPlayer.Property.EightDayList.CallbackList.Attach(ActivityFinishedCallBack, OnActivityFinished);
        Player.LocalPlayer.Property.FestivalInfo.ChestReweardRecord.CallbackList.Attach(BoxRewardCallBack, OnBoxRewardFinished);
        Player.LocalPlayer.Property.FestivalInfo.ChestProgress.CallbackList.Attach(BoxGetCountCallBack, OnGetCount);

        UIEventListener.Get(heroWingBtn).onClick = HeroWingBtnOnClick;
        UIEventListener.Get(showBtn).onClick = ShowBtnOnClick;
        // The back button and the background shader of the show panel both close the model
        // preview.
        UIEventListener.Get(showPanel.transform.Find("BackBtn").gameObject).onClick = ShowPanelCloseOnClick;
        UIEventListener.Get(showPanel.transform.Find("Shader").gameObject).onClick = ShowPanelCloseOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // ActivityFinishedCallBack is not ended here; BackBtnOnClick ends it.
        ShopCallBack.End();
        BoxRewardCallBack.End();
        BoxGetCountCallBack.End();
    }

    /// <summary>
    /// Row refresh callback for DaysDragPanel. It binds one day's data to a row object and rebinds
    /// that row's red point and click handler.
    /// </summary>
    private void OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        var info = (EightDayInfoProperty)dataElement;
        var backgournd = go.transform.Find("Background").GetComponent<UISprite>();
        var lblDayNumber = go.transform.Find("lblDayNumber").GetComponent<UILabel>();
        var arrow = go.transform.Find("Arrow").GetComponent<UISprite>();
        // The red-point ItemId is the plain day number, which is the same key stored in redpoint.
        go.transform.Find("UICornerMark").GetComponent<CornerMaskComp>().ItemId = info.Day.ToString();
        // Remove is called before Add because Dictionary.Add throws on an existing key, and a
        // day's row is refreshed more than once.
        redpoint.Remove(info.Day.ToString());
        redpoint.Add(info.Day.ToString(), go.transform.Find("UICornerMark").GetComponent<CornerMaskComp>());
        // GetStr turns the day number into the text placed in the localized format; days outside
        // 1..8 yield "Error".
        lblDayNumber.text = string.Format(UICommon.GetTextName(90200010), GetStr(info.Day));
        SetDayStatus(info.Day == CurrentDay, arrow, backgournd, lblDayNumber);
        // A row object can be refreshed with different data, so its old mapping is replaced
        // instead of added twice.
        DaysManager.Remove(go);
        DaysManager.Add(go, info);
        UIEventListener.Get(go).onClick = OnDayClick;
    }

    /// <summary>
    /// Row refresh callback for AcitivityDragPanel. It fills one task row with its name, progress,
    /// rewards and an action button that depends on the task status.
    /// </summary>
    private void OnAcitivityCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        var info = (EightDayDetailBaseProperty)dataElement;
        var lblName = go.transform.Find("txtName").GetComponent<UILabel>();
        var goIsGet = go.transform.Find("GetSign").gameObject;
        var goButton = go.transform.Find("BackBtn").gameObject;
        var tfRewardSlot = go.transform.Find("RewardArea");
        // The progress suffix is added only when info.Progress is non-empty. For example, 3 done
        // with Progress "5" appends "(3/5)" to the formatted name.
        lblName.text = string.Format(UICommon.GetTextName(info.UITextID), info.Uitext1, info.Uitext2) + (string.IsNullOrEmpty(info.Progress) ? "" : "(" + UIDataMgr.Ins.EightDayData.GetTaskDataProcess(info.ID) + "/" + info.Progress + ")");
        FillItems(tfRewardSlot, info.RewardList);
        // Keyed by the button object, so a recycled row's button is remapped to its new task.
        Activitys.Remove(goButton);
        Activitys.Add(goButton, info);
        var temp = UIDataMgr.Ins.EightDayData.GetTaskStatus(info.ID);
        // The status from GetTaskStatus picks the button's look and handler in SetButtonStr.
        SetButtonStr(temp, goButton);
    }

    /// <summary>
    /// Clears a reward slot's children through the window controller, then lays the items out in a
    /// row at scale 0.7.
    /// </summary>
    private void FillItems(Transform tfRewardparent, List<ConsumeItems> items)
    {
        for (var i = 0; i < tfRewardparent.transform.childCount; i++)
        {
            _GetController().RemoveItemFromWnd(tfRewardparent.transform.GetChild(i).gameObject);
        }

        for (var index = 0; index < items.Count; index++)
        {
            ConsumeItems item = items[index];

            Vector3 mScale = Vector3.one*0.7f;
            // Items are spaced 90 units apart from the parent's origin, so three rewards sit at x
            // 0, 90 and 180.
            Vector3 mPosition = new Vector3(90*index, 0, 0);
            Transform mParent = tfRewardparent;
            int _containerStyleID = 0;
            int _containerType = 0;
            bool showname = false;
            string _name = string.Empty;
            string _qualityName = string.Empty;
            string _info = string.Empty;
            string _count;
            // Items of ItemType 106 always show a count of "1" and get the equip click handler;
            // all other items show their ItemCount and open the item info window.
            if (items[index].ItemType == 106)
            {
                _count = "1";
            }
                
            else
            {
                _count = items[index].ItemCount.ToString();
            }

            GameObject go = UIItemTempleteFactory.CreateItemTemplete(item, mScale, mPosition, mParent,
                _containerStyleID, _containerType, showname, _name, _qualityName, _info, _count, null, false);
            // A UIDragScrollView is added so that dragging over a reward icon still scrolls the
            // surrounding list.
            go.AddComponent<UIDragScrollView>();
            if (items[index].ItemType == 106)
            {
                UIEventListener.Get(go).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(go).onClick = _ItemInfoOnClick;
            }
        }
    }

    /// <summary>
    /// Applies a task status to its action button. Status 0 gets the "go" sprite and jumps to the
    /// task's system, status 1 claims the reward, and status 2 is greyed with a handler that only
    /// plays a sound. Any other status keeps the default sprite and leaves the text and handler as
    /// they were.
    /// </summary>
    private void SetButtonStr(int status, GameObject goButton)
    {
        var txtInfo = goButton.transform.Find("txtInfo").GetComponent<UILabel>();
        var background = goButton.transform.Find("Background").GetComponent<UISprite>();
        // The default sprite is set first, and only cases 0 and 2 override it.
        background.spriteName = "LingQuAnNiu";
        switch (status)
        {
            case 0:
                txtInfo.text = UICommon.GetTextName(20059);
                background.spriteName = "GotoAnNiu";
                UIEventListener.Get(goButton).onClick = OnActivitysClick;
                UICommon.SetLabelEffectNewVer(txtInfo, LabType.ButtonNoramlLabelGradient);
                break;
            case 1:
                txtInfo.text = UICommon.GetTextName(458);
                UIEventListener.Get(goButton).onClick = OnGetRewardClick;
                UICommon.SetLabelEffectNewVer(txtInfo, LabType.ButtonNoramlLabelGradient);
                break;
            case 2:
                txtInfo.text = UICommon.GetTextName(461);
                background.spriteName = "AnNiuHui";
                UIEventListener.Get(goButton).onClick = OnGetNoReward;
                UICommon.SetLabelEffectNewVer(txtInfo, LabType.GreyLabelGradient);
                break;
        }
    }

    /// <summary>
    /// Maps day numbers 1 through 8 to fixed display strings; any other value returns "Error".
    /// </summary>
    private string GetStr(int id)
    {
        switch (id)
        {
            case 1:
                return "一";
            case 2:
                return "二";
            case 3:
                return "三";
            case 4:
                return "四";
            case 5:
                return "五";
            case 6:
                return "六";
            case 7:
                return "七";
            case 8:
                return "八";
        }
        return "Error";
    }

    /// <summary>
    /// Styles a day row as selected or unselected: size, sprite, label gradient, font size and
    /// arrow visibility.
    /// </summary>
    private void SetDayStatus(bool isEquals, UISprite arrow, UISprite background, UILabel lblname)
    {
        lblname.applyGradient = true;
        if (isEquals)
        {
            // The UIButton's normalSprite is changed along with the sprite, so the button keeps
            // the same sprite when it resets its state.
            background.transform.parent.GetComponent<UIButton>().normalSprite = "DianLiangYeQian";
            background.spriteName = "DianLiangYeQian";
            // The selected tab is drawn larger (168x68 with font size 30) than the unselected one
            // (151x62 with font size 28).
            background.width = 168;
            background.height = 68;
            lblname.gradientTop = new Color(1, 1, 1);
            lblname.gradientBottom = new Color(1f, 0.8666667f, 0.4f);
            lblname.fontSize = 30;
            arrow.gameObject.SetActive(true);
        }
        else
        {
            background.transform.parent.GetComponent<UIButton>().normalSprite = "WeiDianLiangYeQian";
            background.spriteName = "WeiDianLiangYeQian";
            background.width = 151;
            background.height = 62;
            lblname.gradientTop = new Color(0.93333334f, 0.93333334f, 0.93333334f);
            lblname.gradientBottom = new Color(1, 0.6509804f, 0.39607844f);
            lblname.fontSize = 28;
            arrow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Selects a day. The handlers after it all read CurrentDay, so it must be set before they run.
    /// </summary>
    private void OnDayClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        var temp = DaysManager[go].Day;
        // Days later than the player's CreateDays are refused with a message that includes that
        // day.
        if (temp > Player.LocalPlayer.Property.CreateDays.Value)
        {
            UICommon.ShowMessage(string.Format(UICommon.GetTextName(90200490), temp));
            return;
        }

        // Clicking the day that is already selected does nothing, which avoids rebuilding the tabs
        // and the list.
        if (CurrentDay == temp)
        {
            return;
        }

        CurrentDay = DaysManager[go].Day;
        // These three parts were hidden by SelectHeroWing and are shown again when returning to a
        // day.
        lblEndTime.transform.parent.gameObject.SetActive(true);
        contentContainer.transform.Find("Content/BoxRewards").gameObject.SetActive(true);
        tfFunction.gameObject.SetActive(true);
        ChooseDay();
        InitTabFunction();
        InitActivity();
    }

    private void OnActivitysClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Jumps to the game system that the clicked task tracks, looked up through the
        // button-to-task map.
        ActivityOpreation(Activitys[go]);
    }

    private void OnGetRewardClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Sends the claim request by task ID. The list refreshes later through OnActivityFinished
        // when EightDayList changes.
        PlayerClientCellInvoker.FesttivalEightDayReward(Player.LocalPlayer, Activitys[go].ID);
    }

    private void HeroWingBtnOnClick(GameObject go)
    {
        // When the hero-wing view is already shown (-1), clicking it again does nothing.
        if (CurrentDay == -1)
        {
            return;
        }
        SelectHeroWing();
    }

    /// <summary>
    /// Opens the model preview. The hero model is loaded only once, the first time showRoot has no
    /// children, and later opens reuse it.
    /// </summary>
    private void ShowBtnOnClick(GameObject go)
    {
        showPanel.SetActive(true);
        heroWingEffect.SetActive(false);

        if (showRoot.transform.childCount == 0)
        {
            // The hero definition is looked up by the player's Avartar value; if it or the loaded
            // model is missing, the panel opens empty.
            HeroStruct tHeroStruct = ViSealedDB<HeroStruct>.Data(Player.LocalPlayer.Property.Avartar.Value);
            if ((object)tHeroStruct == null)
            {
                return;
            }
            _modGo = ResourceMoudle.LoadGameObject(tHeroStruct.PrefabName, UICommon.QueryUIShowModeResType(tHeroStruct.PrefabName));
            if (_modGo == null)
            {
                return;
            }
            _modGo.transform.parent = showRoot.transform;
            // The model is turned 180 degrees to face the camera and scaled to 0.65 times the
            // hero's UIScale. For example, a UIScale of 2 gives 1.3.
            _modGo.transform.localEulerAngles = new Vector3(0, 180, 0);
            _modGo.transform.localPosition = new Vector3(0, -135, -500);
            _modGo.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f) * (float)tHeroStruct.UIScale;

            // The layer is set on the whole hierarchy so that every part of the model renders with
            // the NGUI layer's camera.
            SeLayerRecursively(_modGo, LayerMask.NameToLayer("NGUILayer"));

            _modGo.gameObject.SetActive(true);

            // WingUI_Wing is divided by 100 before it is passed as a float, for example 150
            // becomes 1.5.
            ReHeroHelper.SetHeroWingByPreviewID(1, tHeroStruct.ID, _modGo, tHeroStruct.WingUI_Wing/100.0f, showPanel.GetComponent<UIPanel>(), 2);
            UIEventListener.Get(showRoot).onDrag = _HeroOnDrag;
        }
    }

    /// <summary>
    /// Each drag event rotates the model by a fixed 6 degrees around Y whatever the drag distance.
    /// A leftward drag adds 6 degrees, a rightward drag subtracts 6, and a purely vertical drag
    /// does nothing.
    /// </summary>
    private void _HeroOnDrag(GameObject go, Vector2 delta)
    {
        if (_modGo == null)
        {
            return;
        }
        
        if (delta.x < 0)
        {
            _modGo.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            _modGo.transform.Rotate(new Vector3(0, -6, 0));
        }
    }

    /// <summary>
    /// Assigns the layer to the object and then to every descendant, depth-first.
    /// </summary>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (var i = 0; i < obj.transform.childCount; i++)
        {
            var tran = obj.transform.GetChild(i);
            SeLayerRecursively(tran.gameObject, value);
        }
    }

    private void ShowPanelCloseOnClick(GameObject go)
    {
        showPanel.SetActive(false);
        heroWingEffect.SetActive(true);
    }

    /// <summary>
    /// Switches to the hero-wing view. Setting CurrentDay to -1 makes ChooseDay unhighlight every
    /// day row and swap the icon, and makes InitActivity show the hero-wing area.
    /// </summary>
    private void SelectHeroWing()
    {
        CurrentDay = -1;
        lblEndTime.transform.parent.gameObject.SetActive(false);
        contentContainer.transform.Find("Content/BoxRewards").gameObject.SetActive(false);
        tfFunction.gameObject.SetActive(false);
        ChooseDay();
        InitActivity();
    }

    /// <summary>
    /// Claims only the last chest in ChestList, and only while its status is 0. Any other status
    /// leaves the click without effect.
    /// </summary>
    private void ExchangeBtnOnClick(GameObject go)
    {
        var list = UIDataMgr.Ins.EightDayData.EightDaysData.ChestList;
        var temp = UIDataMgr.Ins.EightDayData.GetBoxStatus(list[list.Count - 1].Idx);
        if (temp == 0)
        {
            PlayerClientCellInvoker.FesttivalEightDayChestReward(Player.LocalPlayer, list[list.Count - 1].Idx);
        }
    }

    // 判断 每日登录，每日充值，累计充值，挑战通关普通关卡，穿戴精炼等级，穿戴星魂等级，穿戴进化等级，诸神归灵，神格等级，自由挑战次数，试炼之塔层数，宝石数量
    // 天空之战次数，铭文强化次数，将魂总数，巨兽等级，竞技场名次，无尽矿战名次。
    private void ActivityOpreation(EightDayDetailBaseProperty info)
    {
        // Dispatches on the lowercased ClientType, so matching ignores case. Most branches first
        // check CheckFunctionLock with an open ID and then switch to a child window. Unknown types
        // show a generic message, and p_teamlevel and p_totalpower do nothing.
        switch (info.ClientType.ToLower())
        {
            case "p_dailylogin":
                // A daily login task has no window to open, so this branch only logs.
                HayUtil.Debug.Log("每日登录。。。。！");
                break;
            case "p_dailyrecharge":
            case "p_totalrecharge":
                AllWndInstance.Instance.EightDayActivity.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Recharge);
                break;
            case "p_finishbattle":
                // This branch checks IsOpenSystem instead of CheckFunctionLock. When the system is
                // closed, the message shows the chapter of task 101030.
                if (UICommon.IsOpenSystem(101030))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Task);
                }
                else
                {
                    var td = UIDataMgr.Ins.TaskBusinessData.GetTask(101030);
                    UICommon.ShowMessage(string.Format(_GetTextName(90100060), td.ChapterID));
                }
                break;
            case "p_equipintensifycount":
                if (CheckFunctionLock(310))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
                }
                break;
            case "p_equipstarcount":
                if (CheckFunctionLock(310))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
                    // Opens the Master window on a specific equipment upgrade type. The branch for
                    // p_equipevolvecount below differs only in the first argument (0 instead of
                    // 2).
                    AllWndInstance.Instance.MasterWndInstance.Comp.equip.SetByEquipUpTypeAndEquipPartType(2, 1);
                }
                break;
            case "p_equipevolvecount":
                if (CheckFunctionLock(310))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
                    AllWndInstance.Instance.MasterWndInstance.Comp.equip.SetByEquipUpTypeAndEquipPartType(0, 1);
                }
                break;
            case "p_spiritnum":
                if (CheckFunctionLock(240))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
                }
                break;
            case "p_lingqi":
                if (CheckFunctionLock(310))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
                    AllWndInstance.Instance.MasterWndInstance.Comp.SetMasterType(1);
                }
                break;
            case "p_beast":
                if (CheckFunctionLock(160))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Beast);
                    AllWndInstance.Instance.BeastController.UILogic.Init(info.Param1, true);
                }
                break;
            case "p_finishbattlebeast":
                if (CheckFunctionLock(220))
                {
                    UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
                    var data = ViSealedXMLDB<ActivityStructNewList>.GetData(0);
                    // Picks the first activity with XiTong 5 and XiTongType 0 from the first
                    // activity list entry; if none matches, null is stored.
                    var ac = data.ActivityList.Find(activity => activity.XiTong == 5 && activity.XiTongType == 0);
                    UIDataMgr.Ins.MonsterHuntData.Ac = ac;
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_MonsterHunt);
                }
                break;
            case "p_athleticsnum":
                if (CheckFunctionLock(190))
                {
                    UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
                    // Returns without switching windows when no activity of this XiTong exists.
                    // The arena request receives the controller rather than switching directly.
                    var activtiy = GetActivityByType(2);
                    if (activtiy == null) return;
                    UIDataMgr.Ins.ActivityDataNew.CurActivity = activtiy;
                    UIDataMgr.Ins.ArenaDataNew.RequestArenaBaseInfo(_GetController());
                }
                break;
            case "p_towerlevel":
                if (CheckFunctionLock(280))
                {
                    UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabOne;
                    var activtiy = GetActivityByType(8);
                    if (activtiy == null)
                        return;
                    UIDataMgr.Ins.ActivityDataNew.CurActivity = activtiy;
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Ladder);
                }
                break;
            case "p_expeditionrewardlevel":
                if (CheckFunctionLock(350))
                {
                    UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
                    UIDataMgr.Ins.ExpeditionModel.ReqExpeditionInfo(_GetController());
                }
                break;
            case "p_dominategod":
                if (CheckFunctionLock(310))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
                }
                break;
            case "p_godlevel":
                _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ReHeroList);
                break;
            case "p_stonenum":
                if (CheckFunctionLock(350))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
                    AllWndInstance.Instance.MasterWndInstance.Comp.SetMasterType(3);
                }
                break;
            case "p_heronum":
                _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ReHeroList);
                break;
            case "p_teamlevel":
            case "p_totalpower":
                break;
            case "p_tianshouzhannum":
                _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
                break;
            case "p_inscriptionstrengthnum":
                if (CheckFunctionLock(351))
                {
                    _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Master);
                    AllWndInstance.Instance.MasterWndInstance.Comp.SetMasterType(2);
                }
                break;
            default:
                UICommon.ShowMessage(UICommon.GetTextName(74));
                break;
        }
    }

    /// <summary>
    /// Returns the first activity whose XiTong equals type. It also matches XiTongType only when
    /// xiTongType is positive, so the default of -1 and also 0 ignore it. It returns null when
    /// nothing matches.
    /// </summary>
    private Activity GetActivityByType(int type, int xiTongType = -1)
    {
        Activity ac = null;
        var acl = new List<Activity>();
        UIDataMgr.Ins.ActivityDataNew.GetActivitys(ref acl);
        for (var i = 0; i < acl.Count; i++)
        {
            ac = acl[i];
            if (xiTongType > 0)
            {
                if (ac.XiTong == type && ac.XiTongType == xiTongType) break;
                // The candidate is cleared after each miss, so a loop that finds nothing ends with
                // null instead of the last activity.
                ac = null;
            }
            else
            {
                if (ac.XiTong == type)
                    break;
                ac = null;
            }
        }
        return ac;
    }

    public void BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Detaches the task-list callback before navigating back.
        ActivityFinishedCallBack.End();
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// A chest with status 0 is claimed directly. Any other status opens the reward preview at
    /// parent depth +50, so the preview draws above the lists.
    /// </summary>
    private void OnShowBoxReward(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (UIDataMgr.Ins.EightDayData.GetBoxStatus(BoxManager[go].Idx) == 0)
        {
            PlayerClientCellInvoker.FesttivalEightDayChestReward(Player.LocalPlayer, BoxManager[go].Idx);
        }
        else
        {
            BoxReward.WinLoad(BoxManager[go], transform.parent.GetComponent<UIPanel>().depth + 50);
        }
    }

    /// <summary>
    /// Switches the page tab. Clicking the current tab is ignored; otherwise CurrentActivity takes
    /// the tab's PageType and the tabs and list are rebuilt.
    /// </summary>
    private void OnFunctionClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        var temp = ActivityManager[go];
        if (CurrentActivity == temp.PageType)
        {
            return;
        }

        CurrentActivity = temp.PageType;
        InitTabFunction();
        InitActivity();
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();

        // The item data window is activated before SetData is called on its instance.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }

    private void OnShopBuy(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The day is sent as an sbyte, which holds the days 1 through 8 used here.
        PlayerClientCellInvoker.FesttivalEightDayShop(Player.LocalPlayer, (sbyte) CurrentDay);
    }

    private void OnShopBuyCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Rebinds the red points before the early return, so they refresh even while the hero-wing
        // view is shown.
        ResetRedPoint();
        if (CurrentDay == -1)
        {
            return;
        }

        // Reloads the shop for the current day. This assumes that EightDayDataList has an entry
        // whose Day equals CurrentDay.
        var temp = UIDataMgr.Ins.EightDayData.EightDaysData.EightDayDataList.Find(obj => obj.Day == CurrentDay);
        SetShopData(temp.SellItems);
    }

    private void OnActivityFinished(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        ResetRedPoint();
        // InitTabFunction looks up day data by CurrentDay, so it is skipped in the hero-wing view;
        // InitActivity handles -1 itself.
        if (CurrentDay != -1)
        {
            InitTabFunction();
        }
        InitActivity();
    }

    private void OnBoxRewardFinished(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // After a chest claim, the chest list, the open preview and the hero-wing progress are
        // refreshed. The last two are refreshed only when they are visible.
        InitBox();
        if (BoxReward.gameObject.activeSelf)
        {
            BoxReward.OnBoxCallback();
        }

        if (goHeroWingArea.activeSelf)
        {
            SetHeroWingData();
        }
    }

    private void OnGetCount(uint eventID, ViReceiveDataNode param0, object param1)
    {
        
    }

    /// <summary>
    /// Entry point that builds the whole panel. It stops after hiding the reward preview when no
    /// day data exists.
    /// </summary>
    public void Init()
    {
        GetData();
        BoxReward.gameObject.SetActive(false);
        if (UIDataMgr.Ins.EightDayData.EightDaysData.EightDayDataList.Count == 0)
        {
            HayUtil.Debug.LogError("没有活动数据！");
            return;
        }
        // The stored end time is divided by 100 before being passed to ViTickCount.Date. The label
        // then shows its year, month, day and hour.
        var temp = ViTickCount.Date(Player.LocalPlayer.Property.FestivalInfo.EightDayEndTime.Value / 100);
        lblEndTime.text = string.Format(UICommon.GetTextName(90200030), temp.Year, temp.Month, temp.Day, temp.Hour);

        // Starts on the player's CreateDays, capped at the number of event days. For example,
        // CreateDays 10 with 8 days gives day 8, and CreateDays 3 gives day 3.
        CurrentDay = Player.LocalPlayer.Property.CreateDays.Value > UIDataMgr.Ins.EightDayData.EightDaysData.EightDayDataList.Count ? UIDataMgr.Ins.EightDayData.EightDaysData.EightDayDataList.Count : Player.LocalPlayer.Property.CreateDays.Value;
        // The clamped day drives the initial scroll in InitDays and the first build of the tabs
        // and the list. SelectHeroWing then switches to the hero-wing view with CurrentDay -1.
        InitDays();
        InitTabFunction();
        InitActivity();
        InitBox();
        SelectHeroWing();
    }

    /// <summary>
    /// Shows one of three areas: the hero wing when CurrentDay is -1, the shop when CurrentActivity
    /// is 4, and otherwise the task list for CurrentDay filtered to CurrentActivity.
    /// </summary>
    private void InitActivity(bool isForeceScroll = true)
    {
        if (CurrentDay == -1)
        {
            goHeroWingArea.SetActive(true);
            goListArea.SetActive(false);
            goShopArea.SetActive(false);

            SetHeroWingData();
            return;
        }

        goHeroWingArea.SetActive(false);
        var tempDayList = UIDataMgr.Ins.EightDayData.EightDaysData.EightDayDataList.Find(obj => obj.Day == CurrentDay);
        if (CurrentActivity == 4)
        {
            goListArea.SetActive(false);
            goShopArea.SetActive(true);
            SetShopData(tempDayList.SellItems);
            return;
        }

        goListArea.SetActive(true);
        goShopArea.SetActive(false);
        // Only tasks whose PageType equals CurrentActivity are listed, ordered by SortActivity.
        var tempList = tempDayList.DayTaskDetailList.FindAll(obj => obj.PageType == CurrentActivity);
        tempList.Sort(SortActivity);
        AcitivityDragPanel.Begin(tempList, OnAcitivityCallBack, 3);
        if(isForeceScroll)
            AcitivityDragPanel.ForceScroll(0);
    }

    /// <summary>
    /// Orders tasks by status with 1 first, then 0, then 2: status 1 is remapped to -1 before the
    /// subtraction. Ties are ordered by ascending ID. For example, statuses 0 and 1 give 0 - (-1) =
    /// 1, so the status-1 task comes first.
    /// </summary>
    private int SortActivity(EightDayDetailBaseProperty a, EightDayDetailBaseProperty b)
    {
        var tempA = UIDataMgr.Ins.EightDayData.GetTaskStatus(a.ID);
        var tempB = UIDataMgr.Ins.EightDayData.GetTaskStatus(b.ID);

        if (tempA == tempB)
        {
            return a.ID - b.ID;
        }
        return (tempA == 1 ? tempA - 2 : tempA) - (tempB == 1 ? tempB - 2 : tempB);
    }

    private void SetShopData(EightDaySellProperty data)
    {
        lblPrice.text = data.ShowPrice.ToString();
        lblCurrentPrice.text = data.Price.ToString();
        // The count for this day is read from EightDaySellItemNumList using CurrentDay as the key.
        var temp = (int)Player.LocalPlayer.Property.EightDaySellItemNumList.Array[new ViStreamInt32(CurrentDay)].Property.Value;
        lblAmount.text = UICommon.GetTextName(90200440) + " " + data.ShowNum + " " + string.Format(UICommon.GetTextName(90200450), " " + temp + " ");
        for (var i = 0; i < tfShopProductsContainer.childCount; i++)
        {
            _GetController().RemoveItemFromWnd(tfShopProductsContainer.GetChild(i).gameObject);
        }

        for (var index = 0; index < data.SellList.Count; index++)
        {
            ConsumeItems item = data.SellList[index];

            Vector3 mScale = Vector3.one * 0.9f;
            // Products are spaced 140 units apart at scale 0.9, with their names shown.
            Vector3 mPosition = new Vector3(140 * index, 0, 0);
            Transform mParent = tfShopProductsContainer;
            int _containerStyleID = 0;
            int _containerType = 0;
            bool showname = true;
            string _name = string.Empty;
            string _qualityName = string.Empty;
            string _info = string.Empty;
            string _count;
            if (data.SellList[index].ItemType == 106)
            {
                _count = "1";
            }
            else
            {
                _count = data.SellList[index].ItemCount.ToString();
            }

            GameObject go = UIItemTempleteFactory.CreateItemTemplete(item, mScale, mPosition, mParent,
                _containerStyleID, _containerType, showname, _name, _qualityName, _info, _count, null, false);
            go.AddComponent<UIDragScrollView>();
            if (data.SellList[index].ItemType == 106)
            {
                UIEventListener.Get(go).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(go).onClick = _ItemInfoOnClick;
            }
        }
        // Centres the row of products: with n items the container is moved by -(n-1)*70. For
        // example, 3 items at 0, 140 and 280 move it to -140, which puts the middle item at 0.
        tfShopProductsContainer.transform.localPosition = new Vector3(0 - (data.SellList.Count - 1) * 70, tfShopProductsContainer.transform.localPosition.y, tfShopProductsContainer.transform.localPosition.z);

        // >> binds tighter than &, so this reads the bit at position CurrentDay of DaySellItem.
        // For example, a value of 4 and day 2 gives 1, which marks the day as bought and greys the
        // button.
        var key = Player.LocalPlayer.Property.FestivalInfo.DaySellItem.Value >> CurrentDay & 1;
        var backgournd = BtnBuy.transform.Find("Background").GetComponent<UISprite>();
        var lblname = BtnBuy.transform.Find("lblDayNumber").GetComponent<UILabel>();
        if (key == 1)
        {
            backgournd.spriteName = "AnNiuHui";
            lblname.text = UICommon.GetTextName(77028);
            UICommon.SetLabEffectByType(lblname, LabType.GreyButton);
            // A bought day's button loses its click handler, so it cannot send a second purchase.
            UIEventListener.Get(BtnBuy).onClick = null;
        }
        else
        {
            lblname.text = UICommon.GetTextName(77027);
            UICommon.SetLabEffectByType(lblname, LabType.Button);
            backgournd.spriteName = "LingQuAnNiu";
            UIEventListener.Get(BtnBuy).onClick = OnShopBuy;
        }
    }

    /// <summary>
    /// Draws the progress toward the last chest in ChestList and sets the state of the exchange
    /// button. ChestList must not be empty.
    /// </summary>
    private void SetHeroWingData()
    {
        var background = exchangeBtn.transform.Find("Background").GetComponent<UISprite>();
        var lblName = exchangeBtn.transform.Find("Label").GetComponent<UILabel>();

        var tempList = UIDataMgr.Ins.EightDayData.EightDaysData.ChestList;
        // The fill is ChestProgress divided by the last chest's ChestPro. For example, 30 of 60
        // fills half the bar.
        bar.fillAmount = Player.LocalPlayer.Property.FestivalInfo.ChestProgress.Value / (float)tempList[tempList.Count - 1].ChestPro;
        barLabel.text = string.Format("{0}/{1}", Player.LocalPlayer.Property.FestivalInfo.ChestProgress.Value, tempList[tempList.Count - 1].ChestPro);
        var tempstatus = UIDataMgr.Ins.EightDayData.GetBoxStatus(tempList[tempList.Count - 1].Idx);
        // Status 0 enables the exchange and status 2 shows the claimed text. Every other status
        // shows the exchange text greyed, with no handler.
        switch (tempstatus)
        {
            case 0:
                background.spriteName = "LingQuAnNiu";
                lblName.text = UICommon.GetTextName(15641);
                UICommon.SetLabEffectByType(lblName, LabType.Button);
                UIEventListener.Get(exchangeBtn).onClick = ExchangeBtnOnClick;
                break;
            case 2:
                background.spriteName = "AnNiuHui";
                lblName.text = UICommon.GetTextName(461);
                UICommon.SetLabEffectByType(lblName, LabType.GreyButton);
                UIEventListener.Get(exchangeBtn).onClick = null;
                break;
            default:
                background.spriteName = "AnNiuHui";
                lblName.text = UICommon.GetTextName(15641);
                UICommon.SetLabEffectByType(lblName, LabType.GreyButton);
                UIEventListener.Get(exchangeBtn).onClick = null;
                break;
        }
    }

    private void OnGetNoReward(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    private void InitBox()
    {
    }

    /// <summary>
    /// Styles a chest: status 2 uses the claimed sprite, status 0 turns on the glow effect, and
    /// every status writes count to the label. The sprite is also set as the button's normalSprite.
    /// </summary>
    private void SetBox(int status, GameObject goBox, int index, string count)
    {
        var lblCount = goBox.transform.Find("lblNumber").GetComponent<UILabel>();
        var sprStatus = goBox.transform.Find("ToIcon").GetComponent<UISprite>();
        var uiButton = goBox.transform.GetComponent<UIButton>();
        var effectGo = goBox.transform.Find("GetEffect").gameObject;
        var s = string.Empty;
        s = "WeiDaChen";
        effectGo.SetActive(false);
        switch (status)
        {
            case 2:
                s = "YiLingQu";
                break;
            case 0:
                effectGo.SetActive(true);
                break;
        }

        sprStatus.spriteName = s;
        uiButton.normalSprite = s;
        lblCount.text = count;
    }

    /// <summary>
    /// Rebuilds the page tabs for CurrentDay. All tabs are hidden first, then one tab is shown and
    /// bound for each page. tfFunction needs at least as many children as the day has pages.
    /// </summary>
    private void InitTabFunction()
    {
        for (var i = 0; i < tfFunction.childCount; i++)
        {
            tfFunction.GetChild(i).gameObject.SetActive(false);
        }

        var daysInfo = UIDataMgr.Ins.EightDayData.EightDaysData.EightDayDataList.Find(obj => obj.Day == CurrentDay);

        for (var i = 0; i < daysInfo.PageDetailList.Count; i++)
        {
            tfFunction.GetChild(i).gameObject.SetActive(true);
            // The tab's red-point key combines the day and the page type, for example "3_2", so
            // each page of each day has its own marker.
            tfFunction.GetChild(i).Find("UICornerMark").GetComponent<CornerMaskComp>().ItemId = CurrentDay + "_" + daysInfo.PageDetailList[i].PageType;
            redpoint.Remove(CurrentDay + "_" + daysInfo.PageDetailList[i].PageType);
            redpoint.Add(CurrentDay + "_" + daysInfo.PageDetailList[i].PageType, tfFunction.GetChild(i).Find("UICornerMark").GetComponent<CornerMaskComp>());
            tfFunction.GetChild(i).Find("Choose/lblDayNumber").GetComponent<UILabel>().text = daysInfo.PageDetailList[i].PageName;
            tfFunction.GetChild(i).Find("UnChoose/lblDayNumber").GetComponent<UILabel>().text = daysInfo.PageDetailList[i].PageName;
            // Tabs are highlighted by list position, while CurrentActivity stores a PageType. The
            // highlight matches the shown content only when the page at position i has PageType
            // i+1.
            if (i + 1 == CurrentActivity)
            {
                tfFunction.GetChild(i).Find("Choose").gameObject.SetActive(true);
                tfFunction.GetChild(i).Find("UnChoose").gameObject.SetActive(false);
            }
            else
            {
                tfFunction.GetChild(i).Find("Choose").gameObject.SetActive(false);
                tfFunction.GetChild(i).Find("UnChoose").gameObject.SetActive(true);
            }

            // Each tab's page data is replaced on every rebuild, because the same tab objects
            // serve every day.
            ActivityManager.Remove(tfFunction.GetChild(i).gameObject);
            ActivityManager.Add(tfFunction.GetChild(i).gameObject, daysInfo.PageDetailList[i]);
            UIEventListener.Get(tfFunction.GetChild(i).gameObject).onClick = OnFunctionClick;
        }
    }

    /// <summary>
    /// Fills the days list from all day data. When the starting day is past 5 it scrolls to
    /// position 5.
    /// </summary>
    private void InitDays()
    {
        DaysDragPanel.Begin(UIDataMgr.Ins.EightDayData.EightDaysData.EightDayDataList, OnRefreshItemCallback, 6);
        if (CurrentDay > 5)
        {
            DaysDragPanel.ForceScroll(5);
        }
    }

    /// <summary>
    /// Swaps the hero-wing icon between its selected and unselected textures. It then restyles
    /// every tracked day row, so that only the row matching CurrentDay appears selected, or none of
    /// them when CurrentDay is -1.
    /// </summary>
    private void ChooseDay()
    {
        var icon = heroWingBtn.transform.Find("Texture").GetComponent<UITexture>();
        if (CurrentDay == -1)
        {
            icon.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ZuiQiangFaShenXuanZhong"), ResType.T_UIDynamicTexture);
        }
        else
        {
            icon.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ZuiQiangFaShen"), ResType.T_UIDynamicTexture);
        }

        foreach (var item in DaysManager)
        {
            var backgournd = item.Key.transform.Find("Background").GetComponent<UISprite>();
            var lblDayNumber = item.Key.transform.Find("lblDayNumber").GetComponent<UILabel>();
            var arrow = item.Key.transform.Find("Arrow").GetComponent<UISprite>();
            SetDayStatus(item.Value.Day == CurrentDay, arrow, backgournd, lblDayNumber);
        }
    }

    //重新绑定红点
    private void ResetRedPoint()
    {
        // Reassigns each stored marker's ItemId from its key. The loop stops at the first marker
        // whose target is null.
        foreach (var keyValuePair in redpoint)
        {
            if (keyValuePair.Value.target == null)
            {
                return;
            }
            keyValuePair.Value.ItemId = keyValuePair.Key;
        }
    }

    /// <summary>
    /// Returns true when GetTaskID reports -1 for the open ID. Otherwise it shows the chapter of
    /// the required task and returns false, and the caller skips the window switch.
    /// </summary>
    private bool CheckFunctionLock(int openID)
    {
        var id = UIDataMgr.Ins.OpenFunctionData.GetTaskID(openID);
        if (id != -1)
        {
            var td = UIDataMgr.Ins.TaskBusinessData.GetTask(id);
            UICommon.ShowMessage(string.Format(_GetTextName(90100060), td.ChapterID));
            return false;
        }
        return true;
    }

    private void GetData()
    {
    }    
}
