/*
 * Runs a score reward list for the sky monster mode. FormLoad subscribes to control-list updates,
 * wires both close targets and calls Init, which sorts the rewards by claim status and fills the
 * drag panel. OnDataCallBack then builds each row from GetStatus, which reads the player's energy
 * control property. Claimable rows are mapped to their data in RewarsManager so OnGetRewrd can
 * send the claim. OnCloseWin hides the object and ends the subscription.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISkyMonsterScroeRankReward : MonoBehaviour
{

    public GameObject goClose;
    public GameObject goBackGround;
    public UIDragPanelOptimise List;
    public UILabel lblTips;
    public UILabel lblInfo;

    /// <summary>
    /// Maps each row's get button to the reward data it currently shows.
    /// </summary>
    private Dictionary<GameObject, ScoreRewardData> RewarsManager = new Dictionary<GameObject, ScoreRewardData>();

    ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> ControlListCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();
    /// <summary>
    /// 第一次加载
    /// </summary>
    public void FormLoad()
    {
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(ControlListCallback, OnControlListCallback);
        // Keeps the scrolling list 20 depth levels above this panel so it draws on top.
        List.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 20;

        UIEventListener.Get(goClose).onClick = OnCloseWin;
        UIEventListener.Get(goBackGround).onClick = OnCloseWin;
        Init();
    }

    void Init()
    {
        List<ScoreRewardData> allRank = UIDataMgr.Ins.SkyMonsterModel.GetScoreRewardDataList(0);
        // Ascending status puts claimable (1) first, locked (2) next and claimed (3) last.
        allRank.Sort(SortList);
        List.Begin<ScoreRewardData>(allRank, OnDataCallBack, 3, 0, 0f, null, null, null, true);
        // Shows UseCount scaled by the same factor as each row's score, so both read in one unit.
        lblTips.text = (Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ENERGY).UseCount * ConstValue.SkyMonsterScoreTimes.Value).ToString();
        lblInfo.text = UICommon.GetTextName(90112530);
    }
    private int SortList(ScoreRewardData x, ScoreRewardData y)
    {

        int sta1 = GetStatus(x.ID, x.Score);
        int sta2 = GetStatus(y.ID, y.Score);
        if (sta1 == sta2)
        {
            // Ties within a status are ordered by ascending ID.
            return x.ID - y.ID;
        }
        return sta1 - sta2;
    }
    /// <summary>
    /// Resets the row's button and claimed mark to defaults first, so only the status case below
    /// changes what was set before.
    /// </summary>
    private void OnDataCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {

        ScoreRewardData srData = (ScoreRewardData)dataElement;
        GameObject btnGet = go.transform.Find("btnGet").gameObject;
        UILabel lblGet = btnGet.transform.Find("lblGet").GetComponent<UILabel>();
        UISprite Background = btnGet.transform.Find("Background").GetComponent<UISprite>();
        GameObject goGeted = go.transform.Find("Geted").gameObject;
        UILabel lblRank = go.transform.Find("lblRank").GetComponent<UILabel>();


        UIGrid rewardGrid = go.transform.Find("Rewards").GetComponent<UIGrid>();
        InitRewards(srData.ScoreReward, rewardGrid);


        // Example: score 5 with a factor of 10 shows 50.
        lblRank.text = string.Format(UICommon.GetTextName(90300140), srData.Score * ConstValue.SkyMonsterScoreTimes.Value);



        // Add throws on a duplicate key, so any old entry for this button is removed first; Remove
        // ignores a missing key.
        RewarsManager.Remove(btnGet);
        RewarsManager.Add(btnGet, srData);
        UIEventListener.Get(btnGet).onClick = null;
        goGeted.SetActive(false);
        btnGet.SetActive(true);
        Background.spriteName = "LingQuAnNiu";
        lblGet.text = UICommon.GetTextName(458);
        UICommon.SetLabelEffectNewVer(lblGet, LabType.ButtonNoramlLabelGradient);

        // Only status 1 gets a click handler; status 2 stays visible but greyed.
        switch (GetStatus(srData.ID, srData.Score))
        {
            case 1:
                UIEventListener.Get(btnGet).onClick = OnGetRewrd;
                break;
            case 2:
                Background.spriteName = "AnNiuHui";
                UICommon.SetLabelEffectNewVer(lblGet, LabType.GreyLabelGradient);
                break;
            case 3:
                goGeted.SetActive(true);
                btnGet.SetActive(false);
                break;
            default:

                break;
        }
    }


    private void OnControlListCallback(uint eventID, ViStreamUInt16 param0, ReceiveDataControlProperty param1)
    {
        // Only energy control updates rebuild the list.
        if (param0.Value != (ushort)ControlType.TYPE_ENERGY)
        {
            return;
        }
        Init();
        CornerMaskManager.Instance.SetTargetActive();
    }
    private int GetStatus(int id, int score)
    {
        // Bit id of Flag marks a claimed reward; for id 2, Flag 4 gives (4 >> 2) & 1 = 1, so
        // status 3.
        if ((Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ENERGY).Flag >> id & 1u) == 1)
        {
            return 3;
        }
        // A reward is locked while its score is still above the player's UseCount.
        if (score > Player.LocalPlayer.GetControlProperty(ControlType.TYPE_ENERGY).UseCount)
        {
            return 2;
        }
        return 1;
    }
    /// <summary>
    /// 初始化奖励
    /// </summary>
    private void InitRewards(int rewardid, UIGrid parent)
    {
        List<Item> allReward = GetRewardByRewardID(rewardid);
        if (allReward == null)
        {
            return;
        }

        // Clears the earlier icons through the sky monster window before the new ones are created.
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            AllWndInstance.Instance.SkyMonsterWnd.RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < allReward.Count; i++)
        {

            GameObject go = UIItemTempleteFactory.CreateItemTemplete(
                UICommon.GetConsumeItems(allReward[i]),
                Vector3.one * 0.65f,
                Vector3.zero,
                parent.transform,
                0,
                0,
                false,
                string.Empty,
                string.Empty,
                string.Empty, allReward[i].Type == (int)Item.RewardType.HORSE ? "1" : allReward[i].Num.ToString(),
                null,
                false);
            UIDragPanelDOptimiseContent UIDCT = go.AddComponent<UIDragPanelDOptimiseContent>();

            if (allReward[i].Type == (int)Item.RewardType.HORSE)
            {
                UIEventListener.Get(go).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(go).onClick = _ItemInfoOnClick;
            }
            UILabel lblNum = go.transform.Find("RightDown").GetComponent<UILabel>();
            if (lblNum != null)
            {
                lblNum.fontSize = 26;
            }
        }

        // Asks the grid to lay out the new icons again.
        parent.repositionNow = true;
    }
    private void _EquipInfoOnClick(GameObject go)
    {

    }
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }
    public List<Item> GetRewardByRewardID(int RewardId)
    {
        // Linear search of record 0; the first matching ID wins, and null leaves the grid
        // untouched.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
            {
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
            }
        }
        return null;
    }

    private void OnGetRewrd(GameObject go)
    {
        // The button maps to the row data set in OnDataCallBack; the ID is sent as an sbyte.
        PlayerClientCellInvoker.GainSkyMonsterReward(Player.LocalPlayer, (sbyte)RewarsManager[go].ID);
    }
    private void OnCloseWin(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
        // Ends the subscription made in FormLoad, so energy updates stop rebuilding the hidden
        // list.
        ControlListCallback.End();
        this.StopAllCoroutines();
    }
}
