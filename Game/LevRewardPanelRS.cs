/*
 * Shows a scrolling list of level-gated reward steps for one festival activity and lets the player
 * claim the steps they have reached. Init stores the FestivalData and calls InitWinData.
 * InitWinData builds the row data with GetData and hands it to svView, which calls
 * _OnRefreshCallback to fill each visible row. _dataDic links each row object to its step so that
 * _OnDayClick knows which step to request. AddReference must run before Init because it looks up
 * lblTitle and svView. It also attaches to the received-reward list so that any change rebuilds
 * the whole list; RemoveReference ends that subscription.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevRewardPanelRS : ActivityBase
{
    /// <summary>
    /// Subscription handle attached in AddReference; calling End on it in RemoveReference stops the
    /// rebuilds on received-list changes.
    /// </summary>
    private readonly ViAsynCallback<ViReceiveDataNode, object> _RewardCallback =
        new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Keyed by the recycled row object, so each row has at most one entry: the step it currently
    /// shows. Cleared on each rebuild and rewritten per row by _OnRefreshCallback.
    /// </summary>
    private readonly Dictionary<GameObject, int> _dataDic = new Dictionary<GameObject, int>();
    private UILabel lblTitle;
    private UIDragPanelOptimise svView;
    private FestivalData activityData;
    private UIDragPanelOptimiseContent optimiseContentTemp;

    public override void AddReference()
    {
        svView = transform.Find("List/ListArea").GetComponent<UIDragPanelOptimise>();
        lblTitle = transform.Find("Title/txtTitle").GetComponent<UILabel>();
        // Any change to FestivalReceivedList reaches _OnSevenDayActivityCallback, which rebuilds
        // the list from fresh claim states.
        Player.LocalPlayer.Property.FestivalReceivedList.CallbackList.Attach(_RewardCallback,
            _OnSevenDayActivityCallback);
    }

    public override void RemoveReference()
    {
        _RewardCallback.End();
    }

    public override void Init(object data)
    {
        // A null or non-FestivalData argument leaves activityData unset and the list unbuilt.
        if (data == null)
            return;
        if (data is FestivalData)
        {
            activityData = (FestivalData) data;
            InitWinData();
        }
    }

    public override void ReSetData(object data)
    {
    }

    private void InitWinData()
    {
        // The note stores line breaks as a literal backslash followed by n; the replace turns them
        // into real newlines for the label.
        lblTitle.text = activityData.Note.Replace("\\n", "\n");
        var lst = GetData();
        // Old row mappings are dropped before Begin, so only the rows refilled by
        // _OnRefreshCallback map to steps.
        _dataDic.Clear();
        svView.Begin(lst, _OnRefreshCallback, 4, 0, 0f, null, null, null, true);
    }

    /// <summary>
    /// Called by svView for each row it shows; dataElement is one FestivalInfoStruct produced by
    /// GetData.
    /// </summary>
    protected void _OnRefreshCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        var data = (FestivalInfoStruct) dataElement;
        go.SetActive(true);
        go.transform.Find("txtName").GetComponent<UILabel>().text =
            string.Format(UICommon.GetTextName(16900), " [87f34b]" + data.StepData.Step + " [-]");
        InitRewards(data.StepData.RewardID, go.transform.Find("RewardArea").GetComponent<UIGrid>());
        var backbtn = go.transform.Find("BackBtn").gameObject;
        var getbtn = go.transform.Find("GetSign").gameObject;
        var backmask = backbtn.transform.Find("Background").GetComponent<UISprite>();
        var backinforlab = backbtn.transform.Find("txtInfo").GetComponent<UILabel>();
        // Status 0 means reached and not yet claimed, so the claim button is shown and wired to
        // _OnDayClick. Status 1 means the level is too low, so a greyed button is shown. Any other
        // status means claimed, so the button is hidden and the GetSign marker is shown.
        if (data.Status == 0)
        {
            backbtn.SetActive(true);
            getbtn.SetActive(false);
            UIEventListener.Get(backbtn).onClick = _OnDayClick;
            backmask.spriteName = "LingQuAnNiu";
            backinforlab.text = UICommon.GetTextName(458);
            UICommon.SetLabelEffectNewVer(backinforlab, LabType.ButtonNoramlLabelGradient);
        }
        else if (data.Status == 1)
        {
            backbtn.SetActive(true);
            getbtn.SetActive(false);
            backmask.spriteName = "AnNiuHui";
            backinforlab.text = UICommon.GetTextName(90300150);
            UICommon.SetLabelEffectNewVer(backinforlab, LabType.GreyLabelGradient);
        }
        else
        {
            backbtn.SetActive(false);
            getbtn.SetActive(true);
        }

        // Rows are reused while scrolling, so the row is mapped again to the step it now displays.
        if (_dataDic.ContainsKey(go))
            _dataDic.Remove(go);
        _dataDic[go] = data.StepData.Step;
    }

    /// <summary>
    /// Fills the "Reward" slots under the grid with one icon per reward item and hides the slots
    /// left over. For example, 3 slots and 2 items fill slots 0 and 1 and hide slot 2. Items beyond
    /// the slot count are not shown.
    /// </summary>
    private void InitRewards(int rewardid, UIGrid parent)
    {
        var rewardobj = UIDataMgr.Ins.SevenDayActive.GetRewardByRewardID(rewardid);
        // An unknown reward ID leaves the slots as they were and skips the grid re-layout.
        if (rewardobj == null)
            return;
        var lstitems = UnityAssisstant.GetChildren(parent.gameObject, "Reward");
        for (var i = 0; i < lstitems.Count; i++)
            if (i < rewardobj.Count)
            {
                lstitems[i].SetActive(true);
                // Any icon already under the slot is passed to the factory; a slot with no icon
                // passes null.
                var frame = lstitems[i].transform.Find("P_UIRoleItemIcon");
                // Items of type 106 show the count "1" instead of their Num.
                frame =
                    UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(rewardobj[i]),
                        Vector3.one * 0.7f, Vector3.zero, lstitems[i].transform,0,0,false,
                        string.Empty, string.Empty, string.Empty, rewardobj[i].Type==106?"1":rewardobj[i].Num.ToString(),
                        frame == null ? null : frame.gameObject, false).transform;

                // Each icon gets a UIDragPanelOptimiseContent pointing at svView, and the
                // component is added when the icon lacks one.
                optimiseContentTemp = frame.gameObject.GetComponent<UIDragPanelOptimiseContent>();
                if (optimiseContentTemp != null)
                {
                    optimiseContentTemp.uiDragPanelOptimise = svView;
                }
                else
                {
                    optimiseContentTemp = frame.gameObject.AddComponent<UIDragPanelOptimiseContent>();
                    optimiseContentTemp.uiDragPanelOptimise = svView;
                }

                // Type 106 icons go to _EquipInfoOnClick, which does nothing; all other icons open
                // the item info window.
                if (rewardobj[i].Type == 106)
                    UIEventListener.Get(frame.gameObject).onClick = _EquipInfoOnClick;
                else
                    UIEventListener.Get(frame.gameObject).onClick = _ItemInfoOnClick;
            }
            else
            {
                lstitems[i].SetActive(false);
            }

        // Asks the grid to lay out again now that slots have been shown or hidden.
        parent.repositionNow = true;
    }

    /// <summary>
    /// The button is a direct child of the row, so its parent is the _dataDic key. The activity ID
    /// and the row's step are sent as uint.
    /// </summary>
    private void _OnDayClick(GameObject go)
    {
        PlayerClientCellInvoker.FestivalGetReward(Player.LocalPlayer, (uint) activityData.ID,
            (uint) _dataDic[go.transform.parent.gameObject]);
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    /// <summary>
    /// Opens the resident item-data window and passes it the icon's template data and transform.
    /// </summary>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        var wnd = AllWndInstance.Instance.ItemDataWndInstance;
        var iTempData = go.GetComponent<UIItemTempleteData>();
        wnd.SetData(iTempData, go.transform);
    }

    /// <summary>
    /// Rebuilds every row from current claim states and refreshes the corner marks.
    /// </summary>
    private void _OnSevenDayActivityCallback(uint eventID, ViReceiveDataNode param0, object param1)
    {
        InitWinData();
        CornerMaskManager.Instance.SetTargetActive();
    }

    private void InitReward()
    {
    }

    /// <summary>
    /// Assigns status 1 when the step is above the player's level, 2 when IsGet finds it claimed,
    /// and otherwise 0. For example, at level 30 the steps 20, 40 and 10 (10 claimed) get 0, 1 and
    /// 2.
    /// </summary>
    private List<FestivalInfoStruct> GetData()
    {
        var lst = new List<FestivalInfoStruct>();
        for (var i = 0; i < activityData.Steps.Count; i++)
            if (activityData.Steps[i].Step > Player.LocalPlayer.Property.Level.Value)
                lst.Add(new FestivalInfoStruct
                {
                    StepData = activityData.Steps[i],
                    Status = 1
                });
            else if (IsGet(activityData.ID, activityData.Steps[i].Step))
                lst.Add(new FestivalInfoStruct
                {
                    StepData = activityData.Steps[i],
                    Status = 2
                });
            else
                lst.Add(new FestivalInfoStruct
                {
                    StepData = activityData.Steps[i],
                    Status = 0
                });
        // Sorts by status ascending, then by step ascending, so claimable rows come first and
        // claimed rows last; the example above stays 20, 40, 10.
        lst.Sort((FestivalInfoStruct a, FestivalInfoStruct b) =>
        {
            if (a.Status < b.Status)
                return -1;
            if (a.Status == b.Status)
            {
                if (a.StepData.Step < b.StepData.Step)
                    return -1;
                return 1;
            }

            return 1;
        });
        return lst;
    }

    /// <summary>
    /// Linear scan of the received list; a step counts as claimed only when both the activity ID
    /// and the step number match.
    /// </summary>
    private bool IsGet(int id, int step)
    {
        foreach (var it in Player.LocalPlayer.Property.FestivalReceivedList.Array)
            if (it.Property.TargetID.Value == id && step == it.Property.Step.Value)
                return true;
        return false;
    }
}
