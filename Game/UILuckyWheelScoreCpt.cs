/*
 * Shows the lucky-wheel score milestones, each with a reward that can be claimed once the player's
 * use count reaches it, plus a claim-all button. FormLoad subscribes to the local player's
 * control-property updates and calls Init. Each update for the lucky-wheel score type calls Init
 * again, so claims sent through OnGetRewrd or OneKeyReward appear once the property changes.
 * GetStatus reads a claimed-flag bitmask and the use count to classify a row. As a side effect it
 * sets bHadReward, which Init's button styling depends on. Closing detaches the subscription and
 * refreshes the main lucky-wheel window if it is open.
 */
using System.Collections;
using System.Collections.Generic;
using static CommonResourceName;
using UnityEngine;

public class UILuckyWheelScoreCpt : MonoBehaviour
{
    public GameObject goClose;
    public GameObject goBackGround;
    public UIDragPanelOptimise List;
    public UILabel lblTips;
    public UILabel lblInfo;
    public GameObject OneKetGetBtn;

    /// <summary>
    /// True once any GetStatus call in the current Init pass found a claimable row; Init clears it
    /// before sorting.
    /// </summary>
    private bool bHadReward = false;
    private LuckyWheelMng DataMng;

    /// <summary>
    /// Maps each row's claim button to the milestone it currently shows. Rows are recycled, so the
    /// entry is replaced on every bind.
    /// </summary>
    private Dictionary<GameObject, ZhengBaRankReward> RewarsManager = new Dictionary<GameObject, ZhengBaRankReward>();

    public void FormLoad()
    {
        DataMng = UIDataMgr.Ins.LuckyWheelMng;
        // Attaches before Init so no score update is missed while the window is open; OnCloseWin
        // ends this subscription.
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(ControListCallback, OnControlListCallback);
        List.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 20;
        UIEventListener.Get(goClose).onClick = OnCloseWin;
        UIEventListener.Get(goBackGround).onClick = OnCloseWin;
        UIEventListener.Get(OneKetGetBtn).onClick = OneKeyReward;
        Init();
    }

    /// <summary>
    /// Handle for the control-list subscription, created with the component so FormLoad can attach
    /// it and OnCloseWin can end it.
    /// </summary>
    private ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> ControListCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();

    /// <summary>
    /// Sorts and binds the milestone list, shows the accumulated score and styles the claim-all
    /// button from bHadReward.
    /// </summary>
    private void Init()
    {
        List<ZhengBaRankReward> tList = DataMng.DetailData.ScoreRewardList;
        // With no milestone list, the previous bindings and labels are left untouched.
        if (tList == null)
            return;
        // Must be cleared before Sort, because Sort calls GetStatus on the rows, and that is what
        // sets this flag again.
        bHadReward = false;
        // Sorts the shared DetailData list in place, so the new order persists after the window
        // closes.
        tList.Sort(SortList);
        List.Begin(tList, OnDataCallBack);
        // Accumulated score is the lucky-wheel use count times OnceScore, for example 7 uses at 20
        // points each show 140.
        lblTips.text = ((Player.LocalPlayer.GetControlProperty(ControlType.TYPE_LUCKYWHEEL_SCORE).UseCount) * DataMng.DetailData.OnceScore).ToString();
        lblInfo.text = string.Format(UICommon.GetTextName(90350001), DataMng.DetailData.OnceScore);
        UILabel lblStr = OneKetGetBtn.GetComponentInChildren<UILabel>();
        UIButton button = OneKetGetBtn.GetComponent<UIButton>();
        UISprite sprButton = OneKetGetBtn.GetComponentInChildren<UISprite>();
        // Only the look of the claim-all button changes; its click stays live and OneKeyReward
        // rechecks bHadReward.
        if (bHadReward)
        {
            UICommon.SetLabelEffectNewVer(lblStr, LabType.ButtonNoramlLabelGradient);
            sprButton.spriteName = "LingQuAnNiu";
        }
        else
        {
            UICommon.SetLabelEffectNewVer(lblStr, LabType.GreyLabelGradient);
            sprButton.spriteName = "AnNiuHui";
        }
    }

