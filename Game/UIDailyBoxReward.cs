/*
 * Shows a popup for one daily or weekly activity reward box. The main task panel first finds the
 * box's reward record with GetCurRewardData and checks it with GetBoxStatus. It then calls
 * WinLoad, which sets the panel depth, fills the remark label, rebuilds the reward item cells
 * under RewardsParent and picks the status sprite. The IsDaily flag is shared state: both WinLoad
 * and GetBoxStatus write it, and InitRewards reads it to choose the day or the week reward list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDailyBoxReward : MonoBehaviour 
{
    public UILabel lblRemark;
    public Transform RewardsParent;
    public UISprite sign;
    public GameObject goClose;
    public UILabel TitleLabel;

    /// <summary>
    /// Activity threshold of the box being shown, as passed to WinLoad; it is used as the second
    /// value in the remark text.
    /// </summary>
    private int CurValue;
    private TaskDailyRewardData curRewardData;
    /// <summary>
    /// Picks the day or the week counters and reward lists. Both WinLoad and GetBoxStatus overwrite
    /// it.
    /// </summary>
    private bool IsDaily = true;

    private Color DisColor = new Color(198f/255,198f/255,198f/255);
    private Color EnableColor = new Color(255f/255,235f/255f, 118f/255);

    private void Awake()
    {
        // The close button and the child named "Mask" both hide the popup with the close sound.
        UIEventListener.Get(goClose).onClick = OnClose;
        UIEventListener.Get(transform.Find("Mask").gameObject).onClick = OnClose;
    }

    public void WinLoad(int value, int panelDepth, TaskDailyRewardData data, int state, bool isDaily = true)
    {
        curRewardData = null;

        gameObject.SetActive(true);
        // The caller chooses the depth. The main task panel passes its parent panel's depth plus
        // 50, so the popup draws above it.
        transform.GetComponent<UIPanel>().depth = panelDepth;

        CurValue = value;
        IsDaily = isDaily;
        curRewardData = data;

        // When data is null the popup stays active, but its label, reward cells and sign keep what
        // the previous load set.
        if (curRewardData == null)
            return;

        // The current activity is the UseCount of the day or the week control property.
        int useCount = IsDaily ? Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_DAYACTIVE).UseCount : Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_WEEKACTIVE).UseCount;
        // The format string gets the current activity as {0} and the box threshold as {1}, for
        // example 45 and 60.
        lblRemark.text = string.Format(UICommon.GetTextName(90200471), useCount, CurValue);
        InitRewards();
        // State 1 shows the unclaimed sprite and state 2 the claimed one. Any other value, such as
        // 0, leaves the sprite from the previous load.
        switch (state)
        {
            case 1:
                sign.spriteName = "WeiLingQu";
                break;
            case 2:
                sign.spriteName = "YiLingQu";
                break;
        }
    }

    private void OnGetReward(GameObject go)
    {
        HayUtil.Debug.Log(curRewardData.ID);
        SoundManager.Instance.PlayButtonClickSound();
        PlayerClientCellInvoker.FestivalActiveReward(Player.LocalPlayer, (sbyte)(IsDaily ? 1 : 2), (sbyte)(curRewardData.ID));
        gameObject.SetActive(false);
    }
    private void OnNoReward(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    private void OnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
    }

    private void InitRewards()
    {
        // The reward id comes from DayReward or WeekReward, depending on IsDaily. A null list
        // returns early and leaves the old cells in place.
        List<Item> lstItem = UIDataMgr.Ins.SevenDayActive.GetRewardByRewardID(IsDaily ? curRewardData.DayReward : curRewardData.WeekReward);
        if (lstItem == null) return;
        
        // Existing cells go to the main task window's RemoveItemFromWnd before the new ones are
        // built.
        for (int i = 0; i < RewardsParent.transform.childCount; i++)
            AllWndInstance.Instance.DailyMainTaskIns.RemoveItemFromWnd(RewardsParent.transform.GetChild(i).gameObject);

        for (int i = 0; i < lstItem.Count; ++i)
        {
            // Cells are scaled to 0.75. Items of type 106 show a count of "1" whatever their Num;
            // other items show Num.
            GameObject goCell = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(lstItem[i]), Vector3.one * 0.75f, Vector3.zero, RewardsParent, 0, 0, false, string.Empty, string.Empty, string.Empty, lstItem[i].Type == 106 ? "1" : lstItem[i].Num.ToString());
            // Lets a drag that starts on a cell scroll the view that contains it.
            goCell.AddComponent<UIDragScrollView>();
            if (lstItem[i].Type == 106)
                UIEventListener.Get(goCell).onClick = _EquipInfoOnClick;
            else
                UIEventListener.Get(goCell).onClick = _ItemInfoOnClick;
        }
        // Asks the grid to lay out the new children again.
        RewardsParent.GetComponent<UIGrid>().repositionNow = true;
    }

    private void _EquipInfoOnClick(GameObject go)
    {
        
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The item detail window is opened first, so it exists before SetData fills it from the
        // clicked cell's UIItemTempleteData and anchors it to the cell.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData uiData = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(uiData, go.transform);
    }

    public TaskDailyRewardData GetCurRewardData(int value, bool isDaily)
    {
        // Linear scan that returns the first record whose DayActivity (daily) or WeekActivity
        // (weekly) equals value. For example, value 60 with isDaily returns the first record with
        // DayActivity 60. It returns null if the table is not loaded or nothing matches.
        List<TaskDailyRewardData> datas = ViSealedXMLHashDB<TaskDailyRewardData, DailyTaskRewardDataCollect>.Datas;
        if (datas == null) return null;
        for (int i = 0; i < datas.Count; i++)
        {
            if (isDaily && datas[i].DayActivity == value)
            {
                return datas[i];
            }
            else if (!isDaily && datas[i].WeekActivity == value)
            {
                return datas[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 0: ActiveValue Is Enough And Not Get
    /// 1: ActiveValue Not Enough
    /// 2: Already Get
    /// </summary>
	public int GetBoxStatus(TaskDailyRewardData data, bool isDaily)
    {
        // Side effect: this also overwrites the shared IsDaily flag.
        IsDaily = isDaily;
        ControlProperty property = IsDaily ? Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_DAYACTIVE) : Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DAILYTASK_WEEKACTIVE);
        int value = IsDaily ? data.DayActivity : data.WeekActivity;
        // BuyCount is read as a bitmask of claimed boxes, with the record ID as the bit index.
        // Example: ID 3 gives mask 8, and BuyCount 10 (binary 1010) has that bit set, so the
        // result is 2. With BuyCount 2 and UseCount 70 against a threshold of 60, the result is 0.
        int status = property.BuyCount & (1 << data.ID);
        if (status == 0)
        {
            if (property.UseCount >= value)
                return 0;
            else
                return 1;
        }
        else
            return 2;
    }
}
