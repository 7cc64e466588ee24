/*
 * Fills and drives the player settings panel. InitContent writes the labels and the current render
 * quality, sound, visible-player and push states, and Awake binds the sound and push toggles. A
 * quality button does not apply at once: clicking a different level keeps the toggles on the held
 * level and asks for confirmation, and only a confirm callback changes the held level, which
 * SetEffect then writes and saves. The visible-player option writes
 * RemoteSlavePlayerManager.MaxRemoteSlaveCount directly, with 0 for Only, and SetEffect keeps that
 * 0 when quality changes. Sound toggles switch volumes between 0 and 1.
 */
using UnityEngine;

/// <summary>
/// 玩家系统设置
/// </summary>
public class UIPlayerSystemSetting : MonoBehaviour
{
    public static string PlayerSendSdkMessage = "PlayerSendSdkMessage";

    #region 组件引用

    public UIPlayerInfoComponent mControlInstance;
    public UILabel mTitleShow;
    public Transform mScreenQuality;
    public UILabel mScreenQualityTitle;
    public Transform mAudioControl;
    public UILabel mAudioControlTitle;
    public Transform mShowPlayer;
    public UILabel mShowPlayerTitle;

    public Transform mTipContol;
    public UILabel mTipControlTitle;

    /// <summary>
    /// Render level chosen on this panel. Each change passes through SetDefaultQuality into
    /// SetEffect, which copies it to RenderQualityManager.LevelSetting.
    /// </summary>
    private RenderQualityManager.RenderLevel _effectShowTypeValue;
    /// <summary>
    /// Held visible-player option, either Little or Only.
    /// </summary>
    private HeroShows LinShiPingBiRenShu;
    #endregion

