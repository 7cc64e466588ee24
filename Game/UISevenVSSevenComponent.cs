/*
 * Runs the seven-versus-seven battle panel. The first AddReference loads the top title, takes
 * SevenBattleDetail from the data manager, finds the group cards and runs _Init, which shows
 * either the ready state (no groups, with a looping talk bubble) or the go state (one card per
 * group, showing the opponent's heroes or a win or loss result). The go button sends a match
 * request and opens the match panel. MatchSuccess, called from outside, reloads _data, and after
 * the tween and Invoke delays _HideMatchPanel redraws the cards. Remaining attempts are always the
 * VIP SevenArenaNum minus the control property's UseCount, and they are refreshed whenever the
 * player's control list changes. Side panels list score rewards, whose claimed state comes from
 * bits of the control Flag, and rank rewards through UIDragPanelOptimise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UISevenVSSevenComponent : BaseSubPanelComp
{
    #region Fields
    public GameObject bottom;
    public UILabel rank;
    public UILabel score;
    public UILabel title;
    public UILabel times;
    public UILabel time;
    public GameObject tipBtn;
    public GameObject rankBtn;
    public GameObject checkBtn;
    public GameObject scoreBtn;
    public GameObject goBtn;
    public GameObject helpBtn;
    public GameObject titlePanel;
    public UILabel tpTitle;
    public UILabel titleLab;
    public UILabel titleContent;
    public GameObject top;
    public GameObject ready;
    public GameObject talk;
    public UILabel labTalk;
    public TweenScale tsTalk;
    public GameObject matchPanel;
    public TweenPosition tpMatch;
    public UIPlayTween ptMatch;
    public GameObject[] matchPoint;
    public GameObject go;
    public UILabel goInfo;
    public GameObject goEffect;
    public GameObject scoreRewardPanel;
    public UIDragPanelOptimise scoreRewardDragPanel;
    public UILabel myScore;
    public GameObject checkPanel;
    public GameObject diBtn;
    public GameObject tianBtn;
    public UIDragPanelOptimise rankListDragPanel;
    public UILabel selfTxt;

    public UIAtlas atlas;
    public UIAtlas greyAtlas;
    public UIFont font;
    public UIFont greyFont;

    /// <summary>
    /// Battle snapshot taken from the data manager in AddReference and again in MatchSuccess.
    /// GroupList[i] describes the card _groupList[i].
    /// </summary>
    private SevenBattleDetail _data;
    /// <summary>
    /// The "Group" children under go, filled once on first AddReference. The index into this list
    /// is also used for GroupList, for BaseScoreDatas[i + 1] and for BattleType.
    /// </summary>
    private List<GameObject> _groupList = new List<GameObject>();
    /// <summary>
    /// Maps each reward row's get button to the reward currently drawn on it. The drag panel reuses
    /// row objects, so each refresh replaces that row's entry.
    /// </summary>
    private Dictionary<GameObject, ScoreRewadData> _scoreRewardMgr = new Dictionary<GameObject, ScoreRewadData>();
    /// <summary>
    /// Set by _SetGo: true only when no group still has Result 0. _GoBtnOnClick does nothing while
    /// it is false.
    /// </summary>
    private bool _finishBattle = true;
    private ControlProperty _controlProperty;
    private VIPData _vipData;
    /// <summary>
    /// Guards the one-time setup in AddReference, so later shows only refresh the bottom bar.
    /// </summary>
    private bool _once = true;
    /// <summary>
    /// Set by MatchSuccess and cleared by _CloseMatchPanel. The match panel closes only after the
    /// result has arrived and the minimum display delay has passed.
    /// </summary>
    private bool _matchSuccess = false;
    private List<GameObject> _items;
    private UITopTitleComp _title;
    /// <summary>
    /// Index of the last lit match dot. It cycles through 0..2 while matching.
    /// </summary>
    private int _matchPointCount = 0;
    /// <summary>
    /// Selected tab in the rank reward panel. It is kept between openings of that panel.
    /// </summary>
    private RankType _curRankType = RankType.RANK_SEVEN_BATTLE_DI;
    /// <summary>
    /// Subscription to the local player's control list. It is attached in AddEventListener and
    /// ended in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ControlListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    #endregion
    #region Messages
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }


    /// <summary>
    /// 添加数据引用。
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        // Loads the top title bar with a back handler. _title is used for its entry animation
        // below.
        _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold, "QiXiongZhengFeng", _BackBtnOnClick, null).GetComponent<UITopTitleComp>();

        // Re-read on every show, so returning from a battle picks up new results.
        _data = UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail;

        checkPanel.SetActive(false);

        if (_once)
        {
            _once = false;

            goBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77204);
            tpTitle.text = _GetTextName(77206);

            // Topic cast to int indexes AddScoreDatas. The same entry supplies the rule text on
            // the next line.
            titleLab.text = _GetTextName(UIDataMgr.Ins.UISevenVSSevenDataMgr.AddScoreDatas[(int)_data.Topic].Name);

            titleContent.text = _GetTextName(UIDataMgr.Ins.UISevenVSSevenDataMgr.AddScoreDatas[(int)_data.Topic].Rule);

            // AddEventListener wires the PK buttons from this list, so AddReference has to run
            // first or no card gets a click handler.
            _groupList = UnityAssisstant.GetChildren(go, "Group");

            tsTalk.onFinished.Add(new EventDelegate(_ShowTalkContent));

            // VIP row for the player's current level. Its SevenArenaNum is the attempt cap used by
            // every count check here.
            _vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);

            // Called directly with dummy arguments so that _controlProperty is set before _Init
            // reads UseCount.
            _OnControlListCallBack(0, null, null);

            _Init();

            // _Init has already run _SetGo with ShowEffect still true, so the result effect plays
            // for the group just fought. Only after that is the flag cleared. When the flag is
            // set, the title and card slide-in are skipped.
            if (!UIDataMgr.Ins.UISevenVSSevenDataMgr.ShowEffect)
            {
                _title.ShowTitleMove(0.5f, 0.1f);

                _GroupListEnterMove();
            }
            else
            {
                UIDataMgr.Ins.UISevenVSSevenDataMgr.ShowEffect = false;
            }
        }
        else
        {
            // Later shows redraw only the bottom bar, and the ready state when there are no
            // groups. The cards keep their last drawn state.
            _SetBottom();

            if (_data.GroupList.Count == 0)
            {
                _SetReady();
            }
        }

        // The rank button is visible only while function id 3 is in the open function list.
        rankBtn.SetActive(UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == 3));
    }

    /// <summary>
    /// 添加事件监听器。
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();


        UIEventListener.Get(helpBtn).onClick = _HelpBtnOnClick;

        // Every card's PK button gets the same handler, which works out the card index from the
        // clicked object.
        for (int i = 0; i < _groupList.Count; i++)
        {
            UIEventListener.Get(_groupList[i].transform.Find("Info/PKBtn").gameObject).onClick = _PKBtnOnClick;
        }

        UIEventListener.Get(tipBtn).onClick = _TipBtnOnClick;
        UIEventListener.Get(titlePanel.transform.Find("BackBtn").gameObject).onClick = _TitlePanelCloseOnClick;
        UIEventListener.Get(titlePanel.transform.Find("Shader").gameObject).onClick = _TitlePanelCloseOnClick;
        UIEventListener.Get(scoreBtn).onClick = _ScoreBtnOnClick;
        UIEventListener.Get(checkBtn).onClick = _CheckBtnOnClick;
        UIEventListener.Get(diBtn).onClick = _DiTabbedBtnOnClick;
        UIEventListener.Get(tianBtn).onClick = _TianTabbedBtnOnClick;
        UIEventListener.Get(rankBtn).onClick = _RankBtnOnClick;
        UIEventListener.Get(goBtn).onClick = _GoBtnOnClick;
        UIEventListener.Get(scoreRewardPanel.transform.Find("BtnClose").gameObject).onClick = _ScoreRewardPanelCloseOnClick;
        UIEventListener.Get(scoreRewardPanel.transform.Find("Mask").gameObject).onClick = _ScoreRewardPanelCloseOnClick;
        UIEventListener.Get(checkPanel.transform.Find("Anchors/BackBtn").gameObject).onClick = _CheckPanelCloseOnClick;
        UIEventListener.Get(checkPanel.transform.Find("Anchors/Shader").gameObject).onClick = _CheckPanelCloseOnClick;
        Player.LocalPlayer.Property.ControlList.CallbackList.Attach(_ControlListCallback, new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnControlListCallBack));
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // Ends the control-list subscription made in AddEventListener.
        _ControlListCallback.End();
    }

    private void _OnControlListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Fetched again on every control change, so UseCount and Flag are current for the attempt
        // text and the reward states.
        _controlProperty = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SEVEN_BATTLE);

        _SetTimes();

        // The reward list is redrawn only while it is open. This is how a claimed reward turns
        // into the claimed state after the server updates Flag.
        if (scoreRewardPanel.activeInHierarchy)
            _SetScoreReward();

		CornerMaskManager.Instance.SetTargetActive(ECornerMark.eSevenArenaScoreReward);
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);

        // With no attempts left and every group finished (for example results {1,2,1}), the shared
        // group list is cleared so the next entry opens in the ready state. Results {1,0,2} would
        // keep it.
        if (_vipData.SevenArenaNum - _controlProperty.UseCount == 0)
        {
            bool none_zero = true;

            for (int i = 0; i < _data.GroupList.Count; i++)
            {
                if (_data.GroupList[i].Result == 0)
                {
                    none_zero = false;
                }
            }

            if (none_zero)
            {
                UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail.GroupList.Clear();
            }

        }

        // Asks for the player's own rank before going back to the parent window.
        UIDataMgr.Ins.UISevenVSSevenDataMgr.TryReqSelfRank();

        _GetController().GetParent().Back();
    }

    # region 底部
    // 初始化
    private void _Init()
    {
        _SetBottom();

        if (_data.GroupList.Count == 0)
        {
            _SetReady();
        }
        else
        {
            _SetGo();
        }
    }

    // 底部
    private void _SetBottom()
    {
        // SelfRank 0 means unranked and shows a placeholder text. Otherwise the tier text follows
        // the rank type the player is ranked in.
        if (_data.SelfRank == 0)
        {
            rank.text = string.Format(_GetTextName(77199), _GetTextName(15043));
        }
        else if (_data.RankType == (int)RankType.RANK_SEVEN_BATTLE_DI)
        {
            rank.text = string.Format(_GetTextName(77198), _data.SelfRank, _GetTextName(77221));
        }
        else
        {
            rank.text = string.Format(_GetTextName(77198), _data.SelfRank, _GetTextName(77222));
        }

        // Every badge sprite behind a label is sized to the label's text width plus fixed padding,
        // so the badge grows with the text.
        rank.transform.Find("Sprite").GetComponent<UISprite>().width = rank.width + 22;

        score.text = string.Format(_GetTextName(77212), _data.SelfRankValue);

        score.transform.Find("Sprite").GetComponent<UISprite>().width = score.width + 22;

        int day, hour, minute, second;

        // The time left until EndTime is split into parts, and only days are shown, plus one. For
        // example, 1 day 5 hours shows 2, and anything under a day shows 1.
        ViTickCount.GetTime(_data.EndTime - ViTimerInstance.SeverTime, out day, out hour, out minute, out second);

        time.text = string.Format(_GetTextName(77202), day + 1);

        time.transform.Find("Sprite").GetComponent<UISprite>().width = time.width + 20;

        _SetTimes();

        title.text = _GetTextName(UIDataMgr.Ins.UISevenVSSevenDataMgr.AddScoreDatas[(int)_data.Topic].Name);
    }

    private void _SetTimes()
    {
        string colour;

        // Remaining = SevenArenaNum - UseCount. For example, 5 and 3 give "2/5" in green, and 5
        // and 5 give "0/5" in red.
        if (_vipData.SevenArenaNum - _controlProperty.UseCount > 0)
        {
            colour = UICommon.GreenStr;
        }
        else
        {
            colour = UICommon.RedStr;
        }

        times.text = string.Format(_GetTextName(77203), colour, string.Format("{0}/{1}", _vipData.SevenArenaNum - _controlProperty.UseCount, _vipData.SevenArenaNum));
        times.transform.Find("Sprite").GetComponent<UISprite>().width = times.width + 20;
    }

    private void _SetReady()
    {
        // Ready state: the group cards are hidden and the talk bubble loop starts.
        ready.SetActive(true);
        go.SetActive(false);

        StopCoroutine(_ShowTalk());

        StartCoroutine(_ShowTalk());
    }

    // 台词
    IEnumerator _ShowTalk()
    {
        // Each pass shows the bubble and restarts its scale tween. The tween's onFinished fills
        // the text through _ShowTalkContent. The bubble stays 4 s, hides for 2 s, then starts the
        // next pass, so it repeats every 6 s while the object is active.
        tsTalk.gameObject.SetActive(true);
        tsTalk.ResetToBeginning();
        tsTalk.enabled = true;

        yield return new WaitForSeconds(4f);

        tsTalk.gameObject.SetActive(false);

        yield return new WaitForSeconds(2f);

        StartCoroutine(_ShowTalk());
    }

    private void _ShowTalkContent()
    {
        // Pool 1 is used while attempts remain, pool 2 once they are used up.
        if (_controlProperty.UseCount < _vipData.SevenArenaNum)
        {
            labTalk.text = _GetTextName(UIDataMgr.Ins.UISevenVSSevenDataMgr.GetTalkPoolContent(1));
        }
        else
        {
            labTalk.text = _GetTextName(UIDataMgr.Ins.UISevenVSSevenDataMgr.GetTalkPoolContent(2));
        }
    }

    // 匹配面板
    private void _ShowMatchPanel()
    {
        matchPanel.SetActive(true);
        ptMatch.Play(true);

        // Starts the dot animation at once and repeats it every second.
        InvokeRepeating("_ShowMatchPoint", 0, 1f);
    }

    private void _ShowMatchPoint()
    {
        // With three dots, the count runs 0, 1, 2 and lights 1, 2 and then 3 dots. The next call
        // takes 3 % 3 = 0 and starts over with one dot.
        _matchPointCount = _matchPointCount % 3;

        for (int i = 0; i < matchPoint.Length; i++)
        {
            matchPoint[i].SetActive(i <= _matchPointCount);
        }

        _matchPointCount++;
    }

    private void _HideMatchPoint()
    {
        // Resets the cycle so the next match starts with one dot.
        _matchPointCount = 0;

        for (int i = 0; i < matchPoint.Length; i++)
        {
            matchPoint[i].SetActive(false);
        }
    }

    public void MatchSuccess()
    {

        // Called when a match result arrives. If the 2 s close scheduled by _GoBtnOnClick is still
        // pending, closing waits for it. Otherwise the panel closes now.
        _matchSuccess = true;
        _data = UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail;

        if (!IsInvoking("_CloseMatchPanel"))
        {
            _CloseMatchPanel();
        }
    }

    private void _CloseMatchPanel()
    {

        // Does nothing until a match has succeeded. The scheduled 2 s call is then a no-op, and
        // MatchSuccess closes the panel later.
        if (_matchSuccess)
        {
            _matchSuccess = false;
            ptMatch.Play(false);

            // Cancelling first keeps a single hide pending. The hide runs once the reverse tween
            // (tpMatch.duration) plus 0.3 s has passed.
            CancelInvoke("_HideMatchPanel");

            Invoke("_HideMatchPanel", (tpMatch.duration + 0.3f));
        }
    }

    private void _HideMatchPanel()
    {
        // Cards slide in only when there are groups. They are redrawn and the go state shown only
        // in that case.
        _GroupListEnterMove();

        matchPanel.SetActive(false);

        _HideMatchPoint();

        if (_data.GroupList.Count != 0)
        {
            _SetBottom();
            _SetGo();
        }
    }

    // 对战
    private void OnEnable()
    {
        // Jumps both settlement effect animators to their end frame (normalized time 1) and hides
        // the star and smoke parts, so the cards reappear without replaying the effect. The list
        // is empty before the first AddReference.
        for (int i = 0; i < _groupList.Count; i++)
        {
            GameObject result = _groupList[i].transform.Find("Result").gameObject;
            GameObject effectw = _groupList[i].transform.Find("Result/Effect_Ui_JieSuanZhang_w").gameObject;
            GameObject effectl = _groupList[i].transform.Find("Result/Effect_Ui_JieSuanZhang_l").gameObject;


            effectw.GetComponent<Animator>().Play("Effect_Ui_JieSuanZhang", 0, 1);
            effectw.transform.Find("animation/star").gameObject.SetActive(false);

            effectl.GetComponent<Animator>().Play("Effect_Ui_JieSuanZhang", 0, 1);
            effectl.transform.Find("animation/somke").gameObject.SetActive(false);
        }
    }

    private void _SetGo()
    {
        go.SetActive(true);
        ready.SetActive(false);

        StopCoroutine(_ShowTalk());

        // Starts as finished. Any group with Result 0 clears it in the switch below.
        _finishBattle = true;

        for (int i = 0; i < _groupList.Count; i++)
        {

            UITexture t = _groupList[i].transform.Find("Texture").GetComponent<UITexture>();
            UISprite s = _groupList[i].transform.Find("Force").GetComponent<UISprite>();
            UILabel l = _groupList[i].transform.Find("ForceValue").GetComponent<UILabel>();

            // Centres the force icon and its value together: the icon moves left by half the label
            // width and the label moves right by half the icon width.
            l.text = UICommon.GetFightValueStr(_data.GroupList[i].FightPower, UICommon.ValType.Image);
            s.transform.localPosition = new Vector3(-l.width / 2, s.transform.localPosition.y, 0);
            l.transform.localPosition = new Vector3(s.width / 2, l.transform.localPosition.y, 0);


            GameObject info = _groupList[i].transform.Find("Info").gameObject;
            GameObject result = _groupList[i].transform.Find("Result").gameObject;
            GameObject effectw = _groupList[i].transform.Find("Result/Effect_Ui_JieSuanZhang_w").gameObject;
            GameObject effectl = _groupList[i].transform.Find("Result/Effect_Ui_JieSuanZhang_l").gameObject;

            // 对战特效
            if (UIDataMgr.Ins.UISevenVSSevenDataMgr.ShowEffect && UIDataMgr.Ins.UISevenVSSevenDataMgr.BattleType == i)
            {
                effectw.GetComponent<Animator>().enabled = true;
                effectl.GetComponent<Animator>().enabled = true;
            }
            else
            {
                effectw.GetComponent<Animator>().enabled = false;
                effectw.transform.Find("animation/star").gameObject.SetActive(false);
                effectl.GetComponent<Animator>().enabled = false;
                effectl.transform.Find("animation/somke").gameObject.SetActive(false);
            }




            // 0 is not yet fought and shows the opponent's heroes. 1 is a win, 2 is a loss shown
            // with grey shader, atlas and font. Any other value leaves the card as it was.
            switch (_data.GroupList[i].Result)
            {
                case 0:
                    _finishBattle = false;
                    t.shader = Shader.Find("Unlit/Transparent Colored");
                    s.atlas = atlas;
                    l.bitmapFont = font;
                    info.SetActive(true);
                    result.SetActive(false);

                    List<GameObject> l_member = UnityAssisstant.GetChildren(info, "Member");
                    UILabel l_nameLabel;

                    // 展示
                    for (int j = 0; j < l_member.Count; j++)
                    {
                        // Member slots beyond the hero list are hidden. A hero id with no table
                        // entry hides its slot and logs the id.
                        if (j < _data.GroupList[i].HeroList.Count)
                        {
                            HeroStruct hs = ViSealedDB<HeroStruct>.Data(_data.GroupList[i].HeroList[j]);
                            if (hs != null)
                            {
                                l_member[j].SetActive(true);
                                // The large portrait is picked by replacing "S_" with "L_" in the
                                // small icon name.
                                l_member[j].GetComponent<UISprite>().spriteName = hs.Icon.Replace("S_", "L_");
                                l_nameLabel = l_member[j].transform.Find("Label").GetComponent<UILabel>();
                                l_nameLabel.text = UICommon.GetTextName(hs.NameID);
                                l_nameLabel.transform.Find("Sprite").GetComponent<UISprite>().width = l_nameLabel.width + 10;
                            }
                            else
                            {
                                l_member[j].SetActive(false);
                                HayUtil.Debug.LogError("无对应英雄id：" + _data.GroupList[i].HeroList[j]);
                            }
                        }
                        else
                        {
                            l_member[j].SetActive(false);
                        }
                    }

                    break;
                case 1:
                    t.shader = Shader.Find("Unlit/Transparent Colored");
                    s.atlas = atlas;
                    l.bitmapFont = font;
                    info.SetActive(false);
                    result.SetActive(true);
                    effectw.SetActive(true);

                    UILabel basic = result.transform.Find("Basic").GetComponent<UILabel>();
                    // A win shows WinScore plus BaseScore from the row at index i + 1. A loss on
                    // the loss branch shows BaseScore alone.
                    basic.text = string.Format(_GetTextName(77207), UIDataMgr.Ins.UISevenVSSevenDataMgr.BaseScoreDatas[i + 1].WinScore + UIDataMgr.Ins.UISevenVSSevenDataMgr.BaseScoreDatas[i + 1].BaseScore);
                    basic.transform.Find("Sprite").GetComponent<UISprite>().width = basic.width + 22;

                    UILabel additional = result.transform.Find("Additional").GetComponent<UILabel>();
                    additional.text = string.Format(_GetTextName(77208), _data.GroupList[i].Score);
                    additional.transform.Find("Sprite").GetComponent<UISprite>().width = additional.width + 22;
                    break;
                case 2:
                    t.shader = Shader.Find("Unlit/Transparent Greyed");
                    s.atlas = greyAtlas;
                    l.bitmapFont = greyFont;
                    info.SetActive(false);
                    result.SetActive(true);
                    effectl.SetActive(true);

                    basic = result.transform.Find("Basic").GetComponent<UILabel>();
                    basic.text = string.Format(_GetTextName(77207), UIDataMgr.Ins.UISevenVSSevenDataMgr.BaseScoreDatas[i + 1].BaseScore);
                    basic.transform.Find("Sprite").GetComponent<UISprite>().width = basic.width + 22;

                    additional = result.transform.Find("Additional").GetComponent<UILabel>();
                    additional.text = string.Format(_GetTextName(77208), _data.GroupList[i].Score);
                    additional.transform.Find("Sprite").GetComponent<UISprite>().width = additional.width + 22;
                    break;
            }
        }

        if (_finishBattle)
        {
            goInfo.gameObject.SetActive(false);
            goEffect.SetActive(true);

            // With every group finished and no attempts left, the panel returns to the ready state
            // after 3 s. Only GroupList[0], [1] and [2] are checked.
            if (_vipData.SevenArenaNum - _controlProperty.UseCount == 0)
            {
                if (_data.GroupList[0].Result != 0 && _data.GroupList[1].Result != 0 && _data.GroupList[2].Result != 0)
                {
                    Invoke("_SetReady", 3f);
                }
            }
        }
        else
        {
            goInfo.gameObject.SetActive(true);
            // While a group is unfinished, the line shows the opponent's name, level and server.
            goInfo.text = string.Format(_GetTextName(77201), _data.PlayerInfo.Info.PlayerName + "  " + string.Format(_GetTextName(94), _data.PlayerInfo.Info.Level) + "  " + _data.PlayerInfo.ServerName);

            goInfo.transform.Find("Sprite").GetComponent<UISprite>().width = goInfo.width + 44;
            goEffect.SetActive(false);
        }



        UILabel goLabel = goBtn.transform.Find("Label").GetComponent<UILabel>();
        UISprite goBackground = goBtn.transform.Find("Background").GetComponent<UISprite>();

        // The go button looks active only when every group is finished, which matches the early
        // return in _GoBtnOnClick.
        if (_finishBattle)
        {
            UICommon.SetLabEffectByType(goLabel, LabType.Button);
            goBackground.spriteName = "LingQuAnNiu";
        }
        else
        {
            UICommon.SetLabEffectByType(goLabel, LabType.GreyButton);
            goBackground.spriteName = "AnNiuHui";
        }
    }


    private void _HelpBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);
        // Literal backslash-n pairs in the rule text become real line breaks.
        UIRuleDescriptionWnd.OpenWnd(_GetTextName(77073), _GetTextName(77218).Replace("\\n", "\n"), Controller);
    }

    private void _PKBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);
        // The PK button sits at Group/Info/PKBtn, so parent.parent is the card. Its index becomes
        // BattleType, which _SetGo uses to choose the card that plays the effect.
        UIDataMgr.Ins.UISevenVSSevenDataMgr.BattleType = _groupList.IndexOf(go.transform.parent.parent.gameObject);
        AllWndInstance.Instance.FormationWndInstance.SetSevenVSSevenData();
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    private void _TipBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);

        titlePanel.SetActive(true);
    }

    private void _TitlePanelCloseOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);

        titlePanel.SetActive(false);
    }

    private void _GoBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);

        // The sound plays even when the click is ignored because groups are unfinished.
        if (!_finishBattle)
        {
            return;
        }

        // Fewer than 7 heroes blocks matching with a notice.
        if (Player.LocalPlayer.Property.HeroPropertyList.Count() < 7)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77219));
            return;
        }

        // Sends the match request and opens the panel. The panel is kept open for at least 2 s,
        // because _CloseMatchPanel also needs _matchSuccess.
        if (_controlProperty.UseCount < _vipData.SevenArenaNum)
        {
            PlayerClientCellInvoker.SevenBattleMatch(Player.LocalPlayer);
            _ShowMatchPanel();

            CancelInvoke("_CloseMatchPanel");
            Invoke("_CloseMatchPanel", 2f);
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(356));
        }
    }

    #endregion

    #region 积分奖励
    private void _ScoreBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);

        scoreRewardPanel.SetActive(true);
        _SetScoreReward();
    }

    private void _SetScoreReward()
    {
        myScore.text = _data.SelfRankValue.ToString();
        // Copies the table list so that sorting never reorders the shared table data.
        List<ScoreRewadData> scoreRewadDatas = new List<ScoreRewadData>(ViSealedXMLHashDB<SevenPlayerArenaData, SevenPlayerArenaDataCollect>.Datas[0].ScoreRewadSection.ScoreRewadDatas);
        scoreRewadDatas.Sort((t1, t2) =>
        {
            // Sorts unclaimed rewards (Flag bit ID clear) before claimed ones, then by ID. For
            // example, IDs 1, 2, 3 with Flag 4 (bit 2 set) give the order 1, 3, 2.
            int flagT1 = ((long)_controlProperty.Flag & (1 << t1.ID)) == (1 << t1.ID) ? 1 : 0;
            int flagT2 = ((long)_controlProperty.Flag & (1 << t2.ID)) == (1 << t2.ID) ? 1 : 0;
            if (flagT1 != flagT2)
                return flagT1 - flagT2;
            else
                return t1.ID - t2.ID;
        });
        scoreRewardDragPanel.Begin(scoreRewadDatas, _OnRefreshScoreRewardCallback, 3, 0, 0, null, null);
    }

    /// <summary>
    /// Every visual state is reset first because the drag panel reuses row objects for different
    /// rewards.
    /// </summary>
    protected void _OnRefreshScoreRewardCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        ScoreRewadData data = (ScoreRewadData)dataElement;
        GameObject btnGet = go.transform.Find("btnGet").gameObject;
        UILabel lblGet = btnGet.transform.Find("lblGet").GetComponent<UILabel>();
        UISprite spBg = btnGet.transform.Find("Background").GetComponent<UISprite>();
        GameObject spGeted = go.transform.Find("Geted").gameObject;
        UILabel lblRank = go.transform.Find("lblRank").GetComponent<UILabel>();
        UIGrid gridReward = go.transform.Find("Rewards").GetComponent<UIGrid>();
        _InitRewards(data.Reward, gridReward);
        go.transform.Find("spMultiple").gameObject.SetActive(false);//倍数已弃用
        lblRank.text = string.Format(UICommon.GetTextName(90300140), data.Score);

        // Remove followed by Add rebinds a reused button without a duplicate-key error. Remove
        // does nothing if the key is absent.
        _scoreRewardMgr.Remove(btnGet);
        _scoreRewardMgr.Add(btnGet, data);

        // Clearing before += keeps one handler per button across refreshes.
        UIEventListener.Get(btnGet).onClick = null;
        spGeted.SetActive(false);
        btnGet.SetActive(true);
        spBg.spriteName = "LingQuAnNiu";
        lblGet.text = UICommon.GetTextName(458);
        UICommon.SetLabelEffectNewVer(lblGet, LabType.ButtonNoramlLabelGradient);

        // Claimed rows show the claimed mark. Rows the player's score reaches (SelfRankValue >=
        // Score) get the claim handler. All others stay grey with no handler.
        if (((long)_controlProperty.Flag & (1 << data.ID)) == (1 << data.ID))
        {
            spGeted.SetActive(true);
            btnGet.SetActive(false);
        }
        else if (_data.SelfRankValue >= data.Score)
        {
            UIEventListener.Get(btnGet).onClick += _OnGetRewrd;
        }
        else
        {
            spBg.spriteName = "AnNiuHui";
            UICommon.SetLabelEffectNewVer(lblGet, LabType.GreyLabelGradient);
        }
    }

    private void _InitRewards(int rewardid, UIGrid parent)
    {
        List<Item> RewardItems = null;
        // Linear search for the reward id. If nothing matches, the grid keeps its old icons
        // unchanged.
        for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; ++i)
        {
            if (ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].ID == rewardid)
            {
                RewardItems = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i].Items;
                break;
            }
        }

        if (RewardItems == null)
            return;

        // Existing icons are removed through the window before the new ones are created, so a
        // reused row doesn't pile up items.
        for (int i = 0; i < parent.transform.childCount; ++i)
        {
            AllWndInstance.Instance.SevenVSSevenWnd.RemoveItemFromWnd(parent.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < RewardItems.Count; ++i)
        {
            // Gold rewards show "1" as their count, and every other type shows its Num.
            var go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(RewardItems[i]), Vector3.one * 0.65f, Vector3.zero, parent.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, RewardItems[i].Type == (int)TableGlobal.Type.REWARD_TYPE_GOLD ? "1" : RewardItems[i].Num.ToString());
            var disComp = go.AddComponent<UIDragPanelDOptimiseContent>();
            UIEventListener.Get(go).onClick = _ItemInfoOnClick;

            UILabel label = go.transform.Find("RightDown").GetComponent<UILabel>();
            if (label != null)
            {
                label.fontSize = 26;
            }
        }
        // Asks the grid to lay out the new icons again.
        parent.repositionNow = true;
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

        // The detail window is filled from the template data that sits on the clicked icon.
        UIItemTempleteData uiData = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(uiData, go.transform);
    }

    private void _OnGetRewrd(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click);
        // The reward ID is sent as sbyte. The result comes back through the control-list callback,
        // which redraws the open list.
        PlayerClientCellInvoker.SevenBattleScoreReward(Player.LocalPlayer, (sbyte)(_scoreRewardMgr[go].ID));
    }

    private void _ScoreRewardPanelCloseOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);

        scoreRewardPanel.SetActive(false);
    }

    #endregion

    #region 排行榜
    private void _CheckBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);

        checkPanel.SetActive(true);

        _RefreshCheckPanelByRankType();
    }

    private void _DiTabbedBtnOnClick(GameObject go)
    {
        _curRankType = RankType.RANK_SEVEN_BATTLE_DI;

        _RefreshCheckPanelByRankType();
    }

    private void _TianTabbedBtnOnClick(GameObject go)
    {
        _curRankType = RankType.RANK_SEVEN_BATTLE_TIAN;

        _RefreshCheckPanelByRankType();
    }

    private void _RefreshCheckPanelByRankType()
    {
        // The player's own rank is shown only when their ranked type matches the selected tab and
        // the rank is above 0.
        if (_data.RankType == (sbyte)_curRankType && _data.SelfRank > 0)
            selfTxt.text = string.Format(_GetTextName(77199), _data.SelfRank.ToString());
        else
            selfTxt.text = string.Format(_GetTextName(77199), _GetTextName(15043));

        List<RankRewardData> rankRewardDataList = null;
        // The TIAN tab uses RankReward1Datas and every other tab uses RankReward2Datas.
        if (_curRankType == RankType.RANK_SEVEN_BATTLE_TIAN)
            rankRewardDataList = UIDataMgr.Ins.UISevenVSSevenDataMgr.RankReward1Datas;
        else
            rankRewardDataList = UIDataMgr.Ins.UISevenVSSevenDataMgr.RankReward2Datas;

        rankListDragPanel.Begin(rankRewardDataList, UpdateRankRewardItem, 4, 0, 0, null, null, null, true);
    }

    private void UpdateRankRewardItem(UIDragPanelOptimise itemPanel, int index, GameObject go, object dataElement)
    {
        RankRewardData rankRewardData = dataElement as RankRewardData;
        UILabel titleTxt = go.transform.FindChild("TitleTxt").GetComponent<UILabel>();
        titleTxt.text = UICommon.LightBrownStr + rankRewardData.RankNum + "[-]";

        GameObject rewardParentPanel = go.transform.FindChild("RewardParentPanel").gameObject;
        RewardData rewardData = null;
        List<Item> itemList = new List<Item>();

        // Shows at most the first 3 items. A missing reward entry leaves the list empty, so every
        // slot is hidden.
        rewardData = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Find(r => r.ID == rankRewardData.Reward);
        if (rewardData != null)
        {
            if (rewardData.Items.Count > 3)
                itemList = rewardData.Items.GetRange(0, 3);
            else
                itemList = rewardData.Items;
        }

        List<GameObject> rewardItemList = UnityAssisstant.GetChildren(rewardParentPanel, "P_UIRoleItemIcon");
        int maxCount = Mathf.Max(itemList.Count, rewardItemList.Count);
        // Loops over the larger of the items and the existing icon slots. Slot i is passed in for
        // reuse and placed at x = i * 100, and slots with no item are hidden.
        for (int i = 0; i < maxCount; i++)
        {
            if (i < itemList.Count)
            {
                UIEventListener.Get(UIItemTempleteFactory.CreateItemTemplete(
                    UICommon.GetConsumeItems(itemList[i]), Vector3.one * 0.65f,
                    new Vector3(i * 100, 0, 0), rewardParentPanel.transform, 0, 0
                    , false, string.Empty, string.Empty, string.Empty
                    , itemList[i].Num.ToString(), i < rewardItemList.Count ? rewardItemList[i] : null)).onClick = _ItemInfoOnClick;

                if (i < rewardItemList.Count)
                {
                    rewardItemList[i].SetActive(true);
                }
            }
            else
            {
                if (i < rewardItemList.Count)
                {
                    rewardItemList[i].SetActive(false);
                }
            }
        }
    }

    private void _CheckPanelCloseOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);

        checkPanel.SetActive(false);
    }

    private void _RankBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open);

        // Opens the rank window for the player's own rank type, not the selected tab.
        UIDataMgr.Ins.UISevenVSSevenDataMgr.TryOpenSkyRankWnd((RankType)_data.RankType);
    }

    #endregion

    #region 动效

    private void _GroupListEnterMove()
    {
        if (_data.GroupList.Count != 0)
        {
            // Visible width in UI units is the camera aspect times the root's manual height. For
            // example, 16:9 at 720 gives 1280.
            float width = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;

            for (int i = 0; i < _groupList.Count; i++)
            {
                // Each card is pushed one screen width to the right and tweened back to its saved
                // position, converted to world space. The starts are staggered by 0.1 s per card:
                // 0.1, 0.2, 0.3.
                Vector3 targetPos = _groupList[i].transform.localPosition;
                _groupList[i].transform.localPosition += new Vector3(width, 0, 0);
                iTween.MoveTo(_groupList[i], iTween.Hash("position", _groupList[i].transform.parent.TransformPoint(targetPos),
                   "time", 0.5f, "delay", 0.1f + 0.1f * i));
            }


        }


    }
    #endregion

    #endregion
}
