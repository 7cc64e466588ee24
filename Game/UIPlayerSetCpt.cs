/*
 * Builds the settings window's sound, quality, visibility and notification rows and handles their
 * clicks. AddReference runs Init, which caches the current render level, sets titles from text ids
 * and binds the close, return and exit buttons. It then runs FillContent, which labels each row,
 * binds its button and draws its on or off state. Only sound and quality change anything: sound
 * writes SoundManager volumes at once, while quality edits _effectShowTypeValue after a
 * confirmation dialog and is committed to RenderQualityManager by OnClosed. The other rows keep an
 * off look and either show a notice or only play a click sound.
 */
using UnityEngine;

public class UIPlayerSetCpt : BaseWinPanel
{
    public UILabel _tittleLab;
    public UILabel _AudioTittleLab;
    public UILabel _quantityTittleLab;
    public UILabel _tuiSongTittleLab;
    public GameObject _closedBtn;
    public GameObject _exitBtn;
    public GameObject _returnGameBtn;

    /// <summary>
    /// Row roots are not assigned in this code; the fill methods look up children such as Label,
    /// Tittle, Button, High, Middle and Low under them by name.
    /// </summary>
    public GameObject _xiaoGuoYinXiaoGo;
    public GameObject _beiTelvarelYinXiaoGo;
    public GameObject _autoPlayVideoGo;
    public GameObject _huaZhiGo;
    public GameObject _tongPingKeJianGo;
    public GameObject _getTiLiGo;
    public GameObject _tiLiIsFullGo;

    public GameObject _refreshShopGo;
    public GameObject _arenaJieSuanGo;

    /// <summary>
    /// Level chosen in this window, copied from RenderQualityManager in Init. It changes only
    /// through the confirm callbacks and is written back in OnClosed.
    /// </summary>
    private RenderQualityManager.RenderLevel _effectShowTypeValue;

    /// <summary>
    /// Toggles on the High, Middle and Low quality children; SetDefaultQuality turns exactly one of
    /// them on to match _effectShowTypeValue.
    /// </summary>
    private UIToggle _quantityHighToggle;
    private UIToggle _quantityMiddleToggle;
    private UIToggle _quantityLowToggle;

    /// <summary>
    /// Sprite names passed to UICommon.SetButtonSpr for the on and off look of a row's button.
    /// </summary>
    private readonly string _open = "YiKaiQi";
    private readonly string _unOpen = "YiGuanBi";

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Init must run first: it sets _effectShowTypeValue, which FillQuantity reads through
        // SetDefaultQuality to pick the initial toggle.
        Init();
        FillContent();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void Init()
    {
        _effectShowTypeValue = RenderQualityManager.LevelSetting;
        _tittleLab.text = _GetTextName(15085);
        _AudioTittleLab.text = _GetTextName(15087);
        _quantityTittleLab.text = _GetTextName(15088);
        _tuiSongTittleLab.text = _GetTextName(15412);

        // The return button shares OnClosed with the close button, so both commit a changed
        // quality level before closing.
        UIEventListener.Get(_closedBtn).onClick = OnClosed;
        UIEventListener.Get(_exitBtn).onClick = OnExitGame;
        UIEventListener.Get(_returnGameBtn).onClick = OnClosed;

        // Sets the exit and return buttons' captions on their Label children, reusing one variable
        // for both.
        UILabel lbBackGame = GetElement<UILabel>(_exitBtn, "Label");
        lbBackGame.text = _GetTextName(15091);
        lbBackGame = GetElement<UILabel>(_returnGameBtn, "Label");
        lbBackGame.text = _GetTextName(15092);
    }

    private void FillContent()
    {
        FillAudio();
        FillQuantity();
        FillSetTuiSong();
    }

    private void FillAudio()
    {
        //音效
        UILabel lb = GetElement<UILabel>(_xiaoGuoYinXiaoGo, "Label");
        lb.text = _GetTextName(15400);

        UIButton btn = GetElement<UIButton>(_xiaoGuoYinXiaoGo, "Button");
        UIEventListener.Get(btn.gameObject).onClick = new UIEventListener.VoidDelegate(OnSetSound);
        lb = GetElement<UILabel>(btn.gameObject, "Label");

        // The switch reads as on when UIVolume is above zero; EffectVolume is not consulted.
        if (AudioIsOpen())
        {
            UICommon.SetButtonSpr(btn, _open);
            lb.text = _GetTextName(15398);
        }
        else
        {
            UICommon.SetButtonSpr(btn, _unOpen);
            lb.text = _GetTextName(15399);
        }

        //背景音乐
        lb = GetElement<UILabel>(_beiTelvarelYinXiaoGo, "Label");
        lb.text = _GetTextName(15401);
        
        btn = GetElement<UIButton>(_beiTelvarelYinXiaoGo, "Button");
        UIEventListener.Get(btn.gameObject).onClick = OnClickBackgroundAudio;
        lb = GetElement<UILabel>(btn.gameObject, "Label");

        // Background music and auto-play voice are always drawn off here; their clicks only show
        // the notice with text id 74.
        UICommon.SetButtonSpr(btn, _unOpen);
        lb.text = _GetTextName(15399);

        //剧情自动播放语音
        lb = GetElement<UILabel>(_autoPlayVideoGo, "Label");
        lb.text = _GetTextName(15402);

        btn = GetElement<UIButton>(_autoPlayVideoGo, "Button");
        UIEventListener.Get(btn.gameObject).onClick = OnClickAutoPlayVoice;
        lb = GetElement<UILabel>(btn.gameObject, "Label");

        UICommon.SetButtonSpr(btn, _unOpen);
        lb.text = _GetTextName(15399);
    }

