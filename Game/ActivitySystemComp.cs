/*
 * Defines XML-serialized table rows and roots for festival images, sign-in days, guide marks and
 * festival data, plus the activity window's panel component. The component builds a scrolling tab
 * list from the activity business's Activitys list, plus a separate fixed diamond tab button.
 * Clicking a tab or calling SetActivity picks one of several prebuilt content panels under
 * UI/Right, moves it into place and calls its ActivityBase.Init with either server-side detail or
 * a FestivalData row. A dynamic activity whose detail is not cached opens a waiting window and
 * sends a server request instead of loading. SetDynamicActivity and SetDoubleReward load a given
 * activity directly. AddReference must run before SetActivity, because every method works on the
 * children it caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//活动图片的位置
[System.Xml.Serialization.XmlType("NoticeTimeData")]
public class NoticeTimeData  
{
    /// <summary>
    /// ID
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("ID")]
    public int ID;

    /// <summary>
    /// 节日文字
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("FestivalNote")]
    public string FestivalNote;

    /// <summary>
    /// 节日图片名
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("Image")]
    public string Image;
}


//活动图片的位置
[System.Xml.Serialization.XmlRoot("Root")]
[System.Xml.Serialization.XmlInclude(typeof(NoticeTimeData))]
public class FestivalImageTableData : ViSealedXMLData
{
    /// <summary>
    /// With XmlElement and no wrapper, each NoticeTimeData child element of Root is read straight
    /// into this list in document order.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "NoticeTimeData")]
    public List<NoticeTimeData> DayList = new List<NoticeTimeData>();
}


//活动，包括自由活动自己的操作数据类型数据类型
[System.Xml.Serialization.XmlRoot("Root")]
[System.Xml.Serialization.XmlInclude(typeof(SigninData))]
public class SevenDayTableData : ViSealedXMLData
{
    /// <summary>
    /// Each SigninData element directly under Root becomes one entry, in file order.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "SigninData")]
    public List<SigninData> DayList = new List<SigninData>();
}

/// <summary>
/// One sign-in row; every field comes from the XML attribute of the same name, and an absent
/// attribute leaves an int at 0 and Prefab null.
/// </summary>
[System.Xml.Serialization.XmlType("SigninData")]
public class SigninData
{
    [System.Xml.Serialization.XmlAttributeAttribute("ID")]
    public Int32 ID;

    [System.Xml.Serialization.XmlAttributeAttribute("RewardID")]
    public Int32 RewardID;

    [System.Xml.Serialization.XmlAttributeAttribute("Prefab")]
    public String Prefab;

    [System.Xml.Serialization.XmlAttributeAttribute("TalkID")]
    public Int32 TalkID;

    [System.Xml.Serialization.XmlAttributeAttribute("Prize")]
    public Int32 Prize;
}

[System.Xml.Serialization.XmlRoot("Root")]
[System.Xml.Serialization.XmlInclude(typeof(GuideMarkData))]
public class GuideTableData : ViSealedXMLData
{
    /// <summary>
    /// Each GuideMarkData element under Root becomes one entry; the row carries only an ID.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "GuideMarkData")]
    public List<GuideMarkData> GuideList = new List<GuideMarkData>();
}

[System.Xml.Serialization.XmlType("GuideMarkData")]
public class GuideMarkData
{
    [System.Xml.Serialization.XmlAttributeAttribute("ID")]
    public Int32 ID;  
}


//活动OnlyCloud系列
[System.Xml.Serialization.XmlRoot("root")]
[System.Xml.Serialization.XmlInclude(typeof(FestivalData))]
public class FestivalDatas : ViSealedXMLData
{
    /// <summary>
    /// This table's root element is the lowercase "root", and XML names are case-sensitive, so the
    /// file must use exactly that spelling.
    /// </summary>
    [System.Xml.Serialization.XmlElement(ElementName = "FestivalData")]
    public List<FestivalData> DataList = new List<FestivalData>();
}

public class ActivitySystemComp : BaseSubPanelComp
{
    #region 计时器倒计时
    /// <summary>
    /// Key of the _timeLimitDic entry with the earliest finish time, as chosen by
    /// GetMinFinishedTime.
    /// </summary>
    int _curKey = 0;
    /// <summary>
    /// Earliest finish time found in _timeLimitDic, in server-time units; 0 means no entry was
    /// found.
    /// </summary>
    long _curUsedFinished = 0;

    /// <summary>
    /// Maps a key to a finish time. InitTimeDic fills only key 66, and only while that time is
    /// still ahead.
    /// </summary>
    Dictionary<int, long> _timeLimitDic = new Dictionary<int, long>();
    #endregion

    #region 标题条

    //内容组件
    Transform tfActivityContainer = null;

    /// <summary>
    /// Recycling scroll list of activity tabs; its Gc.controlList holds the row objects animated on
    /// first show.
    /// </summary>
    UIDragPanelOptimise DragView = null;
    UITexture bg;

    GameObject tabContainer;
    GameObject contentContainer;
    /// <summary>
    /// Read from AcitivityBusiness.Activitys on every Init, so each SetActivity sees the current
    /// list.
    /// </summary>
    List<ActivityDataStruct> activityData;

    private ActivityBase activityscr = null;

    /// <summary>
    /// Currently selected activity ID; -1 until something is selected. It is read while tabs are
    /// built to set each toggle.
    /// </summary>
    int CurActiveID = -1;
    /// <summary>
    /// Makes the slide-in animation run only on the first SetActivity call.
    /// </summary>
    bool _once = true;
    /// <summary>
    /// The diamond activity uses this fixed button instead of a row in the scroll list.
    /// </summary>
    GameObject ButtonDiamon = null;

    GameObject goFoundation;
    GameObject goDynamic;
    GameObject goStatic;
    FoundationRS FoundationScript;
    GameObject goMonthCard;
    GameObject goDoubleReward;
    GameObject goBindCellphone;
    GameObject goDiamondActivity;
    DiamondRS diamondrs;

    /// <summary>
    /// Content panel now shown under UI/Right; LoadActivity compares it with the next choice to
    /// decide whether to swap panels.
    /// </summary>
    GameObject containerchild;
    /// <summary>
    /// Snapshot of the previous containerchild taken at the start of LoadActivity.
    /// </summary>
    GameObject isSameType;
    /// <summary>
    /// Panel chosen for the activity being loaded, before it replaces containerchild.
    /// </summary>
    GameObject containerchildTemp;
    ActivityDataStruct Currentdatastruct;
    private UITopTitleComp _title = null;

    /// <summary>
    /// Searched in this order by GetAtlasBySpriteName; both are set to null when the window closes.
    /// </summary>
    public UIAtlas UIActivityMainNewBGAtlas;
    public UIAtlas UIActivityMainNewBG2Atlas;
    #endregion

    /// <summary>
    /// Caches every child the panel needs. A path missing from the prefab makes Find return null,
    /// and the following .gameObject or GetComponent call throws. ButtonDiamon is looked up only
    /// once and kept across calls.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        if (ButtonDiamon == null)
        {
            ButtonDiamon = base.transform.Find("UI/Left/ButtonDiamon").gameObject;
        }
        DragView = base.transform.Find("UI/Left/List").GetComponent<UIDragPanelOptimise>();
        tfActivityContainer = base.transform.Find("UI/Right");
        goFoundation = base.transform.Find("UI/Right/P_ActivitySystem_Foundation").gameObject;
        goDynamic = base.transform.Find("UI/Right/P_ActivitySystem_DynamicActivity").gameObject;
        goStatic = base.transform.Find("UI/Right/P_ActivitySystem_StaticActivity").gameObject;
        FoundationScript = goFoundation.GetComponent<FoundationRS>();
        goMonthCard = base.transform.Find("UI/Right/P_ActivitySystem_MonthCard").gameObject;
        goDoubleReward = base.transform.Find("UI/Right/P_ActivitySystem_DoubleAcitivity").gameObject;
        goBindCellphone = base.transform.Find("UI/Right/P_ActivitySystem_BindCellphone").gameObject;
        goDiamondActivity = base.transform.Find("UI/Right/P_ActivitySystem_DiamondActivity").gameObject;
        diamondrs = goDiamondActivity.GetComponent<DiamondRS>();
        bg = base.transform.Find("Cover/Background").GetComponent<UITexture>();
        tabContainer = base.transform.Find("UI/Left").gameObject;
        contentContainer = base.transform.Find("UI/Right").gameObject;
        // Loads the shared top title bar; its close button calls _OnCloseWin.
        _title = UICommon.LoadTopTitle(
            transform, ETopType.E_Diamond_Gold, "HuoDong",
            _OnCloseWin, null).GetComponent<UITopTitleComp>();
    }

    /// <summary>
    /// Places row i at y = -105*i and then shifts it down by width. With width 1280, row 2 sits at
    /// -210 - 1280 = -1490.
    /// </summary>
    private void ResetTweenPosition(float width)
    {
        for (int i = 0; i < DragView.Gc.controlList.Count; i++)
        {
            GameObject go = DragView.Gc.controlList[i];
            Vector3 orgPos = new Vector3(0, 0 - 105 * i, 0);
            go.transform.localPosition = orgPos + new Vector3(0, -width, 0);
        }
    }

    private IEnumerator ShowEffect(float width, Vector3 leftPos, Vector3 rightPos)
    {
        // Waits 0.03 s, then repeats the offset placement before starting the tweens.
        yield return new WaitForSeconds(0.03f);

        for (int i = 0; i < DragView.Gc.controlList.Count; i++)
        {
            GameObject go = DragView.Gc.controlList[i];
            Vector3 orgPos = new Vector3(0, 0 - 105 * i, 0);
            go.transform.localPosition = orgPos + new Vector3(0, -width, 0);

            // iTween treats "position" as world space by default, so TransformPoint turns the
            // row's local target into world coordinates. Each row starts 0.1 s after the one
            // before: row 3 starts at 0.3 s and lands at 0.6 s.
            iTween.MoveTo(go, iTween.Hash("position", go.transform.parent.TransformPoint(new Vector3(0, 0 - 105 * i, 0)), "time", 0.3f, "delay", i * 0.1f));
            // Colliders are turned off while rows move, so a tab cannot be clicked mid-slide.
            go.GetComponent<BoxCollider>().enabled = false;
        }
        CancelInvoke("InvokeEnableBoxCollider");
        // Any pending re-enable is cancelled before a new one is scheduled. With 5 rows the delay
        // is 0.3 + 0.5 = 0.8 s, after the last row lands at 0.4 + 0.3 = 0.7 s.
        Invoke("InvokeEnableBoxCollider", 0.3f + DragView.Gc.controlList.Count * 0.1f);
    }

    private void InvokeEnableBoxCollider()
    {
        for (int i = 0; i < DragView.Gc.controlList.Count; i++)
        {
            GameObject go = DragView.Gc.controlList[i];
            go.GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Drops the reference to the current panel script along with the base listeners.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        activityscr = null;
    }

    /// <summary>
    /// Hides the content panels, releases both atlas references, and then leaves through the parent
    /// controller.
    /// </summary>
    private void _OnCloseWin(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        ClearChild(tfActivityContainer);
        UIActivityMainNewBGAtlas = null;
        UIActivityMainNewBG2Atlas = null;
        _GetController().GetParent().Back();
    }

    private void _OnActivityClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Tab objects are renamed to their activity ID when built, so the name is the ID. A
        // non-numeric name makes Convert.ToInt32 throw.
        int index = Convert.ToInt32(go.name);
        // Clicking the tab that is already selected does nothing.
        if (CurActiveID == index)
        {
            return;
        }

        Currentdatastruct = GetActivityDataStruct(index);

        if (Currentdatastruct.IsDynamic)
        {
			//如果超时，里面的数据有可能还没有删除，故要刷新一下
			if ((Currentdatastruct.EndTime - ViTimerInstance.SeverTime) <= 0)
			{
				// Rebuilds the tab list so the expired activity can drop out. The return skips the
				// CurActiveID update, so the previous selection stays current.
				CreateActivity();
				return;
			}
            else if (Currentdatastruct.Type == (int)OperateActivityType.DOUBLE_REWARD)
            {
				// The three dynamic branches differ only in which cache they check. On a miss they
				// show the waiting window and request the data, and nothing is loaded yet.
				if (!UIDataMgr.Ins.AcitivityBusiness.ExistsDoubleActivity(index))
                {
                    UICommon.OpenWaitingWnd();
                    PlayerClientCellInvoker.GetOperateActivityInfo(Player.LocalPlayer, index);
                }
                else
                {
                    LoadActivity(index);
                }
			}
            else if (Currentdatastruct.Type == (int)OperateActivityType.ACTIVITY_DROP)
            {
                if (!UIDataMgr.Ins.AcitivityBusiness.ExistsFestivalDrop(index))
                {
                    UICommon.OpenWaitingWnd();
                    PlayerClientCellInvoker.GetOperateActivityInfo(Player.LocalPlayer, index);
                }
                else
                {
                    LoadActivity(index);
                }
            }
            else
            {
                if (!UIDataMgr.Ins.AcitivityBusiness.ExistsActivityDetail(index))
                {
                    UICommon.OpenWaitingWnd();
                    PlayerClientCellInvoker.GetOperateActivityInfo(Player.LocalPlayer, index);
                }
                else
                {
                    LoadActivity(index);
                }
            }
        }
        else
        {
            LoadActivity(index);
        }

        // Set even when only a request went out, so clicking the same tab again while waiting is
        // ignored.
        CurActiveID = index;
    }

    private void Init()
    {
        InitTimeDic();
        // Taken after InitTimeDic, so the timer table is ready before tabs are built.
        activityData = UIDataMgr.Ins.AcitivityBusiness.Activitys;
    }

    /// <summary>
    /// When the requested ID matches no activity, the diamond activity is chosen first, then the
    /// first list entry. For example, a request for 999 with a diamond activity of ID 50 loads 50.
    /// If neither exists, the ID stays unmatched.
    /// </summary>
    public void SetActivity(int ActiviID = -1)
    {
        Init();

        if (GetActivityDataStruct(ActiviID) == null)
        {
            if (activityData.Count > 0
                || UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond != null)
            {
                if (UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond != null)
                {
                    ActiviID = UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond.ID;
                }
                else
                {
                    ActiviID = activityData[0].ID;
                }
            }
        }
        // CurActiveID is set before CreateActivity so that the tab builders switch on the right
        // toggle.
        CurActiveID = ActiviID;
        CreateActivity();
        LoadActivity(ActiviID);
        if (_once)
        {
            _once = false;
            // Width of the screen in UI units: aspect times the root's manual height. For example,
            // 16/9 × 720 = 1280, so rows start one screen-width below their slots.
            float width = (UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight);
            ResetTweenPosition(width);
            StartCoroutine(ShowEffect(width, tabContainer.transform.localPosition, contentContainer.transform.localPosition));

			// The title bar's entrance animation runs only on this first show, together with the
			// tab slide-in.
			_title.ShowTitleMove(0.5f, 0.1f);
        }
    }

    /// <summary>
    /// Finds the FestivalData in table 0 by target ID, then the step by "setp". If either is
    /// missing it returns without showing anything.
    /// </summary>
    public void ShowReward(int targetid, int setp)
    {
        FestivalData fd = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList.Find(a => a.ID == targetid);
        if (fd == null)
        {
            return;
        }
        Steps steps = fd.Steps.Find(a => a.Step == setp);
        if (steps == null)
        {
            return;
        }

        List<Item> ls = UIDataMgr.Ins.SevenDayActive.GetRewardByRewardID(steps.RewardID);

        // The resident reward window is opened first, and then its instance is filled with the
        // step's reward items.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowReward);
        AllWndInstance.Instance.ShowRewardWndInstance.SetData(ls.ToArray());
    }

    /// <summary>
    /// Any argument that is not a CommonActivityDetail is ignored.
    /// </summary>
    public void SetDynamicActivity(object data)
    {
        if (data is CommonActivityDetail)
        {
            CommonActivityDetail dynamicdata = (CommonActivityDetail)data;
            LoadActivity(dynamicdata.Index);
        }
    }

    public void SetDoubleReward(int id)
    {
        LoadActivity(id);
    }

    /// <summary>
    /// Passes the amount through to the foundation panel's script.
    /// </summary>
    public void FoundationScript_SetAmount(int Amount)
    {
        FoundationScript.SetAmount(Amount);
    }
    #region ActivityTab
    private void CreateActivity()
    {
        // The diamond tab is only partly refreshed when a refresh is flagged and it is the
        // selected tab; otherwise it is built in full when a diamond activity exists.
        if (UIDataMgr.Ins.AcitivityBusiness.UpdateDiamondTab && IsDiamond())
        {
            UpdateDiamond();
        }
        else if (UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond != null)
        {
            CreateDiamond();
        }

        // Rebuilds the visible rows through OnCreateActivityTab for each entry of activityData.
        DragView.Begin(activityData, OnCreateActivityTab, 3, "0");
        // When the selection is not in the list, for example the diamond tab or -1, FindIndex
        // gives -1 and the list scrolls to row 0.
        int index = activityData.FindIndex(obj => { return obj.ID == CurActiveID; });
        DragView.ForceScroll(index < 0 ? 0 : index);
    }

    /// <summary>
    /// Lighter refresh of the diamond button: it rebinds the click and the toggle and schedules the
    /// red point, but leaves the labels and sprites as CreateDiamond set them. It then clears the
    /// refresh flag.
    /// </summary>
    private void UpdateDiamond()
    {
        GameObject UD = ButtonDiamon;
        UIEventListener.Get(UD).onClick = _OnActivityClick;
        UD.GetComponent<UIToggle>().Set(IsDiamond());
        StartCoroutine(UpdateDiamondRedPoint());

        UIDataMgr.Ins.AcitivityBusiness.UpdateDiamondTab = false;
    }

    public void DiamondRS_OnRewardProperty(RewardProperty result)
    {
        diamondrs.OnRewardProperty(result);
    }

    /// <summary>
    /// After 0.2 s it renames the button to the current diamond ID and recomputes its corner mark
    /// from the diamond data at that moment.
    /// </summary>
    private IEnumerator UpdateDiamondRedPoint()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject UD = ButtonDiamon;
        ActivityDataStruct data = UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond;
        UD.name = data.ID.ToString();
        SetRedPoint(UnityAssisstant.GetChild(UD, "UICornerMark").GetComponent<CornerMaskComp>(), data.Type, data.ID.ToString());
    }

    /// <summary>
    /// True only when a diamond activity exists and it is the selected one.
    /// </summary>
    bool IsDiamond()
    {
        if (UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond != null
            && UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond.ID == CurActiveID)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fills the fixed diamond button the same way OnCreateActivityTab fills a list row, and then
    /// clears the refresh flag.
    /// </summary>
    private void CreateDiamond()
    {
        ActivityDataStruct data = UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond;
        GameObject item = ButtonDiamon;

        UISprite bg = item.transform.Find("Background").GetComponent<UISprite>();
        UISprite check = item.transform.Find("Checkmark").GetComponent<UISprite>();

        UILabel bgLab = bg.transform.Find("Label").GetComponent<UILabel>();
        bgLab.text = data.Name;
        UICommon.SetLabEffectByType(bgLab, LabType.UnSelectTab);
        UILabel checkLab = check.transform.Find("Label").GetComponent<UILabel>();
        checkLab.text = data.Name;
        UICommon.SetLabEffectByType(checkLab, LabType.SelectTab);
        UISprite tempIconBG = bg.transform.Find("Icon").GetComponent<UISprite>();
        UISprite tempIconCK = check.transform.Find("Icon").GetComponent<UISprite>();

        string tempName = UIDataMgr.Ins.AcitivityBusiness.GetActivityIcon(data.Name);
        tempIconBG.spriteName = tempName;
        tempIconBG.MakePixelPerfect();
        tempIconCK.spriteName = tempName;
        tempIconCK.MakePixelPerfect();

        // For type 35, Background and Checkmark get the same sprite; every other type gets
        // separate unselected and selected tab sprites.
        if (data.Type == 35)
        {
            bg.spriteName = "ZuanShiKuangSongDi";
            bg.MakePixelPerfect();
            check.spriteName = "ZuanShiKuangSongDi";
            check.MakePixelPerfect();
        }
        else
        {
            bg.spriteName = "YeQianWeiXuanZhong";
            bg.MakePixelPerfect();
            check.spriteName = "YeQianXuanZhong";
            check.MakePixelPerfect();
        }

        item.name = data.ID.ToString();
        UIEventListener.Get(item).onClick = _OnActivityClick;
        SetRedPoint(UnityAssisstant.GetChild(item, "UICornerMark").GetComponent<CornerMaskComp>(), data.Type, data.ID.ToString());
        if (CurActiveID == data.ID)
        {
            item.GetComponent<UIToggle>().Set(true);
        }
        else
        {
            item.GetComponent<UIToggle>().Set(false);
        }
        UIDataMgr.Ins.AcitivityBusiness.UpdateDiamondTab = false;
    }

    /// <summary>
    /// Called for each row the scroll list shows. Rows are reused, so every label, sprite, name,
    /// handler and toggle is set again on each call.
    /// </summary>
    private void OnCreateActivityTab(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ActivityDataStruct data = (ActivityDataStruct)dataElement;

        UISprite bg = go.transform.Find("Background").GetComponent<UISprite>();
        UISprite check = go.transform.Find("Checkmark").GetComponent<UISprite>();

        UILabel bgLab = bg.transform.Find("Label").GetComponent<UILabel>();
        bgLab.text = data.Name;
        UICommon.SetLabEffectByType(bgLab, LabType.UnSelectTab);
        UILabel checkLab = check.transform.Find("Label").GetComponent<UILabel>();
        checkLab.text = data.Name;
        UICommon.SetLabEffectByType(checkLab, LabType.SelectTab);
        UISprite tempIconBG = bg.transform.Find("Icon").GetComponent<UISprite>();
        UISprite tempIconCK = check.transform.Find("Icon").GetComponent<UISprite>();

        string tempName = UIDataMgr.Ins.AcitivityBusiness.GetActivityIcon(data.Name);
        tempIconBG.spriteName = tempName;
        tempIconBG.MakePixelPerfect();
        tempIconCK.spriteName = tempName;
        tempIconCK.MakePixelPerfect();

        if (data.Type == 35)
        {
            bg.spriteName = "ZuanShiKuangSongDi";
            bg.MakePixelPerfect();
            check.spriteName = "ZuanShiKuangSongDi";
            check.MakePixelPerfect();
        }
        else
        {
            bg.spriteName = "YeQianWeiXuanZhong";
            bg.MakePixelPerfect();
            check.spriteName = "YeQianXuanZhong";
            check.MakePixelPerfect();
        }



        // The activity ID becomes the object's name, which _OnActivityClick parses back.
        go.name = data.ID.ToString();
        UIEventListener.Get(go).onClick = _OnActivityClick;
        SetRedPoint(UnityAssisstant.GetChild(go, "UICornerMark").GetComponent<CornerMaskComp>(), data.Type, data.ID.ToString());
        if (CurActiveID == data.ID)
        {
            go.GetComponent<UIToggle>().Set(true);
        }
        else
        {
            go.GetComponent<UIToggle>().Set(false);
        }
    }

    /// <summary>
    /// Each fixed type gets its own corner-mark kind. Every other type shares the dynamic kind and
    /// also stores itemID, so the mark can tell activities of that kind apart. The chosen kind is
    /// then activated in the manager.
    /// </summary>
    private void SetRedPoint(CornerMaskComp mask, int type, string itemID)
    {
        switch (type)
        {
            case 1:
                mask.targetType = ECornerMark.eActivitySevenDay;
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eActivitySevenDay);
                break;
            case 2:
                mask.targetType = ECornerMark.eActivityLevelReward;
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eActivityLevelReward);
                break;
            case 66:
                mask.targetType = ECornerMark.eActivityPrefectSelf;
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eActivityPrefectSelf);
                break;
            case 33:
                mask.targetType = ECornerMark.eActivityOpenServer;
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eActivityOpenServer);
                break;
            case 34:
                mask.targetType = ECornerMark.eActivityMonthCard;
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eActivityMonthCard);
                break;
            case 35:
                mask.targetType = ECornerMark.eActivityCrazyDiamond;
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eActivityCrazyDiamond);
                break;
            case 36:
                mask.targetType = ECornerMark.eWeiXinShare;
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eWeiXinShare);
                break;
            default:
                mask.targetType = ECornerMark.eActivityDynamic;
                mask.ItemId = itemID;
                CornerMaskManager.Instance.SetTargetActive(ECornerMark.eActivityDynamic);
                break;
        }
    }
    #endregion
    /// <summary>
    /// Picks the content panel for the activity's type. Several types share one panel: types 36, 1,
    /// 2 and 66 share the static panel, and 105 and 107 share the double-reward panel. It then
    /// swaps the panel in only if it changed, and initialises its ActivityBase.
    /// </summary>
    private void LoadActivity(int _activityID)
    {
        isSameType = containerchild;
        ActivityDataStruct data = GetActivityDataStruct(_activityID);
        switch (data.Type)
        {
            case 36: //可带通过微信分享返回游戏
            case 1:
            case 2:
            case 66:
                containerchildTemp = goStatic;
                break;
            case 35://钻石狂送
                containerchildTemp = goDiamondActivity;
                break;
            case 33://循环活动
                containerchildTemp = goFoundation;
                break;
            case 34://月卡活动
                containerchildTemp = goMonthCard;
                break;
            case 105://增值双倍返还
                containerchildTemp = goDoubleReward;
                break;
            case 107://元宵节活动
                containerchildTemp = goDoubleReward;
                break;
			case 37://绑定手机
				containerchildTemp = goBindCellphone;
				break;
            default:
                containerchildTemp = goDynamic;
                break;
        }

        // Moving between two activities that use the same panel keeps it visible and only calls
        // Init again.
        if (isSameType != containerchildTemp)
        {
            ClearChild(tfActivityContainer);
        }

        containerchild = containerchildTemp;

        if (containerchild == null)
        {
            return;
        }
        // A newly chosen panel is reparented under UI/Right, reset to unit scale at the origin,
        // and shown.
        if (isSameType != containerchildTemp)
        {
            containerchild.transform.SetParent(tfActivityContainer);
            containerchild.transform.localScale = Vector3.one;
            containerchild.transform.localPosition = Vector3.zero;
            containerchild.SetActive(true);
        }
        // Every content panel must carry an ActivityBase subclass; without one the method logs an
        // error and stops before Init.
        activityscr = containerchild.GetComponent<ActivityBase>();
        if (activityscr == null)
        {
            HayUtil.Debug.LogError(containerchild.name + " can't find Script!!");
            return;
        }

        if (data.IsDynamic)
        {
			// DoubleRS serves two types: IsDouble is true for DOUBLE_REWARD and false for
			// ACTIVITY_DROP, and both are initialised by ID. Other dynamic types get the cached
			// detail object, and static ones get their FestivalData row.
			if (data.Type == (int)OperateActivityType.DOUBLE_REWARD)
            {
				DoubleRS temp = activityscr as DoubleRS;
				if (temp != null)
				{
					temp.IsDouble = true;
				}
                activityscr.Init(data.ID);
            }
            else if (data.Type == (int)OperateActivityType.ACTIVITY_DROP)//元宵节
            {
                DoubleRS temp = activityscr as DoubleRS;
                if (temp != null)
                {
                    temp.IsDouble = false;
                }
                activityscr.Init(data.ID);
            }
            else
            {
                activityscr.Init(UIDataMgr.Ins.AcitivityBusiness.GetActivityDetail(data.ID));
            }
        }
        else
        {
            activityscr.Init(ViSealedXMLDB<FestivalDatas>.GetData(0).DataList.Find(a => a.ID == _activityID));
        }

		UIPanel tmpPanel = containerchild.GetComponent<UIPanel>();
		if (tmpPanel != null)
		{
			// Uses the depth already recorded for the window, or its base layer depth if none is
			// recorded. The panel sits 10 above it, so 200 gives 210.
			int parentDepth = UILayerMgr.Ins.GetHadSetLayerDepth("WND_ActivitySystem_Lua");
			if (parentDepth == 0) parentDepth = UILayerMgr.Ins.GetLayerDepth("WND_ActivitySystem_Lua");
			tmpPanel.depth = parentDepth + 10;

			UICommon.GetPanel(containerchild);
			UICommon.SetPanelDepth(parentDepth);
		}
    }

    /// <summary>
    /// The diamond activity is checked first because it is not part of activityData. Returns null
    /// when neither holds the ID.
    /// </summary>
    private ActivityDataStruct GetActivityDataStruct(int activityID)
    {
        if (UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond != null &&
            UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond.ID == activityID)

        {
            return UIDataMgr.Ins.AcitivityBusiness.ActivityDiamond;
        }

        return activityData.Find(a => a.ID == activityID);
    }

    /// <summary>
    /// Hides every child instead of destroying it, so the prebuilt panels can be shown again later.
    /// The window's layer depth is restored once per child.
    /// </summary>
    private void ClearChild(Transform clearNode)
    {
        for (int i = 0; i < clearNode.childCount; i++)
        {
            clearNode.GetChild(i).gameObject.SetActive(false);
            UILayerMgr.Ins.RestoreLayerDepth("WND_ActivitySystem_Lua");
        }

    }

    #region 计时器倒计时

    /// <summary>
    /// Finish time = creation time + the configured duration converted by ViTickCount.GetCount. The
    /// entry is stored only while that time is still ahead; otherwise any earlier entry stays as it
    /// was.
    /// </summary>
    private void InitTimeDic()
    {
        //创角时间
        long createTime = (long)Player.LocalPlayer.Property.CreateTime.Value;
        //特惠自选倒计时
        long PerfectSelfFinishedTime = createTime + ViTickCount.GetCount(ConstValue.FestivalSelfDurationTime.Value);
        if (ViTimerInstance.SeverTime < PerfectSelfFinishedTime)
            _timeLimitDic[66] = PerfectSelfFinishedTime;

    }

    /// <summary>
    /// Does nothing when the table is empty. Otherwise it calls TimeCutDown once a second, starting
    /// after one second.
    /// </summary>
    private void StartTimeCutDown()
    {
        GetMinFinishedTime(_timeLimitDic);
        if (_curUsedFinished == 0)
        {
            return;
        }

        InvokeRepeating("TimeCutDown", 1, 1);
    }

    /// <summary>
    /// SetActivity runs with its default of -1, so the selection falls back to the diamond activity
    /// or the first entry, and the tabs are rebuilt again inside it.
    /// </summary>
    void UpDateActivityList()
    {
        CreateActivity();
        SetActivity();
    }

    /// <summary>
    /// Linear minimum search that uses 0 as "not set yet". For example, {66: 500, 70: 300} gives
    /// _curUsedFinished 300 and _curKey 70.
    /// </summary>
    void GetMinFinishedTime(Dictionary<int, long> dic)
    {
        _curUsedFinished = 0;
        if (dic == null || dic.Count == 0)
        {
            return;
        }
        foreach (var item in dic)
        {
            if (_curUsedFinished == 0 || item.Value < _curUsedFinished)
            {
                _curUsedFinished = item.Value;
                _curKey = item.Key;
            }
        }
    }


    /// <summary> 判断该时间是否还在 </summary>
    bool IsDuringTime(int activityId)
    {
        // Every ID other than 66 counts as running. Key 66 is compared with _curUsedFinished as
        // last set by GetMinFinishedTime; while that is still 0, 66 counts as ended.
        bool isDuring = true;
        switch (activityId)
        {
            //特惠自选  之前创角便显示，此处进行特殊处理
            case 66:
                if (ViTimerInstance.SeverTime >= _curUsedFinished)
                {
                    isDuring = false;
                }
                else
                {
                    isDuring = true;
                }
                break;
            default:
                break;

        }
        return isDuring;
    }

    #endregion

    /**<summary>根据SpriteName获取相应的ATLAS</summary>**/
    public UIAtlas GetAtlasBySpriteName(string name)
    {
        // Checks the first atlas, then the second, and returns null when neither holds the sprite.
        // Both atlas fields must be assigned before this is called.
        UISpriteData isExit = UIActivityMainNewBGAtlas.GetSprite(name);
        if (isExit != null)
        {
            return UIActivityMainNewBGAtlas;
        }

        isExit = UIActivityMainNewBG2Atlas.GetSprite(name);
        if (isExit != null)
        {
            return UIActivityMainNewBG2Atlas;
        }

        return null;
    }

}
