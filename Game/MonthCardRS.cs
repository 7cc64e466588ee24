/*
 * Shows two monthly cards, using PayData IDs 100 and 101, each with one button that either buys
 * the card or claims that day's gift. Init renders both through SetCardInfo. SetCardInfo reads the
 * player's control property for the card's control type and the matching PayData row. AddReference
 * listens for control-list updates and re-renders only the card whose control type changed. It
 * also asks the SDK manager to check pending orders. Each card has its own one-second click
 * cooldown, set by its handlers and cleared through Invoke.
 */
using System;
using UnityEngine;

public class MonthCardRS : ActivityBase
{
    /// <summary>
    /// Subscription handle for control-list updates; End in RemoveReference detaches it.
    /// </summary>
    private ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> _ControlListCallback =
        new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();

    public UILabel lblNormalEveryDayCount;
    public UILabel lblBestEveryDayCount;
    public GameObject goNormalBuyOrGet;
    public UILabel lblNormalButtonTipsCount;
    public UISprite spNormalBuyOrGet;
    public GameObject goBestBuyOrGet;
    public UILabel lblBestButtonTipsCount;
    public UISprite spBestBuyOrGet;
    public UILabel lblNormalGiftStatus;
    public UILabel lblNormalGetStatus;
    public UILabel lblBestGiftStatus;
    public UILabel lblBestGetStatus;
    public UILabel lblNormalTips;
    public UILabel lblBestTips;
    /// <summary>
    /// PayData IDs for the two cards; SetCardInfo needs a PayData row with each ID.
    /// </summary>
    private int normalCardID = 100;
    private int bestCard = 101;
    public MonthCardRS()
    {
    }

    /// <summary>
    /// Per-card click gates, true for one second after a buy or claim click.
    /// </summary>
    private bool _inNormalCD;
    private bool _inBestCD;

    public override void AddReference()
    {
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(_ControlListCallback,
            _OnControlListCallBack);

        SdkManagerNew.Instance.CheckOrderNeedToSend();
    }

    public override void RemoveReference()
    {
        _ControlListCallback.End();
    }

    public override void Init(object data)
    {
        SetNormalCardInfo();
        SetBestCardInfo();
    }

    public override void ReSetData(object data)
    {
    }

    private void SetNormalCardInfo()
    {
        SetCardInfo(ControlType.TYPE_MONTHLY_RECHARGE_FIRST, normalCardID, goNormalBuyOrGet,
            spNormalBuyOrGet, lblNormalButtonTipsCount, lblNormalEveryDayCount,
            lblNormalGetStatus, lblNormalGiftStatus, lblNormalTips, OnBuyNormalMonthCard,
            OnGetNormalMonthGift);
    }

    private void SetBestCardInfo()
    {
        SetCardInfo(ControlType.TYPE_MONTHLY_RECHARGE_SECOND, bestCard, goBestBuyOrGet,
            spBestBuyOrGet, lblBestButtonTipsCount, lblBestEveryDayCount,
            lblBestGetStatus, lblBestGiftStatus, lblBestTips, OnBuyBeastMonthCard,
            OnGetBeastMonthGift);
    }

