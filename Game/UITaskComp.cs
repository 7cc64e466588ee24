/*
 * Drives the task panel: a scrolling list with two collapsible group headers, and a detail area
 * showing the selected task's title, description, progress and rewards. InitDataList fetches the
 * current tasks from TaskBusinessData and shows the first one. It then inserts synthetic header
 * entries (TableData.Type -1000 and -2000) into ShowTask and hands the list to the Tasks drag
 * panel, which calls OnItemCallback to style each visible row. TaskManager maps each row
 * GameObject to its entry, so OnTaskClick can either toggle a group, which edits ShowTask and
 * rebuilds the list, or select a task and refresh the detail area. onGo starts the selected task
 * after a level check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITaskComp : BaseSubPanelComp
{
    public UILabel lblTitle;
    public UILabel lblRemark;
    public UILabel lblTarget;
    public GameObject goLong;
    public GameObject goShou;
    public UIGrid grdRewardItemsParent;

    public GameObject    btnGo;

    public UIDragPanelDOptimise Tasks;

    /// <summary>
    /// Maps each row GameObject to the entry it currently shows; cleared on every list rebuild and
    /// rewritten as rows are bound in OnItemCallback.
    /// </summary>
    private Dictionary<GameObject, TaskDataStruct> TaskManager = new Dictionary<GameObject, TaskDataStruct>();
    /// <summary>
    /// Duration in seconds for the header arrow rotation, short enough that the turn is practically
    /// instant.
    /// </summary>
    private float animationTime = 0.001f;

    /// <summary>
    /// Gradient for a highlighted header label: white on top, fading to (255, 221, 102)/255 at the
    /// bottom; the unselected pair below differs only in its bottom colour.
    /// </summary>
    private Color selectgradientTopColor = new Color((float)255 / 255, (float)255 / 255, (float)255 / 255);
    private Color selectgradientBottomColor = new Color((float)255 / 255, (float)221 / 255, (float)102 / 255);

    private Color unSelectgradientTopColor = new Color((float)255 / 255, (float)255 / 255, (float)255 / 255);
    private Color unSelectgradientBottomColor = new Color((float)255 / 255, (float)166 / 255, (float)101 / 255);

    private UILabel lblname;
    private UISprite spBackGround;
    private UISprite spBanner;
    private GameObject goArrow;
    private UIButton goButton;

    /// <summary>
    /// Task whose details are shown and which onGo starts; header entries are never stored here.
    /// </summary>
    private TaskDataStruct currentSelectData;

    /// <summary>
    /// Negative group code of the last clicked row: header clicks keep their -1000/-2000 type,
    /// while child clicks map Type 1 to -1000 and Type 2 to -2000. SetUnFocusTaskBackground
    /// highlights the header that matches it.
    /// </summary>
    private int SelectGroupID = 0;

    private string selectImg = "DianLiangYeQian";
    private string unselectImg = "WeiDianLiangYeQian";
    private string typeBarImg = "JuQingYeQianShang";
    /// <summary>
    /// TableData.ID of the highlighted child row, used by SetChildFontStyle to colour its label.
    /// </summary>
    private int SelectChildID = 0;

    /// <summary>
    /// Rows fed to the drag panel, in display order: real tasks plus the inserted header entries.
    /// </summary>
    private List<TaskDataStruct> ShowTask = null;

    /// <summary>
    /// Set after the first Init so later AddEventListener calls skip the rebuild; OnEnable only
    /// rebuilds once this is set.
    /// </summary>
    [HideInInspector]
    public bool isopen = false;

    /// <summary>
    /// Collapse state of each group; true means its children have been removed from ShowTask.
    /// </summary>
    private bool zhuxianIsClose = false;
    private bool fenzhiIsClose = false;

    public UITaskComp() {}

    public override void AddReference()
    {
        base.AddReference();

        UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold, "RenWu", BackBtnOnClick);
        UIEventListener.Get(btnGo).onClick = onGo;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // Only the first activation builds the list; later refreshes come from OnEnable.
        if (isopen == false)
        {
            Init();

            isopen = true;
        }
    }

    private void OnEnable()
    {
        // Returning to an already built panel while TaskBusinessData reports a task in progress
        // rebuilds the list once, then clears the flag so the next enable does not repeat it.
        if (UIDataMgr.Ins.TaskBusinessData.IsDoingTask && isopen)
        {
            Init();

            UIDataMgr.Ins.TaskBusinessData.IsDoingTask = false;
        }
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void Init()
    {
        // Resets grouping to its default, with the first header selected and both groups expanded,
        // matching the full list InitDataList is about to build.
        SelectGroupID = -1000;
        zhuxianIsClose = false;
        fenzhiIsClose = false;

        InitDataList();
    }

    private void InitDataList()
    {
        ShowTask = UIDataMgr.Ins.TaskBusinessData.GetCurrentTask();

        // With no tasks nothing is rebuilt: the list, detail labels and TaskManager keep whatever
        // they showed before.
        if (ShowTask.Count == 0)
        {
            return;
        }
        else
        {
            SelectChildID = ShowTask[0].TableData.ID;
            currentSelectData = ShowTask[0];
            // The first task is shown with goLong visible whatever its Type; afterwards
            // OnTaskClick picks goLong or goShou by Type.
            goLong.SetActive(true);
            goShou.SetActive(false);
        }

        // Runs before AddGroupNode, while index 0 is still a real task; after that call
        // ShowTask[0] is the -1000 header.
        InitData(ShowTask[0].TableData.ID);

        AddGroupNode();

        this.initList();
    }

    private void initList()
    {
        // Old row bindings are dropped because Begin rebinds the rows from the new ShowTask
        // contents through OnItemCallback.
        TaskManager.Clear();
        Tasks.Begin(ShowTask, OnItemCallback, 6, "0");
    }

    private void InitData(int taskID)
    {
        // Looks the task up again by ID in a fresh GetCurrentTask result; an ID not found there
        // leaves the detail area unchanged.
        TaskDataStruct selectData = UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Find(a => a.TableData.ID == taskID);

        if (selectData == null)
        {
            return;
        }

        // A blank ChapterID gives just the name; otherwise the title reads chapter, dash, name,
        // e.g. ChapterID "3" and name "Forest" give "3-Forest". GameIPFlag 0 selects NameID and
        // any other value NameID1, and the same switch picks every text below.
        if (selectData.TableData.ChapterID.Trim() == string.Empty)
        {
            lblTitle.text = ConstValue.GameIPFlag.Value == 0 ? selectData.TableData.NameID : selectData.TableData.NameID1;
        }
        else
        {
            lblTitle.text = selectData.TableData.ChapterID + "-" + (ConstValue.GameIPFlag.Value == 0 ? selectData.TableData.NameID : selectData.TableData.NameID1);
        }

        lblRemark.text = ConstValue.GameIPFlag.Value == 0 ? selectData.TableData.NoteID : selectData.TableData.NoteID1;
        // The aim text is a format string whose {0} receives the progress wrapped in NGUI colour
        // tags, e.g. a count of 2 out of 5 gives "[ff1b1b]2/5[-]".
        lblTarget.text = string.Format(ConstValue.GameIPFlag.Value == 0 ? selectData.TableData.NoteAimID : selectData.TableData.NoteAimID1, "[ff1b1b]" + selectData.CurrentCount.ToString() + "/" + UIDataMgr.Ins.TaskBusinessData.GetTotalNumber(selectData.TableData) + "[-]");
        // DropID is converted to an int reward ID; Convert.ToInt32 throws on text that is not a
        // number.
        InitRewards(Convert.ToInt32(selectData.TableData.DropID), grdRewardItemsParent);
    }

    private void InitRewards(int rewardid, UIGrid parent)
    {
        List<Item> RewardItems = GetRewardByRewardID(rewardid);

        // An unknown reward ID returns before the old items are removed, so the grid keeps them.
        if (RewardItems == null)
        {
            return;
        }

        // Existing reward items are handed back to the controller before the new ones are created.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            _GetController().RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < RewardItems.Count; i++)
        {
            // Items are placed 96 units apart at 0.75 scale, e.g. the third at x = 192; Type 106
            // entries show "1" instead of their Num and get the equip click handler.
            GameObject tempItem = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(RewardItems[i]),
                                                                           Vector3.one * 0.75f, new Vector3(96 * i, 0, 0), parent.transform, 0, 0, false, string.Empty, string.Empty, string.Empty,
                                                                           RewardItems[i].Type == 106 ? "1" : RewardItems[i].Num.ToString());

            UIDragPanelDOptimiseContent itemDrag = tempItem.AddComponent<UIDragPanelDOptimiseContent>();

            if (RewardItems[i].Type == 106)
            {
                UIEventListener.Get(tempItem).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(tempItem).onClick = _ItemInfoOnClick;
            }
        }
    }

    private IEnumerator FlushGrid(UIGrid parent)
    {
        // Waits one frame before asking the grid to reposition its children.
        yield return 0;
        parent.repositionNow = true;
    }

    public List<Item> GetRewardByRewardID(int RewardId)
    {
        // Linear scan of the missionList in the RewardDatalist record at index 0; the first entry
        // with a matching ID wins, and no match gives null.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
            }
        }

        return null;
    }

    private void _EquipInfoOnClick(GameObject go)
    {

    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // Opens the resident item-data window, then passes it the clicked item's template data and
        // transform.
        UIItemTempleteData tpd = go.GetComponent<UIItemTempleteData>();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        AllWndInstance.Instance.ItemDataWndInstance.SetData(tpd, go.transform);
    }

    private void AddGroupNode()
    {
        if (ShowTask == null)
        {
            return;
        }

        // Header entries are blank TaskTableData objects marked only by a negative Type; the -1000
        // header always goes first.
        TaskDataStruct mainData = new TaskDataStruct();
        mainData.TableData = new TaskTableData();
        mainData.TableData.Type = -1000;
        ShowTask.Insert(0, mainData);

        // The -2000 header goes directly before the first Type 2 task, and only if one exists,
        // e.g. [A1, B1, C2] becomes [-1000, A1, B1, -2000, C2].
        for (int i = 0; i < ShowTask.Count; i++)
        {
            if (ShowTask[i].TableData.Type == 2)
            {
                TaskDataStruct detailsData = new TaskDataStruct();
                detailsData.TableData = new TaskTableData();
                detailsData.TableData.Type = -2000;
                ShowTask.Insert(i, detailsData);
                break;
            }
        }
    }

    private void RemoveChildNode(int groupid)
    {
        // Any groupid other than a header code returns at once; integer division maps a header
        // code to its child type, e.g. -2000 / 1000 = -2, Abs gives 2, and every Type 2 entry is
        // removed.
        if (groupid != -1000 && groupid != -2000)
        {
            return;
        }

        ShowTask.RemoveAll(a => a.TableData.Type == Mathf.Abs(groupid / 1000));
    }

    private void OnItemCallback(UIDragPanelDOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // The drag panel reuses row objects, so every shared property is reset here before the
        // type-specific styling below.
        TaskDataStruct data = (TaskDataStruct)dataElement;
        UIEventListener.Get(go).onClick = OnTaskClick;
        lblname = go.transform.Find("label").GetComponent<UILabel>();
        spBackGround = go.transform.Find("Background").GetComponent<UISprite>();
        spBanner = go.transform.Find("Banner").GetComponent<UISprite>();
        goArrow = go.transform.Find("Arrow").gameObject;
        goButton = go.GetComponent<UIButton>();

        lblname.color = Color.white;
        lblname.transform.localPosition = new Vector3(lblname.transform.localPosition.x, 0, lblname.transform.localPosition.z);
        spBackGround.height = 66;
        lblname.effectColor = new Color(0, 0, 0, 0.7058824f);
        lblname.effectStyle = UILabel.Effect.None;
        // Types -1000 and -2000 are header rows, and 1 and 2 are task rows; any other Type keeps
        // only the reset styling.
        switch (data.TableData.Type)
        {
            //group type
            case -1000:
                spBackGround.width = 148;
                lblname.effectStyle = UILabel.Effect.Shadow;
                // A header looks selected, and is wider at 164 instead of 148, when the currently
                // selected task belongs to its group.
                if (currentSelectData.TableData.Type == 1)
                {
                    spBackGround.spriteName = selectImg;
                    spBackGround.width = 164;
                    lblname.gradientTop = selectgradientTopColor;
                    lblname.gradientBottom = selectgradientBottomColor;
                }
                else
                {
                    spBackGround.spriteName = unselectImg;
                    lblname.gradientTop = unSelectgradientTopColor;
                    lblname.gradientBottom = unSelectgradientBottomColor;
                }

                //show type bar bg
                spBanner.gameObject.SetActive(true);
                spBanner.spriteName = typeBarImg;
                spBanner.width = 124;
                spBanner.height = 16;
                spBanner.transform.localPosition = new Vector3(spBanner.transform.localPosition.x, -39, spBanner.transform.localPosition.z);

                //show arrow
                goArrow.SetActive(true);

                //detail arrow
                if (HasChild(1))
                {
                    // The arrow turns to 90 degrees while the group has children in ShowTask; for
                    // a collapsed or empty group it turns to -90 and the banner is hidden.
                    iTween.RotateTo(goArrow, new Vector3(0, 0, 90), animationTime);
                }
                else
                {
                    iTween.RotateTo(goArrow, new Vector3(0, 0, -90), animationTime);
                    spBanner.gameObject.SetActive(false);
                }

                lblname.text = UICommon.GetTextName(90708310);
                lblname.fontSize = 28;
                lblname.applyGradient = true;
                break;

            // Same as the -1000 case, for the second group and keyed on Type 2.
            case -2000:

                spBackGround.width = 148;
                lblname.effectStyle = UILabel.Effect.Shadow;
                if (currentSelectData.TableData.Type == 2)
                {
                    spBackGround.width = 164;
                    spBackGround.spriteName = selectImg;
                    lblname.gradientTop = selectgradientTopColor;
                    lblname.gradientBottom = selectgradientBottomColor;
                }
                else
                {
                    spBackGround.spriteName = unselectImg;
                    lblname.gradientTop = unSelectgradientTopColor;
                    lblname.gradientBottom = unSelectgradientBottomColor;
                }

                //show type bar bg
                spBanner.gameObject.SetActive(true);
                spBanner.spriteName = typeBarImg;
                spBanner.width = 124;
                spBanner.height = 16;
                spBanner.transform.localPosition = new Vector3(spBanner.transform.localPosition.x, -39, spBanner.transform.localPosition.z);

                //show arrow
                goArrow.SetActive(true);

                //detail arrow
                if (HasChild(2))
                {
                    iTween.RotateTo(goArrow, new Vector3(0, 0, 90), animationTime);
                }
                else
                {
                    iTween.RotateTo(goArrow, new Vector3(0, 0, -90), animationTime);
                    spBanner.gameObject.SetActive(false);
                }

                lblname.text = UICommon.GetTextName(90710130);
                lblname.fontSize = 28;
                lblname.applyGradient = true;
                break;
            //child type
            case 1:
            case 2:
                // Type 1 labels sit 6 units lower than the reset position.
                if (data.TableData.Type == 1)
                {
                    lblname.transform.localPosition = new Vector3(lblname.transform.localPosition.x, -6, lblname.transform.localPosition.z);
                }
                spBackGround.width = 120;
                spBackGround.height = 66;
                // Type 1 rows and the last row of the list get the plain "YaDi" background with no
                // separator banner; other Type 2 rows show the thin banner below them.
                if (data.TableData.Type == 1 || ShowTask.Count == (index + 1))
                {
                    spBackGround.spriteName = "YaDi";
                    spBanner.gameObject.SetActive(false);
                }
                else
                {
                    spBackGround.spriteName = "YouDi";
                    spBanner.gameObject.SetActive(true);
                }

                spBanner.spriteName = "ZhuangBeiDiCao";
                spBanner.width = 114;
                spBanner.height = 4;
                spBanner.transform.localPosition = new Vector3(spBanner.transform.localPosition.x, -29, spBanner.transform.localPosition.z);

                goArrow.SetActive(false);

                lblname.text = ConstValue.GameIPFlag.Value == 0 ? data.TableData.NameID : data.TableData.NameID1;
                lblname.fontSize = 24;
                lblname.applyGradient = false;
                lblname.color = new Color((float)223 / 255, (float)190 / 255, (float)134 / 255);
                break;
            default:
                break;
        }

        // Keeps the button's idle sprite equal to the chosen background, so hover and press states
        // return to it.
        goButton.normalSprite = spBackGround.spriteName;

        // A recycled row may already be mapped to older data; removing it first avoids the
        // duplicate-key exception of Dictionary.Add.
        if (TaskManager.ContainsKey(go))
        {
            TaskManager.Remove(go);
        }

        TaskManager.Add(go, data);

        // Re-applies the highlight colour when the selected task's row is bound again after
        // scrolling or a rebuild.
        SetChildFontStyle(data.TableData.ID, SelectChildID == data.TableData.ID);
    }

    private void OnTaskClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        if (TaskManager.ContainsKey(go) == false)
        {
            return;
        }

        // Child types become group codes, e.g. Type 2 gives -2000, so SetUnFocusTaskBackground can
        // match the header.
        SelectGroupID = TaskManager[go].TableData.Type;

        if (SelectGroupID >= 0)
        {
            SelectGroupID = TaskManager[go].TableData.Type * -1000;
        }

        // Header clicks only collapse or expand their group; the selected task and the detail area
        // stay as they were.
        if (TaskManager[go].TableData.Type == -1000)
        {
            OpreationZhuXianTask(go.transform.Find("Arrow").gameObject);
            return;
        }
        else if (TaskManager[go].TableData.Type == -2000)
        {
            OpreationFenZhiTask(go.transform.Find("Arrow").gameObject);
            return;
        }
        currentSelectData = TaskManager[go];
        if (currentSelectData.TableData.Type == 1)
        {
            goLong.SetActive(true);
            goShou.SetActive(false);
        }
        else
        {
            goLong.SetActive(false);
            goShou.SetActive(true);
        }

        // The old highlight is cleared before SelectChildID changes, because SetChildFontStyle
        // finds the row by that ID.
        SetChildFontStyle(SelectChildID, false);

        SelectChildID = TaskManager[go].TableData.ID;

        InitData(TaskManager[go].TableData.ID);

        SetChildFontStyle(SelectChildID, true);

        SetUnFocusTaskBackground();
    }

    private void SetUnFocusTaskBackground()
    {
        foreach (KeyValuePair<GameObject, TaskDataStruct> kv in TaskManager)
        {
            // Only header rows among the currently bound rows are restyled; a header is selected
            // when its Type equals SelectGroupID.
            if (kv.Value.TableData.Type < 0)
            {
                UILabel lbl = kv.Key.transform.Find("label").GetComponent<UILabel>();
                lbl.applyGradient = true;
                if (kv.Value.TableData.Type == SelectGroupID)
                {
                    kv.Key.GetComponent<UIButton>().normalSprite = selectImg;
                    kv.Key.transform.Find("Background").GetComponent<UISprite>().spriteName = selectImg;
                    kv.Key.transform.Find("Background").GetComponent<UISprite>().width = 164;
                    lbl.gradientTop = selectgradientTopColor;
                    lbl.gradientBottom = selectgradientBottomColor;
                    lbl.color = Color.white;
                }
                else
                {
                    kv.Key.GetComponent<UIButton>().normalSprite = unselectImg;
                    kv.Key.transform.Find("Background").GetComponent<UISprite>().spriteName = unselectImg;
                    kv.Key.transform.Find("Background").GetComponent<UISprite>().width = 148;
                    lbl.gradientTop = unSelectgradientTopColor;
                    lbl.gradientBottom = unSelectgradientBottomColor;
                    lbl.color = Color.white;
                }
            }
        }
    }

    private void SetChildFontStyle(int id, bool IsSelect)
    {
        // Recolours the label of every bound row whose ID matches and leaves ID 0 alone; a
        // selected row gets (255, 235, 102)/255, any other the usual (223, 190, 134)/255 task
        // colour.
        foreach (KeyValuePair<GameObject, TaskDataStruct> kv in TaskManager)
        {
            if (kv.Value.TableData.ID == id)
            {
                if (kv.Value.TableData.ID == 0)
                {
                    continue;
                }
                if (IsSelect)
                {
                    kv.Key.transform.Find("label").GetComponent<UILabel>().color = new Color((float)255 / 255, (float)235 / 255, (float)102 / 255);
                    continue;
                }
                kv.Key.transform.Find("label").GetComponent<UILabel>().color = new Color((float)223 / 255, (float)190 / 255, (float)134 / 255);

            }
        }
    }

    private bool HasChild(int type)
    {
        // True when at least one entry of the given type is in ShowTask, so the group is both
        // expanded and non-empty.
        return ShowTask.FindAll(a => a.TableData.Type == type).Count == 0 ? false : true;
    }

    /// <summary>
    /// 操作主线任务列表
    /// </summary>
    /// <param name="goArrow"></param>
    private void OpreationZhuXianTask(GameObject goArrow)
    {
        // Toggles the first group: an open group loses its Type 1 entries and a closed one gets
        // them back from TaskBusinessData; the list is rebuilt either way before the flag flips.
        if (zhuxianIsClose == false)
        {
            RemoveItemByType(1);
        }
        else
        {
            AddItemByType(1);
        }

        this.initList();

        zhuxianIsClose = !zhuxianIsClose;
    }

    /// <summary>
    /// 操作分支任务列表
    /// </summary>
    /// <param name="goArrow"></param>
    private void OpreationFenZhiTask(GameObject goArrow)
    {
        // Same toggle for the second group, using Type 2.
        if (fenzhiIsClose == false)
        {
            RemoveItemByType(2);
        }
        else
        {
            AddItemByType(2);
        }

        this.initList();

        fenzhiIsClose = !fenzhiIsClose;
    }

    /// <summary>
    /// 移除指定类型的数据
    /// </summary>
    /// <param name="type"></param>
    private void RemoveItemByType(int type)
    {
        ShowTask.RemoveAll(a => a.TableData.Type == type);
    }

    /// <summary>
    /// 增加数据到指定类型的下面
    /// </summary>
    /// <param name="type"></param>
    private void AddItemByType(int type)
    {
        // Children are read again from TaskBusinessData, so a reopened group shows the current
        // tasks rather than the entries removed earlier.
        List<TaskDataStruct> TaskList = UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().FindAll(a => a.TableData.Type == type);

        if (TaskList == null)
        {
            return;
        }

        if (TaskList.Count == 0)
        {
            return;
        }

        // Tasks are inserted after the matching header in source order, e.g. with the header at 0,
        // tasks T1 and T2 land at 1 and 2; if that header is absent nothing is added.
        int index = ShowTask.IndexOf(ShowTask.Find(a => a.TableData.Type == type * -1000));

        if (index == -1)
        {
            return;
        }

        for (int i = 0; i < TaskList.Count; i++)
        {
            ++index;
            ShowTask.Insert(index, TaskList[i]);
        }
    }

    private void BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Returns to the parent window through the controller.
        _GetController().GetParent().Back();
    }

    private void onGo(GameObject go)
    {
        if (currentSelectData == null)
        {
            return;
        }

        // A player below the task's LevelLimit gets a notice with the limit filled into text
        // 77052, and the task is not started.
        if (Player.LocalPlayer.Property.Level.Value < currentSelectData.TableData.LevelLimit)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(77052), currentSelectData.TableData.LevelLimit));
            return;
        }

        // The panel is closed first, and only then is the task started through TaskBusinessData.
        BackBtnOnClick(null);
        UIDataMgr.Ins.TaskBusinessData.DoTask(currentSelectData);
    }
}
