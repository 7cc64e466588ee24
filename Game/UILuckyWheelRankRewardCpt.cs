/*
 * Shows the lucky-wheel ranking reward table, with one row per rank band, normal and elite tabs,
 * and the local player's current rank. FormLoad wires the buttons and selects the normal tab.
 * Refresh must then be called with the player's PlayerRankList, which Init reads for the self-rank
 * text, while the rows come from DetailData's NormalRankList or EliteRankList. Tab clicks store no
 * new data: they pass the stored rank list back through Refresh and rebind.
 */
using System.Collections.Generic;
using static CommonResourceName;
using UnityEngine;

public class UILuckyWheelRankRewardCpt : MonoBehaviour
{
    public GameObject goClose;
    public GameObject goBackGround;
    public UIDragPanelOptimise List;
    public GameObject normalBtn;
    public GameObject eliteBtn;
    public UILabel selfTxt;
    public UILabel lblRemark;
    /// <summary>
    /// Selects which reward table Init binds and which self-rank rule it applies.
    /// </summary>
    private LuckyWheelBtnType currentType;

    private LuckyWheelMng DataMng;
    /// <summary>
    /// Supplies SelfRank and SelfValue for the self text; the reward rows do not depend on it.
    /// </summary>
    private PlayerRankList mTopRankList;
    private List<PlayerRank> mEliteRankList = new List<PlayerRank>();

    private List<ZhengBaRankReward> DataList = new List<ZhengBaRankReward>();

    public void FormLoad()
    {
        DataMng = UIDataMgr.Ins.LuckyWheelMng;
        // Lifts the list panel 20 depth units above this window's panel so rows draw over it.
        List.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 20;
        UIEventListener.Get(goClose).onClick = OnCloseWin;
        UIEventListener.Get(goBackGround).onClick = OnCloseWin;
        UIEventListener.Get(normalBtn).onClick = NormalRankOnClick;
        UIEventListener.Get(eliteBtn).onClick = EliteRankOnClick;
        normalBtn.GetComponent<UIToggle>().value = true;
        currentType = LuckyWheelBtnType.NORMAL;
    }

    /// <summary>
    /// Binds the tab's reward table and writes the self-rank text. It dereferences mTopRankList, so
    /// it only works after Refresh has supplied a list.
    /// </summary>
    private void Init()
    {
        if (currentType == LuckyWheelBtnType.ELITE)
        {
            // DataList is the shared DetailData list, so OnDataCallBack can index DetailData
            // directly with the row index.
            DataList = DataMng.DetailData.EliteRankList;
        }
        else
        {
            DataList = DataMng.DetailData.NormalRankList;
        }
        List.Begin(DataList, OnDataCallBack);
        if (currentType == LuckyWheelBtnType.NORMAL)
        {
            lblRemark.text = UICommon.GetTextName(90350005);
            selfTxt.text = string.Format(UICommon.GetTextName(77199), mTopRankList.SelfRank);
            // An unranked player (SelfRank 0 or less) gets the tip text in place of a rank number.
            if (mTopRankList.SelfRank <= 0)
            {
                selfTxt.text = string.Format(UICommon.GetTextName(77199), UICommon.GetTextName(15043));
            }
        }
        else if (currentType == LuckyWheelBtnType.ELITE)
        {
            // On the elite tab, the rank is shown only when the player's score reaches
            // EliteMinScore.
            if (mTopRankList.SelfValue < DataMng.DetailData.EliteMinScore)
            {
                selfTxt.text = string.Format(UICommon.GetTextName(77199), UICommon.GetTextName(15043));
            }
            else
            {
                selfTxt.text = string.Format(UICommon.GetTextName(77199), mTopRankList.SelfRank);
            }
            lblRemark.text = string.Format(UICommon.GetTextName(90350006), DataMng.DetailData.EliteMinScore);
        }
    }

    /// <summary>
    /// Stores the rank list, rebuilds the elite subset and rebinds; the tab handlers call it again
    /// with the stored list.
    /// </summary>
    public void Refresh(PlayerRankList RankList)
    {
        mTopRankList = RankList;
        UpdateEliteRankList(mTopRankList);
        Init();
    }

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
    /// Both tabs use the same stored list, since this window only reads the player's own rank from
    /// it.
    /// </summary>
    PlayerRankList GetCurrentRankList()
    {
        return mTopRankList;
    }