    /// <summary>
    /// Claimable rows (status 1) come first, then unreached ones (2), then claimed ones (3), each
    /// group ordered by ascending Rank.
    /// </summary>
    private int SortList(ZhengBaRankReward x, ZhengBaRankReward y)
    {
        int xStatus = GetStatus(x.Rank, x.Score);
        int yStatus = GetStatus(y.Rank, y.Score);
        if (xStatus == yStatus)
        {
            return x.Rank - y.Rank;
        }
        return xStatus - yStatus;
    }

    /// <summary>
    /// Resets a recycled row to the default claimable look with no click handler, then applies the
    /// row's status. Stale styling or handlers from its previous milestone would otherwise remain.
    /// </summary>
    private void OnDataCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ZhengBaRankReward target = (ZhengBaRankReward)dataElement;
        GameObject btnObj = go.transform.Find("btnGet").gameObject;
        var lblStr = btnObj.transform.Find("lblGet").GetComponent<UILabel>();
        var sprButton = btnObj.transform.Find("Background").GetComponent<UISprite>();
        GameObject geted = go.transform.Find("Geted").gameObject;
        var rank = go.transform.Find("lblRank").GetComponent<UILabel>();
        var grid = go.transform.Find("Rewards").GetComponent<UIGrid>();
        InitRewards(target.Reward, grid);
        // Each milestone's Score is in uses, so it is multiplied by OnceScore to show points.
        rank.text = string.Format(UICommon.GetTextName(90300140), target.Score * DataMng.DetailData.OnceScore);
        // Dictionary.Add throws on an existing key, so the recycled button's old entry is removed
        // first.
        RewarsManager.Remove(btnObj);
        RewarsManager.Add(btnObj, target);
        UIEventListener.Get(btnObj).onClick = null;
        geted.SetActive(false);
        btnObj.SetActive(true);
        sprButton.spriteName = "LingQuAnNiu";
        lblStr.text = UICommon.GetTextName(458);
        UICommon.SetLabelEffectNewVer(lblStr, LabType.ButtonNoramlLabelGradient);
        // Status 1 makes the button claimable, status 2 greys it out without a handler, and status
        // 3 swaps it for the claimed marker.
        switch (GetStatus(target.Rank, target.Score))
        {
            case 1:
                UIEventListener.Get(btnObj).onClick = OnGetRewrd;
                break;
            case 2:
                sprButton.spriteName = "AnNiuHui";
                UICommon.SetLabelEffectNewVer(lblStr, LabType.GreyLabelGradient);
                break;
            case 3:
                geted.SetActive(true);
                btnObj.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Ignores updates to other control types and rebinds the whole list when the lucky-wheel score
    /// property changes.
    /// </summary>
    private void OnControlListCallback(uint eventID, ViStreamUInt16 param0, ReceiveDataControlProperty param1)
    {
        ControlType evType = (ControlType)param0.Value;
        if (evType != ControlType.TYPE_LUCKYWHEEL_SCORE) return;
        Init();
        CornerMaskManager.Instance.SetTargetActive();
    }

    /// <summary>
    /// Uses id as a bit position in the property's Flag, where a set bit means claimed (3).
    /// Otherwise it compares the milestone with the use count: unreached gives 2 and reached gives
    /// 1, which also sets bHadReward.
    /// </summary>
    private int GetStatus(int id, int score)
    {
        // For example, Flag 5 (binary 101) with id 2 gives (5 >> 2) & 1 = 1, so that milestone
        // counts as claimed.
        if (((Player.LocalPlayer.GetControlProperty(ControlType.TYPE_LUCKYWHEEL_SCORE).Flag >> id) & 1) == 1)
        {
            return 3;
        }
        else
        {
            // With a positive OnceScore this is the same as Score > UseCount, for example Score 10
            // and UseCount 7 gives 2.
            if (score * DataMng.DetailData.OnceScore > (Player.LocalPlayer.GetControlProperty(ControlType.TYPE_LUCKYWHEEL_SCORE).UseCount) * DataMng.DetailData.OnceScore)
                return 2;
            else
            {
                bHadReward = true;
                return 1;
            }
        }
    }

    /// <summary>
    /// Clears the grid through the lucky-wheel window, creates one icon per reward and schedules
    /// the grid's layout. A null RewardList returns before clearing.
    /// </summary>
    private void InitRewards(RewardProperty rewardlist, UIGrid parent)
    {
        if (rewardlist.RewardList == null)
            return;
        // Existing children are handed to the lucky-wheel window for removal before new icons are
        // added.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            AllWndInstance.Instance.LuckyWheelWnd.RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < rewardlist.RewardList.Count; i++)
        {
            ConsumeItems altasInfo = rewardlist.RewardList[i];
            Vector3 size = Vector3.one * 0.65f;
            Vector3 position = Vector3.zero;
            Transform parentTransform = parent.transform;
            int depthBase = 0;
            int depth = 0;
            bool addUIAlways = false;
            string textlabel = string.Empty;
            string typeName = string.Empty;
            string bgIconName = string.Empty;
            // Amulet-type rewards always show a count of "1"; other items show ItemCount.
            string numLabel = (rewardlist.RewardList[i].ItemType == (int)PropertyItemType.PropertyType_Amu) ? "1" : (rewardlist.RewardList[i].ItemCount).ToString();
            GameObject go = UIItemTempleteFactory.CreateItemTemplete(altasInfo, size, position, parentTransform, depthBase, depth, addUIAlways, textlabel, typeName, bgIconName, numLabel);
            UIDragPanelDOptimiseContent com = go.AddComponent<UIDragPanelDOptimiseContent>();
            if (rewardlist.RewardList[i].ItemType == (int)PropertyItemType.PropertyType_Amu)
            {
                UIEventListener.Get(go).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(go).onClick = _ItemInfoOnClick;
            }
            UILabel tableCount = go.transform.Find("RightDown").GetComponent<UILabel>();
            if (tableCount != null)
                tableCount.fontSize = 26;
        }
		// Layout is flagged from a coroutine after a 0.01-second wait rather than in place;
		// StopAllCoroutines in OnCloseWin cancels any still pending.
		StartCoroutine(UpdateGrid(0.01f,parent));
    }

	/// <summary>
	/// Waits the given time, then sets repositionNow so the grid lays itself out on its next
	/// update.
	/// </summary>
	private IEnumerator UpdateGrid(float time,UIGrid grid)
	{
		yield return new WaitForSeconds(time);
		grid.repositionNow = true;
	}
    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        var item = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(item, go.transform);
    }