    private void FillQuantity()
    {
        //画质显示
        UILabel lb = GetElement<UILabel>(_huaZhiGo, "Tittle");
        lb.text = _GetTextName(15403);

        //高画质
        UIButton btn = GetElement<UIButton>(_huaZhiGo, "High");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        lb.text = _GetTextName(15093);
        // The same High child carries both the UIButton whose click is bound and the UIToggle used
        // to show the current level.
        _quantityHighToggle = _huaZhiGo.transform.Find("High").GetComponent<UIToggle>();
        UIEventListener.Get(btn.gameObject).onClick = OnClickHightAudio;

        //中画质
        btn = GetElement<UIButton>(_huaZhiGo, "Middle");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        lb.text = _GetTextName(15094);
        _quantityMiddleToggle = _huaZhiGo.transform.Find("Middle").GetComponent<UIToggle>();
        UIEventListener.Get(btn.gameObject).onClick = OnClickMiddleAudio;

        //低画质
        btn = GetElement<UIButton>(_huaZhiGo, "Low");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        lb.text = _GetTextName(15095);
        _quantityLowToggle = _huaZhiGo.transform.Find("Low").GetComponent<UIToggle>();
        UIEventListener.Get(btn.gameObject).onClick = OnClickLowAudio;

        // Runs after all three toggles are found, since SetDefaultQuality writes to each of them.
        SetDefaultQuality();

        //同屏可见
        lb = GetElement<UILabel>(_tongPingKeJianGo, "Tittle");
        lb.text = _GetTextName(15404);

        //屏蔽他人
        btn = GetElement<UIButton>(_tongPingKeJianGo, "High");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        lb.text = _GetTextName(15405);
        // The visibility row reuses the High, Middle and Low child names; its three handlers only
        // play a click sound and store nothing.
        UIEventListener.Get(btn.gameObject).onClick = OnClickPingBiTaRen;

        //仅自己可见
        btn = GetElement<UIButton>(_tongPingKeJianGo, "Middle");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        lb.text = _GetTextName(15406);
        UIEventListener.Get(btn.gameObject).onClick = OnClickJvBuXianShi;

        //全部可见
        btn = GetElement<UIButton>(_tongPingKeJianGo, "Low");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        lb.text = _GetTextName(15407);
        UIEventListener.Get(btn.gameObject).onClick = OnClickQuanBuXianShi;
    }

    private void FillSetTuiSong()
    {
        // Each notification row is drawn off, and its click shows the notice with text id 74; no
        // state is read or saved.
        UILabel lb;
        UIButton btn;
        // 体力恢复失活通知
        lb = GetElement<UILabel>(_getTiLiGo, "Tittle");
        lb.text = _GetTextName(15408);

        btn = GetElement<UIButton>(_getTiLiGo, "Button");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        UIEventListener.Get(btn.gameObject).onClick = OnClickGetTiLi;
        UICommon.SetButtonSpr(btn, _unOpen);
        lb.text = _GetTextName(15399);

        // 体力已满通知
        lb = GetElement<UILabel>(_tiLiIsFullGo, "Tittle");
        lb.text = _GetTextName(15409);

        btn = GetElement<UIButton>(_tiLiIsFullGo, "Button");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        UIEventListener.Get(btn.gameObject).onClick = OnClickTiLiIsFull;
        UICommon.SetButtonSpr(btn, _unOpen);
        lb.text = _GetTextName(15399);

        // 商店刷新通知
        lb = GetElement<UILabel>(_refreshShopGo, "Tittle");
        lb.text = _GetTextName(15410);

        btn = GetElement<UIButton>(_refreshShopGo, "Button");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        UIEventListener.Get(btn.gameObject).onClick = OnClickRefreshShop;
        UICommon.SetButtonSpr(btn, _unOpen);
        lb.text = _GetTextName(15399);

        // 竞技场结算通知
        lb = GetElement<UILabel>(_arenaJieSuanGo, "Tittle");
        lb.text = _GetTextName(15411);

        btn = GetElement<UIButton>(_arenaJieSuanGo, "Button");
        lb = GetElement<UILabel>(btn.gameObject, "Label");
        UIEventListener.Get(btn.gameObject).onClick = OnClickArenaJieSuan;
        UICommon.SetButtonSpr(btn, _unOpen);
        lb.text = _GetTextName(15399);
    }

    #region Private Method

    #region 游戏设置

    private bool AudioIsOpen()
    {
        // Any positive UI volume counts as on, for example 0.5, so the switch state comes from
        // SoundManager instead of being stored here.
        return SoundManager.UIVolume > 0;
    }

