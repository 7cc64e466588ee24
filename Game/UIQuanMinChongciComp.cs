/*
 * Shows a list of level-race reward entries from QuanMinChongJiDataTable, marking each claimable,
 * not reached or already claimed by testing two bitmasks: the server's FinishFlag and the player's
 * GlobalLevelReward. Init keeps the server info, shows ShowNumber as four digit labels, rebuilds
 * and sorts the list, and hands it to the drag panel. The drag panel then calls
 * OnRefreshItemCallback for each row it fills, which draws the reward icons, tip text and button.
 * A claim button sends GainGlobalLevelReward with the entry ID. When the reward bits change,
 * OnCallback re-runs Init with the stored server info so every row is rebuilt.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Collections;
using UnityEngine;

/// <summary>
/// Values double as sort keys: SortByStatus orders rows ascending, so claimable rows come first and
/// claimed rows come last.
/// </summary>
public enum QuanMingChongCiStatus
{
    Get = 0,            //符合领取条件未领取
    NotReach = 1,       //不符合领取条件
    AlreadyAchieved = 2,//已经领取
}

/// <summary>
/// Pairs one table row with its status, computed once per rebuild; Status holds a
/// QuanMingChongCiStatus value stored as int.
/// </summary>
class QuanMingChongCiStruct
{
    private QuanMinChongJiData m_Data;
    private int m_Status;

    public QuanMingChongCiStruct(QuanMinChongJiData data, int status)
    {
        m_Data = data;
        m_Status = status;
    }
    #region 必须要有的方法.
    public QuanMinChongJiData Data
    {
        get { return m_Data; }
    }
    public int Status
    {
        get { return m_Status; }
    }
    #endregion
}

public class UIQuanMinChongciComp : BaseSubPanelComp
{
    public GameObject goClose;
    public UIDragPanelDOptimise DragPanel;

    /// <summary>
    /// Rebuilt from scratch on every Init, and passed to the drag panel as the row source.
    /// </summary>
    private List<QuanMingChongCiStruct> datas;
    /// <summary>
    /// Kept so that OnCallback can rebuild with the same server data when only the player's reward
    /// bits change.
    /// </summary>
    private GlobalLevelProperty ServerInfo;

    /// <summary>
    /// Largest NeedLevel seen across the table. InitButton and OnGet require the player level to
    /// reach it before a claim is sent, whatever the row's own NeedLevel is.
    /// </summary>
    int maxLevel;
    public UILabel lblNumberOne;
    public UILabel lblNumberTwo;
    public UILabel lblNumberThree;
    public UILabel lblNumberFour;


    /// <summary>
    /// Scratch values for one table row's bits inside SortData; they are only meaningful during
    /// that loop.
    /// </summary>
    int levelflag;
    int rewardflag;


    private ViAsynCallback<ViReceiveDataNode, object> _RewardCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    public override void AddReference()
    {
        base.AddReference();

        UIEventListener.Get(goClose).onClick = OnClose;

        // Any change to the player's reward bitmask triggers OnCallback, which rebuilds the list.
        Player.LocalPlayer.Property.GlobalLevelReward.CallbackList.Attach(_RewardCallback, OnCallback);
    }

    public override void Show()
    {
        base.Show();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Detaches the reward callback that AddReference attaches on each Show, so a hidden or
        // destroyed panel gets no reward-bit events.
        _RewardCallback.End();
    }

    /// <summary>
    /// Must run after AddReference has bound the labels and DragPanel. Each call builds a new datas
    /// list, so rows that a claim has changed pick up their new status.
    /// </summary>
    public void Init(GlobalLevelProperty kInfo)
    {
        ServerInfo = kInfo;
        SetAmount(kInfo.ShowNumber);
        SortData();

        DragPanel.Begin(datas, OnRefreshItemCallback);
    }

    /// <summary>
    /// Waits one frame before starting the drag panel. OnClose's StopAllCoroutines cancels it if it
    /// is still pending.
    /// </summary>
    IEnumerator CreateList()
    {
        yield return null;

        DragPanel.Begin(datas, OnRefreshItemCallback);
    }

    /// <summary>
    /// Pads the count to four digits, so 37 becomes "0037" and shows 0, 0, 3, 7. Any count above
    /// 9999 shows as 9999.
    /// </summary>
    void SetAmount(int PlayerAmount)
    {
        if (PlayerAmount > 9999)
        {
            lblNumberOne.text = "9";
            lblNumberTwo.text = "9";
            lblNumberThree.text = "9";
            lblNumberFour.text = "9";
        }
        else
        {
            string digits = string.Format("{0:0000}", PlayerAmount);
            lblNumberOne.text = digits[0].ToString();
            lblNumberTwo.text = digits[1].ToString();
            lblNumberThree.text = digits[2].ToString();
            lblNumberFour.text = digits[3].ToString();
        }
    }

    /// <summary>
    /// Entry IDs are bit positions. For ID 3 with FinishFlag 0b1000 and reward bit 3 clear, the row
    /// is Get. If reward bit 3 is set, the row is AlreadyAchieved whatever FinishFlag says.
    /// Otherwise it is NotReach.
    /// </summary>
    void SortData()
    {
       datas = new List<QuanMingChongCiStruct>();

       List<QuanMinChongJiData> allData = ViSealedXMLDB<QuanMinChongJiDataTable>.GetData(0).DataList;

       for (int i = 0; i < allData.Count; i++)
       {
           levelflag  = (ServerInfo.FinishFlag >> allData[i].ID) & 1;
           rewardflag = (Player.LocalPlayer.Property.GlobalLevelReward.Value >> allData[i].ID) & 1;

           if (levelflag == 1 && rewardflag == 0)
           {
               datas.Add(new QuanMingChongCiStruct(allData[i], (int)QuanMingChongCiStatus.Get));
           }
           else if (rewardflag == 1)
           {
               datas.Add(new QuanMingChongCiStruct(allData[i], (int)QuanMingChongCiStatus.AlreadyAchieved));
           }
           else
           {
               datas.Add(new QuanMingChongCiStruct(allData[i], (int)QuanMingChongCiStatus.NotReach));
           }
           if (allData[i].NeedLevel > maxLevel)
               maxLevel = allData[i].NeedLevel;
       }
       datas.Sort(SortByStatus);
    }

    /// <summary>
    /// Ascending by status (Get 0, NotReach 1, AlreadyAchieved 2), then ascending NeedSum within
    /// the same status. Equal pairs return 0, so their relative order is not fixed.
    /// </summary>
    int SortByStatus(QuanMingChongCiStruct l, QuanMingChongCiStruct r)
    {
        if (l.Status > r.Status)
            return 1;
        else if (l.Status < r.Status)
            return -1;
        else
        {
            if (l.Data.NeedSum > r.Data.NeedSum)
                return 1;
            else if (l.Data.NeedSum < r.Data.NeedSum)
                return -1;
        }
        return 0;
    }

    /// <summary>
    /// Called by the drag panel each time it binds a row object to an element of datas, so the same
    /// row GameObject is refilled with different data as it scrolls. The main window's red point is
    /// refreshed on every fill.
    /// </summary>
    void OnRefreshItemCallback(UIDragPanelDOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        QuanMingChongCiStruct data = (QuanMingChongCiStruct)dataElement;

        UILabel lblTips = go.transform.Find("Tips").GetComponent<UILabel>();
        Transform btnEnter = go.transform.Find("BtnEnter");
        UIGrid gridReward = go.transform.Find("Reward").GetComponent<UIGrid>();
        InitRewards(data.Data.Reward, gridReward);
        // Fills text 20001001 with the required count in green and the required level in orange,
        // using the color markup the labels use.
        lblTips.text = string.Format(UICommon.GetTextName(20001001), "[00ff00]" + data.Data.NeedSum + "[-]", "[FF6400]" + data.Data.NeedLevel + "[-]");
        InitButton(btnEnter, data);

        if (AllWndInstance.Instance.MainWndInstance.Comp != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.SetQuanMingChongJiRedPoint();
        }
    }

    /// <summary>
    /// Ignores the event arguments and rebuilds from the stored ServerInfo, so ServerInfo must be
    /// set by an earlier Init.
    /// </summary>
    void OnCallback(uint eventID, ViReceiveDataNode param0, object param1)
    {
        Init(ServerInfo);
    }

    /// <summary>
    /// Stores the entry ID on the button so that OnGet can read it back. Row objects are reused, so
    /// the click handler is reassigned or cleared on every call.
    /// </summary>
    void InitButton(Transform button, QuanMingChongCiStruct data)
    {
        UISprite sprButton = button.Find("Background").GetComponent<UISprite>();
        UILabel lbl = button.Find("label").GetComponent<UILabel>();
        UIButton m_Button = button.GetComponent<UIButton>();
        UIBindData.AddData(button.gameObject, data.Data.ID);

        switch (data.Status)
        {
            case (int)QuanMingChongCiStatus.Get:
                // A claimable row whose player level is below maxLevel looks grey but keeps OnGet,
                // so a click shows the level message instead of doing nothing.
                if(Player.LocalPlayer.Property.Level.Value<maxLevel)
                {
                    sprButton.spriteName = "AnNiuHui";
                    m_Button.normalSprite = "AnNiuHui";
                    lbl.text = UICommon.GetTextName(458);
                    UICommon.SetLabelEffectNewVer(lbl, LabType.GreyLabelGradient);
                    UIEventListener.Get(button.gameObject).onClick = OnGet;
                }
                else
                {
                    sprButton.spriteName = "LingQuAnNiu";
                    m_Button.normalSprite = "LingQuAnNiu";
                    lbl.text = UICommon.GetTextName(458);
                    UICommon.SetLabelEffectNewVer(lbl, LabType.ButtonNoramlLabelGradient);
                    UIEventListener.Get(button.gameObject).onClick = OnGet;
                }
                
                break;
            // Not-reached and claimed rows clear the click handler, so a reused row cannot keep an
            // earlier OnGet.
            case (int)QuanMingChongCiStatus.NotReach:
                UIEventListener.Get(button.gameObject).onClick = null;
                lbl.text = UICommon.GetTextName(458);
                sprButton.spriteName = "AnNiuHui";
                m_Button.normalSprite = "AnNiuHui";
        
                UICommon.SetLabelEffectNewVer(lbl, LabType.GreyLabelGradient);
                break;
            case (int)QuanMingChongCiStatus.AlreadyAchieved:
                UIEventListener.Get(button.gameObject).onClick = null;
                sprButton.spriteName = "AnNiuHui";
                m_Button.normalSprite = "AnNiuHui";
                lbl.text = UICommon.GetTextName(461);
                UICommon.SetLabelEffectNewVer(lbl, LabType.GreyLabelGradient);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The ID bound in InitButton is cast to sbyte for the request, so entry IDs must lie in
    /// -128..127. The list refreshes only when the server changes the reward bits.
    /// </summary>
    void OnGet(GameObject go)    //领取奖励
    {
        SoundManager.Instance.PlayButtonClickSound();
        int nID = (int)UIBindData.GetData(go);

        if (Player.LocalPlayer.Property.Level.Value < maxLevel)
        {
            UICommon.ShowMessage(string.Format(UICommon.GetTextName(90300360), maxLevel));
            return;
        }

        PlayerClientCellInvoker.GainGlobalLevelReward(Player.LocalPlayer, (sbyte)nID);
    }

    /// <summary>
    /// When the reward ID is not in the table, the grid keeps its old icons. Otherwise the old
    /// icons are removed through the controller and new ones are added.
    /// </summary>
    void InitRewards(int rewardid,UIGrid parent)    //奖励UIGrid
    {
        List<Item> rewards = GetRewardByRewardID(rewardid);
        if (rewards != null)
        {
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                _GetController().RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < rewards.Count; i++)
            {
                // Type 106 items always show a count of "1"; other items show their Num.
                GameObject item = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(rewards[i]), Vector3.one * 0.6f,
                    new Vector3(i * 60, 0, 0), parent.transform, 0, 0, false, String.Empty, String.Empty, string.Empty, rewards[i].Type == 106 ? "1" : rewards[i].Num.ToString());
                // Lets a drag that starts on an icon scroll the list instead of being taken by the
                // icon.
                UIDragPanelDOptimiseContent dragItem = item.AddComponent<UIDragPanelDOptimiseContent>();
                dragItem.uiDragPanelOptimise = DragPanel;
                if (rewards[i].Type == 106)
                {
                    UIEventListener.Get(item).onClick = _EquipInfoOnClick;
                }
                else
                {
                    UIEventListener.Get(item).onClick = _ItemInfoOnClick;
                }
                // Overrides the i*60 position given at creation, spacing icons 80 units apart.
                item.transform.localPosition = new Vector3(i * 80, item.transform.localPosition.y, item.transform.localPosition.z);
            }
        }
    }

    /// <summary>
    /// Linear scan of the reward table that returns the first row whose ID matches, or null when
    /// none does.
    /// </summary>
    public List<Item> GetRewardByRewardID(int RewardId)   //根据ID获取物品
    {
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == RewardId)
                return ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
        }
        return null;
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Opens the item detail window first, then passes it the clicked icon's template data and
        // transform for placement.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData utd = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(utd, go.transform);
    }

    void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        this.StopAllCoroutines();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_QuanMinChongCi, true);
    }
}