    /// <summary>
    /// Linear search of entry 0 of the RewardDatalist XML data for a matching ID; returns its
    /// Items, or null when none match.
    /// </summary>
    public List<Item> GetRewardByRewardID(int RewardId)
    {
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
            }
        }
        return null;
    }


    /// <summary>
    /// Claims the single milestone mapped to this button, sending its Rank as an sbyte. The list
    /// refreshes through OnControlListCallback once the property changes.
    /// </summary>
    private void OnGetRewrd(GameObject go)
    {
        PlayerClientCellInvoker.GainOperateActivityReward(Player.LocalPlayer, DataMng.GetActivityIndexCurrent(), (sbyte)RewarsManager[go].Rank);
    }

    /// <summary>
    /// Hides the window, ends the score subscription and stops pending layout coroutines. It then
    /// refreshes the main lucky-wheel window, when that window is open, so it reflects claims made
    /// here.
    /// </summary>
    private void OnCloseWin(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
        ControListCallback.End();
        StopAllCoroutines();
        if (AllWndInstance.Instance.LuckyWheelWnd.IsOpen())
        {
            AllWndInstance.Instance.LuckyWheelWnd.Comp.Refresh();
        }
    }

    /// <summary>
    /// Sends the claim with -1 in place of a single milestone rank when the last Init found a
    /// claimable row; otherwise it shows a message.
    /// </summary>
    private void OneKeyReward(GameObject go)
    {
        if (bHadReward)
        {
            PlayerClientCellInvoker.GainOperateActivityReward(Player.LocalPlayer, DataMng.GetActivityIndexCurrent(), -1);
        }
        else
        {
            UICommon.ShowMessage("没有奖励可以领取");
        }
    }
}
