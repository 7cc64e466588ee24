/*
 * Shows the player level-up popup. A caller marks a level-up as pending with PlayerLevelUp, and
 * ShowWnd then checks that flag, fills the "from" labels from values HideWnd recorded earlier and
 * the "to" level from the current level, and starts a staged animation. The backdrop click handler
 * is cleared on entry and rebound 1.5 seconds later, so the popup cannot be dismissed at once.
 * PlayEffectStart shows the title light right away and, 0.6 seconds later, the content, arrows and
 * property rows, whose right-hand numbers count up in coroutines. Closing restores the joystick if
 * this panel hid it, records the current level for the next popup and tells PopupShowManager it is
 * done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 玩家等级提升界面
/// </summary>
public class UIPlayerLevelUpComponent : BaseSubPanelComp
{

    public UIPlayTween PlayTween;//整体动画
    public GameObject TitleEffect;
    public UILabel ClickText;//继续文本

    public GameObject TitleLightEffect;//显示在升级标题之前
    public MeshRenderer TitleLightMesh; // 升级光的mesh

    public UITexture TitleTexture; // 主角的图片显示

    public GameObject ContentContainer;
    public GameObject ArrowEffect;

    public TweenScale RightLabelBeginTw;
    public TweenScale RightLabelIdelTw;

    public TweenAlpha[] PropertyTwAlphas;
    public TweenPosition[] PropertyTwPos;
    public TweenAlpha[] PropertyArrowTwAlphas;
    public TweenPosition[] PropertyArrowTwPos;
    public UILabel[] LblPropertyRights;

    /// <summary>
    /// Cached once in AddReference by fixed child paths; later methods use them without null
    /// checks.
    /// </summary>
    private UILabel _playerLevelFrom;
    private UILabel _playerLevelTo;
    private UILabel _curTiLiFrom;
    private UILabel _curTiLiTo;
    private UILabel _maxTiLiFrom;
    private UILabel _maxTiLiTo;
    private UILabel _heroMaxLevelFrom;
    private UILabel _heroMaxLevelTo;
    private UILabel _showtext;
    /// <summary>
    /// _prePlayerLevel, _preMaxTiLi and _preHeroMaxLevel are set only in HideWnd, so they stay 0
    /// until HideWnd has run once. _preCurTiLi is derived in ShowWnd instead.
    /// </summary>
    private int _prePlayerLevel;
    private int _preCurTiLi;
    private int _preMaxTiLi;
    private int _preHeroMaxLevel;
    //当前升级对应的最大属性
    private float _curPlayerLevel;
    private float _curCurTiLi;
    private float _curMaxTiLi;
    private float _curHeroMaxLevel;

    /// <summary>
    /// _show is the pending flag, set by PlayerLevelUp and read by ShowWnd and IsShowEnable.
    /// _doCloseJoyStick tells CloseWinAfter to re-enable the joystick.
    /// </summary>
    private bool _show;
    private bool _doCloseJoyStick;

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
        _playerLevelFrom = transform.Find("AnchorCenter/LevelUpInfo/Level/PlayerLevelFrom").GetComponent<UILabel>();
        _playerLevelTo = transform.Find("AnchorCenter/LevelUpInfo/Level/PlayerLevelTo").GetComponent<UILabel>();
        _curTiLiFrom = transform.Find("AnchorCenter/LevelUpInfo/CurrentTiLi/CurTiLiFrom").GetComponent<UILabel>();
        _curTiLiTo = transform.Find("AnchorCenter/LevelUpInfo/CurrentTiLi/CurTiLiTo").GetComponent<UILabel>();
        _maxTiLiFrom = transform.Find("AnchorCenter/LevelUpInfo/MaxTiLi/MaxTiLiFrom").GetComponent<UILabel>();
        _maxTiLiTo = transform.Find("AnchorCenter/LevelUpInfo/MaxTiLi/MaxTiLiTo").GetComponent<UILabel>();
        _heroMaxLevelFrom = transform.Find("AnchorCenter/LevelUpInfo/HeroMaxLevel/HeroMaxLevelFrom").GetComponent<UILabel>();
        _heroMaxLevelTo = transform.Find("AnchorCenter/LevelUpInfo/HeroMaxLevel/HeroMaxLevelTo").GetComponent<UILabel>();
        _showtext = transform.Find("AnchorCenter/LevelUpInfo/ShowText").GetComponent<UILabel>();

        // The popup starts with its content and the shared backdrop hidden; ShowWnd turns both on.
        transform.Find("AnchorCenter").gameObject.SetActive(false);
        transform.parent.Find("Shader").gameObject.SetActive(false);

        // NGUI draws panels with a higher depth on top, so 9000 keeps this popup above panels with
        // lower depth.
        UIPanel panel = transform.GetComponent<UIPanel>();
        if(panel != null)
            panel.depth = 9000;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

	/// <summary>
	/// Only marks a level-up as pending; nothing appears until ShowWnd runs.
	/// </summary>
	public void PlayerLevelUp()
	{
		_show = true;
	}

    public void ShowWnd()
    {
        // The backdrop handler is cleared on every call, even when nothing is pending, so a click
        // during the opening animation cannot close the popup.
        UIEventListener.Get(transform.parent.Find("Shader/Shader").gameObject).onClick = null;

        if(!_show) return;

        // This is scheduled before the guide and audio checks below. The handler is therefore
        // rebound even when those checks return without showing anything.
        Invoke("BindCloseEvent", 1.5f);

        WayGuideManangerN.Instance.End();
        cCharacterManager.Manual.TerminateMove_AICommand();

        UIFrameCheck.EnableUICamera(true);        

        //系统公告
        string upmes = string.Format(_GetTextName(9999014),Player.LocalPlayer.Property.Level.Value);
        
        //将升级消息显示
		UIDataMgr.Ins.ChatData.ReceiveSystemMsg(upmes);

        // At guide step 1350 the pending flag is dropped and nothing is shown, but the chat
        // message above has already been sent.
        int guideId = UIDataMgr.Ins.Guide.GetGuideSept();
        if (guideId == 1350)
        {
            _show = false;
            return;
        }

        // While audio is not ready, this returns with _show still true. IsShowEnable keeps
        // reporting a pending popup, and a later ShowWnd can show it.
        if (AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }

        //播放升级声音
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[19], 150, 1f);

        //显示弹出面板
        transform.parent.Find("Shader").gameObject.SetActive(true);
        transform.Find("AnchorCenter").gameObject.SetActive(true);

        //获取当前等级的信息
        PlayerLevelStruct preLevelStruct = ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value);
        // Stamina before the level-up is current stamina minus what this level grants, clamped at
        // 0. For example, 130 with a grant of 60 gives 70, and 40 with a grant of 60 gives 0.
        _preCurTiLi = (int)(Player.LocalPlayer.Tili - preLevelStruct.m_iAddStrength);
        if (_preCurTiLi < 0)
        {
            _preCurTiLi = 0;
        }

        _showtext.text = _GetTextName(90300610);
        ClickText.text = _GetTextName(15196);

        // The "from" side uses the HideWnd snapshot, while _ShowPlayerLevelUpInfo fills the "to"
        // level from the current level.
        _playerLevelFrom.text = string.Format(_GetTextName(90300620), _prePlayerLevel);
        _curTiLiFrom.text = _preCurTiLi.ToString();
        _maxTiLiFrom.text = _preMaxTiLi.ToString();
        _heroMaxLevelFrom.text = _preHeroMaxLevel.ToString();

        Transform anchor = transform.Find("AnchorCenter/LevelUpInfo");
        // When the SaoDang window is open, it closes through its back button, and only then are
        // the task, hero info and hero list windows stepped back. The daily task window is stepped
        // back in either case.
        if (AllWndInstance.Instance.SaoDangWndInstance.IsOpen())
        {
            AllWndInstance.Instance.SaoDangWndInstance.Comp._BackBtnOnClick(null);
            if (AllWndInstance.Instance.TaskWndInstance.IsOpen())
                AllWndInstance.Instance.TaskWndInstance.GetParent().Back();
            if (AllWndInstance.Instance.HeroInfoMainIns.IsOpen())
                AllWndInstance.Instance.HeroInfoMainIns.GetParent().Back();
            if (AllWndInstance.Instance.ReHeroListIns.IsOpen())
                AllWndInstance.Instance.ReHeroListIns.GetParent().Back();
        }
        if (AllWndInstance.Instance.DailyMainTaskIns.IsOpen())
            AllWndInstance.Instance.DailyMainTaskIns.GetParent().Back();

        _ShowPlayerLevelUpInfo();

        _show = false;

        //处理虚拟摇杆的关闭问题
        if (JoyStickManager.Instance.SetJoyStickActive((int)WndModuleDefine.WNDMODULE.WND_PlayerLevelUp, false))
        {
            // The flag is set only when SetJoyStickActive returns true, and only then does
            // CloseWinAfter re-enable the joystick.
            _doCloseJoyStick = true;
        }

        PlayEffectStart();
    }

    private void BindCloseEvent()
    {
		UIEventListener.Get(transform.parent.Find("Shader/Shader").gameObject).onClick = _BackBtnOnClick;
    }

    private void PlayEffectStart()
    {
        // Every animated part is reset to hidden, so a repeated show restarts from the same state.
        ClickText.gameObject.SetActive(false);
        TitleEffect.SetActive(false);
        TitleLightEffect.SetActive(false);

        ContentContainer.SetActive(false);

        ArrowEffect.SetActive(false);
        RightLabelBeginTw.enabled = false;
        RightLabelIdelTw.enabled = false;

        for (int i = 0; i < PropertyTwAlphas.Length; ++i)
        {
            PropertyTwAlphas[i].gameObject.SetActive(false);
        }
        
        PlayTween.Play(true);
        // Any pending reveal is cancelled first, so two quick starts do not run ShowTitleEffect
        // twice.
        if (IsInvoking("ShowTitleEffect"))
        {
            CancelInvoke("ShowTitleEffect");
        }

        Invoke("ShowTitleEffect", 0.6f);

        //中间的标题光效
        OnTitleLightEffect();
    }

    private void OnTitleLightEffect()
    {                              
        TitleLightEffect.SetActive(true);
    }

    private void ShowTitleEffect()
    {
        TitleEffect.SetActive(true);
        ClickText.gameObject.SetActive(true);

        ContentContainer.SetActive(true);

        ArrowEffect.SetActive(true);
        // ResetToBeginning before enabling restarts each tween from its first frame instead of
        // resuming it.
        RightLabelBeginTw.ResetToBeginning();
        RightLabelBeginTw.enabled = true;

        RightLabelIdelTw.ResetToBeginning();
        RightLabelIdelTw.enabled = true;


        //属性变化
        PlayPropertyEffect();
    }

    private void PlayPropertyEffect()
    {
        PlayerLevelStruct levelStruct = ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value);
        // With no table row for the level, no row animates and the rows stay hidden as
        // PlayEffectStart left them.
        if (levelStruct == null)
        {
            HayUtil.Debug.Log("UIPlayerLevelUpComponent,PlayPropertyEffect,levelStruct == null,Level:" + Player.LocalPlayer.Property.Level.Value);
            return;
        }

        // These are the targets the counters climb to: current stamina, then this level's max
        // stamina and hero level cap, for rows 0 to 2.
        int[] preValues = {
                                (int)Player.LocalPlayer.Tili,
                                levelStruct.m_iStrengthMax,
                                levelStruct.m_iHeroLevelMax
                            };

        for (int i = 0; i < PropertyTwAlphas.Length; i++)
        {
            var tw = PropertyTwAlphas[i];
            tw.ResetToBeginning();
            tw.enabled = true;
            tw.gameObject.SetActive(true);
            // Rows 0 to 2 also need entries in PropertyArrowTwAlphas, PropertyArrowTwPos and
            // LblPropertyRights. The arrow and counter copy the row's delay so they start
            // together.
            if (i < 3)//前三项属性带箭头效果
            {
                var twArrowAlpha = PropertyArrowTwAlphas[i];
                twArrowAlpha.delay = tw.delay;
                twArrowAlpha.gameObject.SetActive(true);
                // A value of 0 keeps the arrow invisible until its delay ends.
                twArrowAlpha.value = 0f;
                twArrowAlpha.ResetToBeginning();
                twArrowAlpha.enabled = true;

                var twArrowPos = PropertyArrowTwPos[i];
                twArrowPos.delay = tw.delay;
                twArrowPos.ResetToBeginning();
                twArrowPos.enabled = true;

                SetAttri(i, preValues[i], tw.delay);
            }
        }


        for (int i = 0; i < PropertyTwPos.Length; i++)
        {
            var tw = PropertyTwPos[i];
            tw.ResetToBeginning();
            tw.enabled = true;
        }
    }

	/// <summary>
	/// The label is set to "0" at once so no old number shows during the delay.
	/// </summary>
	private void SetAttri(int index,int value,float delay)
    {
        var rights = LblPropertyRights[index];
        rights.text = "0";
        StartCoroutine(ShowNumEffect(rights, value, delay));
    }

    IEnumerator ShowNumEffect(UILabel lab, int targetNum, float delay = 0f, bool isPercent = false)
    {
        yield return new WaitForSeconds(delay);
        int count = 0;
        // The count rises in about 15 steps of 0.04 seconds. A target of 120 uses steps of 8 and
        // reaches 120 after 0.6 seconds; targets under 15 use steps of 1, so 10 takes 10 steps.
        int gap = targetNum / 15;
        if (gap <= 0)
        {
            gap = 1;
        }
        while (count < targetNum)
        {
            yield return new WaitForSeconds(0.04f);
            count += gap;
            if (isPercent)
            {
                lab.text = string.Format("{0}%", count);
            }
            else
            {
                lab.text = count.ToString();
            }
        }
        // The last step can pass the target (100 uses steps of 6 and shows 102), so the exact
        // value is written here. A target of 0 or below skips the loop and shows the target
        // directly.
        if (isPercent)
        {
            lab.text = string.Format("{0}%", targetNum);
        }
        else
        {
            lab.text = targetNum.ToString();
        }
    }

    void _ShowPlayerLevelUpInfo()
    {
        _playerLevelTo.text = string.Format(_GetTextName(90300620), Player.LocalPlayer.Property.Level.Value.ToString());
    }

    /// <summary>
    /// Besides hiding, this records the current level, max stamina and hero level cap as the "from"
    /// values for the next ShowWnd.
    /// </summary>
    public void HideWnd()
    {
        transform.Find("AnchorCenter").gameObject.SetActive(false);
        transform.parent.Find("Shader").gameObject.SetActive(false);
        PlayerLevelStruct levelData = ViSealedDB<PlayerLevelStruct>.Data((int)Player.LocalPlayer.Property.Level.Value);
        _prePlayerLevel = Player.LocalPlayer.Property.Level.Value;
        _preMaxTiLi = levelData.m_iStrengthMax;
        _preHeroMaxLevel = levelData.m_iHeroLevelMax;
    }

    /// <summary>
    /// True from PlayerLevelUp until ShowWnd has populated the popup or hit guide step 1350.
    /// </summary>
    public bool IsShowEnable()
    {
        return _show;
    }

    public void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        if (Player.LocalPlayer.Property.NowMissionID.Value == 20106)
        {
            List<int> temList = new List<int>();
            temList.Add(1001);
            temList.Add(1103);
        }
        CloseWinAfter();
    }

    /// <summary>
    /// The joystick is restored and the level snapshot is taken before PopupShowManager.Finish is
    /// told this popup is over.
    /// </summary>
    private void CloseWinAfter()
    {
        if (_doCloseJoyStick)
        {
            JoyStickManager.Instance.SetJoyStickActive((int)WndModuleDefine.WNDMODULE.WND_PlayerLevelUp, true);
        }
        HideWnd();
        PopupShowManager.Instance.Finish(0f);
    }

}
