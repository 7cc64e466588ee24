/*
 * Runs the in-battle HUD window. Awake reads the map's space data and energy rates. AddReference
 * finds its widgets by hierarchy path, builds four pet slots with matching energy-skill roots and
 * binds the skill buttons, and AddEventListener wires the clicks. The opening runs ShowTarget,
 * _HideTarget and UI_FX_BattleStart, whose scale tween ends in BattleStart; only after that does
 * Update add passive energy. Update also polls keyboard shortcuts and ticks the level timer, while
 * a 0.1-second timer node, re-armed by each OnStartTime tick, drives CDManager and the countdown
 * labels until Hide detaches it. _petList, _energySkillList and the two position lists share one
 * slot index, and BattlePetContainer callbacks rebind the slots after swaps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleComponent : NBaseWindow
{
    public delegate float GetRecourceLoad();

    /// <summary>
    /// Base length in seconds of the opening scale tween. UI_FX_BattleStart adds 3 in arena or
    /// activity spaces and 2 elsewhere, so with the default of 1 the HUD grows in over 4 or 3
    /// seconds before BattleStart runs.
    /// </summary>
    public float BattlePrepareTime = 1f;
    /// <summary>
    /// Counts down by frame time in Update while _startCD is set; on reaching zero it is clamped to
    /// 0 and _startCD is cleared.
    /// </summary>
    private float _timer;
    public UIBattleComponent.GetRecourceLoad GetResourceNessary;
    /// <summary>
    /// Keys handed out in order to the non-common skill buttons built by _GetPetSkills; _GetKey
    /// returns KeyCode.None from the fourth such skill on.
    /// </summary>
    private readonly KeyCode[] keyCodeList = new KeyCode[]{ KeyCode.U, KeyCode.I, KeyCode.K };
    /// <summary>
    /// Seconds shown on the death panel. PlayerDeathOnBattle resets it to 10, and _ReviveCountDown
    /// shows 10 down to 0 and fails the level on the tick after 0.
    /// </summary>
    private int _reviveCountDownNum = 10;
    private GameObject _death;
    private UILabel _reviveCountDown;
    private UILabel _reviveTimes;
    private GameObject _reviveBtn;
    private UISprite _reviveIcon;
    private UILabel _reviveCost;
    private GameObject _giveUpBtn;
    /// <summary>
    /// While set, Update adds no passive energy. The death panel sets it, TowerOnRevive clears it,
    /// and SetEnergyGrowStop sets it from outside.
    /// </summary>
    private bool _energyGrowStop;
    /// <summary>
    /// Set by BattleStart; until then Update adds no passive energy.
    /// </summary>
    private bool _battleStart;
    private uint _bossTemplteID;
    /// <summary>
    /// Template id recorded by HideInvisibleServant. _BindPetsNew does not switch on a slot whose
    /// hero has this template and leaves that slot's active state as it is.
    /// </summary>
    private int _hideInvisibleServantId;
    private GameObject _skillTemplete;
    private UISkillCDTemplate _commSkill;
    private UISkillCDTemplate _beastSkillCDTemplete;
    private SpellStruct3 _beastSkill;
    /// <summary>
    /// Built once by _SetBeastSkill as pairs of beast Index and beast skill id for the local
    /// player's beasts; the beast skill button steps through this list in order.
    /// </summary>
    private List<KeyValuePair<ulong, int>> _battleBeasts;
    /// <summary>
    /// When true, _SetBeastSkill wraps from the last beast back to the first instead of
    /// deactivating the beast button.
    /// </summary>
    private bool _beastSkillTest;
    private AutoReleaseBeastSkillController _autoReleaseBeastSkillController;
    private bool _showBattleUi = true;
    private GameObject _skillRoot;
    private GameObject _funBtn1;
    private GameObject _leaveBtn;
    private BaseHPTemplete _bossHP;
    /// <summary>
    /// When set, _BattleEvent ignores the auto-play toggle; in lock spaces _SetAutoPlayModle forces
    /// it on.
    /// </summary>
    private bool _isLock;
    /// <summary>
    /// Auto-play on or off. Outside the online boss mode, AddReference restores it from PlayerPrefs
    /// under the shown player id followed by "AI", stored as 1 or 0.
    /// </summary>
    private bool _isOpen;
    private bool _startCD;
    private UISprite _bossIcon;
    /// <summary>
    /// Frames counted since a successful energy-skill button click started the interval. When the
    /// count reaches _energySkillInterval (5), Update clears the interval, so further clicks are
    /// ignored for five frames.
    /// </summary>
    private int _energySkillIntervalCount;
    private int _energySkillInterval = 5;
    private bool _energySkillInInterval;
    /// <summary>
    /// Local positions recorded when the four pet slots were laid out 98 units apart. The Show/Hide
    /// servant methods pack the visible slots into these positions from the top down.
    /// </summary>
    private List<Vector3> _petPosList = new List<Vector3>();
    private List<Vector3> _energySkillPosList = new List<Vector3>();
    private GameObject _petsRoot;
    private GameObject _energySkillsRoot;
    /// <summary>
    /// Container index at or above which a swap takes the outgoing hero off the battlefield instead
    /// of placing it elsewhere. OnStartTime also starts its switch-cooldown loop at this index.
    /// </summary>
    private int _spliteContainerIndex = 4;
    private GameObject _bossTipObj;
    private List<UISkillCDTemplate> _skillList = new List<UISkillCDTemplate>();
    private List<UISkillCDTemplate> _energySkillList = new List<UISkillCDTemplate>();
    private UISprite _bossElementSprite;
    private List<UIBattlePetComponent> _petList = new List<UIBattlePetComponent>();
    /// <summary>
    /// Cached BattlePetContainer singleton. AddReference assigns its callbacks, so this window
    /// replaces any handlers that were set on it before.
    /// </summary>
    private BattlePetContainer _petContainer = BattlePetContainer.Instance;
    /// <summary>
    /// Hero id picked as the other side of a pending swap. A nonzero value means a switch is in
    /// progress (_IsHandlingSwitchPet), and _ClearSwitchStatus resets it to 0.
    /// </summary>
    private ulong _selectedID;
    /// <summary>
    /// Remaining switch cooldown. _SwithPet sets it from the player's switch CD time, and each
    /// 0.1-second OnStartTime tick subtracts 0.1.
    /// </summary>
    private float _switchCD;
    /// <summary>
    /// Hero under manual control. When a swap removes this hero, control is requested for the
    /// incoming one.
    /// </summary>
    private ulong _currControlID;
    private GameObject _switchInfoBoard;
    private List<GameObject> _estimateList;
    /// <summary>
    /// Queue of earned star indices waiting to be animated. _ShowGetStar animates the head of the
    /// queue and _CheckEstimateGetIndexList pops it.
    /// </summary>
    private List<int> _estimateGetIndexList = new List<int>();
    private int _curEstimateIndex;
    /// <summary>
    /// _boardClose and _boardMoverOver track the sliding info board: whether it is open or closed,
    /// and whether its last slide has finished. Estimate updates that arrive while it is closed or
    /// moving are queued in _estimateInfoList.
    /// </summary>
    private bool _boardClose = true;
    private bool _boardMoverOver = true;
    private List<KeyValuePair<int, LevelEstimateState>> _estimateInfoList = new List<KeyValuePair<int, LevelEstimateState>>();
    private int _star;
    private GameObject _switchBtn;
    private GameObject _ladderStar;
    private List<GameObject> _ladderStars;
    private UILabel _autoFightSign;
    /// <summary>
    /// Seconds into the auto-fight label cycle; it wraps after 4, and its whole part gives the
    /// number of trailing dots passed to _GetText.
    /// </summary>
    private float _timePeriod;
    private List<GameObject> _energyBlocks = new List<GameObject>();
    private UISprite _energySlider;
    /// <summary>
    /// Raw energy, clamped by SetDeltaEnergy between 0 and _maxEnergy; one energy point equals
    /// ConstValue.MaxEnergy raw units.
    /// </summary>
    private float _energy;
    /// <summary>
    /// Point value left by the previous SetDeltaEnergy call; comparing its whole part with that of
    /// _toEnergyPoint detects when a whole point is gained or lost.
    /// </summary>
    private float _fromEnergyPoint;
    private float _toEnergyPoint;
    private int _maxEnergy;
    private SpaceData _spaceData;
    /// <summary>
    /// Passive raw energy per second; Update multiplies it by frame time.
    /// </summary>
    private float _spaceEnergyAdd;
    private AutoReleaseAoYiController _autoReleaseAoYiController;
    private GameObject _progressBar;
    private UISlider _pbSlider;
    private UISprite _pbSliderForeground;
    private UILabel _pbInfo;
    /// <summary>
    /// Timer node for the 0.1-second OnStartTime tick; _RefleshCDTimes arms it and Hide detaches
    /// it.
    /// </summary>
    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();
    /// <summary>
    /// Time at which the node was last armed; OnStartTime passes the time elapsed since then to
    /// CDManager.
    /// </summary>
    private double _LastestUpdateTime = ViTimerInstance.Time;
    /// <summary>
    /// Total seconds of the running progress tween, used as the divisor for the bar's fill.
    /// </summary>
    private int _pbSecond;
    private ulong _bossID;
    private int _maxBossHP;
    private HayBattleCompMgr pBattleSecenEffect;
    private GameObject _bossTip;
    private GameObject _bossTipTemplete;
    private GameObject _tipItem;
    private UISerialNum _serialObj;
    private UITweenScale _serialTween = new UITweenScale();
    private GameObject _killInfoNum;
    private UILabel _killInfoNumText;
    private GameObject _countDownInfoNum;
    private UILabel _countDownInfoSecondText;
    private UILabel _countDownInfoCentSecondText;
    private GameObject _roundInfoNum;
    private UILabel _roundInfoNumText;
    private UILabel _roundInfoTotalNumText;
    private GameObject _trialInfoNum;
    private UILabel _trialTopInfo;
    private UILabel _trialTopNum;
    private UILabel _trialInfo;
    private UILabel _trialNum;
    private GameObject _elementInfoNum;
    private UILabel _elementTopNum;
    private UILabel _elementNum;
    private GameObject _elementAddNumTemplete;
    /// <summary>
    /// Pool of "+N" popups for the element counter. Popups are created on demand and reused once
    /// their position tween has stopped.
    /// </summary>
    private List<GameObject> _elementAddNumCache;
    private GameObject _cdRoot;
    private UILabel lblLevelCountDown;
    private int _centSecond = 99;
    /// <summary>
    /// Kill count last shown; Update rewrites the label only when
    /// LevelConditionManager.EnemyDeadCount differs from it.
    /// </summary>
    private uint DeadMonsterCount;
    private int DeadMonsterTotalCount = 10;
    private bool ShowDeadInfo;
    private bool IsDeadInfoSeted;
    /// <summary>
    /// showCountDown selects display of remaining level time and showCount display of elapsed time;
    /// the StartShow methods set them and the timer ticks read them.
    /// </summary>
    private bool showCountDown;
    private bool showCount;
    /// <summary>
    /// Lets callers keep the level countdown root hidden even when a time limit exists.
    /// </summary>
    private bool _showCdRoot = true;
    private GameObject _energySkillPhotoEffect;
    private UITexture _energySkillPhoto;
    /// <summary>
    /// Radius of the arc on which _SetSkillsPos lays out the generated skill buttons.
    /// </summary>
    public float CDRadis = 100f;
    /// <summary>
    /// Indices of earned stars; GetEstimateStar turns them into a bit mask.
    /// </summary>
    private List<int> _starFlag = new List<int>();

    /// <summary>
    /// Auto-play is applied first and the boss bar starts hidden. _Show then arms the CD tick and
    /// highlights the controlled hero, and kill polling stays off until SetMonsterLiveInfo.
    /// </summary>
    public override void Show()
    {
        base.Show();
        _SetAutoPlayModle();
        SetBossHPActive(false);
        _Show();
        ShowDeadInfo = false;
        UIBattleDAL.Instance.ShowMonstersTip();
    }

    private void Awake()
    {
        // Energy cap in raw units. For example, MaxEnergy 100 and MaxEnergyPoint 4 give 400, which
        // is four points of 100.
        this._maxEnergy = ConstValue.MaxEnergy.Value * ConstValue.MaxEnergyPoint.Value;
        this._spaceData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(cGameChiefDispatcher.MapID);
        // The division and multiplication by 100 cancel, so the rate is EnergyAdd × EnergyAddValue
        // ÷ EnergyAddTime per second; with 150, 10 and 5 that is 300 raw units per second.
        this._spaceEnergyAdd = this._spaceData.EnergyAdd / 100f * ConstValue.EnergyAddValue.Value / ConstValue.EnergyAddTime.Value * 100f;
        SpaceTimerManager.Instance.ResetTime();
        // Only these three battle types use the level timer; Update and UI_FX_BattleStart repeat
        // the same test to tick it and to start it.
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 105 || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 203 || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213)
        {
            LevelTimeModule.ResetLevelTimeCondition();
            // TimeLimit is divided by 100 before use, so a stored 18000 sets a 180-second level.
            LevelTimeModule.SetLevelTime(this._spaceData.TimeLimit / 100f);
        }
    }

    private void Update()
    {
        // Polls the kill counter every frame but rewrites the label only on change, which also
        // replays its pop tween.
        if (this.ShowDeadInfo && this.DeadMonsterCount != LevelConditionManager.EnemyDeadCount)
        {
            this.SetMonsterDeadCount();
        }
        if (this._startCD)
        {
            this._timer -= Time.deltaTime;
            if (this._timer <= 0f)
            {
                this._timer = 0f;
                this._startCD = false;
            }
        }
        // The keyboard branch is an else-if chain, so at most one of Q, E, keypad 5–8 and H is
        // handled per frame, in that order of priority.
        if (Input.GetKeyUp(KeyCode.Q))
        {
            this._BattleEvent();
        }
        else
        {
            if (Input.GetKeyUp(KeyCode.E))
            {
                this._ExitEvent();
            }
            else
            {
                // Keypad 5 to 8 release the energy skills of pet slots 0 to 3.
                if (Input.GetKeyUp(KeyCode.Keypad5))
                {
                    this._ReleaseEnergySkillByIndex(0);
                }
                else
                {
                    if (Input.GetKeyUp(KeyCode.Keypad6))
                    {
                        this._ReleaseEnergySkillByIndex(1);
                    }
                    else
                    {
                        if (Input.GetKeyUp(KeyCode.Keypad7))
                        {
                            this._ReleaseEnergySkillByIndex(2);
                        }
                        else
                        {
                            if (Input.GetKeyUp(KeyCode.Keypad8))
                            {
                                this._ReleaseEnergySkillByIndex(3);
                            }
                            else
                            {
                                if (Input.GetKeyUp(KeyCode.H))
                                {
                                    // ShowTargetCom takes a hide flag, so it is passed the negated
                                    // visibility; the joystick, head bars, monster tips and damage
                                    // text follow the same state.
                                    this._showBattleUi = !this._showBattleUi;
                                    this.ShowTargetCom(!this._showBattleUi);
                                    if (this._showBattleUi)
                                    {
                                        JoystickSystem.Show();
                                        AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(true);
                                        AllWndInstance.Instance.UIBattleMonsterTipWndInstance.Show();
                                        DamageTextWnd.mWndRoot.SetActive(true);
                                    }
                                    else
                                    {
                                        JoystickSystem.Hide();
                                        AllWndInstance.Instance.RolesHeadBarManagerController.SetActive(false);
                                        AllWndInstance.Instance.UIBattleMonsterTipWndInstance.Hide();
                                        DamageTextWnd.mWndRoot.SetActive(false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // M and N are checked separately from the chain above: M re-enables manual input and N
        // disables it.
        if (Input.GetKeyUp(KeyCode.M))
        {
            InputSystemManager.DisableManualInput = false;
        }
        else
        {
            if (Input.GetKeyUp(KeyCode.N))
            {
                InputSystemManager.DisableManualInput = true;
            }
        }
        // Every frame the parent panel is switched from soft clipping to none, which undoes any
        // soft clip set on it.
        UIPanel parentPanel = base.gameObject.transform.parent.GetComponent<UIPanel>();
        if (parentPanel.clipping == UIDrawCall.Clipping.SoftClip)
        {
            base.gameObject.transform.parent.GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.None;
        }
        if (this._autoFightSign != null && this._autoFightSign.gameObject.activeInHierarchy)
        {
            // Because the timer wraps after 4 seconds, the label shows 0, 1, 2 and 3 dots for
            // about a second each.
            this._timePeriod += Time.deltaTime;
            if (this._timePeriod > 4f)
            {
                this._timePeriod = 0f;
            }
            this._autoFightSign.text = this._GetText((int)this._timePeriod);
        }
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 105 || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 203 || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213)
        {
            LevelTimeModule.Ticker();
        }
        // Example: at 300 per second with a 0.02-second frame, 6 raw units are added.
        // Time.deltaTime is 0 while the time scale is 0, so no energy is gained during a pause.
        if (this._battleStart && !this._energyGrowStop)
        {
            this.SetDeltaEnergy(Time.deltaTime * this._spaceEnergyAdd);
        }
        if (this._ladderStar != null && this._ladderStar.activeInHierarchy)
        {
            // Remaining time is spread as a share of three stars, filled in order. With 50 of 100
            // seconds left, starFill is 1.5, so the first star gets 1, the second 0.5 and the
            // third 0.
            float starFill = LevelTimeModule.RemainLevelTime / LevelTimeModule.TotalLevelTime * 3f;
            for (int i = 0; i < this._ladderStars.Count; i++)
            {
                float fillAmount;
                if (starFill >= 1f)
                {
                    fillAmount = 1f;
                }
                else
                {
                    fillAmount = starFill;
                }
                this._ladderStars[i].transform.Find("Front").GetComponent<UISprite>().fillAmount = fillAmount;
                starFill -= fillAmount;
            }
        }
        if (this._energySkillInInterval)
        {
            // Counts frames, not seconds: five Update calls end the interval.
            this._energySkillIntervalCount++;
            if (this._energySkillIntervalCount == this._energySkillInterval)
            {
                this._energySkillIntervalCount = 0;
                this._energySkillInInterval = false;
            }
        }
    }

    private string _GetText(int count)
    {
        // Returns the localized base text with count dots appended; a count of 3 gives the text
        // followed by "...".
        string text = this._GetTextName(77080);
        for (int i = 1; i <= count; i++)
        {
            text += ".";
        }
        return text;
    }

    /// <summary>
    /// Detaching _tipTimerNode stops the OnStartTime chain. The generated skill buttons are
    /// destroyed, while the common and beast buttons only lose their listeners.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        this._ResetPetItemEffet();
        this._tipTimerNode.Detach();
        this._DestroySkillObjs();
        if (AllWndInstance.Instance.UIAimWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIAimWndInstance.Hide();
        }
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213)
        {
            AllWndInstance.Instance.SkyMonsterCommandWnd.Hide();
        }
    }

    public override void AddReference()
    {
        base.AddReference();
        // These are plain assignments, so only this window receives container events; the handlers
        // rebind the HUD when the selection changes or heroes are swapped.
        this._petContainer.OnSelectedIndexChanged = new UIDelegate.Dele<ulong, int>(this._OnSelectedContainerIndexChanged);
        this._petContainer.OnChanged = new UIDelegate.Dele<ulong, int>(this._OnContainerSet);
        this._petContainer.OnReselaseControl = new UIDelegate.Dele<ulong>(this._ReleaseControl);
        this._petContainer.OnSwapped = new UIDelegate.Dele<ulong, ulong>(this._SwitchPetContainer);
        this._petContainer.OnSettleSwitch = new UIDelegate.Dele<ulong, ulong>(this._SwitchPetContainerForSettleAccount);
        // Hidden template for the non-common skill buttons; _AddSkillItem clones it under
        // BottomsUP and activates each clone.
        this._skillTemplete = base.transform.Find("AnchorBottomRight/BottomsUP/Bottom0").gameObject;
        this._skillTemplete.SetActive(false);
        GameObject commonSkillBtn = base.transform.Find("AnchorBottomRight/RollBtn/Common").gameObject;
        this._commSkill = UISkillCDTemplate.Get(commonSkillBtn);
        this._commSkill.AddReference();
        GameObject beastSkillBtn = base.transform.Find("AnchorBottomRight/BeastSkillBtn").gameObject;
        this._beastSkillCDTemplete = UISkillCDTemplate.Get(beastSkillBtn);
        this._beastSkillCDTemplete.AddReference();
        this._skillRoot = base.transform.Find("AnchorBottomRight/BottomsUP").gameObject;
        // Widgets are found by fixed hierarchy paths, so renaming a node in the prefab leaves a
        // null field that fails at first use.
        this._funBtn1 = this._AnchorBottomLeftObj.transform.Find("BattleBtn").gameObject;
        this._bossHP = base.transform.Find("AnchorTop/BossInfo").GetComponent<BaseHPTemplete>();
        this._bossHP.Init();
        this._leaveBtn = this._AnchorBottomLeftObj.transform.Find("ExitBtn").gameObject;
        this._bossIcon = this._bossHP.transform.Find("BossIcon/Icon").GetComponent<UISprite>();
        this._bossElementSprite = this._bossHP.transform.Find("Element/Element").GetComponent<UISprite>();
        this.pBattleSecenEffect = base.transform.Find("AnchorCenter/BattleEffect").GetComponent<HayBattleCompMgr>();
        this._petsRoot = this._AnchorTopLeftObj.transform.Find("PetsRoot").gameObject;
        this._energySkillsRoot = this._AnchorTopRightObj.transform.Find("EnergySkillsRoot").gameObject;
        // The slots must exist before _BindPets and before _BindSkills, because _AddSkillItem
        // looks up the slot of each skill's hero in _petList.
        this._InitPetAndSkillItemsList();
        this._bossTipObj = base.transform.Find("AnchorCenter/BossTip").gameObject;
        this._InitBossTip();
        this._bossTip = base.transform.Find("AnchorTop/Tips").gameObject;
        this._bossTip.SetActive(false);
        this._bossTipTemplete = this._bossTip.transform.Find("BossTip").gameObject;
        this._cdRoot = base.transform.Find("AnchorTop/CDRoot").gameObject;
        this.lblLevelCountDown = this._cdRoot.transform.Find("Label").GetComponent<UILabel>();
        this._BindPets();
        this._switchInfoBoard = base.transform.Find("AnchorTop/SwitchInfo/Board").gameObject;
        this._switchBtn = base.transform.Find("AnchorTop/SwitchInfo/SwitchBtn").gameObject;
        this._ladderStar = base.transform.Find("AnchorTop/LadderStar").gameObject;
        // The ladder stars are switched on and collected only for this battle type; Update and
        // GetEstimateStar test activeInHierarchy before reading them.
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 210)
        {
            this._ladderStar.SetActive(true);
            this._ladderStars = UnityAssisstant.GetChildren(this._ladderStar, "Star");
        }
        this._killInfoNum = base.transform.Find("AnchorTop/InfoNum/KillInfoNum").gameObject;
        this._killInfoNumText = this._killInfoNum.transform.Find("Num").GetComponent<UILabel>();
        // Captions are filled from localized text by id.
        this._killInfoNum.transform.Find("KillNum").GetComponent<UILabel>().text = this._GetTextName(76026);
        this._countDownInfoNum = base.transform.Find("AnchorTop/InfoNum/CountDownInfoNum").gameObject;
        this._countDownInfoSecondText = this._countDownInfoNum.transform.Find("Second").GetComponent<UILabel>();
        this._countDownInfoCentSecondText = this._countDownInfoNum.transform.Find("CentSecond").GetComponent<UILabel>();
        this._roundInfoNum = base.transform.Find("AnchorTop/InfoNum/RoundInfoNum").gameObject;
        this._roundInfoNumText = this._roundInfoNum.transform.Find("RoundNum").GetComponent<UILabel>();
        this._roundInfoTotalNumText = this._roundInfoNum.transform.Find("TotalNum").GetComponent<UILabel>();
        this._roundInfoNum.transform.Find("Round").GetComponent<UILabel>().text = this._GetTextName(76024);

        this._trialInfoNum = base.transform.Find("AnchorTop/InfoNum/TrialInfoNum").gameObject;
        this._trialTopInfo = this._trialInfoNum.transform.Find("TopInfo").GetComponent<UILabel>();
        this._trialTopInfo.text = this._GetTextName(77227);
        this._trialTopNum = this._trialInfoNum.transform.Find("TopNum").GetComponent<UILabel>();
        this._trialInfo = this._trialInfoNum.transform.Find("Info").GetComponent<UILabel>();
        this._trialNum = this._trialInfoNum.transform.Find("Num").GetComponent<UILabel>();

        this._elementInfoNum = base.transform.Find("AnchorTop/InfoNum/ElementInfoNum").gameObject;
        this._elementTopNum = this._elementInfoNum.transform.Find("TopNum").GetComponent<UILabel>();
        this._elementNum = this._elementInfoNum.transform.Find("Num").GetComponent<UILabel>();
        this._elementAddNumTemplete = this._elementInfoNum.transform.Find("AddNum").gameObject;
        

        this._autoFightSign = this._AnchorBottomLeftObj.transform.Find("AutoFightSign").GetComponent<UILabel>();
        this._energySlider = base.transform.Find("AnchorBottom/EnergySlider/Front").GetComponent<UISprite>();
        this._progressBar = base.transform.Find("AnchorTop/ProgressBar").gameObject;
        this._pbSlider = this._progressBar.transform.Find("Slider").GetComponent<UISlider>();
        this._pbSliderForeground = this._pbSlider.transform.Find("Foreground").GetComponent<UISprite>();
        this._pbInfo = this._progressBar.transform.Find("Info").GetComponent<UILabel>();
        this._death = base.transform.Find("AnchorCenter/Death").gameObject;
        this._reviveCountDown = this._death.transform.Find("CountDown").GetComponent<UILabel>();
        this._reviveTimes = this._death.transform.Find("ReviveTimes").GetComponent<UILabel>();
        this._reviveBtn = this._death.transform.Find("ReviveBtn").gameObject;
        this._reviveBtn.transform.Find("Label").GetComponent<UILabel>().text = this._GetTextName(77047);
        this._reviveIcon = this._reviveBtn.transform.Find("Cost/Icon").GetComponent<UISprite>();
        this._reviveCost = this._reviveBtn.transform.Find("Cost/Value").GetComponent<UILabel>();
        this._giveUpBtn = this._death.transform.Find("GiveUpBtn").gameObject;
        this._giveUpBtn.transform.Find("Label").GetComponent<UILabel>().text = this._GetTextName(77046);

        this._energySkillPhotoEffect = base.transform.Find("Effect_UI_huohuohuohuohuo").gameObject;
        this._energySkillPhoto = base.transform.Find("EnergySkillPhoto").GetComponent<UITexture>();

        // In lock spaces the manual skill UI, energy bar and top-right anchor are hidden, and
        // auto-release controllers cast AoYi and beast skills for both sides. Elsewhere, skill
        // buttons are built for the deployed heroes.
        if (GameWorld.Instance.IsLockSpace())
        {
            this._commSkill.gameObject.SetActive(false);
            this._skillRoot.SetActive(false);
            this._energySlider.transform.parent.gameObject.SetActive(false);
            this._AnchorTopRightObj.SetActive(false);
            this._autoReleaseAoYiController = base.gameObject.AddComponent<AutoReleaseAoYiController>();
            this._autoReleaseAoYiController.StartArenaAutoRelease();
            this._autoReleaseBeastSkillController = base.gameObject.AddComponent<AutoReleaseBeastSkillController>();
            this._autoReleaseBeastSkillController.StartEnemyAutoRelease();
            this._autoReleaseBeastSkillController.StartSelfAutoRelease();
        }
        else
        {
            this._BindSkills();
        }

        if (GameWorld.Instance.IsExpeditionSpace())
        {
            this._autoReleaseAoYiController = base.gameObject.AddComponent<AutoReleaseAoYiController>();
            this._autoReleaseAoYiController.StartExpeditionAutoRelease();
        }

        if (GameWorld.Instance.IsSevenArenaSpace())
        {
            this._autoReleaseAoYiController = base.gameObject.AddComponent<AutoReleaseAoYiController>();
            this._autoReleaseAoYiController.StartSevenArenaAutoRelease();
        }

        // Element spaces show a kill counter whose best value comes from the player's activity
        // rank. The "+N" template starts hidden at zero scale, with its tweens disabled until
        // SetElementInfoText starts them.
        if (GameWorld.Instance.IsElementSpace())
        {
            this._elementInfoNum.transform.parent.gameObject.SetActive(true);
            this._elementInfoNum.transform.parent.Find("Background").gameObject.SetActive(false);

            this._elementInfoNum.SetActive(true);
            this._elementTopNum.text = Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_KILLNUM).ToString();
            this._elementNum.text = "0";
            this._elementAddNumTemplete.SetActive(false);
            this._elementAddNumTemplete.transform.localScale = Vector3.zero;

            TweenScale tw_scale = this._elementAddNumTemplete.GetComponent<TweenScale>();
            // The scale pops from 0 to 1 in 0.4 s; the fade and upward move then run for 0.6 s
            // after a 0.4 s delay, so a popup lasts about a second.
            tw_scale.from = Vector3.zero;
            tw_scale.to = Vector3.one;
            tw_scale.duration = 0.4f;
            tw_scale.enabled = false;

            TweenAlpha tw_alpha = this._elementAddNumTemplete.GetComponent<TweenAlpha>();
            tw_alpha.from = 1;
            tw_alpha.to = 0;
            tw_alpha.duration = 0.6f;
            tw_alpha.delay = 0.4f;
            tw_scale.enabled = false;

            TweenPosition tw_position = this._elementAddNumTemplete.GetComponent<TweenPosition>();
            tw_position.duration = 0.6f;
            tw_position.delay = 0.4f;
            tw_position.enabled = false;

            // When a position tween completes, OnFinished hides the popups that have finished.
            tw_position.AddOnFinished(new EventDelegate.Callback(this.OnFinished));
        }

        // The online boss mode turns auto-play off and hides the auto and exit buttons; other
        // modes restore the saved auto-play choice.
        if (GameWorld.Instance.IsOnlineGVsBossMode())
        {
            this._isOpen = false;
            this._funBtn1.SetActive(false);
            this._leaveBtn.SetActive(false);
        }
        else
        {
            string key = Player.LocalShowPlayerID().ToString() + "AI";
            if (PlayerPrefs.HasKey(key))
            {
                this._isOpen = (PlayerPrefs.GetInt(key) == 1);
            }
        }

        // The beast skill button is used only outside lock spaces and the online boss mode.
        if (!GameWorld.Instance.IsLockSpace() && !GameWorld.Instance.IsOnlineGVsBossMode())
        {
            this._SetBeastSkill();
        }
        else
        {
            this._beastSkillCDTemplete.gameObject.SetActive(false);
        }

        // Starting energy is the space's StarEnergy plus the battle window's carried StartEnergy
        // divided by 100; the carried value is then zeroed so it applies once. These calls run
        // after the AoYi controller is added, so SetDeltaEnergy drops them when that controller
        // reports selfAutoRelease.
        this.SetDeltaEnergy(this._spaceData.StarEnergy);
        this.SetDeltaEnergy((float)AllWndInstance.Instance.BattleWndInstance.StartEnergy / 100f);
        AllWndInstance.Instance.BattleWndInstance.StartEnergy = 0;
    }

    private void _InitBossTip()
    {
        this._bossTipObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reached when the opening scale tween ends. It enables the joystick outside lock spaces,
    /// starts passive energy and the energy-skill start CDs of visible slots, then starts the
    /// auto-release controllers and the beast skill start CD.
    /// </summary>
    public void BattleStart()
    {
        // The command window is opened for this battle type only.
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterCommandWnd);
        }
        if (!GameWorld.Instance.IsLockSpace())
        {
            JoystickSystem.SetJoystickActive(true);
        }
        this._battleStart = true;
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._petList[i].gameObject.activeInHierarchy)
            {
                this._petList[i].StartEnergySkillStartCD();
                this._petList[i].BattleStart();
            }
        }
        if (this._autoReleaseAoYiController != null)
        {
            this._autoReleaseAoYiController.StartAutoRelease();
        }
        // The beast start CD applies only when _SetBeastSkill found at least one beast.
        if (this._battleBeasts != null && this._battleBeasts.Count > 0)
        {
            this._StartBeastSkillStartCD();
        }
        if (this._autoReleaseBeastSkillController != null)
        {
            this._autoReleaseBeastSkillController.StartAutoRelease();
        }
    }

    /// <summary>
    /// A true bActive hides the anchors. In arena spaces the countdown root is shown only when
    /// _showCdRoot allows it and the HUD is visible.
    /// </summary>
    public void ShowTargetCom(bool bActive)
    {
        this._AnchorBottomRightObj.SetActive(!bActive);
        this._AnchorTopRightObj.SetActive(!bActive);
        this._AnchorTopLeftObj.SetActive(!bActive);
        this._AnchorBottomLeftObj.SetActive(!bActive);
        base.transform.Find("AnchorBottom").gameObject.SetActive(!bActive);
        base.transform.Find("AnchorTop").gameObject.SetActive(!bActive);
        base.transform.Find("AnchorCenter").gameObject.SetActive(!bActive);
        if (AllWndInstance.Instance.UIAimWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIAimWndInstance.Comp.SetAimState(!bActive);
        }
        if (GameWorld.Instance.IsArenaSpace())
        {
            this._cdRoot.SetActive(_showCdRoot && !bActive);
        }
    }

    /// <summary>
    /// The top-right anchor follows bActive in any space; the other three anchors are shown only in
    /// story spaces.
    /// </summary>
    public void ShowFunctionCom(bool bActive)
    {
        bool activeByCondition = GameWorld.Instance.IsStorySpace();
        this._AnchorBottomRightObj.SetActive(bActive && activeByCondition);
        this._AnchorTopRightObj.SetActive(bActive);
        this._AnchorTopLeftObj.SetActive(bActive && activeByCondition);
        this._AnchorBottomLeftObj.SetActive(bActive && activeByCondition);
    }

    public void SetShowCdRoot(bool showCdRoot)
    {
        this._showCdRoot = showCdRoot;
    }

    #region 新加倒计时和局数显示

    /// <summary>
    /// Called from each 0.1-second OnStartTime tick to write whole seconds; _SetCentSecondCD writes
    /// the hundredths separately.
    /// </summary>
    private void _SetSecondCD()
    {
        // A positive limit means a countdown, and the root shows the remaining time as mm:ss.
        // Without a limit the root is hidden, and elapsed time is written instead when showCount
        // is set.
        if (SpaceTimerManager.Instance.GetTimeLimit() > 0L)
        {
            this._cdRoot.SetActive(_showCdRoot);
            if (this._trialInfoNum.activeInHierarchy)
            {
                // Colour markup is added only while the trial panel is visible.
                this.lblLevelCountDown.text = "[ff0000]" + GetFightTimeBySecond((int)LevelTimeModule.RemainLevelTime) + "[-]";
            }
            else
            {
                this.lblLevelCountDown.text = this.GetFightTimeBySecond((int)LevelTimeModule.RemainLevelTime);
            }
            if (this.showCountDown)
            {
                if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 207)
                {
                    // Replaces the seconds before ':' and keeps the part after it: with "12:34"
                    // and 7 seconds left, the label becomes "07:34". The label must already
                    // contain a ':', which StartShowDefenceCount provides.
                    this._trialNum.text = this._GetSecond((int)LevelTimeModule.RemainLevelTime) + ":" + this._trialNum.text.Split(':')[1];
                    // The best label copies the current one while the value stays at or above
                    // TopParam.
                    if ((int)LevelTimeModule.RemainLevelTime >= UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam)
                    {
                        this._trialTopNum.text = this._trialNum.text;
                    }
                }
                else
                {
                    this._countDownInfoSecondText.text = this._GetSecond((int)LevelTimeModule.RemainLevelTime);
                }
            }
        }
        else
        {
            this._cdRoot.SetActive(false);
            if (this.showCount)
            {
                if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 207)
                {
                    this._trialNum.text = this._GetSecond((int)LevelTimeModule.LevelTimeCost) + ":" + this._trialNum.text.Split(':')[1];
                    if ((int)LevelTimeModule.LevelTimeCost >= UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam)
                    {
                        this._trialTopNum.text = this._trialNum.text;
                    }
                }
                else
                {
                    this._countDownInfoSecondText.text = this._GetSecond((int)LevelTimeModule.LevelTimeCost);
                }
            }
        }
    }

    /// <summary>
    /// Run every 0.01 s through InvokeRepeating from the StartShow methods; it writes only the
    /// fractional part of the time.
    /// </summary>
    private void _SetCentSecondCD()
    {
        if (SpaceTimerManager.Instance.GetTimeLimit() > 0L)
        {
            if (this.showCountDown)
            {
                // Example: 12.37 seconds left gives sec 12 and the text "37"; at zero or below,
                // "00" is shown.
                int sec = (int)LevelTimeModule.RemainLevelTime;
                string text;
                if (sec <= 0)
                {
                    text = "00";
                }
                else
                {
                    text = this._GetCentSecond(LevelTimeModule.RemainLevelTime - sec);
                }
                if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 207)
                {
                    this._trialNum.text = this._trialNum.text.Split(':')[0] + ":" + text;
                    if (sec >= UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam)
                    {
                        this._trialTopNum.text = this._trialNum.text;
                    }
                }
                else
                {
                    this._countDownInfoCentSecondText.text = text;
                }
            }
        }
        else
        {
            if (this.showCount)
            {
                int sec = (int)LevelTimeModule.LevelTimeCost;
                if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 207)
                {
                    // In the elapsed-time case, the fraction of LevelTimeCost goes after ':' in
                    // the trial label; 45.08 seconds gives "08" there.
                    this._trialNum.text = this._trialNum.text.Split(':')[0] + ":" + this._GetCentSecond(LevelTimeModule.LevelTimeCost - sec);
                    if (sec >= UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam)
                    {
                        this._trialTopNum.text = this._trialNum.text;
                    }
                }
                else
                {
                    this._countDownInfoCentSecondText.text = this._GetCentSecond(LevelTimeModule.LevelTimeCost - sec);
                }
            }
        }
    }

    /// <summary>
    /// Pads to two digits only below 10: 7 gives "07", 42 gives "42" and 125 gives "125".
    /// </summary>
    private string _GetSecond(int second)
    {
        string text = string.Empty;
        if (second < 10)
        {
            text += "0" + second;
        }
        else
        {
            text += second;
        }
        return text;
    }

    private string _GetCentSecond(float centSecond)
    {
        // Hundredths are truncated toward zero: 0.05 gives "05" and 0.5 gives "50".
        int sec = (int)(centSecond * 100f);
        if (sec < 10)
        {
            return "0" + sec.ToString();
        }
        return sec.ToString();
    }

    #endregion

    /// <summary>
    /// Example: 125 seconds splits into 5 seconds and 2 minutes, returned as "02:05". Minutes are
    /// not capped, so 6000 gives "100:00".
    /// </summary>
    private string GetFightTimeBySecond(int second)
    {
        int the_second = second % 60;
        int min = (second - the_second) / 60;

        string time = string.Empty;
        if (min < 10)
        {
            time += "0" + min;
        }
        else
        {
            time += min;
        }

        if (the_second < 10)
        {
            time += ":0" + the_second;
        }
        else
        {
            time += ":" + the_second;
        }
        return time;
    }

    /// <summary>
    /// Only story, arena and activity spaces start the opening sequence here; other spaces return
    /// without starting it.
    /// </summary>
    public void ShowTarget(bool bActive)
    {
        if (GameWorld.Instance.IsStorySpace() || GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.IsActivitySpace())
        {
            this._HideTarget();
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Hides the HP window and restarts the UI camera before the opening effect. Story spaces play
    /// the battle-start effect, and arena or activity spaces play a 5-second countdown effect.
    /// </summary>
    private void _HideTarget()
    {
        UIFrameCheck.UIProcessFlag = true;

        AllWndInstance.Instance.HPWndWndInstance.ShowHPC(false);

        if (GameWorld.Instance.IsStorySpace())
        {
            UIFrameCheck.CloseUICamera();
            UIFrameCheck.OpenUICamera();
            // 播战斗开始动画
            AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleStart", 0f, 1f);
        }
        else
        {
            if (GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.IsActivitySpace()) 
            {
                UIFrameCheck.CloseUICamera();
                UIFrameCheck.OpenUICamera();
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
                AllWndInstance.Instance.EffectInstance.PlayEffect("FX_CountDown", 0f, 5f);
            }
        }
        this.UI_FX_BattleStart();
    }

    /// <summary>
    /// Global AI is switched off in both branches. The window is scaled from zero to full size over
    /// endTime, and _End_UI_FX_BattleStart_Effect, which calls BattleStart, runs when the scale
    /// ends.
    /// </summary>
    public void UI_FX_BattleStart()
    {
        float endTime = BattlePrepareTime;
        if (GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.IsActivitySpace())
        {
            endTime = BattlePrepareTime + 3f;
             
            AIDecisionManager.SetGloabExecAI(false);
        }
        else  
        {
            endTime = BattlePrepareTime + 2f;  
            AIDecisionManager.SetGloabExecAI(false);
        }
        UIScaleItem com = UIScaleItemN.Get(base.gameObject);
        com.OnScaleEnd = new UIDelegate.Dele(this._End_UI_FX_BattleStart_Effect);
        com.StartScale(Vector3.zero, Vector3.one, endTime);

        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 105 || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 203 || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213)
        {
            // The level timer starts 3.3 s later through Invoke by method name, so renaming
            // _CountDownStart breaks it without a compile error.
            this.Invoke("_CountDownStart", 3.3f);
        }
    }

    private void _CountDownStart()
    {
        LevelTimeModule.StartLevelTime();
        LevelTimeModule.ExecLevelTimeTicker = true;
    }

    private void _End_UI_FX_BattleStart_Effect()
    {
        UIBattleDAL.Instance.StopPreBattleEffect();
        this.BattleStart();
    }

    /// <summary>
    /// Only the first slot holding the id processes its container index; after that, every slot
    /// learns the controlled id and repositions itself.
    /// </summary>
    private void _RefleshPetSelected(ulong id)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._petList[i].GetID() == id)
            {
                this._petList[i].ProcessSetContainerIndex();
                break;
            }
        }
        for (int j = 0; j < this._petList.Count; j++)
        {
            this._petList[j].SetControledID(id);
            this._petList[j].RefleshPos();
        }
    }

    private void _RefleshPetPos(ulong id)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            this._petList[i].SetControledID(id);
        }
    }

    /// <summary>
    /// Pausing sets Time.timeScale to 0, which stops deltaTime-based energy growth and
    /// MonoBehaviour Invoke timers. Unpausing also stops UIFrameCheck processing.
    /// </summary>
    public void EnablePauseBattle(bool pause)
    {
        if (pause)
        {
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = 1f;
            UIFrameCheck.StopProcess();
        }
    }

    /// <summary>
    /// Attaches the pet slot and skill button listeners, and sets click handlers on the function,
    /// exit, switch, revive and give-up buttons.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(this._funBtn1).onClick = new UIEventListener.VoidDelegate(this._FunBtn1Handle);
        UIEventListener.Get(this._leaveBtn).onClick = new UIEventListener.VoidDelegate(this._ExitBtnOnClick);
        for (int i = 0; i < this._petList.Count; i++)
        {
            this._petList[i].AddEventListener();
        }
        this._AttachEvent();
        UIEventListener.Get(this._switchBtn).onClick = new UIEventListener.VoidDelegate(this._ShowSwitchInfoBoard);
        UIEventListener.Get(this._reviveBtn).onClick = new UIEventListener.VoidDelegate(this._ReviveBtnOnClick);
        UIEventListener.Get(this._giveUpBtn).onClick = new UIEventListener.VoidDelegate(this._GiveUpBtnOnClick);
    }

    /// <summary>
    /// Ends SerialDamageDAL, then removes the skill and pet listeners through _DetachEvent.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        SerialDamageDAL.Instance.End();
        this._DetachEvent();
    }

    /// <summary>
    /// Applies only to battle type 210 once all local heroes are dead. Revives left are the VIP
    /// level's PataRebirth minus revives already used: with 3 allowed and 1 used, 2 are left and
    /// the panel opens; at 0 or below, the level fails at once.
    /// </summary>
    public void PlayerDeathOnBattle()
    {
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 210 && LevelConditionManager.LocalHeroAllDeath)
        {
            int useCount = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TOWER_RELIVE).UseCount;
            int revivesLeft = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel).PataRebirth - useCount;
            if (revivesLeft <= 0)
            {
                LevelConditionManager.LevelConditionExternalFailFlag = true;
                return;
            }
            // While the panel is up, skill buttons lose their listeners, energy stops growing and
            // the level timer stops; TowerOnRevive reverses all three.
            for (int i = 0; i < this._skillList.Count; i++)
            {
                this._skillList[i].RemoveEventListener();
            }
            this._energyGrowStop = true;
            LevelTimeModule.ExecLevelTimeTicker = false;
            this._death.SetActive(true);
            JoystickSystem.SetJoystickActive(false);
            this._reviveCountDownNum = 10;
            this.InvokeRepeating("_ReviveCountDown", 0f, 1f);
            int reviveCost = 0;
            // The cost row with ID 11 prices the next revive, number useCount + 1; if no row
            // matches, the cost stays 0.
            for (int j = 0; j < ViSealedXMLDB<CostDatalist>.GetData(0).list.Count; j++)
            {
                if (ViSealedXMLDB<CostDatalist>.GetData(0).list[j].ID == 11)
                {
                    reviveCost = ViSealedXMLDB<CostDatalist>.GetData(0).list[j].GetCostByNum(useCount + 1);
                    break;
                }
            }
            this._reviveTimes.text = string.Format(this._GetTextName(77045), revivesLeft);
            this._reviveCost.text = reviveCost.ToString();
            // The price turns red, without a gradient, when the player's YuanBao is short.
            if (Player.LocalPlayer.YuanBao >= reviveCost)
            {
                this._reviveCost.color = UICommon.White;
                UICommon.SetLabEffectByType(this._reviveCost, LabType.ZuanShi);
            }
            else
            {
                this._reviveCost.color = UICommon.Red;
                this._reviveCost.applyGradient = false;
            }
            // Centres the icon and price as a pair: a 40-wide price puts the icon at x −25, and a
            // 30-wide icon puts the price at x 20.
            this._reviveIcon.transform.localPosition = new Vector3((float)(-this._reviveCost.width / 2 - 5), this._reviveIcon.transform.localPosition.y, 0f);
            this._reviveCost.transform.localPosition = new Vector3((float)(this._reviveIcon.width / 2 + 5), this._reviveCost.transform.localPosition.y, 0f);
        }
    }

    /// <summary>
    /// Runs once per second and shows 10 down to 0. On the eleventh call (value −1) it stops
    /// itself, closes the panel, re-enables the joystick and fails the level.
    /// </summary>
    private void _ReviveCountDown()
    {
        if (this._reviveCountDownNum < 0)
        {
            this.CancelInvoke("_ReviveCountDown");
            this._death.SetActive(false);
            JoystickSystem.SetJoystickActive(true);
            LevelConditionManager.LevelConditionExternalFailFlag = true;
            return;
        }
        this._reviveCountDown.text = this._reviveCountDownNum.ToString();
        this._reviveCountDownNum--;
    }

    /// <summary>
    /// Slots whose hero still has a character controller are revived, repositioned and have their
    /// skills reset. When the controller is missing and the id is nonzero, the entity is revived
    /// and a new local character is built. Level time is then reset rather than resumed, and all
    /// CDs are cleared.
    /// </summary>
    public void TowerOnRevive()
    {
        this._death.SetActive(false);
        JoystickSystem.SetJoystickActive(true);
        for (int i = 0; i < this._petList.Count; i++)
        {
            ulong id = this._petList[i].GetID();
            iCharacterControllerBaseInterface characterInAllGroup = cCharacterManager.GetCharacterInAllGroup(id);
            if (characterInAllGroup != null)
            {
                characterInAllGroup.Revive_Command();
                characterInAllGroup.ResetToStandardPosition();
                characterInAllGroup.ResetEntitySkill();
            }
            else
            {
                if (id != 0uL)
                {
                    GameEntityManager.ReviveEntity(id);
                    LocalPlayerControler.Instance.CreateLocalCharacterOnRevive(id);
                }
            }
        }
        for (int j = 0; j < this._skillList.Count; j++)
        {
            this._skillList[j].AddEventListener();
        }
        this._energyGrowStop = false;
        LevelTimeModule.ResetLevelTime();
        LevelTimeModule.ExecLevelTimeTicker = true;
        CDManager.Instance.ClearCD();
    }

    /// <summary>
    /// The price is read back from the label text set by PlayerDeathOnBattle, so that label must
    /// hold a plain integer. On success only the countdown stops; the panel stays until
    /// TowerOnRevive hides it.
    /// </summary>
    private void _ReviveBtnOnClick(GameObject go)
    {
        if (Player.LocalPlayer.YuanBao < Convert.ToInt32(this._reviveCost.text))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(287));
            return;
        }
        this.CancelInvoke("_ReviveCountDown");
        PlayerClientCellInvoker.TowerRelive(Player.LocalPlayer, 1);
    }

    /// <summary>
    /// Giving up ends the countdown, closes the panel and fails the level through the external fail
    /// flag.
    /// </summary>
    private void _GiveUpBtnOnClick(GameObject go)
    {
        this.CancelInvoke("_ReviveCountDown");
        this._death.SetActive(false);
        JoystickSystem.SetJoystickActive(true);
        LevelConditionManager.LevelConditionExternalFailFlag = true;
    }

    public void SetFuncBtnActive(bool active)
    {
        if (this._funBtn1 != null)
        {
            this._funBtn1.SetActive(active);
        }
    }

    private void _FunBtn1Handle(GameObject go)
    {
        this._BattleEvent();
    }

    /// <summary>
    /// Locked auto-play ignores the toggle; otherwise the new state is saved for the shown player
    /// id before it is applied.
    /// </summary>
    private void _BattleEvent()
    {
        if (this._isLock)
        {
            return;
        }
        this._isOpen = !this._isOpen;
        string key = Player.LocalShowPlayerID().ToString() + "AI";
        PlayerPrefs.SetInt(key, this._isOpen ? 1 : 0);
        SoundManager.Instance.PlayButtonClickSound();
        this._SetAutoPlayModle();
    }

    public void SetAutoPlayModel(bool isOpen, bool isLock)
    {
        this._isOpen = isOpen;
        this._isLock = isLock;
        this._SetAutoPlayModle();
    }

    private void _ExitBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
        this._ExitEvent();
    }

    /// <summary>
    /// Opens a confirm box with leave, cancel and pass callbacks, then pauses, unless _PauseGame
    /// skips this battle type.
    /// </summary>
    private void _ExitEvent()
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MessageTip);
        AllWndInstance.Instance.MessageTipWndInstance.ShowMessage(this._GetTextName(208), new UIDelegate.Dele(this._LeaveOffCopy), new UIDelegate.Dele(this._CancelExit), new UIDelegate.Dele(this._PassBattle));
        this._PauseGame();
    }

    /// <summary>
    /// Builds settle data from the current state with IsWin set to -1 and sends it to finish the
    /// battle, then restores AI, UI processing and the time scale.
    /// </summary>
    private void _PassBattle()
    {
        CheckBattleResult checkBattleResult = LevelSettleDataMoudle.BuildSettleData();
        checkBattleResult.IsWin = -1;
        PlayerClientCellInvoker.FinishBattle(Player.LocalPlayer, checkBattleResult);
        AIDecisionManager.GlobalExecAI = true;
        SceneLogicObjectManager.UIStartProcess = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Undoes what _PauseGame sets: AI on, time scale 1 and level ticker running; it also destroys
    /// the message tip window.
    /// </summary>
    private void _CancelExit()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        AIDecisionManager.GlobalExecAI = true;
        SceneLogicObjectManager.UIStartProcess = false;
        Time.timeScale = 1f;
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MessageTip, true);
        LevelTimeModule.ExecLevelTimeTicker = true;
    }

    /// <summary>
    /// Zero and repeated ids are ignored. SetBossTemplete and the id-checked HP setters accept
    /// values only for this id, so it must be set first.
    /// </summary>
    public void SetBossID(ulong bossID)
    {
        if (bossID == 0uL || this._bossID == bossID)
        {
            return;
        }
        this._bossID = bossID;
    }

    /// <summary>
    /// Zero and repeated templates are ignored; the name and HP layer count come from MonsterBasic.
    /// The layer count goes through SetHPLayCount, which drops it while _bossID is still 0.
    /// </summary>
    public void SetBossTemplete(uint bossTemplteID)
    {
        if (bossTemplteID == 0u || this._bossTemplteID == bossTemplteID)
        {
            return;
        }
        this._bossTemplteID = bossTemplteID;
        MonsterBasic data = ViSealedDB<MonsterBasic>.Data(bossTemplteID);
        this._bossHP.SetCharacterName(data._Name);
        this.SetHPLayCount(this._bossID, data.HPNum);
    }

    public void SetBossMaxHP(int value)
    {
        this._maxBossHP = value;
        this._bossHP.SetMaxHP(value);
    }

    public void SetBossHP(int value)
    {
        this._bossHP.SetHP(value);
    }

    public void SetMaxBossHP(ulong bossID, int value)
    {
        if (!this._IsBoss(bossID))
        {
            return;
        }
        this._maxBossHP = value;
        this._bossHP.SetMaxHP(value);
    }

    public void SetHPLayCount(ulong bossID, int layCount)
    {
        if (!this._IsBoss(bossID))
        {
            return;
        }
        this._bossHP.SetHPLayerCount(layCount);
    }

    /// <summary>
    /// Returns false while no boss id is set, so id-filtered HP updates are dropped until
    /// SetBossID.
    /// </summary>
    private bool _IsBoss(ulong bossID)
    {
        return !(this._bossID == 0uL) && this._bossID == bossID;
    }

    public void SetBossHP(ulong bossID, int value)
    {
        if (!this._IsBoss(bossID))
        {
            return;
        }
        this._bossHP.SetHP(value);
    }

    /// <summary>
    /// The bar is left untouched in DaLuoJinChi and LingShouGu spaces; showing it refills it to
    /// _maxBossHP.
    /// </summary>
    public void SetBossHPActive(bool bActive)
    {
        if (GameWorld.Instance.IsDaLuoJinChiSpace() || GameWorld.Instance.IsLingShouGuSpace())
        {
            return;
        }
        this._bossHP.gameObject.SetActive(bActive);
        if (bActive)
        {
            this._bossHP.SetMaxHP(this._maxBossHP);
            this._bossHP.SetHP(this._maxBossHP);
        }
    }

    public void SetRoleMaxHP(int value)
    {
    }

    public void SetRoleHP(int value)
    {
    }

    public void SetRoleName(string name)
    {
    }

    /// <summary>
    /// Used as every pet slot's OnHPChanged handler; the warning object is shown at half scale.
    /// </summary>
    public void SetHPWarning(bool bActive)
    {
        this._bossTipObj.gameObject.SetActive(bActive);
        this._bossTipObj.transform.localScale = Vector3.one / 2f;
    }

    public void SetHeroHP(ulong id, int hp)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            this._petList[i].SetHP(id, hp);
        }
    }

    /// <summary>
    /// Does nothing without a local player. Otherwise it arms the CD tick, resets the switch
    /// cooldown and highlights the controlled hero.
    /// </summary>
    private void _Show()
    {
        if (Player.LocalPlayer == null)
        {
            return;
        }
        this._RefleshCDTimes();
        this._switchCD = 0f;
        this._RefleshPetSelected(this._petContainer.GetControllerID());
        this._currControlID = this._petContainer.GetControllerID();
    }

    /// <summary>
    /// Shown only for failures of the hero under control. Fail types without a mapping keep text id
    /// 0 and show nothing; the warning floats at the hero's top dummy point.
    /// </summary>
    public void ShowSkillFailMessage(ulong id, uint skillTempleteID, SkillControllerContextConfigData.SkillExecFailType _failType)
    {
        if (id != BattlePetContainer.Instance.GetControllerID())
        {
            return;
        }
        int warningTextId = 0;
        switch (_failType)
        {
            case SkillControllerContextConfigData.SkillExecFailType.MAXSKILLDISTANCEERROR:
                warningTextId = 173;
                break;
            case SkillControllerContextConfigData.SkillExecFailType.MINSKILLDISTANCEERROR:
                warningTextId = 174;
                break;
            case SkillControllerContextConfigData.SkillExecFailType.NOMATCHTARGET:
                warningTextId = 175;
                break;
            case SkillControllerContextConfigData.SkillExecFailType.SNEERSTATE:
                warningTextId = 176;
                break;
        }
        iCharacterControllerBaseInterface characterInAllGroup = cCharacterManager.GetCharacterInAllGroup(id);
        if (characterInAllGroup != null && warningTextId > 0)
        {
            Vector3 dummyPoint = characterInAllGroup.GetDummyPoint(FutterTextType.TOP);
            DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WarningText, dummyPoint, this._GetTextName(warningTextId), null);
        }
    }

    /// <summary>
    /// Lock spaces force auto-play on and locked. ManualAutoPlayModuleManager.AutoPlay, the star
    /// effect and the auto-fight label all follow _isOpen.
    /// </summary>
    private void _SetAutoPlayModle()
    {
        if (GameWorld.Instance.IsLockSpace())
        {
            this._isOpen = true;
            this._isLock = true;
        }
        if (this._isLock)
        {
            this._funBtn1.transform.Find("lock").gameObject.SetActive(this._isLock);
        }
        ManualAutoPlayModuleManager.AutoPlay = this._isOpen;
        GameObject starEffect = this._funBtn1.transform.Find("Effect_Star").gameObject;
        if (!this._isOpen)
        {
            starEffect.SetActive(false);
            this._autoFightSign.gameObject.SetActive(false);
        }
        else
        {
            starEffect.SetActive(true);
            this._autoFightSign.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Restores AI and the time scale before leaving. Battle type 210 settles as a loss through
    /// LevelConditionManager; other types settle and return to the main city.
    /// </summary>
    private void _LeaveOffCopy()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        UIBattleDAL.Instance.HideBattleUI();
        AIDecisionManager.GlobalExecAI = true;
        SceneLogicObjectManager.UIStartProcess = false;
        Time.timeScale = 1f;
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 210)
        {
            LevelConditionManager.SettleLevel(false);
            return;
        }
        cGameChiefDispatcher.Instance.EnterChallengeSellte(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DIRECTRETURNMAINCITY);
    }

    /// <summary>
    /// Battle types 105 and 203 are not paused while the exit box is open; other types stop AI,
    /// time and the level ticker.
    /// </summary>
    private void _PauseGame()
    {
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 105 || LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 203)
        {
            return;
        }
        AIDecisionManager.SetGloabExecAI(false);
        SceneLogicObjectManager.UIStartProcess = true;
        Time.timeScale = 0f;
        LevelTimeModule.ExecLevelTimeTicker = false;
    }

    private void _AttachEvent()
    {
        for (int i = 0; i < this._skillList.Count; i++)
        {
            this._skillList[i].AddEventListener();
        }
        this._commSkill.AddEventListener();
        this._beastSkillCDTemplete.AddEventListener();
    }

    /// <summary>
    /// Unlike _AttachEvent, this also removes the pet slots' listeners.
    /// </summary>
    private void _DetachEvent()
    {
        for (int i = 0; i < this._skillList.Count; i++)
        {
            this._skillList[i].RemoveEventListener();
        }
        this._commSkill.RemoveEventListener();
        this._beastSkillCDTemplete.RemoveEventListener();
        for (int j = 0; j < this._petList.Count; j++)
        {
            this._petList[j].RemoveEventListener();
        }
    }

    /// <summary>
    /// Builds a CD item from the hero id, skill id and CD/100 seconds. A false result from GetItem
    /// marks the item as new and registers it; otherwise the ref variable holds what GetItem
    /// returned. Slot links are made only for new items.
    /// </summary>
    private void _AddSkillItem(ulong id, SpellStruct3 data, int needLevel, KeyCode key, bool isBeastSkill = false, int index = 0)
    {
        SKillCDItem sKillCDItem = new SKillCDItem();
        // Integer division: a CD of 250 gives 2 seconds.
        sKillCDItem.Init(id, (uint)data.ID, data.CD / 100);
        SKillCDItem sKillCDItem2 = sKillCDItem;
        bool isNewCDItem = !CDManager.Instance.GetItem(sKillCDItem2, ref sKillCDItem2);
        if (isNewCDItem)
        {
            CDManager.Instance.Add(sKillCDItem2);
        }
        if (isBeastSkill)
        {
            this._beastSkillCDTemplete.SetData(id, data, needLevel, sKillCDItem2);
            this._beastSkillCDTemplete.SetKey(key);
        }
        else
        {
            // Skill type 1 goes to the fixed common button; other types get a cloned button.
            if (data.SkillType == 1)
            {
                this._commSkill.SetData(id, data, needLevel, sKillCDItem2);
                this._commSkill.SetKey(key);
                if (isNewCDItem)
                {
                    // Assumes a pet slot already holds this hero's id; Find returns null when none
                    // does.
                    this._petList.Find((UIBattlePetComponent t) => t.GetID() == id).SetSkillCDTempletes(this._commSkill);
                }
            }
            else
            {
                GameObject skillButton = NGUITools.AddChild(this._skillRoot, this._skillTemplete.gameObject);
                UISkillCDTemplate uISkillCDTemplate;
                // The local player's own entity uses UISkillCDTemplate, and other heroes use
                // UIPetSkillCDTemplate.
                if (id == LocalPlayerControler.Instance.GetLocalPlayerEntityID())
                {
                    uISkillCDTemplate = UISkillCDTemplate.Get(skillButton);
                }
                else
                {
                    uISkillCDTemplate = UIPetSkillCDTemplate.Get(skillButton);
                }
                // The name is int.MaxValue minus the skill id, formatted with at least eight
                // digits. Skill 1001 gives "2147482646", so higher ids produce lower names.
                uISkillCDTemplate.gameObject.name = (int.MaxValue - data.ID).ToString("D8");
                uISkillCDTemplate.gameObject.SetActive(true);
                uISkillCDTemplate.AddReference();
                uISkillCDTemplate.SetData(id, data, needLevel, sKillCDItem2);
                uISkillCDTemplate.SetKey(key);
                uISkillCDTemplate.CheckSkillIsOpen(index);
                uISkillCDTemplate.transform.localScale = Vector3.one * 0.7f;

                this._skillList.Add(uISkillCDTemplate);
                if (isNewCDItem)
                {
                    this._petList.Find((UIBattlePetComponent t) => t.GetID() == id).SetSkillCDTempletes(uISkillCDTemplate);
                }
            }
        }
    }

    /// <summary>
    /// Places the buttons on an arc of radius CDRadis in 45° steps, going left and then up. With
    /// radius 100, buttons 0, 1 and 2 sit at (−100, 0), (−70.7, 70.7) and (0, 100); haveRollSkill
    /// shifts the start by one step.
    /// </summary>
    private void _SetSkillsPos(bool haveRollSkill)
    {
        float startAngle = 0f;
        if (haveRollSkill)
        {
            startAngle += ViMathDefine.PI_X2 * 45f / 360f;
        }
        for (int i = 0; i < this._skillList.Count; i++)
        {
            float angle = startAngle + ViMathDefine.PI_X2 * 45f * i / 360f;
            float cos = ViMathDefine.Cos(angle);
            float sin = ViMathDefine.Sin(angle);
            this._skillList[i].transform.localPosition = new Vector3(-this.CDRadis * cos, this.CDRadis * sin, 0f);
        }
    }

    private void _GetCommonSkill(ulong id, uint templeteID)
    {
        SpellStruct3 skill = new SpellStruct3();
        if (LocalPlayerControler.Instance.GetCommonSkillIDByHeroTempleteID(templeteID, ref skill))
        {
            this._AddSkillItem(id, skill, 0, KeyCode.J, false, 0);
        }
    }

    private ulong _GetFirstHeroID()
    {
        return BattlePetContainer.Instance.GetControllerID();
    }

    private void _SetBeastSkillActive()
    {
        this._beastSkillCDTemplete.SetActive();
    }

    private void _SetBeastSkillDeactive()
    {
        this._beastSkillCDTemplete.SetDeactive();
    }

    /// <summary>
    /// Builds _battleBeasts on first use from the local player's battle group; beasts with no skill
    /// data for their star are left out.
    /// </summary>
    private bool _SetBeastSkill()
    {
        if (this._battleBeasts == null)
        {
            BattleGroupStruct battleGroupStruct = LocalPlayerControler.Instance.BattleSpaceInfo.HeroGroupList.Find((BattleGroupStruct battleGroup) => battleGroup.PlayerID == (long)Player.LocalPlayerID);
            List<BattleBeast> beastSkill = battleGroupStruct.HeroInfo.BeastSkill;
            if (beastSkill != null && beastSkill.Count > 0)
            {
                this._battleBeasts = new List<KeyValuePair<ulong, int>>();
                for (int i = 0; i < beastSkill.Count; i++)
                {
                    DominateBeastSkillData beastSkillByStar = UIDataMgr.Ins.BeastBusinessData.GetBeastSkillByStar(beastSkill[i].BeastID, beastSkill[i].Star);
                    if (beastSkillByStar != null)
                    {
                        this._battleBeasts.Add(new KeyValuePair<ulong, int>(beastSkill[i].Index, beastSkillByStar.BeastSkill));
                    }
                }
            }
        }
        if (this._battleBeasts != null && this._battleBeasts.Count > 0)
        {
            // Finds the pair matching the button's current skill and moves one past it. With no
            // match, Find returns a default pair, IndexOf gives −1, and the first beast is chosen.
            int nextIndex = this._battleBeasts.IndexOf(this._battleBeasts.Find((KeyValuePair<ulong, int> battleBeast) => battleBeast.Value == this._beastSkillCDTemplete.SkillId)) + 1;
            // Example with three beasts: after the third, nextIndex is 3, so the button is
            // deactivated and false is returned, unless _beastSkillTest wraps 3 % 3 back to 0.
            if (nextIndex == this._battleBeasts.Count && !this._beastSkillTest)
            {
                this._beastSkillCDTemplete.SetDeactive();
                return false;
            }
            KeyValuePair<ulong, int> keyValuePair = this._battleBeasts[nextIndex % this._battleBeasts.Count];
            SpellStruct3 skill = ViSealedDB<SpellStruct3>.Data(keyValuePair.Value);
            ulong key = keyValuePair.Key;
            // Listeners are removed before the rebind and added back after it.
            this._beastSkillCDTemplete.RemoveEventListener();
            this._AddSkillItem(key, skill, 0, KeyCode.H, true, 0);
            this._beastSkillCDTemplete.AddEventListener();
        }
        else
        {
            this._beastSkillCDTemplete.gameObject.SetActive(false);
            return false;
        }
        return true;
    }

    private void _StartBeastSkillStartCD()
    {
        // The start CD is StartCD/100 by integer division before the float cast, so 250 gives 2
        // seconds.
        CDManager.Instance.ExecWait(this._beastSkillCDTemplete.ID, (uint)this._beastSkillCDTemplete.SkillId, (uint)this._beastSkillCDTemplete.SkillId, (float)(this._beastSkillCDTemplete.SpellStruct3Data.StartCD / 100), 0f, 0f);
    }

    /// <summary>
    /// Skipped when the beast controller auto-releases for the local side. The CD is read before
    /// _SetBeastSkill moves to the next beast, so the wait uses the skill that was on the button; a
    /// CD of 1800 gives 18 seconds.
    /// </summary>
    public void StartBeastSkillCD()
    {
        if (this._autoReleaseBeastSkillController != null && this._autoReleaseBeastSkillController.selfAutoRelease)
        {
            return;
        }
        int cD = this._beastSkillCDTemplete.SpellStruct3Data.CD;
        if (this._SetBeastSkill())
        {
            CDManager.Instance.ExecWait(this._beastSkillCDTemplete.ID, (uint)this._beastSkillCDTemplete.SkillId, (uint)this._beastSkillCDTemplete.SkillId, (float)(cD / 100), 0f, 0f);
        }
    }

    private bool _IsSkillOpen(OccupationStruct.SpellItemNode data)
    {
        ulong localPlayerEntityID = Player.LocalPlayer.ID;
        return data.NeedLevel <= LocalPlayerControler.Instance.GetColorOfEnitity(localPlayerEntityID);
    }

    /// <summary>
    /// Runs once: later calls return when both lists are already filled.
    /// </summary>
    private void _InitPetAndSkillItemsList()
    {
        if (this._petList.Count > 0 && this._energySkillList.Count > 0)
        {
            return;
        }
        GameObject petTemplate = this._petsRoot.transform.Find("Pet0").gameObject;
        GameObject rootTemplate = this._energySkillsRoot.transform.Find("Root").gameObject;
        // Builds four slots. Slot 0 reuses the prefab objects, and slots 1 to 3 are instantiated
        // under the same parent and offset down by 98 units each, giving y offsets 0, −98, −196
        // and −294.
        for (int i = 0; i < 4; i++)
        {
            GameObject slot;
            if (i == 0)
            {
                slot = petTemplate;
            }
            else
            {
                slot = UnityEngine.Object.Instantiate<GameObject>(petTemplate);
            }
            slot.transform.parent = petTemplate.transform.parent;
            slot.transform.localRotation = petTemplate.transform.localRotation;
            slot.transform.localScale = petTemplate.transform.localScale;
            slot.transform.localPosition = petTemplate.transform.localPosition + new Vector3(0f, (float)(-98 * i), 0f);
            this._petPosList.Add(slot.transform.localPosition);
            slot.name = "Pet" + i.ToString();
            // The pet component is taken before slot is reused for the energy-skill root.
            UIBattlePetComponent battlePet = slot.GetComponent<UIBattlePetComponent>();
            if (i == 0)
            {
                slot = rootTemplate;
            }
            else
            {
                slot = UnityEngine.Object.Instantiate<GameObject>(rootTemplate);
            }
            slot.transform.parent = rootTemplate.transform.parent;
            slot.transform.localRotation = rootTemplate.transform.localRotation;
            slot.transform.localScale = rootTemplate.transform.localScale;
            slot.transform.localPosition = rootTemplate.transform.localPosition + new Vector3(0f, (float)(-98 * i), 0f);
            this._energySkillPosList.Add(slot.transform.localPosition);
            // The energy button of root i is bound to pet slot i, which keeps _petList and
            // _energySkillList aligned by index.
            battlePet.EnergySkill = UISkillCDTemplate.Get(slot.transform.Find("EnergySkillBtn").gameObject);
            battlePet.EnergySkill.AddReference();
            battlePet.EnergySkillOnEffect = slot.transform.Find("Effect_UI_BattleWnd_SpecialSkillButton").gameObject;
            this._energySkillList.Add(battlePet.EnergySkill);
            slot.name = "Root" + i.ToString();
            // Clicks arrive on the root, and _EnergySkillBtnOnClick finds the button inside it.
            UIEventListener.Get(slot).onClick = new UIEventListener.VoidDelegate(this._EnergySkillBtnOnClick);
            slot.SetActive(false);
            battlePet.AddReference();
            battlePet.SetContainerIndex(i);
            this._petList.Add(battlePet);
            // Every slot starts out controlled by the local player's entity and hidden until
            // _BindPetsNew shows it.
            battlePet.SetControledID(LocalPlayerControler.Instance.GetLocalPlayerEntityID());
            battlePet.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Ignored during the five-frame interval; a true result from the button's ReleaseSkill starts
    /// the interval.
    /// </summary>
    private void _EnergySkillBtnOnClick(GameObject go)
    {
        if (!this._energySkillInInterval)
        {
            int index = this._energySkillList.IndexOf(UISkillCDTemplate.Get(go.transform.Find("EnergySkillBtn").gameObject));
            this._energySkillInInterval = this._energySkillList[index].ReleaseSkill();
        }
    }

    private void _ResetPetItemEffet()
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            this._petList[i].InitEffect();
        }
    }

    /// <summary>
    /// Does nothing in online game mode or when the hero template has no data. The new tip replaces
    /// any current one, cancels its pending hide, loops an alpha tween and hides after time
    /// seconds.
    /// </summary>
    public void ShowBossTips(int textID, ulong heroID, float time)
    {
        if (GameWorld.Instance.IsOnlineGameMode())
        {
            return;
        }
        string text = this._GetTextName(textID);
        int templateId = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(heroID).TemplateId;
        HeroStruct data = ViSealedDB<HeroStruct>.GetData(templateId);
        if (data == null)
        {
            return;
        }
        // The hero's localized name fills the format slot of the text.
        string bossName = UICommon.GetTextName(data.NameID);
        text = string.Format(text, bossName);
        this._bossTip.gameObject.SetActive(true);
        if (this._tipItem != null)
        {
            NGUITools.Destroy(this._tipItem.gameObject);
        }
        this.CancelInvoke("HideBossTip");
        this._tipItem = NGUITools.AddChild(this._bossTip, this._bossTipTemplete);
        TweenAlpha tweenAlpha = this._tipItem.GetComponent<TweenAlpha>();
        if (tweenAlpha == null)
        {
            tweenAlpha = this._tipItem.AddComponent<TweenAlpha>();
        }
        tweenAlpha.style = UITweener.Style.Loop;
        this._tipItem.gameObject.SetActive(true);
        tweenAlpha.ResetToBeginning();
        tweenAlpha.PlayForward();
        UILabel tipLabel = this._tipItem.transform.Find("Label").GetComponent<UILabel>();
        tipLabel.text = text;
        // The backdrop is made 40 units wider than the label.
        this._tipItem.transform.Find("Sprite").GetComponent<UISprite>().width = tipLabel.width + 40;
        this.Invoke("HideBossTip", time);
    }

    /// <summary>
    /// Same tip, without a hero name and without the online check.
    /// </summary>
    public void ShowBossTips(int textID, float time)
    {
        string text = this._GetTextName(textID);
        this._bossTip.gameObject.SetActive(true);
        if (this._tipItem != null)
        {
            NGUITools.Destroy(this._tipItem.gameObject);
        }
        this.CancelInvoke("HideBossTip");
        this._tipItem = NGUITools.AddChild(this._bossTip, this._bossTipTemplete);
        TweenAlpha tweenAlpha = this._tipItem.GetComponent<TweenAlpha>();
        if (tweenAlpha == null)
        {
            tweenAlpha = this._tipItem.AddComponent<TweenAlpha>();
        }
        tweenAlpha.style = UITweener.Style.Loop;
        this._tipItem.gameObject.SetActive(true);
        tweenAlpha.ResetToBeginning();
        tweenAlpha.PlayForward();
        UILabel tipLabel = this._tipItem.transform.Find("Label").GetComponent<UILabel>();
        tipLabel.text = text;
        this._tipItem.transform.Find("Sprite").GetComponent<UISprite>().width = tipLabel.width + 40;
        this.Invoke("HideBossTip", time);
    }

    /// <summary>
    /// Invoked by name from both ShowBossTips overloads.
    /// </summary>
    public void HideBossTip()
    {
        this._bossTip.gameObject.SetActive(false);
        if (this._tipItem != null)
        {
            NGUITools.Destroy(this._tipItem);
            this._tipItem = null;
        }
    }

    private bool _IsPetDeath(ulong id)
    {
        return this._petContainer.IsDeath(id);
    }

    /// <summary>
    /// Gives each slot the window's callbacks, its index and its keypad key, and hides it; the
    /// current container list is then bound.
    /// </summary>
    private void _BindPets()
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            this._petList[i].OnHPChanged = new UIDelegate.Dele<bool>(this.SetHPWarning);
            this._petList[i].OnIsDeath = new UIDelegate.BoolDele<ulong>(this._IsPetDeath);
            this._petList[i].Hide();
            this._petList[i].OnPressed = new UIDelegate.Dele<ulong>(this._OnPetPressed);
            this._petList[i].OnCheckIsSwitch = new UIDelegate.BoolDele(this._IsHandlingSwitchPet);
            this._petList[i].OnChangeController = new UIDelegate.Dele<ulong>(this._RequestSwitchPet);
            this._petList[i].SetContainerIndex(i);
            this._petList[i].SetKey(this._GetPetKey(i));
        }
        List<ulong> list = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref list);
        this._BindPetsNew(list);
    }

    public void BindPets()
    {
        List<ulong> list = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref list);
        this._BindPetsNew(list);
    }

    /// <summary>
    /// Returns Keypad 1 to 4 for indices 0 to 3 and None for 4; larger indices throw.
    /// </summary>
    private KeyCode _GetPetKey(int index)
    {
        List<KeyCode> list = new List<KeyCode>();
        list.Add(KeyCode.Keypad1);
        list.Add(KeyCode.Keypad2);
        list.Add(KeyCode.Keypad3);
        list.Add(KeyCode.Keypad4);
        list.Add(KeyCode.None);
        return list[index];
    }

    /// <summary>
    /// Shows the first of the container's heroes that has this servant template, along with its
    /// energy root. The visible slots are then packed upward into the recorded positions: if slots
    /// 0, 2 and 3 are visible, they land on positions 0, 1 and 2.
    /// </summary>
    public void ShowInvisibleServant(int _servantTemplateID)
    {
        List<ulong> list = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref list);
        for (int i = 0; i < list.Count; i++)
        {
            ulong containerOfIndex = this._petContainer.GetContainerOfIndex(i);
            int servantTempleteID = LocalPlayerControler.Instance.GetServantTempleteID(containerOfIndex);
            if (servantTempleteID == _servantTemplateID)
            {
                this._petList[i].gameObject.SetActive(true);
                this._energySkillList[i].transform.parent.gameObject.SetActive(true);
                break;
            }
        }
        int posIndex = 0;
        for (int j = 0; j < this._petList.Count; j++)
        {
            if (this._petList[j].gameObject.activeInHierarchy)
            {
                this._petList[j].transform.localPosition = this._petPosList[posIndex];
                posIndex++;
            }
        }
        posIndex = 0;
        for (int k = 0; k < this._energySkillList.Count; k++)
        {
            if (this._energySkillList[k].transform.parent.gameObject.activeInHierarchy)
            {
                this._energySkillList[k].transform.parent.localPosition = this._energySkillPosList[posIndex];
                posIndex++;
            }
        }
    }

    /// <summary>
    /// Same search and packing as ShowInvisibleServant, but the slot is hidden and its template is
    /// recorded, so _BindPetsNew does not switch it back on.
    /// </summary>
    public void HideInvisibleServant(int _servantTemplateID)
    {
        List<ulong> list = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref list);
        for (int i = 0; i < list.Count; i++)
        {
            ulong containerOfIndex = this._petContainer.GetContainerOfIndex(i);
            int servantTempleteID = LocalPlayerControler.Instance.GetServantTempleteID(containerOfIndex);
            if (servantTempleteID == _servantTemplateID)
            {
                this._petList[i].gameObject.SetActive(false);
                this._energySkillList[i].transform.parent.gameObject.SetActive(false);
                this._hideInvisibleServantId = _servantTemplateID;
                break;
            }
        }
        int posIndex = 0;
        for (int j = 0; j < this._petList.Count; j++)
        {
            if (this._petList[j].gameObject.activeInHierarchy)
            {
                this._petList[j].transform.localPosition = this._petPosList[posIndex];
                posIndex++;
            }
        }
        posIndex = 0;
        for (int k = 0; k < this._energySkillList.Count; k++)
        {
            if (this._energySkillList[k].transform.parent.gameObject.activeInHierarchy)
            {
                this._energySkillList[k].transform.parent.localPosition = this._energySkillPosList[posIndex];
                posIndex++;
            }
        }
    }

    /// <summary>
    /// Hides the slot like HideInvisibleServant but does not record the template; packing through
    /// lists gives the same layout.
    /// </summary>
    public void HideServant(int _servantTemplateID)
    {
        List<ulong> list = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref list);
        for (int i = 0; i < list.Count; i++)
        {
            ulong containerOfIndex = this._petContainer.GetContainerOfIndex(i);
            int servantTempleteID = LocalPlayerControler.Instance.GetServantTempleteID(containerOfIndex);
            if (servantTempleteID == _servantTemplateID)
            {
                this._petList[i].gameObject.SetActive(false);
                this._energySkillList[i].transform.parent.gameObject.SetActive(false);
                break;
            }
        }
        List<UIBattlePetComponent> shownPets = new List<UIBattlePetComponent>();
        for (int j = 0; j < this._petList.Count; j++)
        {
            if (this._petList[j].gameObject.activeInHierarchy)
            {
                shownPets.Add(this._petList[j]);
            }
        }
        for (int k = 0; k < shownPets.Count; k++)
        {
            shownPets[k].transform.localPosition = this._petPosList[k];
        }
        List<UISkillCDTemplate> shownSkills = new List<UISkillCDTemplate>();
        for (int l = 0; l < this._energySkillList.Count; l++)
        {
            if (this._energySkillList[l].transform.parent.gameObject.activeInHierarchy)
            {
                shownSkills.Add(this._energySkillList[l]);
            }
        }
        for (int m = 0; m < shownSkills.Count; m++)
        {
            shownSkills[m].transform.parent.localPosition = this._energySkillPosList[m];
        }
    }

    /// <summary>
    /// Slot i shows the hero at container index i. Slots beyond the list or without an entity are
    /// hidden with their energy roots, and invisible servants stay hidden. A missing entity at an
    /// index within the list is logged as an error.
    /// </summary>
    private void _BindPetsNew(List<ulong> list)
    {
        List<int> invisibleServants = new List<int>();
        LocalPlayerControler.Instance.TryGetInvisibleServants(ref invisibleServants);
        for (int i = 0; i < this._petList.Count; i++)
        {
            ulong containerOfIndex = this._petContainer.GetContainerOfIndex(i);
            GameBattleEntity gameBattleEntity = GameEntityManager.Get(containerOfIndex);
            int templateId = (int)((gameBattleEntity != null) ? gameBattleEntity.TemplateID : 0u);
            if (i < list.Count && templateId == 0)
            {
                HayUtil.Debug.LogError("存在无效ID" + containerOfIndex);
            }
            if (i >= list.Count || templateId == 0)
            {
                this._petList[i].gameObject.SetActive(false);
                this._energySkillList[i].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                if (invisibleServants.Contains(templateId))
                {
                    this._petList[i].gameObject.SetActive(false);
                    this._energySkillList[i].transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    if (templateId != this._hideInvisibleServantId)
                    {
                        this._petList[i].gameObject.SetActive(true);
                        // The energy root is shown only outside lock spaces and for heroes under
                        // local master control. In the online boss mode it is moved under the
                        // bottom-right anchor's root at zero offset.
                        if (!GameWorld.Instance.IsLockSpace() && gameBattleEntity.EntityControlType == LocalEntityControlMode.LECM_LOCALMASTER)
                        {
                            this._energySkillList[i].transform.parent.gameObject.SetActive(true);
                            if (GameWorld.Instance.IsOnlineGVsBossMode())
                            {
                                this._energySkillList[i].transform.parent.parent = this._AnchorBottomRightObj.transform.Find("EnergySkillBtnRoot");
                                this._energySkillList[i].transform.parent.localPosition = Vector3.zero;
                            }
                        }
                    }
                }
                // Data is set for every bound hero, including hidden invisible servants.
                this._petList[i].SetData(gameBattleEntity);
                if (GameWorld.Instance.IsOnlineGVsBossMode())
                {
                    // The online boss mode takes names and player ids by slot index, so those
                    // lists need an entry for each bound slot.
                    this._petList[i].SetName(LocalPlayerControler.Instance.OnlineGVEPlayerNames[i]);
                    this._petList[i].SetPlayerId(LocalPlayerControler.Instance.BattleSpaceInfo.HeroGroupList[i].PlayerID);
                }
                // The hero's position comes from its container index.
                HeroPosDAL.Instance.SetPos(containerOfIndex, HeroPosDAL.Instance.GetPosByContainerIndex(i));
            }
        }
    }

    /// <summary>
    /// Loops backwards over the generated buttons. The common and beast buttons persist and only
    /// lose their listeners.
    /// </summary>
    private void _DestroySkillObjs()
    {
        for (int i = this._skillList.Count - 1; i >= 0; i--)
        {
            this._skillList[i].RemoveEventListener();
            NGUITools.Destroy(this._skillList[i].gameObject);
        }
        this._commSkill.RemoveEventListener();
        this._beastSkillCDTemplete.RemoveEventListener();
        this._skillList.Clear();
    }

    /// <summary>
    /// Records the control, updates the highlight, the container and HeroPosDAL, then rebuilds the
    /// skill buttons for this hero.
    /// </summary>
    public void SetControlledID(ulong petid, uint template)
    {
        this._currControlID = petid;
        this._RefleshPetSelected(petid);
        this._petContainer.SetControllered(petid);
        HeroPosDAL.Instance.SetControlled(petid);
        this._GetPetSkills(petid, template);
    }

    /// <summary>
    /// The online boss mode builds buttons only for the local player's own entity.
    /// </summary>
    private void _BindSkills()
    {
        if (GameWorld.Instance.IsOnlineGVsBossMode())
        {
            ulong selfId = (ulong)LocalPlayerControler.Instance.OnlineGveSelfID;
            GameBattleEntity gameBattleEntity = GameEntityManager.Get(selfId);
            if (gameBattleEntity == null)
            {
                HayUtil.Debug.LogError("无法找到GameBattleEntity，ID:" + selfId);
                return;
            }
            uint templateID = gameBattleEntity.TemplateID;
            this._GetPetSkills(selfId, templateID);
        }
        else
        {
            // Walks container indices 3 down to 0 for living heroes. Because _GetPetSkills clears
            // the generated buttons first, the buttons left are those of the lowest index with a
            // living hero.
            for (int i = 3; i >= 0; i--)
            {
                ulong containerOfIndex = this._petContainer.GetContainerOfIndex(i);
                if (containerOfIndex != 0uL)
                {
                    GameBattleEntity gameBattleEntity = GameEntityManager.Get(containerOfIndex);
                    if (gameBattleEntity == null)
                    {
                        HayUtil.Debug.LogError("无法找到GameBattleEntity，ID:" + containerOfIndex);
                    }
                    else if (gameBattleEntity.GetHP() > 0)
                    {
                        uint templateID = gameBattleEntity.TemplateID;
                        this._GetPetSkills(containerOfIndex, templateID);
                    }
                }
            }
        }
    }

    private void _GetPetSkills(ulong petid, uint template)
    {
        bool haveRollSkill = false;
        _DestroySkillObjs();
        int index = 0;
        HeroProperty _addProperty = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(petid);
        List<KeyValuePair<int, int>> heroSkillLevel = AttributeControler.Instance.GetHeroSkillLevel(_addProperty);
        for (int i = 0; i < heroSkillLevel.Count; ++i)
        {
            if (heroSkillLevel[i].Key == 0)
                continue;
            SpellStruct3 skill = ViSealedDB<SpellStruct3>.Data(heroSkillLevel[i].Key);
            if (skill.SkillType == 1)
            {
                this._AddSkillItem(petid, skill, 0, KeyCode.J);
            }
            else
            {
                if (skill.SkillType == 900 || skill.SkillType == 1000)
                    continue;
                this._AddSkillItem(petid, skill, 0, this._GetKey(index));
                index++;
            }
        }
        this._SetSkillsPos(haveRollSkill);
        this._AddEvents();
    }

    private KeyCode _GetKey(int index)
    {
        if (index < this.keyCodeList.Length)
        {
            return this.keyCodeList[index];
        }
        return KeyCode.None;
    }

    private void _AddEvents()
    {
        for (int i = 0; i < this._skillList.Count; i++)
        {
            this._skillList[i].AddEventListener();
        }
        this._commSkill.AddEventListener();
        this._beastSkillCDTemplete.AddEventListener();
    }

    /// <summary>
    /// Ends a switch: resets slot scales, clears the selection and unpauses the game.
    /// </summary>
    private void _ClearSwitchStatus()
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            this._petList[i].ResetScale();
        }
        this._selectedID = 0uL;
        this.EnablePauseBattle(false);
    }

    /// <summary>
    /// Swaps the pressed hero in for the selected one and starts the switch cooldown.
    /// </summary>
    private void _SwithPet(ulong id)
    {
        this._SwitchPetContainer(id, this._selectedID);
        this._switchCD = Player.LocalPlayer.GetSwitchPetCDTime();
    }

    /// <summary>
    /// Ignored for ids that are not battle heroes.
    /// </summary>
    public void PetDeath(ulong id)
    {
        if (!LocalPlayerControler.Instance.IsBattleHero(id))
        {
            return;
        }
        this._petContainer.Down(id);
    }

    private int _GetTemplateID(ulong id)
    {
        return LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(id).TemplateId;
    }

    /// <summary>
    /// Only an active entity can take manual control.
    /// </summary>
    private void _RequestSwitchPet(ulong id)
    {
        if (cCharacterManager.GetCharacterInAllGroup(id).EntityActived)
        {
            cCharacterManager.Instance.SwitchManualToLocalEntity(id);
        }
    }

    private bool _IsHandlingSwitchPet()
    {
        return this._selectedID != 0uL;
    }

    private void _ReleaseControl(ulong id)
    {
        cCharacterManager.Instance.HideIndicator(id);
    }

    /// <summary>
    /// Plays the sound first. The swap happens only when the container allows the pressed hero down
    /// and a selection is pending.
    /// </summary>
    private void _OnPetPressed(ulong id)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
        if (!this._petContainer.IsEnableDown(id))
        {
            return;
        }
        if (this._selectedID > 0uL)
        {
            this._SwithPet(id);
            this._ClearSwitchStatus();
        }
    }

    public List<UIBattlePetComponent> PetList
    {
        get
        {
            return this._petList;
        }
    }

    public float Energy
    {
        get
        {
            return this._energy;
        }
    }

    public float ToEnergyPoint
    {
        get
        {
            return this._toEnergyPoint;
        }
    }

    /// <summary>
    /// Positive values are raw units, while negative values are points scaled by MaxEnergy. Example
    /// with MaxEnergy 100 and 4 points: at 250 raw, −1 costs 100, leaving 150, which is 1.5 points.
    /// </summary>
    public void SetDeltaEnergy(float energy)
    {
        // Any energy change is ignored while the AoYi controller auto-releases for the local side.
        if (this._autoReleaseAoYiController != null && this._autoReleaseAoYiController.selfAutoRelease)
        {
            return;
        }
        if (energy >= 0f)
        {
            // Gains are dropped when energy is already full, and the sum is clamped to the range 0
            // to _maxEnergy below.
            if (this._energy >= (float)this._maxEnergy)
            {
                return;
            }
        }
        else
        {
            if (this._energy < 0f)
            {
                return;
            }
            energy *= (float)ConstValue.MaxEnergy.Value;
        }
        this._energy += energy;
        if (this._energy > (float)this._maxEnergy)
        {
            this._energy = (float)this._maxEnergy;
        }
        if (this._energy < 0f)
        {
            this._energy = 0f;
        }
        this._toEnergyPoint = this._energy / (float)this._maxEnergy * (float)ConstValue.MaxEnergyPoint.Value;
        // Runs only when the whole point count changes. Visible slots recheck their energy skills
        // and the label shows "x" with the whole points. Battle type 213 also sends the new count
        // to the room, or reports a room error when not connected.
        if ((int)this._toEnergyPoint != (int)this._fromEnergyPoint)
        {
            for (int i = 0; i < this._petList.Count; i++)
            {
                if (this._petList[i].gameObject.activeInHierarchy)
                {
                    this._petList[i].CheckEnergySkillActive();
                }
            }
            this._energySlider.transform.parent.Find("Label").GetComponent<UILabel>().text = "x" + ((int)this._toEnergyPoint).ToString();
            if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213)
            {
                if (GameApplication.Instance.IsRoomConnect())
                {
                    PlayerClientRoomInvoker.AoyiPoint(Player.LocalPlayer, (sbyte)this._toEnergyPoint);
                }
                else
                {
                    Player.LocalPlayer.OnRoomError(10, 0);
                }
            }
        }
        // At full, the bar is full; otherwise it shows the fraction of the current point, so 1.5
        // points shows half.
        if ((int)this._toEnergyPoint == ConstValue.MaxEnergyPoint.Value)
        {
            this._energySlider.fillAmount = 1f;
        }
        else
        {
            this._energySlider.fillAmount = this._toEnergyPoint - (float)((int)this._toEnergyPoint);
        }
        this._fromEnergyPoint = this._toEnergyPoint;
    }

    /// <summary>
    /// The releasing hero gets its own energy-skill CD, and other visible slots get the shared CD;
    /// skipped under local auto-release.
    /// </summary>
    public void StartEnergySkillCD(ulong id)
    {
        if (this._autoReleaseAoYiController != null && this._autoReleaseAoYiController.selfAutoRelease)
        {
            return;
        }
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._petList[i].gameObject.activeInHierarchy)
            {
                if (this._petList[i].GetID() == id)
                {
                    this._petList[i].StartEnergySkillCD();
                }
                else
                {
                    this._petList[i].StartEnergySkillPublicCD();
                }
            }
        }
    }

    /// <summary>
    /// Cancels the pending auto-release of whichever side just used an energy skill.
    /// </summary>
    public void EnergySkillIsExecuted(Faction faction)
    {
        if (this._autoReleaseAoYiController != null)
        {
            if (this._autoReleaseAoYiController.selfAutoRelease && faction == Faction.LocalHero)
            {
                this._autoReleaseAoYiController.SelfCancelInvoke();
            }
            else
            {
                if (this._autoReleaseAoYiController.enemyAutoRelease && faction == Faction.LocalEnemy)
                {
                    this._autoReleaseAoYiController.EnemyCancelInvoke();
                }
            }
        }
    }

    private void _OnSelectedContainerIndexChanged(ulong id, int index)
    {
        this._RefleshPetSelected(id);
        this._petContainer.SetControllered(id);
        HeroPosDAL.Instance.SetControlled(id);
    }

    /// <summary>
    /// Negative indices and indices past the slot count are ignored.
    /// </summary>
    private void _OnContainerSet(ulong id, int index)
    {
        if (index < 0)
        {
            return;
        }
        if (index < this._petList.Count)
        {
            this._petList[index].SetData(GameEntityManager.Get(id));
            this._petList[index].Show();
        }
    }

    /// <summary>
    /// startID is placed at endID's position. If startID is alive, then at or above
    /// _spliteContainerIndex endID leaves, and below it the two trade places. Otherwise, if endID
    /// is also dead, startID enters at the master position; if not, endID leaves or moves to
    /// HeroPos2 depending on startID's index.
    /// </summary>
    private void _SwitchPetContainerForSettleAccount(ulong endID, ulong startID)
    {
        if (!BattlePetContainer.Instance.IsDeath(startID))
        {
            int indexOfItem = BattlePetContainer.Instance.GetIndexOfItem(startID);
            if (indexOfItem >= this._spliteContainerIndex)
            {
                iCharacterControllerBaseInterface characterInAllGroup = cCharacterManager.GetCharacterInAllGroup(endID);
                cCharacterManager.Instance.EnterBattlefield(startID, characterInAllGroup.RootPosition, 0f, 0, false);
                cCharacterManager.Instance.ExitBattlefield(endID);
            }
            else
            {
                iCharacterControllerBaseInterface characterInAllGroup2 = cCharacterManager.GetCharacterInAllGroup(endID);
                iCharacterControllerBaseInterface characterInAllGroup3 = cCharacterManager.GetCharacterInAllGroup(startID);
                cCharacterManager.Instance.EnterBattlefield(startID, characterInAllGroup2.RootPosition, 0f, 0, false);
                cCharacterManager.Instance.EnterBattlefield(endID, characterInAllGroup3.RootPosition, 0f, 0, false);
            }
        }
        else
        {
            if (BattlePetContainer.Instance.IsDeath(endID))
            {
                cCharacterManager.Instance.EnterBattlefield(startID, FormationManager.Position_Master, 0f, 0, false);
            }
            else
            {
                iCharacterControllerBaseInterface characterInAllGroup4 = cCharacterManager.GetCharacterInAllGroup(endID);
                iCharacterControllerBaseInterface characterInAllGroup5 = cCharacterManager.GetCharacterInAllGroup(startID);
                int indexOfItem2 = BattlePetContainer.Instance.GetIndexOfItem(startID);
                int indexOfItem3 = BattlePetContainer.Instance.GetIndexOfItem(endID);
                cCharacterManager.Instance.EnterBattlefield(startID, characterInAllGroup4.RootPosition, 0f, 0, false);
                if (indexOfItem2 >= this._spliteContainerIndex)
                {
                    cCharacterManager.Instance.ExitBattlefield(endID);
                }
                else
                {
                    cCharacterManager.Instance.EnterBattlefield(endID, FormationManager.Position_HeroPos2, 0f, 0, false);
                }
            }
        }
        // Rebinds the slots from the container after the move; if endID had control, it passes to
        // startID.
        List<ulong> list = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref list);
        this._BindPetsNew(list);
        if (endID == this._currControlID)
        {
            this._RequestSwitchPet(startID);
        }
    }

    /// <summary>
    /// Skipped in the online boss mode or when startID's entity is inactive. With both heroes
    /// alive, startID takes endID's position and endID leaves; with only startID alive, it enters
    /// at HeroPos2.
    /// </summary>
    private void _SwitchPetContainer(ulong endID, ulong startID)
    {
        if (GameWorld.Instance.IsOnlineGVsBossMode())
        {
            return;
        }
        if (!cCharacterManager.GetCharacterInAllGroup(startID).EntityActived)
        {
            return;
        }
        if (!BattlePetContainer.Instance.IsDeath(endID) && !BattlePetContainer.Instance.IsDeath(startID))
        {
            iCharacterControllerBaseInterface characterInAllGroup = cCharacterManager.GetCharacterInAllGroup(endID);
            iCharacterControllerBaseInterface characterInAllGroup2 = cCharacterManager.GetCharacterInAllGroup(startID);
            cCharacterManager.Instance.EnterBattlefield(startID, characterInAllGroup.RootPosition, 0f, 0, false);
            cCharacterManager.Instance.ExitBattlefield(endID);
        }
        else
        {
            if (!BattlePetContainer.Instance.IsDeath(startID))
            {
                UnityEngine.Vector3 position_HeroPos = FormationManager.Position_HeroPos2;
                cCharacterManager.Instance.EnterBattlefield(startID, position_HeroPos, 0f, 0, false);
            }
        }
        int templeteID = this._GetTemplateID(endID);
        int startTemplateId = this._GetTemplateID(startID);
        List<ulong> list = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref list);
        this._BindPetsNew(list);
        if (endID == this._currControlID)
        {
            this._RequestSwitchPet(startID);
        }
    }

    /// <summary>
    /// Passes CDManager the time measured since the node was armed, so CDs advance by real elapsed
    /// time, while the switch cooldown drops by a fixed 0.1 per tick. _RefleshCDTimes then arms the
    /// next tick.
    /// </summary>
    private void OnStartTime(ViTimeNodeInterface node)
    {
        double elapsed = ViTimerInstance.LocalTime - this._LastestUpdateTime;
        CDManager.Instance.ExecDeltaTime((float)elapsed);
        SerialDamageDAL.Instance.ExecTime();
        if (this._switchCD > 0f)
        {
            this._switchCD -= 0.1f;
            // Only slots from _spliteContainerIndex onward show the switch cooldown.
            for (int i = this._spliteContainerIndex; i < this._petList.Count; i++)
            {
                this._petList[i].ProcessCDTime(Player.LocalPlayer.GetSwitchPetCDTime(), this._switchCD);
            }
        }
        this._RefleshCDTimes();
        this._SetSecondCD();
    }

    /// <summary>
    /// Unity's overloaded null test also catches a destroyed effect manager.
    /// </summary>
    public void ShowSenceEffect(string strEffectName)
    {
        if (null == this.pBattleSecenEffect)
        {
            return;
        }
        this.pBattleSecenEffect.ShowSenceEffectByName(strEffectName);
    }

    /// <summary>
    /// Arms the node for 0.1 s and records the time that the next tick measures from.
    /// </summary>
    private void _RefleshCDTimes()
    {
        ViTimerInstance.SetTime(this._tipTimerNode, 0.1f, new ViTimeNode1.Callback(this.OnStartTime));
        this._LastestUpdateTime = ViTimerInstance.LocalTime;
    }

    public void ShowAim(ulong id, float time)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            this._petList[i].ShowAim(id, time);
        }
    }

    public void HideAim(ulong id)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            this._petList[i].HideAim(id);
        }
    }

    /// <summary>
    /// Starts the remaining-time display with a hundredths updater every 0.01 s and a localized
    /// caption.
    /// </summary>
    public void StartShowCountDown()
    {
        this.showCountDown = true;
        this.InvokeRepeating("_SetCentSecondCD", 0f, 0.01f);

        this._countDownInfoNum.transform.parent.gameObject.SetActive(true);
        this._countDownInfoNum.SetActive(true);
        this._countDownInfoNum.transform.Find("CountDown").GetComponent<UILabel>().text = _GetTextName(76025);
        
    }

    /// <summary>
    /// Same as StartShowCountDown, with a different caption.
    /// </summary>
    public void StartShowToVictoryCountDown()
    {
        this.showCountDown = true;
        this.InvokeRepeating("_SetCentSecondCD", 0f, 0.01f);

        this._countDownInfoNum.transform.parent.gameObject.SetActive(true);
        this._countDownInfoNum.SetActive(true);
        this._countDownInfoNum.transform.Find("CountDown").GetComponent<UILabel>().text = _GetTextName(76028);

    }

    /// <summary>
    /// Starts the elapsed-time display in the trial panel. Both labels get a ':' ("ss:00" and
    /// "00:00") because the tick methods split on it and read the part after it.
    /// </summary>
    public void StartShowDefenceCount()
    {
        this.showCount = true;
        this.InvokeRepeating("_SetCentSecondCD", 0f, 0.01f);

        this._trialInfoNum.transform.parent.gameObject.SetActive(true);
        this._trialInfoNum.SetActive(true);
        this._trialTopNum.text = _GetSecond((int)UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam) + ":00";
        this._trialInfo.text = this._GetTextName(77229);
        this._trialNum.text = "00:00";
        this._trialInfoNum.transform.parent.Find("Background").gameObject.SetActive(false);
    }

    /// <summary>
    /// Enables Update's kill polling and shows the total.
    /// </summary>
    public void SetMonsterLiveInfo(int TotalCount)
    {
        this.ShowDeadInfo = true;
        this.DeadMonsterTotalCount = TotalCount;

        this._killInfoNum.transform.parent.gameObject.SetActive(true);
        this._killInfoNum.SetActive(true);
        this._killInfoNum.transform.Find("TotalNum").GetComponent<UILabel>().text = TotalCount.ToString();
        this.SetMonsterDeadCount();
    }

    /// <summary>
    /// A count of zero leaves the label as it was, since _ShowSerialMonsterDeadCountText ignores
    /// counts below 1.
    /// </summary>
    private void SetMonsterDeadCount()
    {
        this.DeadMonsterCount = LevelConditionManager.EnemyDeadCount;
        this._ShowSerialMonsterDeadCountText((int)this.DeadMonsterCount);
    }

    /// <summary>
    /// Round zero updates the text without playing the pop tween.
    /// </summary>
    public void SetMonsterAttackCountInfo(int CurrentCount, int TotalCount)
    {
        this._roundInfoNum.transform.parent.gameObject.SetActive(true);
        this._roundInfoNum.SetActive(true);
        this._roundInfoTotalNumText.text = TotalCount.ToString();
        this._roundInfoNumText.text = CurrentCount.ToString();
        if (CurrentCount != 0)
        {
            this._roundInfoNumText.GetComponent<TweenScale>().ResetToBeginning();
            this._roundInfoNumText.GetComponent<TweenScale>().PlayForward();
        }
    }

    /// <summary>
    /// Sets up the DPS panel with TopParam as the best value and 0 as the current one.
    /// </summary>
    public void SetDpsInfo()
    {
        this._trialInfoNum.transform.parent.gameObject.SetActive(true);
        this._trialInfoNum.SetActive(true);
        this._trialTopNum.text = UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam.ToString();
        this._trialInfo.text = this._GetTextName(77228);
        this._trialNum.text = "0";
        this._trialInfoNum.transform.parent.Find("Background").gameObject.SetActive(false);
    }

    /// <summary>
    /// Updates only in DaLuoJinChi spaces with the panel visible; the best follows the current
    /// value once it reaches TopParam.
    /// </summary>
    public void SetDpsInfoText(int num)
    {
        if (GameWorld.Instance.IsDaLuoJinChiSpace() && this._trialInfoNum.activeInHierarchy)
        {
            this._trialNum.GetComponent<TweenScale>().ResetToBeginning();
            this._trialNum.GetComponent<TweenScale>().PlayForward();
            this._trialNum.text = num.ToString();
            if (num >= UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam)
            {
                this._trialTopNum.text = this._trialNum.text;
            }
        }
    }
    
    /// <summary>
    /// Updates only in element spaces with the panel visible. A pooled popup shows "+addNum",
    /// starting 5 units right of and above the counter and rising 18 units.
    /// </summary>
    public void SetElementInfoText(int totalNum,int addNum)
    {
        if (GameWorld.Instance.IsElementSpace() && this._elementInfoNum.activeInHierarchy)
        {
            this._elementNum.GetComponent<TweenScale>().ResetToBeginning();
            this._elementNum.GetComponent<TweenScale>().PlayForward();
            this._elementNum.text = totalNum.ToString();

            GameObject go = _GetElementAddNumFromCache();
            if (go != null)
            {
                go.SetActive(true);
                go.GetComponent<UILabel>().text = string.Format("+{0}",addNum);

                TweenScale tw_scale = go.GetComponent<TweenScale>();
                tw_scale.ResetToBeginning();
                tw_scale.enabled = true;

                TweenAlpha tw_alpha = go.GetComponent<TweenAlpha>();
                tw_alpha.ResetToBeginning();
                tw_scale.enabled = true;

                TweenPosition tw_position = go.GetComponent<TweenPosition>();
                tw_position.from = new Vector3(this._elementNum.transform.localPosition.x + this._elementNum.width+5, this._elementNum.transform.localPosition.y + 5, 0);
                tw_position.to = tw_position.from + new Vector3(0, 18, 0);
                tw_position.ResetToBeginning();
                tw_position.enabled = true;
            }
            // The best follows the total once the total reaches the rank value.
            if (totalNum >= Player.LocalPlayer.GetActivityRankValue(RankType.RANK_ELEMENT_KILLNUM))
            {
                this._elementTopNum.text = this._elementNum.text;
            }
        }
    }

    /// <summary>
    /// Reuses the first popup whose position tween is disabled, whether it has finished or never
    /// started. Otherwise it clones the template beside it, so the clone starts inactive at zero
    /// scale.
    /// </summary>
    private GameObject _GetElementAddNumFromCache()
    {
        if (_elementAddNumCache == null)
        {
            _elementAddNumCache = new List<GameObject>();
        }
        for (int i = 0; i < _elementAddNumCache.Count; i++)
        {
            GameObject go = _elementAddNumCache[i];
            if (go != null && (!go.GetComponent<TweenPosition>().enabled))
            {
                return go;
            }
        }
        GameObject newGo = NGUITools.AddChild(this._elementAddNumTemplete.transform.parent.gameObject, this._elementAddNumTemplete);
        this._elementAddNumCache.Add(newGo);
        return newGo;
    }

    /// <summary>
    /// Hides every active popup whose position tween is no longer enabled.
    /// </summary>
    void OnFinished()
    {
        for (int i = 0; i < this._elementAddNumCache.Count;i++)
        {
            GameObject go = _elementAddNumCache[i];
            if (go != null && go.activeSelf && (!go.GetComponent<TweenPosition>().enabled))
            {
                go.SetActive(false);
            }
        }
    }

    private void _ShowSerialMonsterDeadCountText(int deadCount)
    {
        if (deadCount > 0)
        {
            this._killInfoNumText.text = deadCount.ToString();
            this._killInfoNumText.GetComponent<TweenScale>().ResetToBeginning();
            this._killInfoNumText.GetComponent<TweenScale>().PlayForward();
        }
    }

    /// <summary>
    /// Returns 999 when no slot's hero has the template.
    /// </summary>
    public float GetHeroHpPercentageByTempleteId(int id)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._GetTemplateID(this._petList[i].GetID()) == id)
            {
                return this._petList[i].GetHpPercentage();
            }
        }
        return 999f;
    }

    /// <summary>
    /// Opens the ladder buff panel. A default TowerSpaceInfo leaves the floor and values unwritten.
    /// The i-th Value label shows BuffPercent[i] with "%", so the array needs an entry for each
    /// label.
    /// </summary>
    private void _SetLadderBuffBoard()
    {
        this._switchInfoBoard.transform.parent.gameObject.SetActive(true);
        GameObject ladderBuff = this._switchInfoBoard.transform.Find("LadderBuff").gameObject;
        ladderBuff.SetActive(true);
        TowerSpaceInfo towerSpaceInfo = LocalPlayerControler.Instance.TowerSpaceInfo;
        if (towerSpaceInfo.Equals(default(TowerSpaceInfo)))
        {
            return;
        }
        ladderBuff.transform.Find("Floor").GetComponent<UILabel>().text = string.Format(this._GetTextName(77031), towerSpaceInfo.Floor);
        List<GameObject> children = UnityAssisstant.GetChildren(ladderBuff, "Value");
        for (int i = 0; i < children.Count; i++)
        {
            children[i].GetComponent<UILabel>().text = towerSpaceInfo.BuffPercent[i].ToString() + "%";
        }
    }

    private void _SetEstimateBoard()
    {
    }

    /// <summary>
    /// Has two meanings. With ladder stars visible, it returns stars from the remaining time: 40%
    /// left gives ceil(1.2) = 2. Otherwise it returns a mask of earned indices: stars 1 and 3 give
    /// 1 + 4 = 5.
    /// </summary>
    public int GetEstimateStar()
    {
        if (this._ladderStar.activeInHierarchy)
        {
            return Mathf.CeilToInt(LevelTimeModule.RemainLevelTime / LevelTimeModule.TotalLevelTime * 3f);
        }
        int starMask = 0;
        for (int i = 0; i < this._starFlag.Count; i++)
        {
            starMask += (int)Mathf.Pow(2f, (float)(this._starFlag[i] - 1));
        }
        return starMask;
    }

    /// <summary>
    /// While the estimate part is visible and the board is closed or sliding, the update is queued
    /// and the board opened; queued updates replay when a slide finishes.
    /// </summary>
    public void SetEstimateState(int index, LevelEstimateState state)
    {
        bool activeInHierarchy = this._switchInfoBoard.transform.Find("Estimate").gameObject.activeInHierarchy;
        if (activeInHierarchy && (this._boardClose || !this._boardMoverOver))
        {
            this._estimateInfoList.Add(new KeyValuePair<int, LevelEstimateState>(index, state));
            this._ShowSwitchInfoBoard();
        }
        else
        {
            switch (state)
            {
                case LevelEstimateState.LE_GET:
                    // Earned stars are queued for animation; the chain starts only when this is
                    // the only queued star.
                    this._estimateGetIndexList.Add(index);
                    this._starFlag.Add(index);
                    if (activeInHierarchy && this._estimateGetIndexList.Count == 1)
                    {
                        this._ShowGetStar();
                    }
                    break;
                case LevelEstimateState.LE_CANNOTGET:
                    if (activeInHierarchy)
                    {
                        // Indices are 1-based, so index 1 maps to _estimateList[0].
                        this._estimateList[index - 1].transform.Find("Star").GetComponent<UISprite>().spriteName = "ShiBai";
                    }
                    break;
            }
            // Index 1 ends the estimate; with the board hidden, settle data sync starts through an
            // Invoke with no delay.
            if (index == 1)
            {
                LevelEstimateManager.EndEstimate();
                if (!activeInHierarchy)
                {
                    this.Invoke("_StartSyncSettleData", 0f);
                }
            }
        }
    }

    /// <summary>
    /// On an open, settled board the star flies from the centre at 10× scale to its slot over 0.5
    /// s; otherwise it is placed directly.
    /// </summary>
    private void _ShowGetStar()
    {
        GameObject starTemplate = this._switchInfoBoard.transform.Find("Estimate/Star").gameObject;
        GameObject star = UnityEngine.Object.Instantiate<GameObject>(starTemplate);
        star.SetActive(true);
        star.transform.parent = starTemplate.transform.parent;
        if (!this._boardClose && this._boardMoverOver)
        {
            star.transform.localPosition = Vector3.zero;
            star.transform.localScale = Vector3.one * 10f;
            iTween.MoveTo(star, iTween.Hash(new object[]
            {
                "position",
                this._estimateList[this._estimateGetIndexList[0] - 1].transform.localPosition,
                "islocal",
                true,
                "time",
                0.5f
            }));
            iTween.ScaleTo(star, Vector3.one, 0.5f);
        }
        else
        {
            star.transform.localPosition = this._estimateList[this._estimateGetIndexList[0] - 1].transform.localPosition;
            star.transform.localScale = Vector3.one;
        }
        // Star 1 ends the chain and starts settle sync 1 s later; any other star pops the queue
        // after 0.5 s.
        if (this._estimateGetIndexList[0] == 1)
        {
            this.Invoke("_StartSyncSettleData", 1f);
        }
        else
        {
            this.Invoke("_CheckEstimateGetIndexList", 0.5f);
        }
        this._SetEstimateStarNum();
    }

    private void _CheckEstimateGetIndexList()
    {
        this._estimateGetIndexList.RemoveAt(0);
        if (this._estimateGetIndexList.Count != 0)
        {
            this._ShowGetStar();
        }
    }

    private void _SetEstimateStarNum()
    {
        this._star++;
    }

    private void _StartSyncSettleData()
    {
        LevelSettleDataMoudle.StartSyncSettleData();
    }

    private void _ShowSwitchInfoBoard(GameObject go)
    {
        this._ShowSwitchInfoBoard();
    }

    /// <summary>
    /// Only a closed board opens. It slides to (−34, −86) over 0.5 s, _SwitchInfoBoardMoveOver runs
    /// at the end, and the board closes itself after BattleWndEstimateHidWaitingTime/100 seconds.
    /// </summary>
    private void _ShowSwitchInfoBoard()
    {
        if (!this._boardClose)
        {
            return;
        }
        this._boardClose = false;
        this._boardMoverOver = false;
        iTween.Stop(this._switchInfoBoard);
        iTween.MoveTo(this._switchInfoBoard, iTween.Hash(new object[]
        {
            "position",
            new Vector3(-34f, -86f, 0f),
            "islocal",
            true,
            "time",
            0.5f,
            "oncompletetarget",
            base.gameObject,
            "oncomplete",
            "_SwitchInfoBoardMoveOver"
        }));
        this.Invoke("_HideSwitchInfoBoard", ConstValue.BattleWndEstimateHidWaitingTime.Value / 100f);
        this._switchBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "TanHao";
    }

    /// <summary>
    /// Slides the board left by the back sprite's width, so a width of 300 ends at x −334.
    /// </summary>
    private void _HideSwitchInfoBoard()
    {
        this._boardClose = true;
        this._boardMoverOver = false;
        iTween.Stop(this._switchInfoBoard);
        iTween.MoveTo(this._switchInfoBoard, iTween.Hash(new object[]
        {
            "position",
            new Vector3((float)(-34 - this._switchInfoBoard.transform.Find("Back").GetComponent<UISprite>().width), -86f, 0f),
            "islocal",
            true,
            "time",
            0.5f,
            "oncompletetarget",
            base.gameObject,
            "oncomplete",
            "_SwitchInfoBoardMoveOver"
        }));
        this._switchBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "TanHaoXuanZhong";
    }

    /// <summary>
    /// Marks the slide as finished and replays the queued estimate updates in arrival order.
    /// </summary>
    private void _SwitchInfoBoardMoveOver()
    {
        this._boardMoverOver = true;
        if (this._estimateInfoList.Count != 0)
        {
            for (int i = 0; i < this._estimateInfoList.Count; i++)
            {
                this.SetEstimateState(this._estimateInfoList[i].Key, this._estimateInfoList[i].Value);
            }
            this._estimateInfoList.Clear();
        }
    }

    public void ShowMemberNotice(int id)
    {
    }

    /// <summary>
    /// Simulates a tap on the first slot whose hero has the servant template.
    /// </summary>
    public void SwitchManuleByHeroTempleteId(int templeteId)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            int petId = (int)this._petList[i].GetID();
            if (LocalPlayerControler.Instance.GetServantTempleteID((ulong)petId) == templeteId)
            {
                this._petList[i]._OnClick(null);
                break;
            }
        }
    }

    public void SwitchManuleByHeroId(int id)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (id == (int)this._petList[i].GetID())
            {
                this._petList[i]._OnClick(null);
                break;
            }
        }
    }

    public void OpenEstimateBoard()
    {
        this._SetEstimateBoard();
    }

    public void OpenLadderBuffBoard()
    {
        this._SetLadderBuffBoard();
    }

    /// <summary>
    /// Positions index the generated buttons in the order they were created.
    /// </summary>
    public void ReleaseSkillByPos(int pos)
    {
        this._skillList[pos].ReleaseSkill();
    }

    public Vector3 GetSkillBtnPos(int pos)
    {
        return this._skillList[pos].transform.position;
    }

    public Vector3 GetRoleBtnPos(int pos)
    {
        return this._petList[pos].transform.position;
    }

    public Vector3 GetFuncBtnPos()
    {
        return this._funBtn1.transform.position;
    }

    /// <summary>
    /// The fill drops linearly from full to empty over second seconds through an iTween named
    /// "ProgressBar"; with 20 s, 5 s in, the value is 15 and the fill 0.75. When the tween ends, it
    /// calls SetProgressDeactive.
    /// </summary>
    public void SetDamageProgress(int second, int uiId)
    {
        this._progressBar.SetActive(true);
        TweenAlpha.Begin(this._progressBar, 0f, 1f);
        this._progressBar.transform.Find("Sprite").gameObject.SetActive(true);
        this._pbInfo.gameObject.SetActive(true);
        this._pbSliderForeground.spriteName = "ShiJianTiao";
        this._pbSecond = second;
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
        {
            "from",
            second,
            "to",
            0f,
            "delay",
            0,
            "time",
            second,
            "easetype",
            iTween.EaseType.linear,
            "onupdatetarget",
            base.gameObject,
            "onupdate",
            "_SetPBTimeInIng",
            "oncompletetarget",
            base.gameObject,
            "oncomplete",
            "_SetPBTimeInEnd",
            "ignoretimescale",
            false,
            "name",
            "ProgressBar"
        }));
    }

    /// <summary>
    /// The share is capped at 100% and truncated, so 333 of 1000 gives "33%".
    /// </summary>
    public void SetDamageText(int damage, int totalDamage)
    {
        float damageRate = (float)damage / (float)totalDamage;
        if (damageRate > 1f)
        {
            damageRate = 1f;
        }
        string text = ((int)(damageRate * 100f)).ToString() + "%";
        this._pbInfo.text = string.Format(this._GetTextName(76029), text);
    }

    /// <summary>
    /// Same as SetDamageProgress, but with the info label hidden.
    /// </summary>
    public void SetTimeProgress(int second, int uiId)
    {
        this._progressBar.SetActive(true);
        TweenAlpha.Begin(this._progressBar, 0f, 1f);
        this._progressBar.transform.Find("Sprite").gameObject.SetActive(true);
        this._pbInfo.gameObject.SetActive(false);
        this._pbSliderForeground.spriteName = "ShiJianTiao";
        this._pbSecond = second;
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
        {
            "from",
            second,
            "to",
            0f,
            "delay",
            0,
            "time",
            second,
            "easetype",
            iTween.EaseType.linear,
            "onupdatetarget",
            base.gameObject,
            "onupdate",
            "_SetPBTimeInIng",
            "oncompletetarget",
            base.gameObject,
            "oncomplete",
            "_SetPBTimeInEnd",
            "ignoretimescale",
            false,
            "name",
            "ProgressBar"
        }));
    }

    /// <summary>
    /// Stops the named tween, starts a 0.5 s fade at 2 s and hides the bar at 2.5 s.
    /// </summary>
    public void SetProgressDeactive()
    {
        iTween.StopByName(base.gameObject, "ProgressBar");
        this.Invoke("_ProgressFadeOut", 2f);
        this.Invoke("_ProgressDeactive", 2.5f);
    }

    private void _ProgressFadeOut()
    {
        TweenAlpha.Begin(this._progressBar, 0.5f, 0f);
    }

    private void _ProgressDeactive()
    {
        this._progressBar.SetActive(false);
    }

    /// <summary>
    /// Called by iTween on each update with the current value.
    /// </summary>
    private void _SetPBTimeInIng(float value)
    {
        this._pbSliderForeground.fillAmount = value / (float)this._pbSecond;
    }

    private void _SetPBTimeInEnd()
    {
        this.SetProgressDeactive();
    }

    /// <summary>
    /// Hides the battle UI, shows the effect and the hero art, and slides the art from the
    /// configured start plus the offsets to the configured end, ignoring the time scale.
    /// </summary>
    public void ShowEnergySkillPhoto(int templeteId, float offsetX, float offsetY, float scale)
    {
        UIBattleDAL.Instance.HideBattleUI();
        this._energySkillPhotoEffect.SetActive(true);
        this._energySkillPhoto.gameObject.SetActive(true);
        this._energySkillPhoto.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(ViSealedDB<HeroStruct>.GetData(templeteId).YuanHua), ResType.T_UIDynamicTexture);
        this._energySkillPhoto.mbReleaseResWhenDestroyManualFlag = true;
        this._energySkillPhoto.MakePixelPerfect();
        this._energySkillPhoto.transform.localScale = Vector3.one * scale;
        //滑入
        float x;
        float y;
        // The configured positions are "x,y" strings parsed as integers.
        string[] coords = ConstValue.HeroImageStartPos.Value.Split(new char[]
        {
            ','
        });
        x = (float)Convert.ToInt32(coords[0]);
        y = (float)Convert.ToInt32(coords[1]);
        this._energySkillPhoto.transform.localPosition = new Vector3(x + offsetX, y + offsetY, 0f);
        coords = ConstValue.HeroImageEndPos.Value.Split(new char[]
        {
            ','
        });
        x = (float)Convert.ToInt32(coords[0]);
        y = (float)Convert.ToInt32(coords[1]);
        iTween.MoveTo(this._energySkillPhoto.gameObject, iTween.Hash(new object[]
        {
            "position",
            new Vector3(x, y, 0f),
            "isLocal",
            true,
            "time",
            ConstValue.HeroImageMoveTime.Value / 100f,
            "delay",
            0,
            "oncomplete",
            "_MoveOver",
            "oncompletetarget",
            base.gameObject,
            "ignoretimescale",
            true
        }));
        TweenAlpha.Begin(this._energySkillPhoto.gameObject, 0f, 1f);
    }

    /// <summary>
    /// Example: a stay of 150 and a fade-out of 50 start the fade 1.5 s after arrival and hide the
    /// art at 2.0 s. These Invoke calls run on scaled time.
    /// </summary>
    private void _MoveOver()
    {
        this.Invoke("_FadeOut", ConstValue.HeroImageStayTime.Value / 100f);
        this.Invoke("_FadeOver", ConstValue.HeroImageStayTime.Value / 100f + ConstValue.HeroImageFadeOutTime.Value / 100f);
    }

    private void _FadeOut()
    {
        TweenAlpha.Begin(this._energySkillPhoto.gameObject, ConstValue.HeroImageFadeOutTime.Value / 100f, 0f);
    }

    /// <summary>
    /// Hides the art and effect and restores the battle UI.
    /// </summary>
    private void _FadeOver()
    {
        this._energySkillPhotoEffect.SetActive(false);
        this._energySkillPhoto.gameObject.SetActive(false);
        UIBattleDAL.Instance.ShowBattleUI();
    }

    public void SetCommandText(long playerID, string text)
    {
        UIBattlePetComponent uIBattlePetComponent = this._petList.Find((UIBattlePetComponent p) => p.GetPlayerId() == playerID);
        if (uIBattlePetComponent != null)
        {
            uIBattlePetComponent.SetCommandText(text);
        }
    }

    /// <summary>
    /// A point value of 1 or more lights the AoYi sprite.
    /// </summary>
    public void SetSpriteAoYi(long playerID, int Point)
    {
        UIBattlePetComponent uIBattlePetComponent = this._petList.Find((UIBattlePetComponent p) => p.GetPlayerId() == playerID);
        bool bactive = Point >= 1;
        if (uIBattlePetComponent != null)
        {
            uIBattlePetComponent.SetSpriteAoYi(bactive);
        }
    }

    /// <summary>
    /// Replaces the current page list with two window modules. For a matching slot, it marks the
    /// player offline. State 3 shows a message box that sends the player to space 0 on confirm,
    /// other states show a notice naming the player, and the offline player id is recorded.
    /// </summary>
    public void PlayerOffLine(long playerId, short state)
    {
        PageTurnMgr.CurPage.Clear();
        PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
        PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
        UIBattlePetComponent uIBattlePetComponent = this._petList.Find((UIBattlePetComponent t) => t.GetPlayerId() == playerId);
        if (uIBattlePetComponent != null)
        {
            uIBattlePetComponent.PlayerOffLine();
            ulong iD = uIBattlePetComponent.GetID();
            if (state == 3)
            {
                UICommon.ShowMessageBox(UICommon.GetTextName(90112210), delegate
                {
                    PlayerClientCellInvoker.GotoSpace(Player.LocalPlayer, 0u);
                }, null, false, 1, false, null, null, null, false, CloseWndType.None, null);
            }
            else
            {
                string message = string.Format(UICommon.GetTextName(90112240), uIBattlePetComponent.PlayerName);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);
            }
            UIDataMgr.Ins.SkyMonsterModel.Offline = uIBattlePetComponent.GetPlayerId();
        }
    }

    public void ReleaseEnergySkillByTempleteId(int id)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._petList[i].Servant != null && this._petList[i].Servant.ID == id)
            {
                this._petList[i].EnergySkill.ReleaseSkill();
                break;
            }
        }
    }

    /// <summary>
    /// Equivalent to indexing directly with a null check; indices outside the slot range do
    /// nothing.
    /// </summary>
    private void _ReleaseEnergySkillByIndex(int index)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (i == index && this._petList[i].Servant != null)
            {
                this._petList[i].EnergySkill.ReleaseSkill();
                break;
            }
        }
    }

    /// <summary>
    /// Adds the full raw amount, filling energy to the cap unless it is already full or
    /// auto-release is active.
    /// </summary>
    public void SetEnergyMax()
    {
        this.SetDeltaEnergy((float)(ConstValue.MaxEnergy.Value * ConstValue.MaxEnergyPoint.Value));
    }

    /// <summary>
    /// Positive values are raw units; negative values are treated as points by SetDeltaEnergy.
    /// </summary>
    public void SetEnergyValue(float value)
    {
        this.SetDeltaEnergy(value);
    }

    public void SetPetsRootActive(bool active)
    {
        this._petsRoot.SetActive(active);
    }

    public void SetEnergySkillsActive(bool active)
    {
        this._energySkillsRoot.SetActive(active);
    }

    public void SetEnergySkillActiveByTempleteId(bool active, int templeteId)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._petList[i].Servant != null && this._petList[i].Servant.ID == templeteId)
            {
                this._petList[i].EnergySkill.transform.parent.gameObject.SetActive(active);
                break;
            }
        }
    }

    public void SetSkillsActive(bool active)
    {
        this._skillRoot.SetActive(active);
    }

    public void SetCommonSkillActive(bool active)
    {
        this._commSkill.gameObject.SetActive(active);
    }

    public void SetAnchorBottomRightActive(bool active)
    {
        this._AnchorBottomRightObj.SetActive(active);
    }

    public void SetEnergySliderActive(bool active)
    {
        base.transform.Find("AnchorBottom/EnergySlider").gameObject.SetActive(active);
    }

    public void SetFuncBtnsActive(bool active)
    {
        this._funBtn1.SetActive(active);
        this._leaveBtn.SetActive(active);
    }

    /// <summary>
    /// Hidden slots keep their current lock state.
    /// </summary>
    public void SetPetsLockState(bool active1, bool active2, bool active3, bool active4)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._petList[i].gameObject.activeInHierarchy)
            {
                switch (i)
                {
                    case 0:
                        this._petList[i].SetLockState(active1);
                        continue;
                    case 1:
                        this._petList[i].SetLockState(active2);
                        continue;
                    case 2:
                        this._petList[i].SetLockState(active3);
                        continue;
                    case 3:
                        this._petList[i].SetLockState(active4);
                        continue;
                }
            }
        }
    }

    /// <summary>
    /// Returns false when no slot matches.
    /// </summary>
    public bool IsEnergySkillActiveByTempleteId(int id)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._petList[i].Servant != null && this._petList[i].Servant.ID == id)
            {
                return this._petList[i].IsEnergySkillActive();
            }
        }
        return false;
    }

    public void SetEnergyGrowStop(bool stop)
    {
        this._energyGrowStop = stop;
    }

    /// <summary>
    /// Applies the CD effect to the skill in chain slot 1 of the matching hero, passing
    /// float.MaxValue and 0 as the last two arguments.
    /// </summary>
    public void ReduceHeroSkillCD(int templeteId, int cdEffectTarget)
    {
        for (int i = 0; i < this._petList.Count; i++)
        {
            if (this._petList[i].Servant != null && templeteId == this._petList[i].Servant.ID)
            {
                iCharacterControllerBaseInterface characterInAllGroup = cCharacterManager.GetCharacterInAllGroup(this._petList[i].GetID());
                characterInAllGroup.ExecSkillCDEffect(characterInAllGroup.SkillSelectHandler.GetSkillChainCellBySlot(1).Skill, cdEffectTarget, 3.40282347E+38f, 0f);
                break;
            }
        }
    }
}
