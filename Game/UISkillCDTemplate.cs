/*
 * Runs one skill button: it mirrors a shared SKillCDItem's cooldown in a cover fill and a
 * countdown label, and it sends the skill's fire command when asked. SetData binds the unit id,
 * spell data, required level and cooldown item, and it relies on AddReference having already
 * looked up the icon, labels, cover and atlas. AddEventListener points the cooldown item's
 * callbacks at this component and RemoveEventListener clears them. A release can come from a
 * click, a press, key-up of the bound key or a held J repeat, and each goes through _ReleaseSkill.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UISkillCDTemplate : BaseSubPanelComp
{
	protected SpellStruct3	_data;
	protected ulong		_id;
	private HeroProperty    _heroData;
	private int				_requireLevel;
	protected int			_skillID;
	private UILabel			_timeLabel;
    private UILabel _unLockLabel;
    private UISprite        _coverSprite;
    private UISprite        _icon;
	private GameObject		_effect_CoolDownAlarm;
	protected UIAtlasItem	_itemAtlas;
	protected KeyCode		_key;

    ViAsynCallback<ViReceiveDataNode, object> _spUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// AddEventListener attaches this to the local player's level, so _SetIcon reruns on each level
    /// change. RemoveEventListener ends it.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _lvUpdateCallBack = new ViAsynCallback<ViReceiveDataNode,object>();


	/// <summary>
	/// AddEventListener hooks its callbacks onto whatever item is held at that moment. An item
	/// assigned later by SetData starts without them.
	/// </summary>
	protected SKillCDItem _cdData = new SKillCDItem();

	/// <summary>
	/// Seconds since the last cooldown warning or release, grown in Update. A new warning appears
	/// only once this reaches ConstValue.SkillTipCD.
	/// </summary>
	private float _tipCDTime = 0;
    /// <summary>
    /// SetData sets this to data.CD / 100 using integer division, so a CD of 1250 gives 12. Only
    /// _SetCDLabel(float) reads it.
    /// </summary>
    protected int _cdTime = 5;
    private float _skillCD = 0f;
    private float _curCDTime = 0f;

    private bool _isPress = false;
    private bool _isActive = true;

	public delegate void OnCDEnd();
	public OnCDEnd onCDEnd;

	private float _waitReleaseCallBackTime = 2;

	private float _waitDropSPCallBackTime = 2f;

    public UISkillCDTemplate()
    {

    }

    private void OnEnable()
    {
        if (_effect_CoolDownAlarm != null && _effect_CoolDownAlarm.activeSelf)
        {
            _HideEffect();
        }
    }

    private void OnDisable()
    {
        // Clearing the held state stops the J repeat in _DoPressEvent while the button is off.
        _isPress = false;
    }

    public  static  UISkillCDTemplate      Get( GameObject go )
    {
        UISkillCDTemplate skill = go.transform.GetComponent<UISkillCDTemplate>();
        if (skill == null)
        {
            skill = go.AddComponent<UISkillCDTemplate>();
        }
        return skill;
    }

    List<UITweener> _mUITweenerList = new List<UITweener>();

	private void _UpdateCDStatus(float totallTime, float processTime)
	{
        // A remaining time above a positive total is not drawn. Instead the method logs and asks
        // CDManager to cut this skill's cooldown by float.MaxValue.
        if (processTime > totallTime && totallTime > 0)
        {
            HayUtil.Debug.LogError("UI技能CD异常，重置，LocalTime:" + ViTimerInstance.LocalTime.ToString());
            CDManager.Instance.ReduceCD(_id, (uint)_skillID, float.MaxValue);
            return;
        }

		_SetCDLabel(totallTime, processTime);
    }

	public virtual void SetData(ulong id, SpellStruct3 data, int requireLevel, SKillCDItem cdData)
	{
		_id = id;
        _heroData = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
		_data = data;
		_cdData = cdData;
		_requireLevel = requireLevel;
		_cdTime = data.CD / 100;
		_SetTargetUnit();
		_SetIcon();
        _skillID = data.ID;

        _CheckSP();
        _CheckSP2();

		// Draws the idle state: with total 10 and process 0, the cover fill is 0 and the label
		// text becomes "0.0" without the label being shown.
		_UpdateCDStatus(10, 0);
	}

    /// <summary>
    /// Acts only when the skill level is 0 or less and ReHeroHelper reports the skill closed. It
    /// then empties the cover and greys the icon. The unlock label shows the returned text up to
    /// its first '1' character, followed by text 80108; for example "ab1c" keeps "ab".
    /// </summary>
    public void CheckSkillIsOpen(int index)
    {
        if (AttributeControler.Instance.GetSkillLevel(_heroData, _data.ID) <= 0)
        {
            string needSkin;
            if (!ReHeroHelper.CheckSkillOpen(_heroData.TemplateId, _data.ID, out needSkin))
            {
                _coverSprite.fillAmount = 0;
                SetDeactive();
                _unLockLabel.gameObject.SetActive(true);
                needSkin = needSkin.Split(new char[] { '1' })[0];
                _unLockLabel.text = needSkin + UICommon.GetTextName(80108);
            }
        }
    }

    /// <summary>
    /// Ranks 1, 2, 3 and 5 map to text ids 303 to 306. Any other rank, 4 included, falls back to
    /// 303.
    /// </summary>
    private string GetOpenSkillStr(int needRank)
    {
        switch (needRank)
        {
            case 1:
                return _GetTextName(303);

            case 2:
                return _GetTextName(304);

            case 3:
                return _GetTextName(305);

            case 5:
                return _GetTextName(306);

        }

        return _GetTextName(303);
    }

	/// <summary>
	/// An open, active skill gets the normal atlas in white with the unlock label hidden. Otherwise
	/// it gets the grey atlas with a brown tint and the unlock label shown.
	/// </summary>
	private void _SetIcon()
	{
		if (_IsSkillOpen() && _isActive)
		{
			_icon.atlas = _itemAtlas.SkillAtlas;
			_icon.color = new Color(1, 1, 1);
            _unLockLabel.gameObject.SetActive(false);
		}
		else
		{
			_icon.atlas = _itemAtlas.GreyAtlas;
			_icon.color = new Color(0.4117647f, 0.2941176f, 0.1411764f);
            _unLockLabel.gameObject.SetActive(true);

			
		}
		
		_SetIcon2();
	}
	
	private void _SetIcon2()
	{

        // With no current skill id on the cooldown item, the sprite name is left as it is.
        if (_cdData.CurrSkillID == 0)
        {
            return;
        }

        _icon.spriteName = ViSealedDB<SpellStruct3>.GetData(_cdData.CurrSkillID).IconName;
	}

    /// <summary>
    /// Looks up children by fixed names, so the object needs Icon, Effect_lengque, Label,
    /// UnLockLabel and Mark.
    /// </summary>
    public override void AddReference()
    {
	   base.AddReference();
	
        _icon = transform.Find("Icon").GetComponent<UISprite>();
	   _effect_CoolDownAlarm = transform.Find("Effect_lengque").gameObject;
	   _timeLabel = transform.Find("Label").GetComponent<UILabel>();
	   _timeLabel.text = string.Empty;
	
        _unLockLabel = transform.Find("UnLockLabel").GetComponent<UILabel>();
        _unLockLabel.text = string.Empty;

        _coverSprite = transform.Find("Mark").GetComponent<UISprite>();
	
	   _HideEffect();
	   _HideCDIcon();
	
	   _itemAtlas = this.transform.GetComponent<UIAtlasItem>();
	
	   UIEventListener.Get(gameObject).onClick = _OnClick;
    }
	
	public virtual void SetKey(KeyCode key)
	{
		_key = key;
	}

    public override void AddEventListener()
    {
	   base.AddEventListener();
	
	   UIEventListener.Get(gameObject).onClick = _OnClick;
	   UIEventListener.Get(this.gameObject).onPress = _OnPress;
	
        Player.LocalPlayer.Property.Level.CallbackList.Attach(_lvUpdateCallBack, _OnLVUpdateCallBack);

	   _cdData.OnStart = _StartCD;
	   _cdData.OnTimeChanged = _UpdateCDStatus;
	   _cdData.OnEnd = _OnCDEnd2;

	   _cdData.OnWaitingStart = _OnWaitStart;
	   _cdData.OnWaitingEnd = _OnWaitEnd;
	   _cdData.OnStatusChanged = _SetIcon2;
    }

	/// <summary>
	/// Pressing down tries a release at once and restarts the hold timer. Letting go only clears
	/// the held state.
	/// </summary>
	void _OnPress(GameObject go, bool press)
	{
		_isPress = press;

		if (press)
		{
			_ReleaseSkill();
			_skillCD = 0;
		}
	}

    /// <summary>
    /// While J's button is held, held seconds build up. Each time they pass CDLength, a release is
    /// retried and the count starts again from zero.
    /// </summary>
    void _DoPressEvent()
    {
        if (_key != KeyCode.J)
        {
            return;
        }

        if (!_isPress)
        {
            return;
        }

		if (_skillCD > _cdData.CDLength)
		{
			_ReleaseSkill();
			_skillCD = 0;
		}
		else
		{
			_skillCD += Time.deltaTime;
		}
    }
	
	private void _OnWaitStart()
	{
		_timeLabel.gameObject.SetActive(false);
		_SetDisable();
	}
	
	private void _OnWaitEnd()
	{
		_SetCDLabel(0);
		_timeLabel.gameObject.SetActive(false);

		_CheckSP2();
	}
    
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();

		_spUpdateCallBack.End();
        _lvUpdateCallBack.End();
		
        _cdData.OnStart = null;
        _cdData.OnEnd = null;
        _cdData.OnTimeChanged = null;

        _cdData.OnWaitingStart = null;
        _cdData.OnWaitingEnd = null;
        _cdData.OnStatusChanged = null;
	}
	
	private void _OnSPUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_CheckSP2();
	}

    private void _OnLVUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetIcon();
    }
	
	
	/// <summary>
	/// value is a fraction from 0 to 1 of _cdTime. Above one second, the label shows the seconds
	/// rounded up; otherwise it shows the raw value. With _cdTime 12, a value of 0.3 gives 3.6 and
	/// shows "4".
	/// </summary>
	private void _SetCDLabel(float value)
	{
		int seconds = (int)(_cdTime * value);
		float exactSeconds = _cdTime * value;
		
		if (exactSeconds > seconds)
		{
			seconds += 1;
		}
		
		if (exactSeconds > 1)
		{
			_timeLabel.text = seconds.ToString();
		}
		else
		{
			_timeLabel.text = exactSeconds.ToString();
		}
		
		_SetCoverRange(value);
	}
	
	private void _SetCoverRange(float value)
	{
		if (_cdData.Status == CDStatus.Reset)
		{
			_coverSprite.fillAmount = 0f;
		}
		else
		{
			_coverSprite.fillAmount = value;
		}
	}
	
	private void _CheckSP()
	{
		_SetCDObjDisAble();
		
		if (!_IsSkillOpen())
		{
			_SetDisable();
			return;
		}
		
		
		if (_IsEnableReleaseSkill())
		{
			_SetEnable();
		}
		else
		{
			_SetDisable();
		}

	}

	protected bool _IsWaiting()
	{
		return _cdData.Status == CDStatus.Release;
	}
	
	/// <summary>
	/// Acts only on an open skill that is not cooling down and whose status is None. In other cases
	/// the cooldown callbacks keep control of the display.
	/// </summary>
	protected virtual void _CheckSP2()
	{
		if(!_IsSkillOpen())
		{
			_SetDisable();
			_timeLabel.gameObject.SetActive(false);
			return;
		}
		
		if (_cdData.IsCDIng())
		{
			return;
		}
		
		if (_cdData.Status != CDStatus.None)
		{
			return;
		}

		if (_IsEnableReleaseSkill())
		{
			_timeLabel.gameObject.SetActive(false);
			_SetEnable();
		}
		else
		{
			_SetDisable();
		}
	}
	
	/// <summary>
	/// process is the remaining seconds and total the full length. With total 10 and 3.2 seconds
	/// left, the label shows "4" and the cover fills 0.32; with 0.4 left it shows "0.4". A total of
	/// 0 or less gives an empty cover instead of a division.
	/// </summary>
	private void _SetCDLabel(float total, float process)
	{
        _curCDTime = process;
		if (process > 0 && _data.SkillType != (int)SpellConstValue.SPELL_SKILL_TYPE.Passive)
		{
			_timeLabel.gameObject.SetActive(true);
		}
		
		int shownSeconds = (int)process;
		
		if (process > shownSeconds)
		{
			shownSeconds += 1;
		}
		
		_timeLabel.text = shownSeconds.ToString();
		
		if (process > 1)
		{
			_timeLabel.text = shownSeconds.ToString();
		}
		else
		{
            _timeLabel.text = process.ToString("f1");
		}
		
		float temp = 0;
		
		if (total > 0)
		{
			temp = process / total;
		}
		
		_SetCoverRange(temp);
	}
	
	protected void _StartCD()
	{
		if (!_IsSkillOpen())
		{
			return;
		}
		_SetIcon();

		_SetDisable();
	}
	
    /// <summary>
    /// Restarts the ready effect, hides the countdown and re-evaluates the enable state before
    /// notifying onCDEnd.
    /// </summary>
    private void _OnCDEnd2()
    {
        _ShowEffect();
        Reset2();

        if (onCDEnd != null)
        {
            onCDEnd();
        }
    }

	private void Reset2()
	{
		_timeLabel.gameObject.SetActive(false);
		_HideCDIcon();
		
		_CheckSP2();
	}
	
	/// <summary>
	/// The skill is open when the GetColorOfEnitity value for this unit is at least _requireLevel.
	/// </summary>
	protected virtual bool _IsSkillOpen()
	{
		return _requireLevel <= LocalPlayerControler.Instance.GetColorOfEnitity(_id);
	}
	
	private void _HideCDIcon()
	{
	}
	
	protected virtual bool _IsEnableReleaseSkill()
	{
		if (_IsWaiting())
		{
			return false;
		}
		
		if ( _cdData.IsCDIng() )
		{
			return false;
		}
		
		if (!_isEnougMP())
		{
			return false;
		}
		
		if (!_isActive)
		{
			return false;
		}
		
		return true;
	}

    /// <summary>
    /// Repeats the checks of _IsEnableReleaseSkill directly, so an override of that method does not
    /// change this result.
    /// </summary>
    public bool IsEnableReleaseSkill()
    {
        if (_IsWaiting())
        {
            return false;
        }

        if (_cdData.IsCDIng())
        {
            return false;
        }

        if (!_isEnougMP())
        {
            return false;
        }

        if (!_isActive)
        {
            return false;
        }

        return true;
    }

	protected virtual void _SetTargetUnit()
	{

	}
	
	private int _RequireSP()
	{
		return 0;
	}
	
	protected virtual int _OwnSP()
	{
		return 0;
	}
	
	/// <summary>
	/// With the base _OwnSP and _RequireSP both returning 0, this is always true.
	/// </summary>
	protected virtual bool _isEnougMP()
	{
		if (_OwnSP() >= _RequireSP())
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// _ReleaseSkill is called even when the sound is skipped; it applies its own checks.
	/// </summary>
	protected virtual void _OnClick(GameObject go)
	{
		//按下技能的时候 总要有音效播放吧。。
		if (_IsEnableReleaseSkill())
			SoundManager.Instance.PlayButtonClickSound();
		
            _ReleaseSkill();
            _skillCD = 0;
	}
	
	/// <summary>
	/// Returns true only when a fire command was sent. The checks run in this order: input lock,
	/// cooldown or waiting, open level, a pending SkillCDManager entry, then _IsEnableReleaseSkill.
	/// </summary>
	private bool _ReleaseSkill()
    {
        if (InputSystemManager.DisableManualInput)
        {
            return false;
        }

        if (_cdData.IsCDIng() || _cdData.IsWaiting())
        {
            var character = cCharacterManager.GetCharacterInAllGroup(_cdData.ID);
            if (character != null)
            {
                Vector3 pos = character.GetDummyPoint(FutterTextType.TOP);
                // A warning shows at most once per ConstValue.SkillTipCD seconds, and the attempt
                // fails either way.
                if (_tipCDTime < ConstValue.SkillTipCD)
                {
                    return false;
                }

                // Places the warning at the screen centre, reusing the dummy point's z as the
                // viewport depth.
                pos = new Vector3(0.5f, 0.5f, pos.z);
                pos = cMainCameraManager.MainCamera.ViewportToWorldPoint(pos);
                DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WarningText, pos, _GetTextName(177), character.GetDummyObject(iCharacterControllerBaseInterface.mDamageDummyObjectName));
                _tipCDTime = 0;
            }
            return false;
        }

        if (!_IsSkillOpen())
        {
            return false;
        }

        if (SkillCDManager.Instance.HasData(_cdData.ID))
        {
            return false;
        }


        if (_IsEnableReleaseSkill())
        {
            // Beast and MingSkill types fire through the character with this unit id. Every other
            // type fires through the manual character.
            if (_data.SkillType == (int)SpellConstValue.SPELL_SKILL_TYPE.Beast)
            {
                iCharacterControllerBaseInterface spiritBeast = cCharacterManager.GetCharacterInAllGroup(_id);
                spiritBeast.FiredSpiritBeastSkill_Command(_skillID, SkillControllerContextManager.DistributeSkillUniqueID(int.MinValue), 0, Vector3.zero, null, false);
            }
            else if (_data.SkillType == (int)SpellConstValue.SPELL_SKILL_TYPE.MingSkill)
            {
                iCharacterControllerBaseInterface heroCharacter = cCharacterManager.GetCharacterInAllGroup(_id);
                heroCharacter.FiredSpecialSkill_Command(_skillID, SkillControllerContextManager.DistributeSkillUniqueID(int.MinValue), 0, Vector3.zero, null, false);
            }
            else
            {
                cCharacterManager.Manual.FiredSkill_Command(_skillID, SkillControllerContextManager.DistributeSkillUniqueID(int.MinValue), 0, Vector3.zero, null);
            }
            _tipCDTime = 0;
            return true;
        }

        return false;
    }
	
	void _ShowEffect()
	{
		// Turning the effect off and then on restarts it even when it is already active.
		_effect_CoolDownAlarm.SetActive(false);
		_effect_CoolDownAlarm.SetActive(true);
	}
	
	void _HideEffect()
	{
		_effect_CoolDownAlarm.SetActive(false);
	}
	
	private void _SetDisable()
	{
	}
	
	private void _SetEnable()
	{
	}

    public void SetActive()
    {
        if (!_isActive)
        {
            _isActive = true;
            _icon.atlas = _itemAtlas.SkillAtlas;
            _icon.color = new Color(1, 1, 1);
        }
    }

    public void SetDeactive()
    {
        if (_isActive)
        {
            _isActive = false;
            _icon.atlas = _itemAtlas.GreyAtlas;
            _icon.color = new Color(0.4117647f, 0.2941176f, 0.1411764f);
        }
    }

    public void SetCDActive()
    {
        _coverSprite.gameObject.SetActive(true);
        _timeLabel.gameObject.SetActive(true);
    }

    public void SetCDDeactive()
    {
        _coverSprite.gameObject.SetActive(false);
        _timeLabel.gameObject.SetActive(false);
    }

	private void _SetCDObjDisAble()
	{
		_timeLabel.gameObject.SetActive(false);
	}

    void Update()
    {
        _tipCDTime += Time.deltaTime;

		if (Input.GetKeyUp(_key))
		{
            _ReleaseSkill();
		}

        _DoPressEvent();
    }

	public bool ReleaseSkill()
	{
		return _ReleaseSkill();
	}

    #region propery
    public SpellStruct3 SpellStruct3Data
    {
        get
        {
            return _data;
        }
    }

    public ulong ID
    {
        get
        {
            return _id;
        }
    }

    public HeroProperty HeroData
    {
        get
        {
            return _heroData;
        }
    }

    public int SkillId
    {
        get
        {
            return _skillID;
        }
    }

    public float CurCDTime
    {
        get
        {
            return _curCDTime;
        }
    }

    #endregion
}
