/*
 * Drives one pet portrait in the battle HUD: its icon, HP bar, death or offline tag, control
 * highlight, name, lock and command bubble, and its energy skill button. SetData binds the slot to
 * a battle entity by ID and pulls its HeroStruct, HP and special skill. From then on, SetHP,
 * Reflesh and the energy checks re-read GameEntityManager for that ID. A click or a key release
 * goes through _ProcessClick, which updates HeroPosDAL and BattlePetContainer and raises the
 * owner's callbacks. AddReference must run before SetData, and the EnergySkill template must be
 * assigned before SetData, because _BindEnergySkill uses it without a check.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattlePetComponent : BaseSubPanelComp
{
	//Buff列表
	private List<GameObject> _buffNameList = new List<GameObject>();

    //最大CD时间
    private const float MAXDuration = 3; 

    //UI图标
    public UIAtlas NormalAtals;

    //显示回调
    public UIDelegate.Dele<bool> OnHPChanged;

    //死亡回调
    public UIDelegate.BoolDele<ulong> OnIsDeath;

    //按键回调
    public UIDelegate.Dele<ulong> OnPressed;

    //是否是切换状态
    public UIDelegate.BoolDele OnCheckIsSwitch;

    //点击人物头像，控制操作者更改
    public UIDelegate.Dele<ulong> OnChangeController;

    /// <summary>
    /// 佣兵唯一ID
    /// </summary>
    protected ulong _petID;

    //佣兵单位对象
    protected GameUnit _petUnit;

    //佣兵血条
    private UISprite _petHPSlider;

    //佣兵图标
    private UITexture _petTexture = null;

    private UISprite _petBack = null;

    //佣兵数据
    private HeroStruct _servant;

    //佣兵死亡
    protected GameObject _deathTagObj = null;

    //佣兵的标记
    protected UISprite _markSprite = null;

    //操作者的ID
    protected ulong _controllerID = 0;

    //人物归位状态后的特效
    private GameObject _aimRoot = null;

    /// <summary>
    /// Slot position of this portrait; _ProcessClick and RefleshPos pass it to HeroPosDAL and
    /// BattlePetContainer.
    /// </summary>
    protected int _containerIndex;

    //佣兵图标的大小
    private UIScaleItemN2 _item = null;

    //操控旋转动画
    private GameObject _mainControlRootObj = null;

    private GameObject _petItemObj = null;

    /// <summary>
    /// The key that triggers this slot; KeyCode.None turns off keyboard switching in Update.
    /// </summary>
    protected KeyCode _key;

    private UISprite _frame;

    private UISkillCDTemplate _energySkillCDTemplate;                        // 技能施法模板————CD时间
    private int _energySkillCost;                                                   // 技能能量消耗
    private SpellStruct3 _energySkill;
    private float _energySkillStartCD;
    private float _energySkillCD;
    private bool _isEnergySkillActive;
    private bool _battleStart;                                                 //开局前能量加1000所以技能是激活状态，这里会影响开局激活按钮不正常
    private GameObject _energySkillOnEffect;                              //技能激活效果
    private GameBattleEntity _kEntity;
    //远古疆场标记

	private GameObject _lockSign = null;

    private GameObject m_CommandRoot;
    private UILabel m_LblCommand;
    private UISprite m_SprAoYi;
    private long _playerId;

    /// <summary>
    /// Created here but not used by any code in this class.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _PetHPUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public string PlayerName = string.Empty;

    //冷却时间为0时判断玩家的离开
    private bool PlayerOffline = false;

    public ulong GetID()
    {
        return _petID;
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
    /// Resolves every child reference by path, so the prefab must contain each of these children or
    /// the lookups throw. It also resets the slot to a clean state: buff names are destroyed, the
    /// mark is emptied, and the aim and control effects are hidden.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        _petHPSlider = transform.Find("Root/HPRoot/Slider/Foreground").GetComponent<UISprite>();
        _deathTagObj = transform.Find("Root/DeathTag").gameObject;

        _markSprite = transform.Find("Root/Mark").GetComponent<UISprite>();
        _aimRoot = transform.Find("Root/AimRoot").gameObject;
        _aimRoot.SetActive(false);

        _petItemObj = transform.Find("Root/ItemRoot").gameObject;
		_petTexture = transform.Find("Root/ItemRoot/Icon").GetComponent<UITexture>();
        _petBack = transform.Find("Root/ItemRoot/Sprite").GetComponent<UISprite>();
        // _petID is still 0 here, so this hides the death tag and the mark.
        _SetDeathTagObj();
        _DestroyNameObj();
        _markSprite.fillAmount = 0;

        _mainControlRootObj = transform.Find("Root/MainControlRoot").gameObject;
        // This effect stays off until BattleStart turns it on.
        _mainControlRootObj.transform.Find("Effect_UI_BattleWnd_MainControler").gameObject.SetActive(false);


        // _frame and _petBack point at the same "Root/ItemRoot/Sprite" child.
        _frame = transform.Find("Root/ItemRoot/Sprite").GetComponent<UISprite>();

       
	    _lockSign = transform.Find ("Root/Lock").gameObject;

        m_CommandRoot = transform.FindChild("Root/CommandBG").gameObject;
        m_LblCommand = transform.FindChild("Root/CommandBG/CommandInfo").GetComponent<UILabel>();

        m_SprAoYi = transform.FindChild("Root/CommandAoYi").GetComponent<UISprite>();

        // The AoYi sprite is shown only in battle type 213.
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213)
        {
            m_SprAoYi.gameObject.SetActive(true);
        }
    }

    public virtual void InitEffect()
    {
    }

	/// <summary>
	/// 设置冷却时间
	/// </summary>
	/// <param name="time"></param>
	public virtual void ProcessCDTime(float timeLength, float time)
	{
        
	}

    public virtual void SetContainerIndex(int containerIndex)
    {
        _containerIndex = containerIndex;
    }

    /// <summary>
    /// 显示动画 等待时间为0时就会执行代码
    /// </summary>
    /// <param name="id"></param>
    /// <param name="time"></param>
    public virtual void ShowAim(ulong id, float time)
    {
        // Every portrait receives the call, so only the one whose pet ID matches starts its aim
        // effect.
        if (id != _petID) 
        {
            return;
        }

     
        _StartAim(time);
    }

    public void HideAim(ulong id)
    {
        if (id != _petID)
        {
            return;
        }

        _EndAim();
    }

    /// <summary>
    /// 当前状态的调整大小值
    /// </summary>
    /// <returns></returns>
    protected Vector3 _GetNormalScale()
    {
        // The slot of the controlled pet is drawn at 0.9 scale and every other slot at full scale.
        if (_controllerID != _petID)
        {
            return Vector3.one;
        }
        else
        { 
            return Vector3.one * 0.9f; 
        }
    }

    public virtual void SetSelected(ulong id)
    {
        SetScale(_GetNormalScale());
    }

    public virtual void ResetScale()
    {
        gameObject.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The size argument is not used; the root scale always comes from _GetNormalScale.
    /// </summary>
    public void SetScale( Vector3 size)
    {
        _SetObjScaleSize();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // This is an assignment, not an added handler, so calling it again from SetData still
        // leaves one click handler.
        UIEventListener.Get(gameObject).onClick = _OnClick;
        // The energy template is optional here, because it is only assigned through the
        // EnergySkill setter.
        if( _energySkillCDTemplate != null )
        {
            _energySkillCDTemplate.AddEventListener();
        }

    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        if (_energySkillCDTemplate != null)
        {
            _energySkillCDTemplate.RemoveEventListener();
        }
    }

    /// <summary>
    /// Refreshes _controllerID from the container and turns the control highlight on only when the
    /// given ID matches this pet.
    /// </summary>
    public void SetControledID(ulong id)
    {
        bool isShow = (id == _petID);
        _controllerID = BattlePetContainer.Instance.GetControllerID();
        _SetControled(isShow);
    }

    private void _SetControled()
    {
        // Compares this slot against the container's current controller ID.
        SetControledID(BattlePetContainer.Instance.GetControllerID());
    }

    /// <summary>
    /// 开局前调用设置佣兵位置
    /// </summary>
    public virtual void RefleshPos()
    {
        // An unbound slot (ID 0) has no position to set.
        if (_petID == 0)
        {
            return;
        }

        HeroPosDAL.Instance.SetPos(_petID, HeroPosDAL.Instance.GetPosByContainerIndex(_containerIndex));
    }

    /// <summary>
    /// 设置佣兵被操作状态
    /// </summary>
    /// <param name="bActive"></param>
    private void _SetControled(bool bActive)
    {
        if (bActive)
        {
        }
        else
        {
            // Clears this pet's controlled flag in HeroPosDAL when it is not the controlled one.
            HeroPosDAL.Instance.SetUnControlled(_petID);
        }

        _mainControlRootObj.SetActive(bActive);
    }

    public void BattleStart()
    {
        // Until this flag is set, _SetEnergySkillActive keeps the skill-on effect hidden.
        _battleStart = true;
        _mainControlRootObj.transform.Find("Effect_UI_BattleWnd_MainControler").gameObject.SetActive(true);
    }

    public void SetBuff(uint buffID)
    {
        
    }

    private void _DestroyNameObj()
    {
        // Destroys the objects in reverse order and then empties the list, so no destroyed object
        // stays referenced.
        for (int i = _buffNameList.Count - 1; i >= 0; i--)
        {
            {
                NGUITools.Destroy(_buffNameList[i]);
            }
        }

        _buffNameList.Clear();
    }

    protected void _SetObjScaleSize()
    {
        transform.Find("Root").transform.localScale = _GetNormalScale();
    }

    protected void _SetObjScaleSize(Vector3 vec)
    {
        transform.Find("Root").transform.localScale = vec;
    }

    /// <summary>
    /// 成为被操作者
    /// </summary>
    /// <param name="go"></param>
    public void _OnClick(GameObject go)
    {
        // Clicks on a missing or dead pet are ignored.
        if (GameEntityManager.Get(_petID) == null || GameEntityManager.Get(_petID).GetHP() <= 0)
            return;

        _ProcessClick();
    }

    /// <summary>
    /// 获取NPC模板ID
    /// </summary>
    /// <returns></returns>
    protected uint _GetNPCTemplateID()
    {
        if (_petID > 0)
        {
            // Returns the bound hero's ID once a pet is set, and 0 for an empty slot.
            return (uint)_servant.ID;
        }

        return 0;
    }

    #region      远程玩家切换操作者
    public void SetRemotePlayerController()
    {
        _ProcessClick();
    }
    #endregion

    protected virtual void _ProcessClick()
    {
        // In the online boss mode a click only moves the camera. This happens when the local
        // player's own entity is dead: the camera follows this pet and the anchor, energy slider
        // and joystick are hidden. The normal controller switch below never runs in this mode.
        if (GameWorld.Instance.IsOnlineGVsBossMode())
        {
            if (BattlePetContainer.Instance.IsDeath((ulong)LocalPlayerControler.Instance.OnlineGveSelfID))
            {
                // 切换摄像头
                cMainCameraManager.Instance.SetSpecialCameraFollower(this._petID);
                cMainCameraManager.Instance.ResetCamera();
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetAnchorBottomRightActive(false);
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetEnergySliderActive(false);

                JoystickSystem.SetJoystickActive(false);
            }
            return;
        }

        // In switch mode the press is handed to OnPressed instead, and the controller does not
        // change.
        if (OnCheckIsSwitch != null && OnCheckIsSwitch() && OnPressed != null)
        {
            OnPressed(_petID);

            return;
        }

        // Records this slot as the controlled one in HeroPosDAL and in the container before the
        // owner is told of the new controller.
        HeroPosDAL.Instance.SetControlledContainerIndex(_containerIndex);

        BattlePetContainer.Instance.SetContainerIndex(_containerIndex);

        if (OnChangeController != null)
        {
            OnChangeController(_petID);
        }

        // Reports low HP through OnHPChanged, but only when _controllerID already equals this pet.
        _CheckLowerHP2();
    }

    #region 设置不同条件下人物的随机位置相关
    public void ProcessSetContainerIndex()
    {
        // Moves control to this slot's index without the callbacks or the HP check of
        // _ProcessClick.
        HeroPosDAL.Instance.SetControlledContainerIndex(_containerIndex);
        BattlePetContainer.Instance.ResetContainerIndex(_containerIndex);
    }

    #endregion

    public void SetKey(KeyCode key)
    {
        _key = key;
    }

    private void _InitIconData(HeroStruct servant)
    {
        if (_petTexture == null)
        {
            return;
        }

        // Builds the texture name from the second '_' part of the icon name, e.g. "Hero_Archer"
        // gives "R_Archer". The icon name therefore needs at least one underscore, or the index
        // throws.
        string tempPicName = "R_" + ViSealedDB<HeroStruct>.Data(servant.ID).IconName.Split(new char[] { '_' })[1];
        string path = SysInfosVars.GetPNGFileName(tempPicName);
        Texture2D texture = ResourceMoudle.LoadAsset<Texture2D>(path, ResType.T_UIDynamicTexture);
        _petTexture.mainTexture = texture;
        _petTexture.mbReleaseResWhenDestroyManualFlag = true;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="kEntity"></param>
    public void SetData(GameBattleEntity kEntity)
    {
        // The order matters. The entity and servant are stored first, the icon is loaded, and
        // _petID is set before any death or HP check. The skill is bound last, because it needs
        // _servant and _kEntity.
        _kEntity = kEntity;

        HeroStruct servant = _GetPetIcon((int)kEntity.TemplateID);
        _servant = servant;

        //设置图标
        _InitIconData(servant);

        _petID = kEntity.ID;
        bool bPetDeath = _IsPetDeath();
        bPetDeath = _IsPetDeath(_petID);

        // kEntity has already been dereferenced for TemplateID above, so a null entity never
        // reaches this point.
        if (kEntity != null)
        {
            int maxHP = kEntity.GetHPMax();
            int curHP = kEntity.GetHP();
            _SetPetHPValue(curHP, maxHP);
            _CheckLowerHP(_petID, curHP);

            // Registers the click handler on each bind.
            AddEventListener();
        }

        _SetDeathTagObj();
        // Applies the control highlight for the container's current controller to this newly bound
        // pet.
        _SetControled();

        if (bPetDeath)
        {
            _petHPSlider.fillAmount = 0;
        }

        //设置技能
        _BindEnergySkill();
    }

    private void _BindEnergySkill()
    {
        // The energy skill is always the servant's special skill, read through the Servant
        // property.
        _energySkill = Servant.SpecialSkill.Data;
        _energySkillStartCD = _energySkill.StartCD;
        _energySkillCD = _energySkill.CD;
        SKillCDItem temp = new SKillCDItem();
        // Stored CD values are divided by 100 before they reach CDManager, e.g. a CD of 500
        // becomes 5.
        temp.Init(_petID, (uint)_energySkill.ID, _energySkillCD / 100.0f);
        // Adds the CD item to CDManager only when GetItem does not report a match for this pet and
        // skill.
        if (!CDManager.Instance.GetItem(temp, ref temp))
            CDManager.Instance.Add(temp);
        _energySkillCDTemplate.SetData(_petID, _energySkill, 0, temp);
        _energySkillCost = _energySkill.CostValue;

        // 刷新图标

        _energySkillCDTemplate.transform.Find("HeroIcon").GetComponent<UISprite>().spriteName = Servant.Icon;

        // Registers the skill ID on the battle entity.
        _kEntity.BattleEntityAddSkill(_energySkill.ID);
    }

    public void StartEnergySkillStartCD()
    {
        // Starts the opening wait from StartCD, scaled by 1/100 like the regular CD.
        CDManager.Instance.ExecWait(_petID, (uint)_energySkill.ID, (uint)_energySkill.ID, _energySkillStartCD / 100.0f, 0, 0);
    }

    public void StartEnergySkillCD()
    {
        CDManager.Instance.ExecWait(_petID, (uint)_energySkill.ID, (uint)_energySkill.ID, _energySkillCD / 100.0f, 0, 0);

        // Also sends the FSM event "GuideFinishHK" each time the skill's regular CD starts.
        LevelMainLogicModule.SendLevelFsmEvent("GuideFinishHK");
    }

    public void StartEnergySkillPublicCD()
    {
        float publicCD = ConstValue.SpecialSkillCD.Value;
        // Restarts the wait only when the template's remaining time is at most the public value.
        // For example, a public CD of 150 gives 1.5, and a CurCDTime of 3 leaves the wait
        // untouched.
        if (_energySkillCDTemplate.CurCDTime <= publicCD / 100.0f )
            CDManager.Instance.ExecWait(_petID, (uint)_energySkill.ID, (uint)_energySkill.ID, publicCD / 100.0f, 0, 0);
    }

    public void CheckEnergySkillActive()
    {
        bool bPetDeath = _IsPetDeath();
        bPetDeath = _IsPetDeath(_petID);
        // A dead or offline pet keeps its current skill state, which _SetDeathTagObj has already
        // turned off.
        if (bPetDeath)
        {
            return;
        }

        // 判断能量是否激活
        if (_energySkill != null)
        {
            // Active when the HUD's energy reaches the cost, e.g. a cost of 300 with 250 energy
            // stays inactive.
            _isEnergySkillActive = (AllWndInstance.Instance.BattleWndInstance.HudComp.ToEnergyPoint >= _energySkill.CostValue);
        }
        else
        {
            _isEnergySkillActive = false;
        }
        // 显示能量激活
        _SetEnergySkillActive(_isEnergySkillActive);
    }

    /// <summary>
    /// 技能按键是否激活
    /// </summary>
    /// <param name="isActive"></param>
    private void _SetEnergySkillActive(bool isActive)
    {
        if (isActive)
        {
            _energySkillCDTemplate.SetActive();
        }
        else
        {
            _energySkillCDTemplate.SetDeactive();
        }

        // 判断按钮是否可用， 不可用就 ！！！ 不显示 !!!（正确逻辑为显示置灰） 
        if (_battleStart && _energySkillCDTemplate.IsEnableReleaseSkill() && _energySkillOnEffect != null)
        {
            _energySkillOnEffect.SetActive(true);
        }
        else if (_energySkillOnEffect != null)
        {
            _energySkillOnEffect.SetActive(false);
        }
    }


    /// <summary>
    /// 技能是否可以释放(能量是否激活且非CD中 ...)
    /// </summary>
    /// <returns></returns>
    public bool IsEnergySkillActive()
    {
        // Delegates entirely to the CD template, which must have been assigned.
        return _energySkillCDTemplate.IsEnableReleaseSkill();
    }

    /// <summary>
    /// 是否是负面BUFF
    /// </summary>
    /// <param name="buffID"></param>
    /// <returns></returns>
    private bool _IsDeBuff(uint buffID)
    {
        BuffStruct3 buff = ViSealedDB<BuffStruct3>.Data(buffID);
        // Any non-zero DeBuff value counts as a debuff.
        if (buff.DeBuff != 0)
        {
            return true;
        }

        return false;
    }

    private int _GetMaxHP()
    {
        // With no bound pet, 0 is returned without any entity lookup.
        if (_petID == 0)
        {
            return 0;
        }

        GameBattleEntity battleEntity = GameEntityManager.Get(_petID);
        // Assumes the entity still exists in GameEntityManager.
        return battleEntity.GetHPMax();
    }

    /// <summary>
    /// 设置血量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="hp"></param>
    public virtual void SetHP(ulong id, int hp)
    {
        if (_petID == 0)
        {
            return;
        }

        // Every slot receives the update, so only the slot bound to this ID reacts.
        if (_petID != id)
        {
            return;
        }

        int maxHP = _GetMaxHP();
        
        //显示刷新
        _petHPSlider.fillAmount = (float)hp / (float)maxHP;
        _SetDeathTagObj();
        _CheckLowerHP(id, hp);
    }

    public float GetHpPercentage()
    {
        // Reads back the bar's fill, so the result reflects the last SetHP or SetData call.
        return _petHPSlider.fillAmount * 100;
    }

    private void _CheckLowerHP(ulong id, int hp)
    {
        int maxHP = _GetMaxHP();
        // Only the pet in control raises OnHPChanged, so the listener hears about one pet at a
        // time.
        if (_controllerID == id)
        {
            bool bLower = _IsInLowerHP(hp, maxHP);
            if (OnHPChanged != null)
            {
                OnHPChanged(bLower);
            }
        }
    }

    private void _CheckLowerHP2()
    {
        GameBattleEntity battleEntity = GameEntityManager.Get(_petID);
        bool bPetDeath = _IsPetDeath();
        bPetDeath = _IsPetDeath(_petID);
        if (battleEntity != null)
        {
            int currHP = battleEntity.GetHP();
            _CheckLowerHP(_petID, currHP);
        }
    }

    private bool _IsInLowerHP(int hp, int maxHP)
    {
        // A hp of 0 returns false before the division and is never counted as low.
        if (hp == 0)
            return false;


        // Integer division: with maxHP 1000, hp 166 gives 6 and counts as low, while hp 167 gives
        // 5 and does not. So HP is low when it is below roughly a sixth of the maximum.
        if (maxHP / hp > 5)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置击杀标记
    /// </summary>
    protected virtual void _SetDeathTagObj()
    {
        // An unbound slot hides both the death tag and the mark and changes nothing else.
        if (_petID == 0)
        {
            if (_deathTagObj != null)
            {
                _deathTagObj.SetActive(false);
            }
            if (_markSprite != null)
            {
                _markSprite.gameObject.SetActive(false);
            }
            return;
        }
        bool bPetDeath = _IsPetDeath();
        bPetDeath = _IsPetDeath(_petID);

        if (_deathTagObj != null)
        {
            _deathTagObj.SetActive(bPetDeath);
        }

        // The frame and shader are only switched when the icon texture was found in AddReference.
        if (_petTexture != null)
        {
            if ( bPetDeath )
            {
                // A dead pet gets a grey frame and a greyed shader, and its energy skill is turned
                // off.
                _petBack.spriteName = "TouXiangKuang_Hui";
                _petTexture.shader = Shader.Find("Unlit/Transparent Greyed");
                _SetEnergySkillActive(false);

                // In the online boss mode a death also turns off every registered skill CD
                // template and greys the AoYi sprite. When the dead pet is the local player's own
                // entity, the player-death tips are shown as well.
                if (GameWorld.Instance.IsOnlineGVsBossMode())
                {
                    for (int i = 0; i < _skillCDTemplates.Count; i++)
                    {
                        _skillCDTemplates[i].SetDeactive();
                        _skillCDTemplates[i].SetCDDeactive();
                    }
                    SetSpriteAoYi(false);

                    if(_petID == (ulong)LocalPlayerControler.Instance.OnlineGveSelfID)
                    {
                        AllWndInstance.Instance.SkyMonsterCommandWnd.Comp.ShowPlayerDieTips();
                    }
                }
            }
            else
            {
                _petBack.spriteName = "TouXiangKuang";
                // A living pet gets its coloured frame and shader back, and its skill activation
                // is checked again from the current energy.
                _petTexture.shader = Shader.Find("Unlit/Transparent Colored");
                CheckEnergySkillActive();
            }
        }
    }

   

    protected virtual void _SetBattleTagObj()
    {
        return;
    }

    public virtual void Reflesh()
    {
        _SetDeathTagObj();
    }

    /// <summary>
    /// 获取头像ICON
    /// </summary>
    /// <param name="template"></param>
    /// <returns></returns>
    private HeroStruct _GetPetIcon(int template)
    {
		// Looks the template up with GetData, not the Data call used in _InitIconData.
		HeroStruct database = ViSealedDB<HeroStruct>.GetData(template);
        return database;
    }

    private void _OnPetHPUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
    }

    protected void _SetPetHPValue(int value, int maxHP)
    {
        if (_petID > 0)
        {
            // An unbound slot skips the bar but still refreshes the tags.
            _petHPSlider.fillAmount = (float)value / (float)maxHP;
        }

        _SetDeathTagObj();
    }

    protected virtual bool _IsPetDeath()
    {
        // Returns the owner's OnIsDeath answer, or false when no callback is set.
        if (OnIsDeath != null)
        {
            return OnIsDeath(_petID);
        }

        return false;
    }

    private bool _IsPetDeath(ulong id)
    {
        // A missing entity counts as dead, and so does an offline player in battle type 213.
        if (GameEntityManager.Get(id) == null )
        {
            return true;
        }
        else if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213 && PlayerOffline)
        {
            return true;
        }
        else
        {
            return GameEntityManager.Get(id).GetHP() <= 0;
        }
    }

    public virtual void ShowEffect()
    {
    }

    private void _StartAim(float time)
    {
        _aimRoot.SetActive(true);

        // Both scale ends are Vector3.one, so the size stays the same. OnScaleEnd is set to
        // _EndAim to hide the aim root once the tween finishes.
        UIScaleItemN2 item = UIScaleItemN2.Get(_aimRoot);
        item.OnScaleEnd = _EndAim;
        item.StartScale(Vector3.one, Vector3.one, time, 0.0f);
    }

    private void _EndAim()
    {
        // Stops any iTween on the aim root before hiding it, so an early HideAim leaves no tween
        // running.
        iTween.Stop(_aimRoot);
        _aimRoot.SetActive(false);
    }

    void Update()
    {
        // The second key checked is keyCode - first, i.e. the key code 208 below _key.
        int first = 208;
        int keyCode = (int)_key;

        if (_key == KeyCode.None)
        {
            return;
        }
        
        // Either key triggers the switch once, when it is released.
        if (Input.GetKeyUp(_key) ||
            Input.GetKeyUp((KeyCode)(keyCode - first)))
        {
            _SwitchManule();
        }
    }

    /// <summary>
    /// 按键操作
    /// </summary>
    private void _SwitchManule()
    {
        _ProcessClick();
    }

	public void SetName(string str)
	{
        UILabel uiLabel = transform.Find("Root/Name").GetComponent<UILabel>();
        uiLabel.gameObject.SetActive(true);
        uiLabel.text = str;
        // Keeps the name in PlayerName as well as showing it in the label.
        PlayerName = str;
	}

    public void SetPlayerId(long id)
    {
        _playerId = id;
    }

    public long GetPlayerId()
    {
        return _playerId;
    }

    public void SetLockState(bool active)
    {
        _lockSign.SetActive(active);
        // Disabling the BoxCollider stops NGUI clicks, so a locked slot never reaches _OnClick.
        transform.GetComponent<BoxCollider>().enabled = !active;
    }
     

    public void SetCommandText(string text)
    {
        m_LblCommand.text = text;
        
        // Restarts the bubble's scale tween from the beginning for each new command.
        TweenScale ts = m_CommandRoot.GetComponent<TweenScale>();
        ts.ResetToBeginning();
        ts.PlayForward();

        if (m_CommandRoot != null)
        {
            m_CommandRoot.SetActive(true);
        }
        // Cancels any pending hide and schedules a new one after 3 seconds, so each new command
        // gets its own full 3 seconds. The method name is passed as a string, so renaming
        // HideCommandRoot would break this.
        CancelInvoke("HideCommandRoot");
        Invoke("HideCommandRoot",3.0f);
    }

    private void HideCommandRoot()
    {
        // The bubble is only hidden in battle type 213; in other modes it stays visible.
        if (LocalPlayerControler.Instance.BattleSpaceInfo.BattleType == 213 && m_CommandRoot != null)
        {
            m_CommandRoot.SetActive(false);
        }
    }

    private List<UISkillCDTemplate> _skillCDTemplates = new List<UISkillCDTemplate>();
    public void SetSkillCDTempletes(UISkillCDTemplate skill)
    {
        // Templates are unique by SkillId, so adding the same skill again does nothing.
        if (!_skillCDTemplates.Exists((t) => { return t.SkillId == skill.SkillId; }))
        {
            _skillCDTemplates.Add(skill);
        }
    }

    public void SetSpriteAoYi(bool isFull)
    {
        m_SprAoYi.spriteName = isFull ? "AoYiLiang" : "AoYiHui";
    }

    public void PlayerOffLine()
    {
        // Shows the death tag with the "DiaoXian" sprite and sets the flag that _IsPetDeath(id)
        // checks in battle type 213.
        _deathTagObj.GetComponent<UISprite>().spriteName = "DiaoXian";
        _deathTagObj.SetActive(true);
        PlayerOffline = true;
    }

    // 模板接口
    public HeroStruct Servant
    {
        get { return _servant; }
    }

    public UISkillCDTemplate EnergySkill
    {
        get { return _energySkillCDTemplate; }
        // Must be set before SetData, because _BindEnergySkill uses it without a null check.
        set { _energySkillCDTemplate = value; }
    }

    public GameObject EnergySkillOnEffect
    {
        set { _energySkillOnEffect = value; }
    }
}
