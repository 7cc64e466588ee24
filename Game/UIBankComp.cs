/*
 * Drives the bank exchange panel: labels for level, exp, remaining exchanges, next cost and coin
 * yield, exchange requests, and animated results. ExchangeOne or ExchangeFive sends a request;
 * ShowResult stores the rewards, and display waits for the exp property callback, which refreshes
 * labels and either opens the level-up popup, showing rewards after it closes, or queues reward
 * popups at once. ShowTips reveals queued popups one by one, while ShowTalk loops a speech bubble
 * whose text rotates at each tween end. BackBtnOnClick tears this state down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBankComp : BaseSubPanelComp
{
    public UILabel lblBankLev;                          //银庄等级标签
    public UISlider sldExp;                             //经验条进度
    public UILabel lblExpTips;                          //经验条数值标签
    public UILabel lblUserTips;                         //使用数量前面标签
    public UILabel lblUseCount;                         //使用数量标签
    public UILabel lblZhuanShiAmount;                   //兑换钻石数量
    public UILabel lblGoldAmount;                       //兑换金币数量     
    public GameObject goExchangeOne;                    //兑换一次按钮
    public GameObject goExchangeFive;                   //兑换五次按钮
    public GameObject goRecord;                         //兑换记录按钮
    public GameObject goRecordButton;                   //兑换记录按钮
    public UIPanel DragPanel;                           //拖动面板
    public GameObject goCloseRecord;                    //关闭记录按钮
    public GameObject goCloseRecordBG;                  //关闭记录背景
    public UIBankRecords RecordRS;                      //记录资源（预制体转移访问过渡）

    public GameObject goShowInfo;                       //显示银庄说明
    public GameObject goCloseInfo;                      //关闭银庄说明按钮
    public GameObject goCloseInfoBack;                  //关闭银庄说明背景
    public GameObject goInfoPanel;                      //银庄说明面板
    public GameObject goMask;
    public GameObject goEffect;

    public UILabel lblTalk;                             //银庄语录标签
    public TweenScale tsTalk;                           //银庄语录动画

    public Transform tfParent;                        //兑换实时输出节点
    public GameObject goBaoJiTemp;                    //暴击字
    public GameObject goCoinTemp;                     //获得金币字符模板
    public GameObject goExpTemp;                      //经验模板
    public UIBankLevelUP levelup;
    public GameObject goLevelUp;

    private VIPData vipdata;

    /// <summary>
    /// Attached to the bank exp node in AddEventListener and ended in RemoveEventListener, so the
    /// panel reacts to exp changes only between those calls.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> LevelInfoCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private int[] talkarray = new int[] { 15750, 15820, 15830 };
    /// <summary>
    /// Last bank level the panel has seen; the exp callback compares against it to detect a
    /// level-up.
    /// </summary>
    private int CurrentLev;
    private int count;
    /// <summary>
    /// Rewards from the latest ShowResult, kept until the exp callback or the level-up close
    /// displays them.
    /// </summary>
    private List<BankRewardInfoProperty> Rewards;
    private GameObject gomTemp;
    /// <summary>
    /// Popups created but not yet shown, in display order; ShowTips activates and removes them from
    /// the front.
    /// </summary>
    private List<GameObject> ShowList = new List<GameObject>();
    /// <summary>
    /// True while a ShowTips chain is running, so new rewards join the queue instead of starting a
    /// second chain.
    /// </summary>
    private bool iswork;
    public bool IsMainOpen;

    /// <summary>
    /// Runs on each bank exp change. CurrentLev is updated only after SetData, so the popup
    /// receives old and new levels, e.g. 3 and 4, and reward popups wait for OnCloseBack. Rewards
    /// must already be set through ShowResult.
    /// </summary>
    void _OnLevelInfoCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        InitPublicInfo();
        if (CurrentLev != Player.LocalPlayer.Property.BankLevel.Value)
        {
            goLevelUp.SetActive(true);
            levelup.SetData(CurrentLev, Player.LocalPlayer.Property.BankLevel.Value, OnCloseBack);
            CurrentLev = Player.LocalPlayer.Property.BankLevel.Value;
        }
        else
        {
            ShowRewardResult(Rewards);
        }
    }

    void OnCloseBack(GameObject go)
    {
        ShowRewardResult(Rewards);
    }

    public override void AddReference()
    {
        base.AddReference();

        goEffect.SetActive(false);
        UIEventListener.Get(goExchangeOne).onClick = this.ExchangeOne;
        UIEventListener.Get(goExchangeFive).onClick = this.ExchangeFive;
    }

    public override void Show()
    {
        base.Show();
        lblUserTips.overflowMethod = UILabel.Overflow.ResizeFreely;
        lblUseCount.overflowMethod = UILabel.Overflow.ResizeFreely;
        lblZhuanShiAmount.overflowMethod = UILabel.Overflow.ResizeFreely;
        // Depths are offsets from the parent panel: info +2, live output +3, level-up +4, record
        // +5 and its drag list +6, so the record list draws over every other layer.
        goRecord.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth + 5;
        DragPanel.depth = goRecord.GetComponent<UIPanel>().depth + 1;
        goInfoPanel.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth + 2;
        tfParent.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth + 3;
        goLevelUp.GetComponent<UIPanel>().depth = transform.parent.GetComponent<UIPanel>().depth + 4;

        goRecord.SetActive(false);
        goInfoPanel.SetActive(false);
        goLevelUp.SetActive(false);

        // Seeds the level baseline so the first exp callback reports only levels gained after the
        // panel opened.
        CurrentLev = Player.LocalPlayer.Property.BankLevel.Value;

        //刷新面板中的各值
        InitPublicInfo();

        //开始语录
        StartCoroutine(ShowTalk());
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        goMask.SetActive(false);

        ((ViReceiveDataNode)Player.LocalPlayer.Property.BankCurrentLevelExp).CallbackList.Attach(LevelInfoCallBack, _OnLevelInfoCallBack);
        UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold, "QianZhuang", BackBtnOnClick, null);

        UIEventListener.Get(goRecordButton).onClick = OnShowRecord;
        UIEventListener.Get(goCloseRecord).onClick = OnCloseRecord;
        UIEventListener.Get(goCloseRecordBG).onClick = OnCloseRecord;
        UIEventListener.Get(goShowInfo).onClick = OnShowInfo;
        UIEventListener.Get(goCloseInfo).onClick = OnCloseInfo;
        UIEventListener.Get(goCloseInfoBack).onClick = OnCloseInfo;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        LevelInfoCallBack.End();
    }

    /// <summary>
    /// 刷新面板中可以通用的几个值
    /// </summary>
    void InitPublicInfo()
    {
        // Called from Show and from every exp callback, so all labels follow the latest player
        // properties.
        lblBankLev.text = string.Format(UICommon.GetTextName(15780), Player.LocalPlayer.Property.BankLevel.Value.ToString());
        lblUserTips.text = UICommon.GetTextName(15730);

        //剩余次数
        vipdata = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
        // Remaining exchanges are the VIP allowance minus the used count: allowance 10 with 7 used
        // gives 3, shown as (3/10). This local shadows the talk counter field.
        var count = vipdata.BankExchangeNum - Player.LocalPlayer.GetControlProperty(ControlType.TYPE_BANK_EXCHANGE_COUNT).UseCount;
        // At zero the number is wrapped in NGUI color markup so it shows red.
        if (count == 0)
        {
            lblUseCount.text = "([ff0000]" + count + "[-]/" + vipdata.BankExchangeNum + ")";
        }
        else
        {
            lblUseCount.text = "(" + count + "/" + vipdata.BankExchangeNum + ")";
        }

        //经验展示
        BankLevel BankLevelItem = UIDataMgr.Ins.BankBusiness.GetBankLev(Player.LocalPlayer.Property.BankLevel.Value);
        // With no table row for the level, the exp, cost and coin labels keep their old text and
        // the talk callback is not added.
        if (BankLevelItem == null)
            return;
        // Multiplying by 1f forces float division: 30 exp of a 120 requirement fills the slider to
        // 0.25.
        sldExp.value = Player.LocalPlayer.Property.BankCurrentLevelExp.Value * 1f / BankLevelItem.Exp;
        lblExpTips.text = Player.LocalPlayer.Property.BankCurrentLevelExp.Value + "/" + BankLevelItem.Exp;

        // 货币
        UICommon.SetLabEffectByType(lblZhuanShiAmount, LabType.ZuanShi);
        UICommon.SetLabEffectByType(lblGoldAmount, LabType.JinBiGold);
        // 兑换钻石数量
        lblZhuanShiAmount.text = UIDataMgr.Ins.BankBusiness.GetCost(Player.LocalPlayer.GetControlProperty(ControlType.TYPE_BANK_EXCHANGE_COUNT).UseCount).ToString();
        // 兑换金币数量
        lblGoldAmount.text = BankLevelItem.Money.ToString();

        UICommon.SetFormatCenterPictureText(lblUseCount.transform.parent.gameObject, null, 0, string.Empty);

        EventDelegate.Add(tsTalk.onFinished, ShowTalkContent);//语录类增加回调委托
    }

    /// <summary>
    /// 开始显示语录
    /// </summary>
    IEnumerator ShowTalk()
    {
        // Loops until StopAllCoroutines: bubble visible 4 seconds, hidden 2, then a fresh
        // coroutine repeats the 6-second cycle.
        tsTalk.gameObject.SetActive(true);
        tsTalk.ResetToBeginning();
        tsTalk.enabled = true;
        yield return new WaitForSeconds(4);
        tsTalk.gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        StartCoroutine(ShowTalk());//回调显示
    }

    /// <summary>
    /// 显示语录字符信息
    /// </summary>
    void ShowTalkContent()
    {
        // count % 3 cycles the three talkarray entries; count 4 picks index 1.
        lblTalk.text = UICommon.GetTextName(talkarray[count % 3]);//获得语录文本
        count++;
    }

    /// <summary>
    /// 展示奖励物品
    /// </summary>
    /// <param name="result"></param>
    public void ShowResult(List<BankRewardInfoProperty> result)
    {
        // Only stores the list; nothing appears until the exp callback or the level-up close calls
        // ShowRewardResult.
        Rewards = result;
    }

    void ShowRewardResult(List<BankRewardInfoProperty> result)
    {
        // Each reward can add up to three popups, crit, coin and exp, in that order; a reward with
        // rate 1 and no gains adds none.
        for (int i = 0; i < result.Count; i++)
        {
            if (result[i].CritRate > 1)
            {
                gomTemp = CreateGameObject(goBaoJiTemp, UICommon.GetTextName(71) + "x" + result[i].CritRate);//获得暴击红字
                if (result[i].CritRate > 1)
                    GetLabelColor(UnityAssisstant.GetChild(gomTemp, "lblText").GetComponent<UILabel>(), result[i].CritRate);
                ShowList.Add(gomTemp);
            }
            if (result[i].GainCoin > 0)
            {
                ShowList.Add(CreateGameObject(goCoinTemp, "[87f34b] +" + result[i].GainCoin + "[-]"));//获得金币红字
            }
            if (result[i].GainExp > 0)
            {
                ShowList.Add(CreateGameObject(goExpTemp, "[87f34b] +" + result[i].GainExp + "[-]"));//获得经验红字
            }
        }
        // A running chain picks up the new entries, since it reads ShowList on every step.
        if (!iswork)
        {
            StartCoroutine("ShowTips");
        }
    }
    IEnumerator ShowTips()
    {
        // Example: three queued popups appear at 0, 0.3 and 0.6 seconds, and iswork is cleared on
        // the step at 0.9 seconds.
        if (ShowList.Count == 0)
        {
            iswork = false;
            StopCoroutine("ShowTips");
        }
        else
        {
            iswork = true;
            ShowList[0].SetActive(true);
            ShowList.RemoveAt(0);
            yield return new WaitForSeconds(.3f);
            StartCoroutine("ShowTips");
        }
    }

    //暴击渐变色设置
    void GetLabelColor(UILabel label, int CritRate)
    {
        label.applyGradient = true;
        // Rates 2 to 5 each get their own top and bottom colors; any other rate switches the
        // gradient off.
        switch (CritRate)
        {
            case 2: label.gradientTop = new Color(233 / 255f, 203 / 255f, 71 / 255f);
                label.gradientBottom = new Color(255 / 255f, 243 / 255f, 142 / 255f); break;
            case 3: label.gradientTop = new Color(234 / 255f, 78 / 255f, 216 / 255f);
                label.gradientBottom = new Color(255 / 255f, 153 / 255f, 247 / 255f); break;
            case 4: label.gradientTop = new Color(252 / 255f, 82 / 255f, 86 / 255f);
                label.gradientBottom = new Color(254 / 255f, 144 / 255f, 150 / 255f); break;
            case 5: label.gradientTop = new Color(255 / 255f, 108 / 255f, 21 / 255f);
                label.gradientBottom = new Color(255 / 255f, 189 / 255f, 36 / 255f); break;
            default: label.applyGradient = false; break;
        }
    }

    //实例化字符模板
    GameObject CreateGameObject(GameObject mTemp, string text)
    {
        // The clone sits under tfParent at its origin, inactive until ShowTips turns it on; the
        // template must carry a TweenAlpha, whose finish destroys the clone.
        GameObject goTemp = GameObject.Instantiate(mTemp) as GameObject;
        goTemp.transform.parent = tfParent;
        goTemp.transform.localPosition = Vector3.zero;
        goTemp.transform.localScale = Vector3.one;
        UICommon.SetFormatCenterPictureText(goTemp, text, 5, string.Empty);
        goTemp.SetActive(false);
        goTemp.transform.GetComponent<TweenAlpha>().onFinished.Add(new EventDelegate(() => { GameObject.Destroy(goTemp); }));
        return goTemp;
    }

    void ExchangeOne(GameObject go)
    {
        // vipdata is filled by InitPublicInfo, so Show must have run before a click; both buttons
        // only check that one exchange remains.
        if (vipdata.BankExchangeNum - Player.LocalPlayer.GetControlProperty(ControlType.TYPE_BANK_EXCHANGE_COUNT).UseCount < 1)
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(15644);
            return;
        }

        SoundManager.Instance.PlayBtnScrollOpenSound();
        // The second argument selects the exchange kind: this button sends 1 and the five-time
        // button sends 2.
        PlayerClientCellInvoker.BankExchange(Player.LocalPlayer, 1);//兑换一次
    }

    void ExchangeFive(GameObject go)
    {
        if (vipdata.BankExchangeNum - Player.LocalPlayer.GetControlProperty(ControlType.TYPE_BANK_EXCHANGE_COUNT).UseCount < 1)
        {
            UICommon.ShowMessage(15644);
            return;
        }

        PlayerClientCellInvoker.BankExchange(Player.LocalPlayer, 2); //兑换五次
    }

    public void BackBtnOnClick(GameObject go)
    {
        // Stops the talk loop and the ShowTips chain, then destroys popups still queued; popups
        // already shown are left to their tween.
        StopAllCoroutines();
        iswork = false;
        foreach (GameObject goQueued in ShowList)
            GameObject.Destroy(goQueued);
        ShowList.Clear();
        // Clearing here empties the record history whenever the panel is left.
        UIDataMgr.Ins.BankBusiness.Clear();
        AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(true);

        // When opened from the main screen the flag is reset and control returns to the parent;
        // with no parent, the resident bank window is destroyed instead.
        if (IsMainOpen)
        {
            IsMainOpen = false;
            _GetController().GetParent().Back();
        }
        else if (_GetController().GetParent() != null)
        {
            _GetController().GetParent().Back();
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Bank, true);
        }
    }

    void OnShowRecord(GameObject go)
    {
        RecordRS.SetData();
        SoundManager.Instance.PlayButtonClickSound();

        goRecord.SetActive(true);
    }

    void OnCloseRecord(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        goRecord.SetActive(false);
    }

    void OnShowInfo(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        goInfoPanel.SetActive(true);
    }

    void OnCloseInfo(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        goInfoPanel.SetActive(false);
    }
}