    /// <summary>
    /// The quality and visible-player toggles are bound in InitContent, not here.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(mAudioControl.Find("YinXiao").gameObject).onClick = YinXiaoClick;
        UIEventListener.Get(mAudioControl.Find("YinZhi").gameObject).onClick = YinZhiClick;
        UIEventListener.Get(mTipContol.Find("Control").gameObject).onClick = mTipControlClick;
    }

    /// <summary>
    /// Shows the resident touch-notice window with text entry 74 as its message. The handlers down
    /// to mJiNengDianRefreshClick do the same, except mShopRefreshClick and mTipControlClick.
    /// </summary>
    void YuYinClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(74).Name);
    }
    void mHaoYouSettingClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(74).Name);
    }
    void mGongHuiSettingClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(74).Name);
    }

    void mShopRefreshClick(GameObject go)
    {
    }
    void mTelvarelJiRefreshClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(74).Name);
    }
    void mMailFefreshClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(74).Name);
    }

    /// <summary>
    /// The old value is read once, and its inverse goes to the stored switch, the checkmark and the
    /// SDK push mode, so all three agree.
    /// </summary>
    void mTipControlClick(GameObject go)
    {
        bool isPush = AndroidPushMgr.getInstance().GetAndroidPushSwitch();
        AndroidPushMgr.getInstance().SetAndroidPushSwitch(!isPush);
        mTipContol.Find("Control").Find("Checkmark").gameObject.SetActive(!isPush);
        SdkManagerNew.Instance.SetPushMode(!isPush);
    }
    void mJiNengDianRefreshClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(74).Name);
    }

    void SendMessageInit()
    {
    }
    /// <summary>
    /// Each Fill step looks up children by fixed names and caches the toggles that later clicks
    /// use, so the quality and visible-player handlers assume this has run.
    /// </summary>
    public void InitContent()
    {
        InitStaticContent();
        FillHuaMianZHiLiang();
        FillYinYueYinXiao();
        FillTongPingRenShu();
        FillTipControl();
    }

    void InitStaticContent()
    {
        mTitleShow.text = UICommon.GetTextName(11026);
        mScreenQualityTitle.text = UICommon.GetTextName(11031);
        mAudioControlTitle.text = UICommon.GetTextName(11032);
        mShowPlayerTitle.text = UICommon.GetTextName(11033);
        mTipControlTitle.text = UICommon.GetTextName(11034);
    }

    private UIToggle _quantityHighToggle;
    private UIToggle _quantityMiddleToggle;
    private UIToggle _quantityLowToggle;
    void FillHuaMianZHiLiang()
    {
        // Starting from the saved level means the SetEffect reached through SetDefaultQuality
        // below finds no change and saves nothing.
        _effectShowTypeValue = RenderQualityManager.LevelSetting;

        var highT = mScreenQuality.Find("High");
        _quantityHighToggle = highT.GetComponent<UIToggle>();
        highT.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(11035);
        UIEventListener.Get(highT.gameObject).onClick = OnClickHightAudio;

        var midT = mScreenQuality.Find("Middle");
        _quantityMiddleToggle = midT.GetComponent<UIToggle>();
        midT.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(11036);
        UIEventListener.Get(midT.gameObject).onClick = OnClickMiddleAudio;

        var lowT = mScreenQuality.Find("Low");
        _quantityLowToggle = lowT.GetComponent<UIToggle>();
        lowT.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(11041);
        UIEventListener.Get(lowT.gameObject).onClick = OnClickLowAudio;

        // High is marked as the initial toggle, and SetDefaultQuality then sets all three values
        // from the held level.
        _quantityHighToggle.startsActive = true;
        SetDefaultQuality();
    }

    private void OnClickHightAudio(GameObject go)
    {
        // Clicking the level already held does nothing, not even the click sound.
        if (_effectShowTypeValue == RenderQualityManager.RenderLevel.HIGHEDN)
        {
            return;
        }
        SoundManager.Instance.PlayButtonClickSound();

        // The toggles are set from the held level, not the clicked one, while the dialog is open.
        // If the player cancels, that state stays.
        SetDefaultQuality();
        UICommon.ShowMessageBox(ViSealedDB<UITextStruct>.Data(80141).Name, HighCallBack, CancelCallBack);
    }

    private void OnClickMiddleAudio(GameObject go)
    {
        if (_effectShowTypeValue == RenderQualityManager.RenderLevel.MIDDLEEND)
        {
            return;
        }
        SoundManager.Instance.PlayButtonClickSound();

        SetDefaultQuality();
        UICommon.ShowMessageBox(ViSealedDB<UITextStruct>.Data(80141).Name, MiddleCallBack, CancelCallBack);
    }

    private void OnClickLowAudio(GameObject go)
    {
        if (_effectShowTypeValue == RenderQualityManager.RenderLevel.LOWEND)
        {
            return;
        }
        SoundManager.Instance.PlayButtonClickSound();

        SetDefaultQuality();
        UICommon.ShowMessageBox(ViSealedDB<UITextStruct>.Data(80141).Name, LowCallBack, CancelCallBack);
    }

    private void HighCallBack()
    {
        // Confirming stores the choice, and SetDefaultQuality then moves the toggles and applies
        // it through SetEffect.
        _effectShowTypeValue = RenderQualityManager.RenderLevel.HIGHEDN;
        SetDefaultQuality();
    }

    private void MiddleCallBack()
    {
        _effectShowTypeValue = RenderQualityManager.RenderLevel.MIDDLEEND;
        SetDefaultQuality();
    }

    private void LowCallBack()
    {
        _effectShowTypeValue = RenderQualityManager.RenderLevel.LOWEND;
        SetDefaultQuality();
    }
    /// <summary>
    /// Cancelling keeps the held level, which the toggles already show.
    /// </summary>
    private void CancelCallBack()
    {
        //do nothing
    }

    /// <summary>
    /// Exactly one toggle ends on for each of the three levels. Any other value leaves the toggles
    /// as they were, and SetEffect still runs.
    /// </summary>
    private void SetDefaultQuality()
    {
        if (_effectShowTypeValue == RenderQualityManager.RenderLevel.HIGHEDN)
        {
            _quantityHighToggle.value = true;
            _quantityMiddleToggle.value = false;
            _quantityLowToggle.value = false;
        }
        else if (_effectShowTypeValue == RenderQualityManager.RenderLevel.MIDDLEEND)
        {
            _quantityHighToggle.value = false;
            _quantityMiddleToggle.value = true;
            _quantityLowToggle.value = false;

        }
        else if (_effectShowTypeValue == RenderQualityManager.RenderLevel.LOWEND)
        {
            _quantityHighToggle.value = false;
            _quantityMiddleToggle.value = false;
            _quantityLowToggle.value = true;

        }

        SetEffect();//界面显示切换时候立刻应用画质设置
    }

    UIToggle LittePeopleShow;//少量
    UIToggle OnlySelfShow;//只有自己

    void FillTongPingRenShu()
    {
        var lt = mShowPlayer.Find("Little");
        LittePeopleShow = lt.GetComponent<UIToggle>();
        lt.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(11042);
        UIEventListener.Get(lt.gameObject).onClick = OnClickControlLittleHeroNum;
        
        var pt = mShowPlayer.Find("Only");
        OnlySelfShow = pt.GetComponent<UIToggle>();
        pt.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(11043);
        UIEventListener.Get(pt.gameObject).onClick = OnClickControlSelfHeroNum;

        //判断镜像人数是否为0, 为0则镜像人数选项选择只显示自己
        if (RemoteSlavePlayerManager.MaxRemoteSlaveCount == 0)
        {
            LinShiPingBiRenShu = HeroShows.Only;
            OnlySelfShow.startsActive = true;
        }
        else
        {
            LinShiPingBiRenShu = HeroShows.Little;
            LittePeopleShow.startsActive = true;
        }
        // On start, Little recomputes MaxRemoteSlaveCount from the current render level, while
        // Only keeps it at 0.
        SetHeroNumQuality();
    }

    private void OnClickControlLittleHeroNum(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Unlike the quality buttons, the sound plays before the same-option check, so a repeat
        // click is still heard.
        if (LinShiPingBiRenShu == HeroShows.Little)
        {
            return; 
        }
        LinShiPingBiRenShu = HeroShows.Little;
        SetHeroNumQuality();
    }

    private void OnClickControlSelfHeroNum(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (LinShiPingBiRenShu == HeroShows.Only)
        {
            return;
        }
        LinShiPingBiRenShu = HeroShows.Only;
        SetHeroNumQuality();
    }

    private void SetHeroNumQuality()
    {
        if (LinShiPingBiRenShu == HeroShows.Little)
        {
            LittePeopleShow.value = true;
            OnlySelfShow.value = false;
            // Little takes the count from the current render level. SetEffect repeats this when
            // quality changes unless the count is 0.
            RemoteSlavePlayerManager.MaxRemoteSlaveCount = RemoteSlavePlayerManager.GetMaxRemoteSlaveCountByCurrentRenderLevel();
        }
        else if (LinShiPingBiRenShu == HeroShows.Only)
        {
            LittePeopleShow.value = false;
            OnlySelfShow.value = true;
            RemoteSlavePlayerManager.MaxRemoteSlaveCount = 0;
        }
    }

    void YinXiaoClick(GameObject go)
    {
        // Only UIVolume is tested, but UI and effect volumes switch together. A UIVolume of 0.5
        // counts as on, so both drop to 0 and the checkmark clears.
        if (SoundManager.UIVolume > 0)
        {
            SoundManager.UIVolume = 0;
            SoundManager.EffectVolume = 0;
            mAudioControl.Find("YinXiao").Find("Checkmark").gameObject.SetActive(false);
        }
        else
        {
            SoundManager.UIVolume = 1;
            SoundManager.EffectVolume = 1;
            mAudioControl.Find("YinXiao").Find("Checkmark").gameObject.SetActive(true);
        }
    }
    void YinZhiClick(GameObject go)
    {
        // Background volume switches on its own, between 0 and 1.
        if (SoundManager.BGVolume > 0)
        {
            SoundManager.BGVolume = 0;
            mAudioControl.Find("YinZhi").Find("Checkmark").gameObject.SetActive(false);
        }
        else
        {
            SoundManager.BGVolume = 1;
            mAudioControl.Find("YinZhi").Find("Checkmark").gameObject.SetActive(true);
        }
    }

    void FillYinYueYinXiao()
    {
        // A checkmark shows on whenever its volume is above 0, the same test the click handlers
        // use. The effect volume is not checked.
        if (SoundManager.UIVolume > 0)
        {
            mAudioControl.Find("YinXiao").Find("Checkmark").gameObject.SetActive(true);
        }
        else
        {
            mAudioControl.Find("YinXiao").Find("Checkmark").gameObject.SetActive(false);
        }
        if (SoundManager.BGVolume > 0)
        {
            mAudioControl.Find("YinZhi").Find("Checkmark").gameObject.SetActive(true);
        }
        else
        {
            mAudioControl.Find("YinZhi").Find("Checkmark").gameObject.SetActive(false);
        }
        mAudioControl.Find("YinXiao/Label").GetComponent<UILabel>().text = UICommon.GetTextName(11044);
        mAudioControl.Find("YinZhi/Label").GetComponent<UILabel>().text = UICommon.GetTextName(11045);
    }

    void FillTipControl()
    {
        //显示推送开关
        mTipContol.Find("Control/Label").GetComponent<UILabel>().text = UICommon.GetTextName(11024);
        // The checkmark mirrors the stored push switch; the SDK push mode is written only when the
        // toggle is clicked.
        bool isPush = AndroidPushMgr.getInstance().GetAndroidPushSwitch();
        mTipContol.Find("Control").Find("Checkmark").gameObject.SetActive(isPush);
    }

    /// <summary>
    /// The level is written and saved only when it differs from the saved one, so repeat calls with
    /// the same level do nothing. A non-zero player count is recomputed for the new level, while a
    /// count of 0, which the Only option uses, is kept.
    /// </summary>
    public void SetEffect()
    {
        if (_effectShowTypeValue != RenderQualityManager.LevelSetting)
        {
            RenderQualityManager.LevelSetting = _effectShowTypeValue;
            if (RemoteSlavePlayerManager.MaxRemoteSlaveCount != 0)
            {
                RemoteSlavePlayerManager.MaxRemoteSlaveCount =
                    RemoteSlavePlayerManager.GetMaxRemoteSlaveCountByCurrentRenderLevel();
            }
            RenderQualityManager.SaveSetting();
        }
    }
}
