/*
 * Shows the lucky-wheel player ranking in a scrolling list, with a normal tab, an elite tab and a
 * button that flips the normal tab between the top ranking and the ranking around the local
 * player. The owner calls FormLoad once to wire buttons and reset state, then calls Refresh with a
 * PlayerRankList. Refresh stores that list in the top or near-self slot according to rankType,
 * rebuilds the elite subset from the top list and calls Init to bind rows and labels. Each row is
 * bound in OnDataCallBack, which asks DataMng for the row's rank and reward against
 * GetCurrentRankList. When the local player lies outside the loaded top list, the switch button
 * sends a near-self request and sets canSwitch false until the next Refresh.
 */
using System.Collections.Generic;
using static CommonResourceName;
using UnityEngine;

public class UILuckyWheelRankCpt : MonoBehaviour
{
    private enum BtnRankType
    {
        TopRank,
        SelfRank,
    }
    private enum BtnState
    {
        NormalTop,
        NormalSelf,
        EliteTop,
        EliteSelf,
    }

    public GameObject goClose;
    public GameObject goBackGround;
    public UIDragPanelOptimise List;
    public UILabel lblBtnInfo;
    public UILabel lblRank;
    public UILabel lblTips;
    public UILabel lblRemark;
    public GameObject normalBtn;
    public GameObject eliteBtn;
    public GameObject refreshBtn;

    /// <summary>
    /// Number of entries asked for in the near-self rank request sent by SwitchRankOnClick.
    /// </summary>
    const int MAX_PLAYER_RANK_LIST = 10;
    /// <summary>
    /// Chooses which normal-tab list is shown and which slot Refresh writes into, so it must
    /// already hold the right value when a list is passed to Refresh.
    /// </summary>
    private BtnRankType rankType = BtnRankType.TopRank;
    /// <summary>
    /// NORMAL or ELITE tab. ELITE always displays mEliteRankList and ignores rankType when choosing
    /// rows.
    /// </summary>
    private LuckyWheelBtnType currentType;

    private LuckyWheelMng DataMng;
    /// <summary>
    /// The top ranking; Init and IsContainSelfRank dereference it, so Refresh must have been called
    /// at least once before any tab or switch click.
    /// </summary>
    private PlayerRankList mTopRankList;
    /// <summary>
    /// Ranking around the local player, filled only by a Refresh that arrives while rankType is
    /// SelfRank.
    /// </summary>
    private PlayerRankList mSelfRankList;
    /// <summary>
    /// Entries of mTopRankList whose Value reaches EliteMinScore, in the same order; it is rebuilt
    /// on every Refresh.
    /// </summary>
    private List<PlayerRank> mEliteRankList = new List<PlayerRank>();
    private BtnState bs;
    /// <summary>
    /// Set false while a near-self request is outstanding; the tab and switch handlers return early
    /// until Refresh sets it back to true.
    /// </summary>
    private bool canSwitch = true;

    public void FormLoad()
    {
        DataMng = UIDataMgr.Ins.LuckyWheelMng;
        // Places the scrolling list's panel 20 depth units above this window's panel so the rows
        // draw over the window background.
        List.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 20;
        UIEventListener.Get(goClose).onClick = OnCloseWin;
        UIEventListener.Get(goBackGround).onClick = OnCloseWin;
        UIEventListener.Get(normalBtn).onClick = NormalRankOnClick;
        UIEventListener.Get(eliteBtn).onClick = EliteRankOnClick;
        UIEventListener.Get(refreshBtn).onClick = SwitchRankOnClick;
        rankType = BtnRankType.TopRank;
        normalBtn.GetComponent<UIToggle>().value = true;
        currentType = LuckyWheelBtnType.NORMAL;
        bs = BtnState.NormalTop;

        // rankType was just set to TopRank, so the first sprite is always chosen here.
        UICommon.SetButtonSpr(refreshBtn, rankType == BtnRankType.TopRank ? "ChaKanJiangLiZi" : "ZuiGaoPaiHang");
        List.ForceScroll(0);
    }