    private void SetCardInfo(ControlType type, int id, GameObject goButton, UISprite spbuttonImg,
        UILabel lblbuttonText, UILabel lbleveryday, UILabel lblGetStatus, UILabel lblgiftStatus, UILabel lblTips,
        UIEventListener.VoidDelegate OnBuy, UIEventListener.VoidDelegate OnGet)
    {
        var data = Player.LocalPlayer.GetControlProperty(type);
        // If no PayData row has this ID, Find returns null and the next line throws, so both IDs
        // must exist in the table.
        var payData = ViSealedXMLHashDB<PayData, PayDataCollect>.Datas.Find(obj => obj.ID == id);
        lbleveryday.text = payData.NormalGiftValue.ToString();
        lblTips.text = string.Format(UICommon.GetTextName(90300830), payData.DayNum);
        // data.Time is compared with server time as the card's end; both are converted to dates so
        // the day parts can be compared.
        DateTime getTime = ViTickCount.Date(data.Time);
        DateTime severTime = ViTickCount.Date(ViTimerInstance.SeverTime);
        // The defaults here (click sound only, normal sprite, no bound data) are overridden by
        // whichever branch below runs.
        UIEventListener.Get(goButton).onClick = OnGetNoRewardClick;
        spbuttonImg.spriteName = "LingQuAnNiu";
        UIBindData.AddData(goButton, null);
        // The buy state is shown when the card has ended, or when today's gift is already taken
        // and the end time falls on today's server date, so there is nothing left to claim.
        if (ViTimerInstance.SeverTime > data.Time ||
            (data.UseCount != 0 && (new DateTime(getTime.Year, getTime.Month, getTime.Day) ==
                                    new DateTime(severTime.Year, severTime.Month, severTime.Day))))
        {
            // 购买
            lblGetStatus.transform.parent.gameObject.SetActive(false);
            lblgiftStatus.transform.parent.gameObject.SetActive(true);
            // PayMoney is divided by 100 for display, so 3000 shows as 30.
            lblbuttonText.text = string.Format(UICommon.GetTextName(90300870), payData.PayMoney / 100f);
            lblgiftStatus.text = payData.SellValue.ToString();
            UIEventListener.Get(goButton).onClick = OnBuy;
            // The PayData is bound to the button so that the buy handler can read it back with
            // UIBindData.GetData.
            UIBindData.AddData(goButton, payData);
        }
        else
        {
            lblGetStatus.transform.parent.gameObject.SetActive(true);
            lblgiftStatus.transform.parent.gameObject.SetActive(false);
            // Remaining days are the whole days to the end time plus one; an end 2.5 days away
            // shows (int)2.5 + 1 = 3.
            lblGetStatus.text = string.Format(UICommon.GetTextName(90300840),
                (int) (getTime - severTime).TotalDays + 1);
            // UseCount 0 means today's gift is unclaimed. Otherwise the button is greyed and a
            // click only plays a sound and shows message 447.
            if (data.UseCount == 0)
            {
                // 领取
                lblbuttonText.text = UICommon.GetTextName(80112);
                UIEventListener.Get(goButton).onClick = OnGet;
                UICommon.SetLabelEffectNewVer(lblbuttonText, LabType.ButtonNoramlLabelGradient);
            }
            else
            {
                lblbuttonText.text = UICommon.GetTextName(461);
                UICommon.SetLabelEffectNewVer(lblbuttonText, LabType.GreyLabelGradient);
                spbuttonImg.spriteName = "AnNiuHui";
                UIEventListener.Get(goButton).onClick = e =>
                {
                    SoundManager.Instance.PlayButtonClickSound();
                    UICommon.ShowMessage(447);
                };
            }
        }
    }


    private void OnGetNoRewardClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// The sound plays even during the cooldown. The server request uses 1 for the normal card and
    /// 2 for the best card.
    /// </summary>
    private void OnGetNormalMonthGift(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        if (_inNormalCD)
            return;
        PlayerClientCellInvoker.GainMonthlyRecharge(Player.LocalPlayer, 1);
        _SetNormalCD();
    }

    private void OnBuyNormalMonthCard(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        if (_inNormalCD)
            return;
        // Reads the PayData that SetCardInfo bound in its buy branch.
        var payInfo = (PayData) UIBindData.GetData(go);
        SdkManagerNew.Instance.RequestChargeListByPayData(payInfo);
        _SetNormalCD();
    }

    private void OnGetBeastMonthGift(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        if (_inBestCD)
            return;
        PlayerClientCellInvoker.GainMonthlyRecharge(Player.LocalPlayer, 2);
        _SetBestCD();
    }

    private void OnBuyBeastMonthCard(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        if (_inBestCD)
            return;
        var payInfo = (PayData) UIBindData.GetData(go);
        SdkManagerNew.Instance.RequestChargeListByPayData(payInfo);
        _SetBestCD();
    }

    /// <summary>
    /// param0 carries the control type of the changed entry, and other types are ignored. Corner
    /// marks refresh on every update.
    /// </summary>
    private void _OnControlListCallBack(uint eventID, ViStreamUInt16 param0, ReceiveDataControlProperty param1)
    {
        CornerMaskManager.Instance.SetTargetActive();
        switch ((ControlType) param0.Value)
        {
            case ControlType.TYPE_MONTHLY_RECHARGE_FIRST:
                SetNormalCardInfo();
                break;
            case ControlType.TYPE_MONTHLY_RECHARGE_SECOND:
                SetBestCardInfo();
                break;
            default:
                break;
        }
    }

    private void _SetNormalCD()
    {
        _inNormalCD = true;
        // Invoke resolves the method by its name string, so renaming _ResetNormalCD would silently
        // leave the gate closed.
        Invoke("_ResetNormalCD", 1.0f);
    }

    private void _ResetNormalCD()
    {
        _inNormalCD = false;
    }

    private void _SetBestCD()
    {
        _inBestCD = true;
        // Same name-based Invoke as the normal card; _ResetBestCD must keep this exact name.
        Invoke("_ResetBestCD", 1.0f);
    }

    private void _ResetBestCD()
    {
        _inBestCD = false;
    }
}
