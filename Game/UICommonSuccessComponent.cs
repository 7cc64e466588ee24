/*
 * Fills and animates a result panel shown after a successful upgrade. Each public Set…Data method
 * picks a title sprite, records the kind of success in _type and starts the root UIPlayTween. It
 * then fills either the attribute panel (_attriGo) or the equipment panel (_equipUpGo) with before
 * and after values from the game's data managers. The fill methods store each row's new value in
 * rightShow and set the _plus and _percentage flags that _Format applies to number labels. When
 * OnPlayTweenFinish runs, the matching panel is shown, row and count-up animations start, and only
 * then does the exit label get its text and click handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives its open and close lifecycle from BaseSubPanelComp; apart from AddReference, the Show,
/// Hide and listener overrides here only call the base.
/// </summary>
public class UICommonSuccessComponent : BaseSubPanelComp
{

    /// <summary>
    /// Runs once when the player closes the panel through the exit label, then OnClickExit clears
    /// it so a later click cannot run it again.
    /// </summary>
    public UIDelegate.Dele OnCloseCallback;


    /// <summary>
    /// _texGo is the title sprite; every Set…Data method copies its sprite name onto effect so both
    /// show the same title art.
    /// </summary>
    public UISprite _texGo;
    public UISprite effect;

    public UILabel _exitLab;
    public GameObject _attriGo;
    public GameObject _equipUpGo;
    public GameObject _effectGo;
    public UISprite m_InnerBG;
    public GameObject m_EffectArrow;
    public GameObject m_EffectLight;
    /// <summary>
    /// ArrowIcons and RightLabels are faded in together by OnSetAlpha at the end of the TianYou
    /// experience animation.
    /// </summary>
    public UIWidget[] ArrowIcons;
    public UIWidget[] RightLabels;
    /// <summary>
    /// Kind of success being shown; it decides the inner background height, which panel
    /// OnPlayTweenFinish shows, which second-stage animation runs, and whether closing triggers the
    /// fight effect.
    /// </summary>
    InfoType _type;
    /// <summary>
    /// When set, _Format and ShowNumToEffect put a '+' before numbers; every fill method except the
    /// TianYou one sets it.
    /// </summary>
    bool _plus;
    /// <summary>
    /// Set only by the star branch of FillEquipUp; _Format then appends '%' after any '+', so 50
    /// becomes '+50%'.
    /// </summary>
    bool _percentage;
    bool ControlMax;
    /// <summary>
    /// LblValues and ProgressBar are cached by FillTianYouAttribute so the iTween update callback
    /// _SetSliderValue can reach them.
    /// </summary>
    UILabel LblValues;
    UIProgressBar ProgressBar;
    public GameObject ContentContainer;
    public TweenScale RightLabelBeginTw;
    public TweenScale RightLabelIdelTw;
    /// <summary>
    /// Row fade tweens. PlayPropertyEffect restarts all of them, and for the first five it also
    /// drives PropertyArrowTwAlphas, PropertyArrowTwPos and LblPropertyRights at the same index.
    /// Those arrays therefore need an entry for every index below both five and this array's
    /// length.
    /// </summary>
    public TweenAlpha[] PropertyTwAlphas;
    public TweenPosition[] PropertyTwPos;

    public TweenAlpha[] PropertyArrowTwAlphas;
    public TweenPosition[] PropertyArrowTwPos;

    public UILabel[] LblPropertyRights;

    /// <summary>
    /// Blanks the exit label and hides _effectGo; the exit label gets its text and click handler
    /// only later, in ProtectOnClickExit.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        _exitLab.text = string.Empty;
        _exitLab.gameObject.SetActive(true);
        _effectGo.SetActive(false);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Resets the intro used by the GodBless and TianYou paths. Content, title label and property
    /// rows are hidden and the label scale tweens are stopped, so ShowTitleEffect can replay them
    /// from the start.
    /// </summary>
    void PlayEffectStart( )
    {
        ContentContainer.SetActive(false);
        RightLabelBeginTw.enabled = false;
        RightLabelIdelTw.enabled = false;
        mLab.SetActive(false);

        for (int i = 0; i < PropertyTwAlphas.Length; i++)
        {
            PropertyTwAlphas[i].gameObject.SetActive(false);
        }
        // Equipment-upgrade and quality resonance layouts use the equipment panel and a 280 high
        // inner background; every other type uses the attribute panel and 365.
        m_InnerBG.height = _type == InfoType.MasterEquipUpSuccess || _type == InfoType.MasterEquipRankGongMingActiveSuccess ? 280 : 365;

        // GetComponent returns null when the object has no UIPlayTween, so the object must carry
        // one for Play to work.
        UIPlayTween tween = gameObject.GetComponent<UIPlayTween>();
        tween.Play(true);
    }

    /// <summary>
    /// Shows the content and title label, restarts both label scale tweens from the beginning, then
    /// starts the row animations. OnPlayTweenFinish calls it for GodBless, TianYou and strength or
    /// star resonance.
    /// </summary>
    void ShowTitleEffect()
    {
        ContentContainer.SetActive(true);
        mLab.SetActive(true);
        RightLabelBeginTw.ResetToBeginning();
        RightLabelBeginTw.enabled = true;
        RightLabelIdelTw.ResetToBeginning();
        RightLabelIdelTw.enabled = true;

        PlayPropertyEffect();
    }

    void PlayPropertyEffect()
    {
        for (int i = 0; i < PropertyTwAlphas.Length; i++)
        {
            TweenAlpha ta = PropertyTwAlphas[i];
            ta.ResetToBeginning();
            ta.enabled = true;
            ta.gameObject.SetActive(true);

            // Only five rows have arrows and counting numbers, matching the five slots of
            // rightShow. The arrow fade and move copy the row's delay so they start together with
            // the row.
            if (i < 5)
            {
                TweenAlpha tata = PropertyArrowTwAlphas[i];
                tata.delay = ta.delay;
                tata.gameObject.SetActive(true);

                // The arrow alpha is forced to 0 before the restart so the arrow begins hidden.
                tata.value = 0;
                tata.ResetToBeginning();
                tata.enabled = true;

                TweenPosition tp = PropertyArrowTwPos[i];
                tp.delay = ta.delay;
                tp.ResetToBeginning();
                tp.enabled = true;

                // Starts this row's count-up toward the value the fill method stored, after the
                // same delay as the row fade.
                SetToAttri(i, rightShow[i], ta.delay);
            }
        }

        // Position tweens are restarted over their own array, whose length can differ from the
        // fade array.
        for (int i = 0; i < PropertyTwPos.Length; i++)
        {
            PropertyTwPos[i].ResetToBeginning();
            PropertyTwPos[i].enabled = true;
        }
    }

    /// <summary>
    /// Resets the right label to '0' and hands it to ShowNumToEffect; index must be valid for
    /// LblPropertyRights.
    /// </summary>
    void SetToAttri(int index, int value, float delay)
    {
        UILabel lab = LblPropertyRights[index];
        lab.text = "0";
        StartCoroutine(ShowNumToEffect(lab, value, delay));
    }

    /// <summary>
    /// Waits delay seconds, then counts a label up from 0 in steps of targetNum / 15 every 0.04
    /// seconds and finally writes the exact target. Example: targetNum 100 gives gap 6, and the
    /// loop stops once count reaches 102 on the seventeenth tick. The final assignment then shows
    /// '+100' when _plus is on. A target of 0 or less skips the loop.
    /// </summary>
    IEnumerator ShowNumToEffect(UILabel lab, int targetNum, float delay = 0f, bool isPercent = false)
    {
        yield return new WaitForSeconds(delay);

        int count = 0;
        int gap = targetNum / 15;
        // Targets under 15 give a gap of 0, so the step is raised to 1 to let the loop end; a
        // target of 10 takes ten ticks.
        if (gap <= 0) gap = 1;
        while (count < targetNum)
        {
            yield return new WaitForSeconds(0.04f);
            count += gap;

            // _plus takes precedence over isPercent, so this method never shows both marks
            // together, unlike _Format.
            if (_plus)
            {
                lab.text = string.Format("+{0}", count);
            }
            else if (isPercent)
            {
                lab.text = string.Format("{0}%", count);
            }
            else
            {
                lab.text = count.ToString();
            }
        }

        if (_plus)
        {
            lab.text = string.Format("+{0}", targetNum);
        }
        else if (isPercent)
        {
            lab.text = string.Format("{0}%", targetNum);
        }
        else
        {
            lab.text = targetNum.ToString();
        }
    }

    /// <summary>
    /// level is the newly reached level; the fill compares level - 1 against level.
    /// </summary>
    public void SetGodBlessData(int level)
    {
        _texGo.spriteName = "ShenYouChengGong";
        effect.spriteName = _texGo.spriteName;
        _type = InfoType.GodBlessSuccess;

        PlayEffectStart( );

        FillGodBlessAttribute(level);
    }

    /// <summary>
    /// Unlike SetGodBlessData, level here is the level before the upgrade: FillTianYouAttribute
    /// increments it and compares the old level with the next.
    /// </summary>
    public void SetTianYouData(int level)
    {
        _texGo.spriteName = "TianYouChengGong";
        effect.spriteName = _texGo.spriteName;
        _type = InfoType.TianYouSuccess;

        PlayEffectStart();

        FillTianYouAttribute(level);
    }


    /// <summary>
    /// Strength and star resonance share one type and the attribute panel, while quality resonance
    /// uses the equipment panel; any other GongMingType leaves _type as it was. SetGo replaces
    /// PlayEffectStart here, so the content container and rows are not reset.
    /// </summary>
    public void SetGongMingData(int level, GongMingType type)
    {
        _texGo.spriteName = "JiHuoChengGong";
        effect.spriteName = _texGo.spriteName;
        switch (type)
        {
            case GongMingType.Type_Strength:
                _type = InfoType.MasterEquipGongMingActiveSuccess;
                break;
            case GongMingType.Type_Star:
                _type = InfoType.MasterEquipGongMingActiveSuccess;
                break;
            case GongMingType.Type_Quality:
                _type = InfoType.MasterEquipRankGongMingActiveSuccess;
                break;
            case GongMingType.Type_Plate:
                _type = InfoType.MasterPlateGongMingActiveSuccess;
                break;
        }
        SetGo();

        FillGongMingAttribute(level, type);

    }

    /// <summary>
    /// type 1, 2 and 0 choose different title sprites and matching branches in FillEquipUp. Any
    /// other value keeps the previous sprite, creates no item icons and shows zero values. The
    /// level arguments describe the equipment before the upgrade; the state after it is read from
    /// the player's slot info.
    /// </summary>
    public void SetEquipUpData(int slot, int type, int strengthLevel, int strengthBreak, int starLevel, int qualityLevel)
    {
        switch (type)
        {
            case 1:
                _texGo.spriteName = "TuPoChengGong";
                break;
            case 2:
                _texGo.spriteName = "ShengXingChengGong";
                break;
            case 0:
                _texGo.spriteName = "JinHuaChengGong";
                break;
        }
        effect.spriteName = _texGo.spriteName;

        _type = InfoType.MasterEquipUpSuccess;
        SetGo();
        FillEquipUp(slot, type, strengthLevel, strengthBreak, starLevel, qualityLevel);
    }

    /// <summary>
    /// Same background height rule and root tween as PlayEffectStart, but without hiding the
    /// content, title label or property rows.
    /// </summary>
    void SetGo()
    {
        m_InnerBG.height = _type == InfoType.MasterEquipUpSuccess || _type == InfoType.MasterEquipRankGongMingActiveSuccess ? 280 : 365;

        UIPlayTween tween = gameObject.GetComponent<UIPlayTween>();
        tween.Play(true);
    }

    void FillTianYouAttribute(int level)
    {
        // After the increment, o is the data for the level that was passed in and n the data for
        // the next one. Example: SetTianYouData(4) compares table entries 4 and 5.
        level++;
        _attriGo.transform.Find("TipRoot/Sprite").gameObject.SetActive(true);
        GetElement<UILabel>(_attriGo, "TipRoot/TipLab").text = _GetTextName(90300950);
        
        DominateSkyBlessingData o = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(level - 1);
        DominateSkyBlessingData n = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(level);

        GameObject ichild = GetGo(_attriGo, "One");
        SetAttriValue(ichild, _GetTextName(16022), o.MaxHP, n.MaxHP);
        // rightShow keeps each row's new value for the count-up in PlayPropertyEffect.
        rightShow[0] = n.MaxHP;
        ichild = GetGo(_attriGo, "Two");
        SetAttriValue(ichild, _GetTextName(16023), o.PhyAttack, n.PhyAttack);
        rightShow[1] = n.PhyAttack;
        ichild = GetGo(_attriGo, "Three");
        SetAttriValue(ichild, _GetTextName(16024), o.MagAttack, n.MagAttack);
        rightShow[2] = n.MagAttack;
        ichild = GetGo(_attriGo, "Four");
        SetAttriValue(ichild, _GetTextName(16025), o.PhyDefence, n.PhyDefence);
        rightShow[3] = n.PhyDefence;
        ichild = GetGo(_attriGo, "Five");
        SetAttriValue(ichild, _GetTextName(16026), o.MagDefence, n.MagDefence);
        rightShow[4] = n.MagDefence;

        ichild = GetGo(_attriGo, "Level");
        GetElement<UILabel>(ichild, "Left").text = string.Format("{0}{1}", o.Level, _GetTextName(16021));
        GetElement<UILabel>(ichild, "Right").text = string.Format("{0}{1}", n.Level, _GetTextName(16021));
        GetGo(_attriGo, "Arrow").SetActive(false);

        // The current accumulated TianYou experience drives the bar: a positive amount is animated
        // up from zero, anything else is drawn at once.
        int exp = Player.LocalPlayer.TianYouExp;

        ProgressBar = GetElement<UIProgressBar>(_attriGo, "Progress Bar");
        LblValues = GetElement<UILabel>(((UnityEngine.Component)ProgressBar).gameObject, "lblValues");
        // With experience, the bar and label start at 0 of NeedNum and PlayTianYouExpEffect runs
        // them up; its completion callback then fades in the right column.
        if (exp > 0)
        {
            mTmpNeedNum = n.NeedNum;
            ProgressBar.value = 0;
            LblValues.text = 0 + "/" + n.NeedNum;
            PlayTianYouExpEffect(exp);
        }
        else
        {
            // Zero or negative experience gives a bar value of 0 or less, capped at 1, and the
            // right column fade starts straight away.
            float value = (1f * exp) / n.NeedNum;
            value = System.Math.Min(value, 1f);
            ProgressBar.value = value;
            LblValues.text = exp + "/" + n.NeedNum;
            OnPlayTianYouExpEffectComplete();
        }
    }

    /// <summary>
    /// Animates a value from 0 to 1 over 0.25 seconds with iTween, and _SetSliderValue scales it to
    /// to_num. iTween finds the update and complete handlers by their string names on this object,
    /// so renaming either method stops the callbacks without a compile error.
    /// </summary>
    void PlayTianYouExpEffect(int to_num)
    {
        mTmpCurrTotal = to_num;
        // Any iTween component left on the label's object is disabled and destroyed before the new
        // value tween starts.
        iTween com = LblValues.gameObject.GetComponent<iTween>();
        if (com != null)
        {
            com.enabled = false;
            Object.Destroy(com);
        }
        // The '/NeedNum' suffix is built once, so each update only has to format the current
        // count.
        mTmpMaxValueStr = "/" + mTmpNeedNum.ToString();

        Hashtable Htable = new Hashtable();
        Htable["from"] = 0f;
        Htable["to"] = 1f;
        Htable["time"] = 0.25f;
        Htable["onupdatetarget"] = gameObject;
        Htable["onupdate"] = "_SetSliderValue";
        Htable["oncomplete"] = "OnPlayTianYouExpEffectComplete";
        iTween.ValueTo(gameObject, Htable);
    }

    /// <summary>
    /// Converts the tween value to a whole experience count, then sets the bar from that count so
    /// the text and the bar agree. Example: to_num 300 and NeedNum 1000 at value 0.5 give 150, the
    /// label '150/1000' and a bar of 0.15.
    /// </summary>
    void _SetSliderValue(float value)
    {
        float old_val = Mathf.Min(value, 1f);
        int curr_count = (int)(old_val * mTmpCurrTotal);
        LblValues.text = curr_count.ToString() + mTmpMaxValueStr; 
        old_val = (curr_count * 1f) / mTmpNeedNum;
        ProgressBar.value = old_val;
    }

    /// <summary>
    /// iTween calls it by name when the experience run ends, and FillTianYouAttribute calls it
    /// directly when there is nothing to animate.
    /// </summary>
    void OnPlayTianYouExpEffectComplete()
    {
        PlayTianYouRightPropertyShow();
    }

    /// <summary>
    /// Fades the arrows and right labels from 0 to 1 over 0.25 seconds after a 0.15 second delay,
    /// again through string-named iTween callbacks.
    /// </summary>
    void PlayTianYouRightPropertyShow()
    {
        Hashtable Htable = new Hashtable();
        Htable["delay"] = 0.15f;
        Htable["from"] = 0f;
        Htable["to"] = 1f;
        Htable["time"] = 0.25f;
        Htable["onupdatetarget"] = gameObject;
        Htable["onupdate"] = "OnSetAlpha";
        Htable["oncomplete"] = "OnPlayTianYouRightPropertyShowComplete";
        iTween.ValueTo(gameObject, Htable);
    }

    /// <summary>
    /// The value is capped at 1 and used as alpha on every arrow icon and right label.
    /// </summary>
    void OnSetAlpha(float value)
    {
        value = Mathf.Min(value, 1f);
        for (int i = 0; i < ArrowIcons.Length;i++)
        {
            ArrowIcons[i].alpha = value;
        }
        for (int i = 0; i < RightLabels.Length; i++)
        {
            RightLabels[i].alpha = value;
        }
    }

    void OnPlayTianYouRightPropertyShowComplete()
    {
    }

    /// <summary>
    /// Fills a row's Name, Left and Right labels. Both numbers pass through _Format, so with _plus
    /// set 120 shows as '+120'; PlayPropertyEffect later replaces the right text with its count-up
    /// when it runs.
    /// </summary>
    void SetAttriValue(GameObject go, string name, int left, int right)
    {
        UILabel lbl = GetElement<UILabel>(go, "Name");
        lbl.text = name;
        lbl = GetElement<UILabel>(go, "Left");
        lbl.text = left.ToString();
        _Format(lbl);

        lbl = GetElement<UILabel>(go, "Right");
        lbl.text = right.ToString();
        _Format(lbl);
    }

    /// <summary>
    /// level is the newly reached level. The left column shows the accumulated totals up to level -
    /// 1, the right column the new level's own values, and the bar shows god-bless progress against
    /// the new level's NeedNum.
    /// </summary>
    void FillGodBlessAttribute(int level)
    {
        _plus = true;
        _attriGo.transform.Find("TipRoot/Sprite").gameObject.SetActive(true);
        GetElement<UILabel>(_attriGo, "TipRoot/TipLab").text = _GetTextName(90300960);
        
        // Dictionary indexer: each of the five PropertyIndex keys read below must exist in the
        // returned totals, or a KeyNotFoundException is thrown.
        Dictionary<PropertyIndex, int> total = UIDataMgr.Ins.UIGodBless.GetTotalAttributeNum(level - 1);
        GodBlessingData old = UIDataMgr.Ins.UIGodBless.GetGodBlessData(level - 1);
        GodBlessingData n = UIDataMgr.Ins.UIGodBless.GetGodBlessData(level);

        GameObject ichild = GetGo(_attriGo, "One");
        SetAttriValue(ichild, _GetTextName( 16022 ), total[PropertyIndex.MaxHP], n.Life);
        rightShow[0] = n.Life;
        ichild = GetGo(_attriGo, "Two");
        SetAttriValue(ichild, _GetTextName( 16023 ), total[PropertyIndex.PhyAttack], n.PhysicAttack);
        rightShow[1] = n.PhysicAttack;
        ichild = GetGo(_attriGo, "Three");
        SetAttriValue(ichild, _GetTextName( 16024 ), total[PropertyIndex.MagAttack], n.MagicAttack);
        rightShow[2] = n.MagicAttack;
        ichild = GetGo(_attriGo, "Four");
        SetAttriValue(ichild, _GetTextName( 16025 ), total[PropertyIndex.PhyDefence], n.PhysicDef);
        rightShow[3] = n.PhysicDef;
        ichild = GetGo(_attriGo, "Five");
        SetAttriValue(ichild, _GetTextName( 16026 ), total[PropertyIndex.MagDefence], n.MagicDef);
        rightShow[4] = n.MagicDef;
        ichild = GetGo(_attriGo, "Level");
        GetElement<UILabel>(ichild, "Left").text = string.Format("{0}{1}", (level - 1), _GetTextName( 16021 ));
        GetElement<UILabel>(ichild, "Right").text = string.Format("{0}{1}", level, _GetTextName( 16021 ));
        GetGo(_attriGo, "Arrow").SetActive(false);

        UIProgressBar progressBar =  GetElement<UIProgressBar>(_attriGo,"Progress Bar");
        int levelNeedNum = UIDataMgr.Ins.UIGodBless.GetGodBlessData(level).NeedNum;
        // A NeedNum of 0 fills the bar, avoids the division and shows the current count on both
        // sides, such as '35/35'. Otherwise 35 of 70 gives 0.5.
        progressBar.value = levelNeedNum == 0 ? 1 : (float)Player.LocalPlayer.GoldBlessNum / levelNeedNum;
        GetElement<UILabel>(progressBar.gameObject, "lblValues").text = Player.LocalPlayer.GoldBlessNum + "/" + (levelNeedNum == 0 ? Player.LocalPlayer.GoldBlessNum : levelNeedNum).ToString();
    }

    /// <summary>
    /// Fills one of four layouts by resonance type. Strength, star and nameplate fill the five
    /// attribute rows from level - 1 to level; quality fills the equipment panel's rank row with a
    /// counting unlock percentage.
    /// </summary>
    void FillGongMingAttribute(int level, GongMingType type)
    {
        _plus = true;

        int left = 0;
        int right = 0;
        switch (type)
        {
            case GongMingType.Type_Strength:
                GetGo(_attriGo, "Progress Bar").SetActive(false);
                // At level 1 no previous entry is read; the old record stays null and each left
                // value below is written as 0 instead.
                DominateEquipStrengthMaster oddesm = level == 1 ? null : UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas[level - 1];
                DominateEquipStrengthMaster nedesm = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas[level];

                GameObject ichild = GetGo(_attriGo, "One");
                left = level == 1 ? 0 : oddesm.Life;
                right = nedesm.Life;
                SetAttriValue(ichild, _GetTextName( 16022 ), left, right);
                rightShow[0] = right;
                ichild = GetGo(_attriGo, "Two");
                left = level == 1 ? 0 : oddesm.PhysicalAttack;
                right = nedesm.PhysicalAttack;
                SetAttriValue(ichild, _GetTextName( 16023 ), left, right);
                rightShow[1] = right;
                ichild = GetGo(_attriGo, "Three");
                left = level == 1 ? 0 : oddesm.MagicAttack;
                right = nedesm.MagicAttack;
                SetAttriValue(ichild, _GetTextName( 16024 ), left, right);
                rightShow[2] = right;
                ichild = GetGo(_attriGo, "Four");
                left = level == 1 ? 0 : oddesm.PhysicalDefence;
                right = nedesm.PhysicalDefence;
                SetAttriValue(ichild, _GetTextName( 16025 ), left, right);
                rightShow[3] = right;
                ichild = GetGo(_attriGo, "Five");
                left = level == 1 ? 0 : oddesm.MagicDefence;
                right = nedesm.MagicDefence;
                SetAttriValue(ichild, _GetTextName( 16026 ), left, right);
                rightShow[4] = right;

                // Resonance tips hide the tip sprite that the GodBless and TianYou fills switch
                // on.
                _attriGo.transform.Find("TipRoot/Sprite").gameObject.SetActive(false);
                GetElement<UILabel>(_attriGo, "TipRoot/TipLab").text = _GetTextName( 77123 );
                ichild = GetGo(_attriGo, "Level");
                GetElement<UILabel>(ichild, "Left").text = string.Format("{0}{1}", (level - 1), _GetTextName( 16021 ));
                GetElement<UILabel>(ichild, "Right").text = string.Format("{0}{1}", level, _GetTextName( 16021 ));
                break;
            case GongMingType.Type_Star:
                GetGo(_attriGo, "Progress Bar").SetActive(false);
                DominateEquipStarMaster oddesmr = level == 1 ? null : UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas[level - 1];
                DominateEquipStarMaster nedesmr = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas[level];

                GameObject ichildr = GetGo(_attriGo, "One");
                left = level == 1 ? 0 : oddesmr.Life;
                right = nedesmr.Life;
                SetAttriValue(ichildr, _GetTextName( 16022 ), left, right);
                rightShow[0] = right;
                ichildr = GetGo(_attriGo, "Two");
                left = level == 1 ? 0 : oddesmr.PhysicalAttack;
                right = nedesmr.PhysicalAttack;
                SetAttriValue(ichildr, _GetTextName( 16023 ), left, right);
                rightShow[1] = right;
                ichildr = GetGo(_attriGo, "Three");
                left = level == 1 ? 0 : oddesmr.MagicAttack;
                right = nedesmr.MagicAttack;
                SetAttriValue(ichildr, _GetTextName( 16024 ), left, right);
                rightShow[2] = right;
                ichildr = GetGo(_attriGo, "Four");
                left = level == 1 ? 0 : oddesmr.PhysicalDefence;
                right = nedesmr.PhysicalDefence;
                SetAttriValue(ichildr, _GetTextName( 16025 ), left, right);
                rightShow[3] = right;
                ichildr = GetGo(_attriGo, "Five");
                left = level == 1 ? 0 : oddesmr.MagicDefence;
                right = nedesmr.MagicDefence;
                SetAttriValue(ichildr, _GetTextName( 16026 ), left, right);
                rightShow[4] = right;

                _attriGo.transform.Find("TipRoot/Sprite").gameObject.SetActive(false);
                GetElement<UILabel>(_attriGo, "TipRoot/TipLab").text = _GetTextName( 77123 );
                ichildr = GetGo(_attriGo, "Level");
                GetElement<UILabel>(ichildr, "Left").text = string.Format("{0}{1}", (level - 1), _GetTextName( 16021 ));
                GetElement<UILabel>(ichildr, "Right").text = string.Format("{0}{1}", level, _GetTextName( 16021 ));
                break;
            case GongMingType.Type_Quality:
                // Quality resonance reuses the equipment panel: the two stat rows and the from/to
                // info labels are hidden and only the Rank row is shown.
                GetElement<UILabel>(_equipUpGo, "TipRoot/TipLab").text = _GetTextName( 77123 );
                GetGo(_equipUpGo, "One").SetActive(false);
                GetGo(_equipUpGo, "Two").SetActive(false);
                GetElement<UILabel>(_equipUpGo, "FromInfo").gameObject.SetActive(false);
                GetElement<UILabel>(_equipUpGo, "ToInfo").gameObject.SetActive(false);
                GameObject ichildrr = GetGo(_equipUpGo, "Rank");
                ichildrr.SetActive(true);
                // Only the new level's rank record is read; both the unlock attribute and the
                // amount come from it.
                DominateEquipRankMaster oedesmr = UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas[level];
                
                UILabel lblr = GetElement<UILabel>(_equipUpGo, "From/Label");
                lblr.gameObject.SetActive(true);
                // Text 77084 is used as a format with two color strings and a level number: level
                // - 1 on the From side and level on the To side.
                lblr.text = string.Format(UICommon.GetTextName( 77084 ), UICommon.LightBrownStr, UICommon.GreenStr, level - 1);
                lblr = GetElement<UILabel>(_equipUpGo, "To/Label");
                lblr.gameObject.SetActive(true);
                lblr.text = string.Format(UICommon.GetTextName( 77084 ), UICommon.LightBrownStr, UICommon.GreenStr, level);
                PropertyIndex index = UICommon.GetPropertyIndexByAttriName(oedesmr.UnlockValueType);
                // The Info label first shows the unlock attribute at 0% until the delayed count-up
                // below replaces it.
                GetElement<UILabel>(ichildrr, "Info").text = string.Format( _GetTextName( 77097 ), _GetTextName( 77096 ) + UICommon.GetAttriNameByPropertyIndex(index) + " 0%");

                GameObject t_tip_go = GetGo(_equipUpGo, "TipRoot");
                UITweener[] t_arrs_tween = t_tip_go.GetComponents<UITweener>();
                if (t_arrs_tween != null)
                {
                    for (int i = 0; i < t_arrs_tween.Length; i++)
                    {
                        // Every tweener on TipRoot gets a 0.3 second delay.
                        t_arrs_tween[i].delay = 0.3f;
                    }
                }

                // The inner '{0}' survives the first string.Format because it arrives inside an
                // argument rather than in the format itself. That leaves a template
                // ShowNumEffectNew fills with each count; the bracket code is NGUI color markup
                // around the number.
                string t_format = string.Format(_GetTextName(77097), _GetTextName(77096) + UICommon.GetAttriNameByPropertyIndex(index) + " [87F34BFF]{0}%[-]");
                // After 1.2 seconds the percentage counts up to UnlockValueNum.
                StartCoroutine(ShowNumEffectNew(GetElement<UILabel>(ichildrr, "Info"), oedesmr.UnlockValueNum, t_format, 1.2f));
                      
                break;
            case GongMingType.Type_Plate:
                {
                    GetGo(_attriGo, "Progress Bar").SetActive(false);
                    // Nameplate resonance data for level - 1 and level; at level 1 the old record
                    // is still fetched, but its values are replaced by 0 on the left.
                    ResonateData curr_dt = UIDataMgr.Ins.NameplateDataMng.GetResonateDataByCurrentLevel( level - 1 );
                    ResonateData new_dt = UIDataMgr.Ins.NameplateDataMng.GetResonateDataByCurrentLevel( level );


                    GameObject t_att = GetGo(_attriGo, "One");
                    left = level == 1 ? 0 : curr_dt.MaxHP;
                    right = new_dt.MaxHP;
                    SetAttriValue(t_att, _GetTextName(16022), left, right);
                    rightShow[0] = right;
                    t_att = GetGo(_attriGo, "Two");
                    left = level == 1 ? 0 : curr_dt.PhyAttack;
                    right = new_dt.PhyAttack;
                    SetAttriValue(t_att, _GetTextName(16023), left, right);
                    rightShow[1] = right;
                    t_att = GetGo(_attriGo, "Three");
                    left = level == 1 ? 0 : curr_dt.MagAttack;
                    right = new_dt.MagAttack;
                    SetAttriValue(t_att, _GetTextName(16024), left, right);
                    rightShow[2] = right;
                    t_att = GetGo(_attriGo, "Four");
                    left = level == 1 ? 0 : curr_dt.PhyDefence;
                    right = new_dt.PhyDefence;
                    SetAttriValue(t_att, _GetTextName(16025), left, right);
                    rightShow[3] = right;
                    t_att = GetGo(_attriGo, "Five");
                    left = level == 1 ? 0 : curr_dt.MagDefence;
                    right = new_dt.MagDefence;
                    SetAttriValue(t_att, _GetTextName(16026), left, right);
                    rightShow[4] = right;

                    _attriGo.transform.Find("TipRoot/Sprite").gameObject.SetActive(false);
                    GetElement<UILabel>(_attriGo, "TipRoot/TipLab").text = _GetTextName(77123);
                    t_att = GetGo(_attriGo, "Level");
                    GetElement<UILabel>(t_att, "Left").text = string.Format("{0}{1}", (level - 1), _GetTextName(16021));
                    GetElement<UILabel>(t_att, "Right").text = string.Format("{0}{1}", level, _GetTextName(16021));
                }
                break;
        }
    }

    /// <summary>
    /// Compares the equipment in one slot before and after an upgrade. oldDe is the slot's
    /// equipment at the passed qualityLevel and newDe the one at the slot's current RankLevel. The
    /// two stat rows get the old value on the left and a count-up to the new value on the right.
    /// </summary>
    void FillEquipUp(int slot, int type, int strengthLevel, int strengthBreak, int starLevel, int qualityLevel)
    {
        _plus = true;
        // Both the player's slot list and the equipment table are keyed by slot + 1.
        DominateEquipSoltInfo desi = (DominateEquipSoltInfo)Player.LocalPlayer.Property.DominateEquipSoltInfoList.Array[new ViStreamInt32(slot + 1)].Property;
        DominateEquip oldDe = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[slot + 1][qualityLevel];
        DominateEquip newDe = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[slot + 1][desi.RankLevel];

        UILabel tip1 = GetElement<UILabel>(_equipUpGo, "FromInfo");
        // The strength from/to info labels are shown only for type 1.
        tip1.gameObject.SetActive(type == 1);
        UILabel tip2 = GetElement<UILabel>(_equipUpGo, "ToInfo");
        tip2.gameObject.SetActive(type == 1);

        int left = 0;
        int right = 0;
        int left2 = 0;
        int right2 = 0;
        GameObject ichild = GetGo(_equipUpGo, "One");
        GameObject ichildr = GetGo(_equipUpGo, "Two");

        GameObject fromEvo = GetGo(_equipUpGo, "From/Evo");
        fromEvo.SetActive(true); ;
        UICommon.SetItemEvoToken(fromEvo, oldDe.Color, oldDe.EvoToken);
        GameObject toEvo = GetGo(_equipUpGo, "To/Evo");
        toEvo.SetActive(true);
        UICommon.SetItemEvoToken(toEvo, newDe.Color, newDe.EvoToken);
        GameObject showGo;
        switch (type)
        {
            case 1:
                showGo = GetGo(_equipUpGo, "From");
                // Item icons at 0.9 scale are built under From and To; type 1 passes 0 in the
                // argument after EquipRank, where the other branches pass the old and current star
                // levels.
                UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(oldDe.Type, 109,0, string.Empty), UnityEngine.Vector3.one * 0.9f, UnityEngine.Vector3.zero, showGo.transform, oldDe.EquipRank, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, null, false);
                showGo = GetGo(_equipUpGo, "To");
                UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(newDe.Type, 109,0, string.Empty), UnityEngine.Vector3.one * 0.9f, UnityEngine.Vector3.zero, showGo.transform, newDe.EquipRank, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, null, false);
                // The From info shows the old strength level on both sides of the slash. The To
                // info shows the current strength level against the next break level found by
                // GetEquipNextBreakLevel.
                tip1.text = strengthLevel.ToString() + "/" + strengthLevel.ToString();
                tip2.text = desi.StrengthLevel.ToString() + "/" + GetEquipNextBreakLevel(desi.StrengthLevel + 1).ToString();
                GetElement<UILabel>(_equipUpGo, "TipRoot/TipLab").text = _GetTextName( 77122 );

                // Stats 0 and 1 are read for the old arguments and for the current slot state, so
                // left with right and left2 with right2 pair the same stat before and after.
                left = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(oldDe, 0, strengthLevel, starLevel, strengthBreak);
                right = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(newDe, 0, desi.StrengthLevel, desi.StarLevel, desi.StrengthBreak);
                left2 = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(oldDe, 1, strengthLevel, starLevel, strengthBreak);
                right2 = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(newDe, 1, desi.StrengthLevel, desi.StarLevel, desi.StrengthBreak);
                break;
            case 2:
                // Star upgrades show percentages, each stat being its per-star increase times the
                // star level. Example: StarValueUp_1 of 50 with stars going from 2 to 3 gives 100
                // and 150, shown as '+100%' and then counting to '+150%'.
                _percentage = true;
                showGo = GetGo(_equipUpGo, "From");
                UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(oldDe.Type, 109,0, string.Empty), UnityEngine.Vector3.one * 0.9f, UnityEngine.Vector3.zero, showGo.transform, oldDe.EquipRank, starLevel, false, string.Empty, string.Empty, string.Empty, string.Empty, null, false);
                showGo = GetGo(_equipUpGo, "To");
                UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(newDe.Type, 109,0, string.Empty), UnityEngine.Vector3.one * 0.9f, UnityEngine.Vector3.zero, showGo.transform, newDe.EquipRank, desi.StarLevel, false, string.Empty, string.Empty, string.Empty, string.Empty, null, false);
                GetElement<UILabel>(_equipUpGo, "TipRoot/TipLab").text = _GetTextName( 77121 );

                left = oldDe.StarValueUp_1 * starLevel;
                right = newDe.StarValueUp_1 * desi.StarLevel;
                left2 = oldDe.StarValueUp_2 * starLevel;
                right2 = newDe.StarValueUp_2 * desi.StarLevel;;
                break;
            case 0:
                showGo = GetGo(_equipUpGo, "From");
                // Same as type 1 except for the true flag after the star level, the tip text and
                // the star levels on the icons.
                UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(oldDe.Type, 109,0, string.Empty), UnityEngine.Vector3.one * 0.9f, UnityEngine.Vector3.zero, showGo.transform, oldDe.EquipRank, starLevel, true, string.Empty, string.Empty, string.Empty, string.Empty, null, false);
                showGo = GetGo(_equipUpGo, "To");
                UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(newDe.Type, 109,0, string.Empty), UnityEngine.Vector3.one * 0.9f, UnityEngine.Vector3.zero, showGo.transform, newDe.EquipRank, desi.StarLevel, true, string.Empty, string.Empty, string.Empty, string.Empty, null, false);
                GetElement<UILabel>(_equipUpGo, "TipRoot/TipLab").text = _GetTextName( 77105 );

                left = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(oldDe, 0, strengthLevel, starLevel, strengthBreak);
                right = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(newDe, 0, desi.StrengthLevel, desi.StarLevel, desi.StrengthBreak);
                left2 = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(oldDe, 1, strengthLevel, starLevel, strengthBreak);
                right2 = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(newDe, 1, desi.StrengthLevel, desi.StarLevel, desi.StrengthBreak);
                break;
        }
        // SetAttri gets the increase, right - left, and adds it back to the left value for the
        // count-up target, so the right label ends at the new total. The row's attribute name
        // comes from the new equipment's stat types.
        SetAttri(ichild, UICommon.GetAttriNameByPropertyIndex(UICommon.GetPropertyIndexByAttriName(newDe.BasicValueType_1)), left, right - left, 1.05f);
        // The second row starts counting 1.1 seconds after its own position tween delay, while the
        // first row uses a fixed 1.05.
        float tParam = ichildr.GetComponent<TweenPosition>().delay + 1.1f;
        SetAttri(ichildr, UICommon.GetAttriNameByPropertyIndex(UICommon.GetPropertyIndexByAttriName(newDe.BasicValueType_2)), left2, right2 - left2, tParam);
    }

    /// <summary>
    /// Clamps level into 1..Count of the strength table, then walks up to the first entry whose
    /// StrengthBreak is not zero and returns its index; if none is found, Count is returned.
    /// Example: Count 100, start 31 and a first non-zero break at 40 return 40; a start of 150 is
    /// clamped to 100 and returned as is.
    /// </summary>
    int GetEquipNextBreakLevel(int level)
    {
        int breakLevel = level;
        breakLevel = Mathf.Clamp(breakLevel, 1, UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas.Count);
        for (; breakLevel < UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas.Count; breakLevel++)
        {
            if (UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[breakLevel].StrengthBreak != 0)
                break;
        }

        return breakLevel;
    }

    /// <summary>
    /// right is the increase over left. For GodBless the right label shows that increase and counts
    /// up to it. Otherwise a sum below 15 is written at once through _Format, and a larger sum
    /// starts at '+0' and counts up after delta seconds. Example: left 100 and right 60 count
    /// toward 160 in steps of 10, ending at '+160'.
    /// </summary>
    void SetAttri(GameObject go, string name, int left, int right, float delta=1.05f)
    {
        UILabel lbl = GetElement<UILabel>(go, "Name");
        lbl.text = name;
        lbl = GetElement<UILabel>(go, "Left");
        lbl.text = left.ToString();
        _Format(lbl);
        lbl = GetElement<UILabel>(go, "Right");

        if (_type == InfoType.GodBlessSuccess)
        {
            lbl.text = right.ToString();
            StartCoroutine(ShowNumEffect(lbl, right, delta));
        }
        else if (left + right < 15)
        {
            lbl.text = (left + right).ToString();
            _Format(lbl);
        }
        else
        {
            lbl.text = "+0";
            StartCoroutine(ShowNumEffect(lbl, left + right, delta));
        }
    }

    /// <summary>
    /// Waits delta seconds, then adds targetNum / 15 (at least 1) every 0.01 seconds and formats
    /// each value through _Format, finishing on the exact target. A target of 0 or less shows only
    /// the final value.
    /// </summary>
    IEnumerator ShowNumEffect(UILabel lab, int targetNum, float delta = 1.11f)
    {
        yield return new WaitForSeconds(delta);
        int count = 0;
        int gap = targetNum / 15;
        if (gap == 0)
            gap = 1;
        while (count < targetNum)
        {
            yield return new WaitForSeconds(0.01f);
            count += gap;
            lab.text = count.ToString();
            _Format(lab);
        }
        lab.text = targetNum.ToString();
        _Format(lab);
    }

        /// <summary>
        /// Decorates whatever text the label already holds, so each caller runs it right after
        /// writing a plain number; running it twice on the same text would add the marks twice.
        /// </summary>
        void _Format(UILabel lab)
        {
            if(_plus)
            {
                lab.text = string.Format("+{0}", lab.text);
            }

            if (_percentage)
            {
                lab.text = string.Format("{0}%", lab.text);
            }
        }

    /// <summary>
    /// Plays the close sound and asks the window manager to destroy the common success window. The
    /// type check covers each type the Set methods assign, so each of them triggers the fight
    /// effect on close.
    /// </summary>
    void OnClickExit(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CommonSuccess, true);

        if (_type == InfoType.MasterEquipUpSuccess || _type == InfoType.MasterEquipGongMingActiveSuccess || _type == InfoType.MasterEquipRankGongMingActiveSuccess || _type == InfoType.TianYouSuccess || _type == InfoType.GodBlessSuccess || _type == InfoType.MasterPlateGongMingActiveSuccess)
        {
            UICommon.ShowDominateFightEffect();
        }

        if (OnCloseCallback != null)
        {
            OnCloseCallback();
            OnCloseCallback = null;
        }
    }

    /// <summary>
    /// Shows the attribute panel for GodBless, TianYou, strength or star resonance and nameplate
    /// resonance, or the equipment panel for equipment upgrades and quality resonance. It then
    /// turns on the light effect, starts the type's second stage and enables exit.
    /// </summary>
    public void OnPlayTweenFinish( )
    {
        _attriGo.SetActive(_type == InfoType.GodBlessSuccess || _type == InfoType.MasterEquipGongMingActiveSuccess || _type == InfoType.TianYouSuccess || _type == InfoType.MasterPlateGongMingActiveSuccess);
        _equipUpGo.SetActive(_type == InfoType.MasterEquipUpSuccess || _type == InfoType.MasterEquipRankGongMingActiveSuccess);
        m_EffectLight.SetActive(true);
        // The second stage starts only when the 'wenzi' child's MeshRenderer has at least one
        // material; if the child or the renderer is missing, this line throws.
        Material[] mats= m_EffectLight.transform.FindChild("wenzi").GetComponent<MeshRenderer>().materials;
        if (mats.Length > 0)
        {
            if (_type == InfoType.MasterEquipUpSuccess || _type == InfoType.MasterEquipRankGongMingActiveSuccess)
            {
                UIPlayTween tween = _equipUpGo.GetComponent<UIPlayTween>();
                tween.Play(true);
            }
            else if (_type == InfoType.GodBlessSuccess || _type == InfoType.MasterEquipGongMingActiveSuccess || _type == InfoType.TianYouSuccess)
            {
                ShowTitleEffect();
               
            }
        }

        // Exit is enabled whether or not a material was found.
        ProtectOnClickExit( );
    }

    /// <summary>
    /// Gives the exit label its text and routes clicks to OnClickExit; assigning onClick rather
    /// than adding to it keeps a single handler if this runs again.
    /// </summary>
    void ProtectOnClickExit( )
    {
        _exitLab.text = _GetTextName( 15196 );
        UIEventListener.Get(_exitLab.gameObject).onClick = OnClickExit;
    }

    /// <summary>
    /// Like ShowNumEffect, but writes each count through the content format string instead of
    /// _Format. The clamp keeps the step at least 1, so a target of 8 counts from 1 to 8 over eight
    /// ticks of 0.01 seconds.
    /// </summary>
    IEnumerator ShowNumEffectNew(UILabel lab, int targetNum, string content, float delta = 0.1f)
    {
        yield return new WaitForSeconds(delta);
        int count = 0;
        int gap = Mathf.Clamp(targetNum / 15, 1, int.MaxValue);
        while (count < targetNum)
        {
            yield return new WaitForSeconds(0.01f);
            count += gap;
            lab.text = string.Format(content, count.ToString());
        }
        lab.text = string.Format(content, targetNum.ToString());
    }

    /// <summary>
    /// Title label object, hidden by PlayEffectStart and shown by ShowTitleEffect.
    /// </summary>
    public GameObject mLab;
    /// <summary>
    /// Working values for the TianYou experience animation: the level's NeedNum, the experience to
    /// reach and the cached '/NeedNum' suffix.
    /// </summary>
    private int mTmpNeedNum;
    private int mTmpCurrTotal;
    private string mTmpMaxValueStr;

    /// <summary>
    /// New values of the five attribute rows, in row order One to Five. The fill methods write it
    /// and PlayPropertyEffect reads it; the equipment-upgrade and quality resonance fills do not
    /// write it.
    /// </summary>
    int[] rightShow = new int[5];
}