    private void SetDefaultQuality()
    {
        // A level other than these three leaves the toggles as they are.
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
    }

    #endregion

    #region Handle Click Event Method

    private void OnClosed(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Writes and saves the level only when it changed, then destroys the settings window.
        if (_effectShowTypeValue != RenderQualityManager.LevelSetting)
        {
            RenderQualityManager.LevelSetting = _effectShowTypeValue;
            RenderQualityManager.SaveSetting();
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_PLAYERSET, true);
    }

    #region 游戏设置

    private void OnSetSound(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        UIButton btn = GetElement<UIButton>(_xiaoGuoYinXiaoGo, "Button");

        UILabel lb = GetElement<UILabel>(btn.gameObject, "Label");
        // Sets UI and effect volume both to 1 or both to 0, deciding by UIVolume alone. For
        // example, UIVolume 0.5 counts as on, so a click sets both to 0. The button is looked up
        // again by path because no reference to it is kept.
        if (!AudioIsOpen())
        {
            SoundManager.UIVolume = 1;
            SoundManager.EffectVolume = 1;
            UICommon.SetButtonSpr(btn, _open);
            lb.text = _GetTextName(15398);
        }
        else
        {
            SoundManager.UIVolume = 0;
            SoundManager.EffectVolume = 0;
            UICommon.SetButtonSpr(btn, _unOpen);
            lb.text = _GetTextName(15399);
        }
    }

    private void OnClickBackgroundAudio(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The notice window is activated through cWndManager before ShowMessage is called on its
        // instance; every placeholder row handler repeats this pair.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    /// <summary>
    /// 自动播放语音
    /// </summary>
    /// <param name="go"></param>
    private void OnClickAutoPlayVoice(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    /// <summary>
    /// 高画质
    /// </summary>
    /// <param name="go"></param>
    private void OnClickHightAudio(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Puts the toggles back on the level still in force before the dialog opens, so the
        // clicked option does not show as chosen unless HighCallBack runs on confirm.
        SetDefaultQuality();
        UICommon.ShowMessageBox(_GetTextName(80141), HighCallBack, CancelCallBack);
    }

    private void HighCallBack()
    {
        // Confirming only changes the local level and toggles; RenderQualityManager is updated
        // later in OnClosed.
        _effectShowTypeValue = RenderQualityManager.RenderLevel.HIGHEDN;
        SetDefaultQuality();
    }

    /// <summary>
    /// Cancel needs no work because the toggles were already reset before the dialog opened.
    /// </summary>
    private void CancelCallBack()
    {
        //DO NOTHING!!!
    }

    /// <summary>
    /// 中画质
    /// </summary>
    /// <param name="go"></param>
    private void OnClickMiddleAudio(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        SetDefaultQuality();
        UICommon.ShowMessageBox(_GetTextName(80141), MiddleCallBack, CancelCallBack);
    }

    private void MiddleCallBack()
    {
        _effectShowTypeValue = RenderQualityManager.RenderLevel.MIDDLEEND;
        SetDefaultQuality();
    }

    /// <summary>
    /// 低画质
    /// </summary>
    /// <param name="go"></param>
    private void OnClickLowAudio(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        SetDefaultQuality();
        UICommon.ShowMessageBox(_GetTextName(80141), LowCallBack, CancelCallBack);
    }

    private void LowCallBack()
    {
        _effectShowTypeValue = RenderQualityManager.RenderLevel.LOWEND;
        SetDefaultQuality();
    }

    /// <summary>
    /// 屏蔽他人
    /// </summary>
    /// <param name="go"></param>
    private void OnClickPingBiTaRen(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// 仅自己可见
    /// </summary>
    /// <param name="go"></param>
    private void OnClickJvBuXianShi(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// 全部可见
    /// </summary>
    /// <param name="go"></param>
    private void OnClickQuanBuXianShi(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    #endregion

    #region 推送设置

    /// <summary>
    /// 体力恢复提醒
    /// </summary>
    /// <param name="go"></param>
    private void OnClickGetTiLi(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    /// <summary>
    /// 体力已满提醒
    /// </summary>
    /// <param name="go"></param>
    private void OnClickTiLiIsFull(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    /// <summary>
    /// 商店可挑战次数刷新通知
    /// </summary>
    /// <param name="go"></param>
    private void OnClickRefreshShop(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    /// <summary>
    /// 竞技场结算通知
    /// </summary>
    /// <param name="go"></param>
    private void OnClickArenaJieSuan(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    #endregion

    private void OnExitGame(GameObject go)
    {
        // Destroys the player info and settings windows, returns to the main title, then logs out
        // of the SDK and the account, in that order.
        SoundManager.Instance.PlayBtnScrollOpenSound();
        //关闭个人信息中显示带标题的互斥界面及窗口
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_PlayerInfo, true);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_PLAYERSET, true);
        cGameChiefDispatcher.Instance.ExitGameToMainTitle();

        SdkManagerNew.Instance.Logout();

        AccountClientCellInvoker.LogOut(Account.Instance);
    }
    #endregion

    #endregion
}