    /// <summary>
    /// Binds the list for the current tab and view, then sets the switch button, tip and score
    /// labels. Both the rows and the labels read mTopRankList, so that field must be non-null
    /// before this runs.
    /// </summary>
    private void Init()
    {
        List<PlayerRank> tList = null;
        if (currentType == LuckyWheelBtnType.ELITE)
        {
            tList = mEliteRankList;
        }
        else
        {
            if (rankType == BtnRankType.TopRank)
            {
                tList = mTopRankList.List;
            }
            else
            {
                tList = mSelfRankList.List;
            }
        }
        List.Begin(tList, OnDataCallBack);
        if (currentType == LuckyWheelBtnType.NORMAL)
        {
            // A SelfRank of 0 or less means the player has no place in the ranking, so the switch
            // button is hidden and the tip is shown instead.
            if (mTopRankList.SelfRank <= 0)
            {
                refreshBtn.SetActive(false);
                lblTips.gameObject.SetActive(true);
            }
            else
            {
                refreshBtn.SetActive(true);
                lblTips.gameObject.SetActive(false);
            }
            lblTips.text = UICommon.GetTextName(15043);
			lblRank.text = string.Format("{0}:[FFE8CAFF]{1}[-]", UICommon.GetTextName(76022), mTopRankList.SelfValue);
			lblRemark.text = UICommon.GetTextName(90350005);
			// In the self view, the scroll target is the player's index in the top list when it
			// holds them; otherwise it is their index in the near-self list.
			if(rankType == BtnRankType.TopRank)
				List.ForceScroll(0);
			else
				List.ForceScroll(IsContainSelfRank() ? GetSelfIndex() : GetSelfRankIndex());
        }
        else if (currentType == LuckyWheelBtnType.ELITE)
        {
            // Below the elite threshold, the switch button is hidden and lblRank shows the tip
            // text instead of the player's score.
            if (mTopRankList.SelfValue < DataMng.DetailData.EliteMinScore)
            {
                refreshBtn.SetActive(false);
                lblTips.gameObject.SetActive(false);
                lblRank.text = string.Format("{0}", UICommon.GetTextName(15043));
            }
            else
            {
                refreshBtn.SetActive(true);
                lblTips.gameObject.SetActive(false);
                lblRank.text = string.Format("{0}:{1}", UICommon.GetTextName(76022), mTopRankList.SelfValue);
            }
            lblRemark.text = string.Format(UICommon.GetTextName(90350006), DataMng.DetailData.EliteMinScore);
        }
        else
        {
            refreshBtn.SetActive(currentType == LuckyWheelBtnType.NORMAL);
            lblTips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Stores the incoming list in the slot chosen by rankType, then rebuilds the elite list from
    /// mTopRankList, so mTopRankList must already be set even when the incoming list is a near-self
    /// list. It rebinds through Init and re-enables clicks.
    /// </summary>
    public void Refresh(PlayerRankList RankList)
    {
        if (rankType == BtnRankType.TopRank)
        {
            mTopRankList = RankList;
        }
        else
        {
            mSelfRankList = RankList;
        }
        UpdateEliteRankList(mTopRankList);
        Init();
        canSwitch = true;
    }

    /// <summary>
    /// Keeps the entries at or above EliteMinScore, for example a threshold of 500 with values 900,
    /// 620, 480 and 300 keeps only the first two. A null List leaves the elite list empty.
    /// </summary>
    private void UpdateEliteRankList(PlayerRankList RankList)
    {
        mEliteRankList.Clear();
        if (RankList.List == null) return;
        for (int i = 0; i < RankList.List.Count; i++)
        {
            if (RankList.List[i].Value >= DataMng.DetailData.EliteMinScore)
            {
                mEliteRankList.Add(RankList.List[i]);
            }
        }
    }

    /// <summary>
    /// Checks whether the player's rank falls inside the loaded top range, where Begin is added to
    /// Count. For example, Begin 0 and Count 50 give true for SelfRank 37 and false for SelfRank
    /// 120. A SelfRank of 0 or below also passes whenever Begin plus Count is non-negative.
    /// </summary>
    public bool IsContainSelfRank()
    {
        if (mTopRankList.List.Count + mTopRankList.Begin >= mTopRankList.SelfRank)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Linear search of the top list for the local player's ID; returns -1 when the player is not
    /// in it.
    /// </summary>
    public int GetSelfIndex()
    {
        int index = -1;
        for (int i = 0; i < mTopRankList.List.Count; i++)
        {
            var target = mTopRankList.List[i];
            if (target.Info.PlayerID == (long)Player.LocalPlayerID)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Same search as GetSelfIndex, but over the near-self list; returns -1 when the player is not
    /// found.
    /// </summary>
    private int GetSelfRankIndex()
    {
        int index = -1;
        for (int i = 0; i < mSelfRankList.List.Count; i++)
        {
            var target = mSelfRankList.List[i];
            if (target.Info.PlayerID == (long)Player.LocalPlayerID)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Returns the list that DataMng uses for rank and reward lookups. In the normal self view this
    /// is the top list when it holds the player, else the near-self list. Every other case, the
    /// elite tab included, gets the full top list.
    /// </summary>
    PlayerRankList GetCurrentRankList()
    {
        if (currentType == LuckyWheelBtnType.NORMAL)
        {
            if (rankType == BtnRankType.TopRank)
            {
                return mTopRankList;
            }
            else
            {
                if (IsContainSelfRank()) return mTopRankList;
                else return mSelfRankList;
            }
        }

        return mTopRankList;
    }

    /// <summary>
    /// Fills one recycled row with the entry's rewards, name, score, rank number, rank icons and
    /// VIP label. Rank and reward both come from DataMng against GetCurrentRankList rather than
    /// from the row index.
    /// </summary>
    private void OnDataCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        PlayerRank target = (PlayerRank)dataElement;
        var grid = go.transform.Find("Rewards").GetComponent<UIGrid>();
        var rankReward = DataMng.GetRewardItemByRank(GetCurrentRankList(), target, currentType);
        InitRewards(rankReward.Reward, grid);

        UILabel ridV = go.transform.Find("Info/RoleName").GetComponent<UILabel>();
        UILabel ridLv = go.transform.Find("Info/RoleLevelTitle").GetComponent<UILabel>();
        UILabel lbLv = go.transform.Find("Info/RoleLevel").GetComponent<UILabel>();
        UILabel lbIndex = go.transform.Find("Rank/Label").GetComponent<UILabel>();
        UISprite goIndex = go.transform.Find("Rank/Sprite").GetComponent<UISprite>();
        UISprite backIndex = go.transform.Find("Rank/Back").GetComponent<UISprite>();

        // Prefixes an NGUI colour tag only on the local player's own row, so their name stands
        // out.
        ridV.text = string.Format("{0}{1}", target.Info.PlayerID == (long)Player.LocalPlayerID ? "[87f34b]" : string.Empty, target.Info.PlayerName);
        lbLv.text = target.Value.ToString();
        // The displayed rank comes from DataMng rather than index + 1, because in the self view
        // index 0 is not rank 1.
        int ndex = DataMng.GetRankIndexByRankList(GetCurrentRankList(), target);
        lbIndex.text = ndex.ToString();
        goIndex.spriteName = GetRankGoIcon(ndex);
        backIndex.spriteName = GetRankBackIcon(ndex);
        var vip = go.transform.Find("Vip/Label").GetComponent<UILabel>();
        vip.text = string.Format(UICommon.ConvertVIPText(UICommon.GetTextName(291)), (target.Info.VipLv));
    }

    /// <summary>
    /// Clears the grid's current children through the lucky-wheel window, then creates one icon per
    /// reward and lays the grid out again. A null RewardList returns before anything is cleared.
    /// </summary>
    private void InitRewards(RewardProperty rewardid, UIGrid parent)
    {
        var rewardlist = rewardid.RewardList;
        if (rewardlist == null)
            return;
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            AllWndInstance.Instance.LuckyWheelWnd.RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < rewardlist.Count; i++)
        {
            ConsumeItems altasInfo = rewardlist[i];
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
            string numLabel = (rewardlist[i].ItemType == (int)PropertyItemType.PropertyType_Amu) ? "1" : rewardlist[i].ItemCount.ToString();
            GameObject go = UIItemTempleteFactory.CreateItemTemplete(altasInfo, size, position, parentTransform, depthBase, depth, addUIAlways, textlabel, typeName, bgIconName, numLabel);
            UIDragPanelDOptimiseContent com = go.AddComponent<UIDragPanelDOptimiseContent>();
            // Amulet items get the equipment click handler; every other item opens the item-data
            // window.
            if (rewardlist[i].ItemType == (int)PropertyItemType.PropertyType_Amu)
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
        // Repositions immediately and also flags repositionNow, so the grid is laid out again on
        // its next update.
        parent.Reposition();
        parent.repositionNow = true;
    }

    /// <summary>
    /// Ranks 1, 2 and 3 each get their own frame sprite. Any other value, including 0 or a negative
    /// rank, falls back to the default.
    /// </summary>
    private string GetRankGoIcon(int index)
    {
        string name = "HuiKuang";
        switch (index)
        {
            case 1:
                name = "JinKuang";
                break;
            case 2:
                name = "YinKuang";
                break;
            case 3:
                name = "TongKuang";
                break;
        }
        return name;
    }

    /// <summary>
    /// Same 1–3 mapping as GetRankGoIcon, but for the background flag sprite.
    /// </summary>
    private string GetRankBackIcon(int index)
    {
        string name = "QiZi_4";
        switch (index)
        {
            case 1:
                name = "QiZi_1";
                break;
            case 2:
                name = "QiZi_2";
                break;
            case 3:
                name = "QiZi_3";
                break;
        }
        return name;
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
    /// Resets to the normal tab's top view. Since rankType is TopRank, GetCurrentRankList returns
    /// the cached top list and nothing is requested.
    /// </summary>
    void NormalRankOnClick(GameObject go)
    {
        if (!canSwitch) return;
        currentType = LuckyWheelBtnType.NORMAL;
        bs = BtnState.NormalTop;
        rankType = BtnRankType.TopRank;
        UICommon.SetButtonSpr(refreshBtn, "ChaKanJiangLiZi");

        // Passing the current list back through Refresh rebinds rows and labels for the new tab
        // without fresh data.
        Refresh(GetCurrentRankList());
        List.ForceScroll(0);
        SoundManager.Instance.PlayUISound(UISoundNameIndicator.UISound_UI_Click);
    }
    /// <summary>
    /// Switches to the elite tab's top view; the elite rows are rebuilt from the cached top list.
    /// </summary>
    void EliteRankOnClick(GameObject go)
    {
        if (!canSwitch) return;
        currentType = LuckyWheelBtnType.ELITE;
        bs = BtnState.EliteTop;
        rankType = BtnRankType.TopRank;
        UICommon.SetButtonSpr(refreshBtn, "ChaKanJiangLiZi");
        
        Refresh(GetCurrentRankList());
        List.ForceScroll(0);
        SoundManager.Instance.PlayUISound(UISoundNameIndicator.UISound_UI_Click);
    }

    /// <summary>
    /// Flips between the top view and the self view. It only scrolls, re-renders or requests data,
    /// depending on the tab and on whether the loaded top list already contains the player.
    /// </summary>
    void SwitchRankOnClick(GameObject go)
    {
        // The click sound plays before the canSwitch check, so an ignored click is still heard.
        SoundManager.Instance.PlayUISound(UISoundNameIndicator.UISound_UI_Click);
        if (!canSwitch) return;
        rankType = (rankType == BtnRankType.TopRank) ? BtnRankType.SelfRank : BtnRankType.TopRank;

        UICommon.SetButtonSpr(go, rankType == BtnRankType.TopRank ? "ChaKanJiangLiZi" : "ZuiGaoPaiHang");
        if (currentType == LuckyWheelBtnType.NORMAL)
        {
            // When the top list already contains the player, both views use the same rows, so only
            // the scroll position changes.
            if (IsContainSelfRank())
            {
                MoveTarget();
            }
            else
            {
                if (rankType == BtnRankType.SelfRank)
                {
                    // Requests up to MAX_PLAYER_RANK_LIST entries around the player and locks the
                    // buttons; the reply must reach Refresh while rankType is still SelfRank so it
                    // lands in mSelfRankList.
                    PlayerClientCellInvoker.ReqNearSelfRank(Player.LocalPlayer, (int)RankType.RANK_LUCKYWHEEL, MAX_PLAYER_RANK_LIST);
                    canSwitch = false;
                }
                else
                {
                    // Going back to the top view rebinds the cached top list; no request is sent.
                    Refresh(GetCurrentRankList());
                    List.ForceScroll(0);
                }
            }
        }
        else
        {
            // The elite tab never requests data; switching only moves the scroll position.
            MoveToSelfAtElite();
        }
    }

    /// <summary>
    /// Scrolls to the player's index from the top list only when their score qualifies for elite
    /// and the self view is selected; otherwise it scrolls to the top.
    /// </summary>
    private void MoveToSelfAtElite()
    {
        if (mTopRankList.SelfValue >= DataMng.DetailData.EliteMinScore && rankType == BtnRankType.SelfRank)
        {
            List.ForceScroll(GetSelfIndex());
        }
        else
        {
            List.ForceScroll(0);
        }
    }

    /// <summary>
    /// Self view scrolls to the player's index in the top list, top view to the first row. The
    /// reset argument is not read.
    /// </summary>
    private void MoveTarget(bool reset = false)
    {
        if (rankType == BtnRankType.SelfRank)
        {
            List.ForceScroll(GetSelfIndex());
        }
        else
        {
            List.ForceScroll(0);
        }
    }

    /// <summary>
    /// Hides the window and stops any coroutines running on this component.
    /// </summary>
    private void OnCloseWin(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
        StopAllCoroutines();
    }
}
