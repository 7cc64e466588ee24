/*
 * Drives a single online-time reward panel: it lists the rewards for the player's current step,
 * counts down to the unlock time and sends the claim request. Init must run after AddReference,
 * because it uses the buttons, label and grid found there. Init attaches _OnServantUpdate to the
 * player's control-property updates and fills the reward grid. It then either shows the claim
 * button at once or starts the ShowTime coroutine, which switches to the claim button when server
 * time reaches the end time. Any TYPE_TOTAL_TIME update closes the window, as do the back button
 * and the shade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HayUtil;

public class OnLineRewardComp : BaseSubPanelComp
{

    private GameObject goBackBtn;//返回按钮
    private GameObject goGetBtn;//领取按钮
    private GameObject goTips;//提示字样
    private UILabel lblGetTips;//提示奖励还有多少时间

    private Transform tfItems;//奖励栏
    private GameObject mShader;//遮罩

    /// <summary>
    /// Held as a field so the same handle object is the one passed to Attach in Init.
    /// </summary>
    ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> _resUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();
    public override void Show()
    {
        base.Show();
    }

    public override void AddReference()
    {
        base.AddReference();
        goBackBtn = this.transform.Find("AnchorCenter/BackBtn").gameObject;
        goGetBtn = this.transform.Find("AnchorCenter/GetBtn").gameObject;
        lblGetTips = this.transform.Find("AnchorCenter/LabelTitle").GetComponent<UILabel>();
        tfItems = this.transform.Find("AnchorCenter/RewardGrid");
        mShader = this.transform.Find("Shader").gameObject;
        goTips = this.transform.Find("AnchorCenter/LabelTips").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(goBackBtn).onClick = OnBackWin;
        UIEventListener.Get(goGetBtn).onClick = OnGetReward;
        UIEventListener.Get(mShader).onClick = OnBackWin;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    /// <summary>
    /// 用完UIMgr 角色的登入，判断在线奖励活动状态，给出领取奖励时间
    /// </summary>
    public void Init()
    {
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(this._resUpdateCallBack, new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>.Callback(this._OnServantUpdate));
        InitRewards();

        var endTime = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TOTAL_TIME).Time;
        long timeLeft = 0; ;
        // An end time of 0 skips every visibility change below, so the button, label and tips keep
        // whatever state they already had.
        if (endTime == 0)
        {
            return;
        }
        timeLeft = endTime - ViTimerInstance.SeverTime;

        if (timeLeft <= 0)
        {


            goGetBtn.SetActive(true);
            lblGetTips.gameObject.SetActive(false);
            goTips.SetActive(false);
        }
        else
        {

            // Started by name so that the string form of StopCoroutine, used in ShowTime and
            // OnBackWin, can stop it.
            this.StartCoroutine("ShowTime");
            goGetBtn.SetActive(false);
            lblGetTips.gameObject.SetActive(true);

            goTips.SetActive(true);
        }
    }

    private void InitRewards()
    {
        int id = GetReawrdID();
        // -1 means no matching activity or step was found, and the grid is then left untouched.
        if (id == -1)
        {
            return;
        }
        //通过奖励ID读取奖励
        List<Item> items = UIDataMgr.Ins.SevenDayActive.GetRewardByRewardID(id);
        if (items == null)
        {
            return;

        }
        // Object.Destroy takes effect at the end of the frame, so childCount stays fixed while
        // this index loop runs and every old child gets removed.
        for (int index = 0; index < tfItems.transform.childCount; index++)
        {
            Object.Destroy(tfItems.transform.GetChild(index).gameObject);
        }
        
        for (int i = 0; i < items.Count; i++)
        {
            // Items of Type 106 show a count of "1" instead of their Num and get the equipment
            // click handler; all other items show Num and open the item info window.
            GameObject go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(items[i]), Vector3.one * 0.88f, Vector3.zero, tfItems
                , 0, 0, true, string.Empty, string.Empty, string.Empty, items[i].Type == 106 ? "1" : items[i].Num.ToString(), null,false);
            // Lets a drag that starts on an item scroll the surrounding view.
            go.AddComponent<UIDragScrollView>();
            if (items[i].Type == 106)
            {
                UIEventListener.Get(go).onClick = _EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(go).onClick = _ItemInfoOnClick;
            }

        }
        // Asks the NGUI grid to lay out the newly created children on its next update.
        tfItems.GetComponent<UIGrid>().repositionNow = true;

    }
    /// <summary>
    /// 获取奖励ID
    /// </summary>
    /// <returns></returns>
    private int GetReawrdID()
    {
        // If several entries have Type 99, the last one in the list wins.
        List<FestivalData> actives = ViSealedXMLDB<FestivalDatas>.GetData(0).DataList;
        FestivalData dataTemp = null;
        for (int i = 0; i < actives.Count; i++)
        {
            if (actives[i].Type == 99)
            {
                dataTemp = actives[i];
            }

        }
        if (dataTemp == null)
        {
            return -1;
        }
        // Integer division by 100 derives the step from the property flag; for example, a Flag of
        // 305 gives step 3, which is then matched against each step's ID.
        int step = (int)Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TOTAL_TIME).Flag / 100;
        for (int i = 0; i < dataTemp.Steps.Count; i++)
        {
            if (dataTemp.Steps[i].ID == step)
            {
                return dataTemp.Steps[i].RewardID;
            }
        }
        return -1;

    }
    #region UI 控制
    /// <summary>
    /// 在线奖励协议查询
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="Key">在线奖励类型</param>
    /// <param name="Value"></param>
    public void _OnServantUpdate(uint eventID, ViStreamUInt16 Key, ReceiveDataControlProperty Value)
    {
        try
        {
            // Any change to this property closes the window, through the same call the back button
            // uses.
            if (Key.Value == (int)ControlType.TYPE_TOTAL_TIME)
            {
                cWndManager.Instance.OutCallDestoryResidentWnd( WndModuleDefine.WNDMODULE.WND_OnLineReward, true);
            }
        }
        catch (System.Exception exp)
        {
            if (Key == null)
                HayUtil.Debug.LogError("[OnLineRewardComp._OnServantUpdate Exception][Key Is Null]");

            if (Value == null)
                HayUtil.Debug.LogError("[OnLineRewardComp._OnServantUpdate Exception][Value Is Null]");

            HayUtil.Debug.LogException(exp);
        }
    }


    IEnumerator ShowTime()
    {
        // The end time is read once, when the coroutine starts. A later change to the property is
        // handled by _OnServantUpdate, which closes the window.
        long Endtime = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TOTAL_TIME).Time;
        long HasTime = 0;
        while (true)
        {

            HasTime = Endtime - ViTimerInstance.SeverTime;
            // Hours appear only once at least a full hour remains; otherwise only minutes and
            // seconds are shown.
            this.lblGetTips.text = ViTickCount.Date(HasTime).ToString(ViTickCount.Date(HasTime).Hour > 0 ? "hh:mm:ss" : "mm:ss");

            // The label is written before this check. On expiry the label and tips are hidden and
            // the claim button appears, which is the same end state Init sets when time is already
            // up.
            if (HasTime <= 0)
            {
                goGetBtn.SetActive(true);
                lblGetTips.gameObject.SetActive(false);
                goTips.SetActive(false);
                this.StopCoroutine("ShowTime");

                break;

            }
            // Repeats the update twice per second.
            yield return new WaitForSeconds(0.5f);

        }

    }

    private void OnBackWin(GameObject go)
    {
        // Stops the countdown before the window is destroyed.
        this.StopCoroutine("ShowTime");
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_OnLineReward, true);
    }
    /// <summary>
    /// 领取按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnGetReward(GameObject go)
    {
        // Sends the current TYPE_TOTAL_TIME flag with the claim. GetReawrdID derived the displayed
        // step from this same flag.
        PlayerClientCellInvoker.FestivalGetTimeReward(Player.LocalPlayer, Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TOTAL_TIME).Flag);
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData itemdata = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemdata, go.transform);
    }
    #endregion
}