    /// <summary>
    /// Fills one recycled row with its rank-band title and reward icons; existing icon objects are
    /// reused and any spare ones are hidden.
    /// </summary>
    private void OnDataCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ZhengBaRankReward target = (ZhengBaRankReward)dataElement;
        var rank = go.transform.FindChild("TitleTxt").GetComponent<UILabel>();
        if (currentType == LuckyWheelBtnType.NORMAL)
        {
            // Each entry's Rank is the last place of its band, and a band starts one after the
            // previous entry's Rank, or at 1 for the first row.
            int curr = DataMng.DetailData.NormalRankList[index].Rank;
            int prev = 1;
            if (index - 1 >= 0)
            {
                prev = DataMng.DetailData.NormalRankList[(index - 1)].Rank + 1;
            }
            // A one-place band shows a single number; otherwise text 90350007 formats the two
            // ends. For example, Ranks 1, 3 and 10 give rows for 1, for 2 to 3 and for 4 to 10.
            rank.text = UICommon.LightBrownStr + UICommon.GetTextName(15026) + ((prev == curr) ? curr.ToString() : string.Format(UICommon.GetTextName(90350007), prev, curr)) + "[-]";
        }
        else
        {
            int curr = DataMng.DetailData.EliteRankList[index].Rank;
            int prev = 1;
            if (index - 1 >= 0)
            {
                prev = DataMng.DetailData.EliteRankList[(index - 1)].Rank + 1;
            }
            rank.text = UICommon.LightBrownStr + UICommon.GetTextName(15026) + ((prev == curr) ? curr.ToString() : string.Format(UICommon.GetTextName(90350007), prev, curr)) + "[-]";
        }

        GameObject content = go.transform.FindChild("RewardParentPanel").gameObject;
        List<ConsumeItems> rewardlist = target.Reward.RewardList;
        // Icons already under the reward panel from an earlier binding of this recycled row.
        List<GameObject> items = UnityAssisstant.GetChildren(content, "P_UIRoleItemIcon");

        // Iterates over the larger count, so rewards beyond the existing icons get new ones and
        // icons beyond the rewards are hidden. For example, 2 rewards with 4 icons reuse icons 0
        // and 1 and hide 2 and 3.
        int count = Mathf.Max(rewardlist.Count, items.Count);
        for (int i = 0; i < count; i++)
        {
            if (i < rewardlist.Count)
            {
                ConsumeItems altasInfo = rewardlist[i];
                Vector3 size = Vector3.one * 0.65f;
                Vector3 position = new Vector3(i * 100, 0);
                Transform parent = content.transform;
                int depthBase = 0;
                int depth = 0;
                bool addUIAlways = false;
                string textlabel = string.Empty;
                string typeName = string.Empty;
                string bgIconName = string.Empty;
                string numLabel = rewardlist[i].ItemCount.ToString();
                // Icons are spaced 100 units apart on x, and the existing icon at this index is
                // passed to the factory when there is one.
                GameObject item = UIItemTempleteFactory.CreateItemTemplete(altasInfo, size, position, parent, depthBase, depth, addUIAlways, textlabel, typeName, bgIconName, numLabel, i < items.Count ? items[i] : null);
                UIEventListener.Get(item).onClick = _ItemInfoOnClick;
                // Re-shows a reused icon that an earlier binding with fewer rewards may have
                // hidden.
                if (i < items.Count)
                    items[i].SetActive(true);
            }
            else
            {
                if (i < items.Count)
                    items[i].SetActive(false);
            }
        }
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
    /// Switches tab and rebinds with the stored rank list, then scrolls back to the first row.
    /// </summary>
    void NormalRankOnClick(GameObject go)
    {
        currentType = LuckyWheelBtnType.NORMAL;
        Refresh(GetCurrentRankList());
        List.ForceScroll(0);
    }
    void EliteRankOnClick(GameObject go)
    {
        currentType = LuckyWheelBtnType.ELITE;
        Refresh(GetCurrentRankList());
        List.ForceScroll(0);
    }

    /// <summary>
    /// Hides the window and stops any coroutines on this component.
    /// </summary>
    private void OnCloseWin(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
        StopAllCoroutines();
    }
}
