/*
 * Runs the hero star-up panel. It shows chip progress, the star row and the gold cost, and at five
 * stars it also shows an evolve material. The click handlers check, in order, that the hero is not
 * full and that chips, gold and evolve material are enough. If something is short they send the
 * player to an item-source window or the bank; otherwise they send the star-up request. When the
 * server pushes the hero update, the panel reloads its hero data and redraws. If a request was
 * pending, it then opens the success window and passes it the potential values captured just
 * before an evolve.
 */
using System;
using UnityEngine;

public class ReStarUpCpt : HeroSubUiBase, IUINohero
{
	public GameObject _icon;
	public GameObject _JinHuaIcon;
	public GameObject _starGo;
	public GameObject _goldGo;
	public GameObject _wanNengBtn;
	public GameObject _starUpBtn;
	public UILabel _tipsLab;
	public UILabel _expLab;
	public UISlider _slider;
    public GameObject StarUpBtnContainer = null;
	
	/// <summary>
	/// Set to the hero data that was current when the star-up request was sent.
	/// </summary>
	private ReHero _lastHeroData;
	/// <summary>
	/// Fight power captured just before the request; RefreshFightPower plays its effect from this
	/// value to the new one.
	/// </summary>
	private int _lastFightNum = 0;
	/// <summary>
	/// Set when a star-up request is sent and cleared in OnHeroPropertyUpdate, so only the update
	/// that follows a request opens the success window.
	/// </summary>
	private bool _isStarUp = false;
    /// <summary>
    /// Click throttle shared by the star-up, chip and evolve-material clicks; each accepted click
    /// clears it and SetStatue restores it one second later.
    /// </summary>
    private bool _isBack = true;

    //升至5星时获取英雄的所有属性
    private int lifeQianNeng = 0;
    /// <summary>
    /// The five potential fields are filled from BaseAttrList only when a five-star evolve is
    /// requested, and are then handed to the success window.
    /// </summary>
    private int WuGongQianNenng = 0;
    private int FaGongQianNeng = 0;
    private int WuFangQianNeng = 0;
    private int FaFangQianNeng = 0;
    /// <summary>
    /// True only between a five-star request and the _OpenUI call that passes the potentials on;
    /// _OpenUI resets it.
    /// </summary>
    private bool ControlShowQianNeng = false;

    /// <summary>
    /// mNotMax holds the cost and material widgets while stars remain; mKong replaces it with a
    /// single label once the hero is full.
    /// </summary>
    public GameObject mNotMax;
    public GameObject mKong;

	//hero nohero
	void IUINohero.FixNohero()
	{
		// Removing both the click handler and the collider makes the star-up button unclickable,
		// while the grey atlas and grey cost label (180/255, about 0.71 per channel) mark it as
		// disabled.
		UIEventListener.Get(_starUpBtn).onClick = null;
		UnityEngine.Object.Destroy(_starUpBtn.GetComponent<BoxCollider>());
		_starUpBtn.GetComponentInChildren<UISprite>().atlas = _greyAtlasCommon;
		_starUpBtn.transform.localPosition = new Vector3(247, -212, 0);
		_goldGo.transform.localPosition = new Vector3(252, -212, 0);
		_wanNengBtn.SetActive(false);
		GetElement<UILabel>(_goldGo, "DianFengLab").color = new Color((float)180/(float)255, (float)180/(float)255, (float)180/(float)255);
	}

	private bool IsMax
	{
		get
		{
			// Reads the current _heroData, so it is only meaningful after Show has assigned a
			// hero.
			return this._heroData.StarIsFull;
		}
	}

	public override void Init()
	{
		// Guard so repeated Init calls do not register the click handlers twice; base.Init also
		// runs only once.
		if(this._hadInit)
		{
			return;
		}
		this._hadInit = true;
		base.Init();
		//万能碎片按钮
		UILabel wanNengLabel = GetElement<UILabel>(this._wanNengBtn, "Label");
		wanNengLabel.text = this._GetTextName(15667);
        UIEventListener.Get(_wanNengBtn).onClick = this.OnClickWanNeng;
		//星级按钮
		UIEventListener.Get(_starUpBtn).onClick = OnClickStarUp;

        //英雄碎片
        UIEventListener.Get(this._icon).onClick = this.OnClickItem;
        //进化材料
        UIEventListener.Get(this._JinHuaIcon).onClick = this.OnClickJinHuaIconItem;

	}
    #region show
    public override void Show(ReHero reHero)
    {
        // _heroData is assigned before base.Show and FillContent, both of which read the hero
        // through this field.
        this._heroData = reHero;
        _topGo.SetActive(true);
        base.Show(reHero);
        this.FillContent();
    }
    #endregion

    #region change
    /// <summary>
    /// 填充英雄碎片
    /// </summary>
    protected override void FillContent()
    {
        base.FillContent();
        this._tipsLab.text = this._GetTextName(15669);
        // Chip ratio for the bar, e.g. 30 of 50 chips gives 0.6.
        this._slider.value = (float)this._heroData.HadChipNum / (float)this._heroData.NeedChipNum;
        this._expLab.text = string.Format("{0}/{1}", this._heroData.HadChipNum, this._heroData.NeedChipNum);
        
        // Each child of _starGo is one star; with StarNum 3 and five children, children 0 to 2 get
        // the rank sprite and 3 to 4 get the empty sprite.
        for (int i = 0; i < this._starGo.transform.childCount; i++)
        {
            UISprite star = this._starGo.transform.GetChild(i).GetComponent<UISprite>();
            if (this._heroData.StarUpData.StarNum > i)
            {
                star.spriteName = UICommon.GetStarName(this._heroData.StarUpData.Rank);
            }
            else
            {
                star.spriteName = UICommon.GetStarName((int)EnumRoleStarNum.NoStar);
            }
        }
        // A full hero shows only the mKong text, so FillIcon, the button label and the cost are
        // not updated in this branch.
        if (this.IsMax)
        {
            this.mNotMax.SetActive(false);
            this.mKong.SetActive(true);
            this.mKong.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(90300020).Name;

        }
        else
        {
            this.mNotMax.SetActive(true);
            this.FillIcon();
            this.mKong.SetActive(false);
            //特效
            if (this._heroData.StarUpData.StarNum == 5)
            {
                this.GetElement<UILabel>(this._starUpBtn, "Label").text = this._GetTextName(15668);
                GameObject objMark = this.GetGo(this._starUpBtn,"Effect_Anniu");
                Transform Move = objMark.transform.Find("Move");
                // The effect object under "Move" is built only when it is missing, so repeated
                // fills do not create it again.
                if (Move == null)
                    GetBtnEffectGameObject(objMark);
                //进化花费物品
                int itemNum = Player.LocalPlayer.GetItemCount(this._heroData.StarUpData.EvolveMaterial);
                //显示进化按钮特效
                objMark.SetActive(!IsMax && this._heroData.NeedChipNum <= this._heroData.HadChipNum && this._heroData.StarUpData.UpCost <= Player.LocalPlayer.JinBi && !(itemNum < _heroData.StarUpData.EvolveNum));
            }
            else
            {
                this.GetElement<UILabel>(this._starUpBtn, "Label").text = this._GetTextName(137);
                GameObject objMark = this.GetGo(this._starUpBtn,"Effect_Anniu");
                Transform Move = objMark.transform.Find("Move");
                if (Move == null)
                    GetBtnEffectGameObject(objMark);
                //显示提星按钮特效
                objMark.SetActive(!this.IsMax && this._heroData.NeedChipNum <= this._heroData.HadChipNum && !(this._heroData.StarUpData.UpCost > Player.LocalPlayer.JinBi));
            }
            this.GetElement<UILabel>(_goldGo, "DianFengLab").text = this._heroData.StarUpData.UpCost.ToString();
            // The universal-chip button appears only for an owned hero that lacks chips and for
            // which the player holds a usable universal piece.
            bool show = this.IsShowWanNengBtn() && _heroData.IsOwn;
            this._wanNengBtn.SetActive(show);
            if (show)
            {
                // With the universal-chip button visible, the star-up button and the cost move
                // right to x = 352 to make room; otherwise they sit at x = 252.
                this._starUpBtn.transform.localPosition = new Vector3(352, -212, 0);
                _goldGo.transform.localPosition = new Vector3(352, -212, 0);
            }
            else
            {
                this._starUpBtn.transform.localPosition = new Vector3(252, -212, 0);
                _goldGo.transform.localPosition = new Vector3(252, -212, 0);
            }
        }
        //设置英雄培养顶部角标状态
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroStarUp);    
    }

    #region IsShowWanNengBtn()
    /// <summary>
    /// Returns false at once when chips already suffice. Otherwise it checks ids 1 to Count in the
    /// piece table, skipping ids that have no entry, and returns true at the first piece whose
    /// MaxAvaliable is at least the hero's HeroRankText and of which the player holds a nonzero
    /// count.
    /// </summary>
    private bool IsShowWanNengBtn()
    {
        if (this._heroData.NeedChipNum <= this._heroData.HadChipNum)
        {
            return false;
        }
        AllRoundPieceData roundPieceData = null;
        int itemCount = 0;
        // Ids are assumed to run from 1, so with Count 3 only ids 1, 2 and 3 are checked.
        for (int i = 0, count = ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.Datas.Count; i < count; i++)
        {
            if (ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.HasData(i+1))
            {
                roundPieceData = ViSealedXMLHashDB<AllRoundPieceData, AllRoundPieceDataCollect>.GetData(i+1);
                if (this._heroData.Hero.HeroRankText <= roundPieceData.MaxAvaliable)
                {
                    itemCount = Player.LocalPlayer.GetItemCount(roundPieceData.ItemID);
                    if (itemCount != 0)
                    {
                        return true;
                    }
                }
            }
        }            
        return false;
    }
    #endregion

    private void FillIcon()
    {
        string hadChip = string.Empty;
        // Enough chips shows the held count in green using NGUI colour markup, e.g.
        // "[87f34b]60[-]/50"; otherwise it shows plain "20/50".
        if (this._heroData.HadChipNum >= this._heroData.StarUpData.NeedPiece)
        {
            hadChip = string.Format("[87f34b]{0}[-]/{1}", this._heroData.HadChipNum, this._heroData.StarUpData.NeedPiece);
        }
        else
        {
            hadChip = string.Format("{0}/{1}", this._heroData.HadChipNum, this._heroData.StarUpData.NeedPiece);
        }
       
        Transform itemIcon = _icon.transform.Find("P_UIRoleItemIcon");
        // When an existing template child is found it is passed in as the object to build on;
        // otherwise null is passed.
        itemIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(_heroData.Hero.ChipID.Value), Vector3.one*0.9f, Vector3.zero, _icon.transform,0,0, false,string.Empty,string.Empty,string.Empty, hadChip, itemIcon == null ? null : itemIcon.gameObject).transform;
        itemIcon.localPosition = Vector3.zero;
        // With the template's collider off, clicks are left to the listener registered on _icon in
        // Init.
        itemIcon.GetComponent<BoxCollider>().enabled = false;
        _icon.SetActive(true);
        
        UITexture texture = UIItemTempleteFactory.GetTexture(itemIcon);
        // Short of chips: the "Kuang" marker is shown and the chip icon and frame are greyed;
        // enough chips restores the full-colour texture and frame.
        if (this._heroData.StarUpData.NeedPiece > this._heroData.HadChipNum)
        {
            GetGo(_icon, "Kuang").SetActive(true);
            UICommon.GetTextureByName(texture, ViSealedDB<ItemStruct>.Data(this._heroData.Hero.ChipID.Value).m_Icon, false, true);
            UIItemTempleteFactory.SetFrameGrey(itemIcon.gameObject);
        }
        else
        {
            GetGo(_icon, "Kuang").SetActive(false);
            UICommon.GetTextureByName(texture, ViSealedDB<ItemStruct>.Data(this._heroData.Hero.ChipID.Value).m_Icon, true, true);
            UIItemTempleteFactory.ResetFrame(itemIcon.gameObject);
        }
        itemIcon.gameObject.SetActive(false);
        itemIcon.gameObject.SetActive(true);

        // At five stars the chip icon moves left to x = 165 so the evolve material fits beside it;
        // otherwise it sits at x = 245 and the material icon is hidden.
        if (this._heroData.StarUpData.StarNum == 5)
        {
            _icon.transform.localPosition = new Vector3(165, -105, 0);
            this._JinHuaIcon.SetActive(true);
            string hadEvo = string.Empty;
            int count = Player.LocalPlayer.GetItemCount(this._heroData.StarUpData.EvolveMaterial);
            // Same green-or-plain count format as the chip label, based on how many evolve items
            // the player holds.
            if (count >= this._heroData.StarUpData.EvolveNum)
            {
                hadEvo = string.Format("[87f34b]{0}[-]/{1}", count, this._heroData.StarUpData.EvolveNum);
            }
            else
            {
                hadEvo = string.Format("{0}/{1}", count, this._heroData.StarUpData.EvolveNum);
            }
            Transform JinHuaIcon = _JinHuaIcon.transform.Find("P_UIRoleItemIcon");
            JinHuaIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(this._heroData.StarUpData.EvolveMaterial), Vector3.one * 0.9f,
                                                                      Vector3.zero, _JinHuaIcon.transform, 0, 0,false,
                                                                      string.Empty, string.Empty, string.Empty, hadEvo,
                                                                      JinHuaIcon == null ? null : JinHuaIcon.gameObject).transform;
            JinHuaIcon.gameObject.SetActive(true);
            JinHuaIcon.localPosition = Vector3.zero;
            JinHuaIcon.GetComponent<BoxCollider>().enabled = false;
            this._JinHuaIcon.SetActive(true);
            UITexture jinhuaTexture = UIItemTempleteFactory.GetTexture(JinHuaIcon);
            // The material icon switches between the normal and grey atlases, frame and
            // background, following whether the held count covers EvolveNum.
            if (count >= this._heroData.StarUpData.EvolveNum)
            {
                //数量足够
                GetGo(_JinHuaIcon,"Kuang").SetActive(false);
                UIItemTempleteFactory.GetIcon(JinHuaIcon.gameObject).atlas = _normalAtlas;
                UIItemTempleteFactory.ResetFrame(JinHuaIcon.gameObject);
                UIItemTempleteFactory.ResetDi(JinHuaIcon.gameObject);
            }
            else
            {
                GetGo(this._JinHuaIcon, "Kuang").SetActive(true);
                UIItemTempleteFactory.GetIcon(JinHuaIcon.gameObject).atlas = _greyAtlas;
                UIItemTempleteFactory.SetFrameGrey(JinHuaIcon.gameObject);
                UIItemTempleteFactory.SetDiGrey(JinHuaIcon.gameObject);
            }
        }
        else
        {
            _icon.transform.localPosition = new Vector3(245, -105, 0);
            this._JinHuaIcon.SetActive(false);
        }
    }
    #endregion

    #region OnClickBtn

    /// <summary>
    /// 提星
    /// </summary>
    /// <param name="go"></param>
    private void OnClickStarUp(GameObject go)
    {
        // The throttle is taken before any check, so even a rejected click blocks the next one for
        // one second.
        if (!_isBack) return;
        _isBack = false;
        Invoke("SetStatue", 1f);
        // The checks run in order (full, chips, gold, evolve material), and only the first failure
        // is reported.
        if (this.IsMax)
        {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(this._GetTextName(15206));
            return;
        }
        // Short of chips: opens the item-source window for the hero's chip with the needed count,
        // and sends no request.
        if (this._heroData.NeedChipNum > this._heroData.HadChipNum)
        {
            SoundManager.Instance.PlayButtonClickSound();
            ItemStruct itemData = ViSealedDB<ItemStruct>.Data((int)this._heroData.Hero.ChipID);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
            AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(itemData, AllWndInstance.Instance.ReHeroMainIns);            
            AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetNeedNum(this._heroData.NeedChipNum);

            return;
        }
        if (this._heroData.StarUpData.UpCost > Player.LocalPlayer.JinBi)
        {
            // If the bank is already open, nothing else happens. Otherwise a confirm box is shown
            // whose handler checks again before switching to the bank child window.
            if (AllWndInstance.Instance.BankController.IsOpen())
            {
                return;
            }
            UICommon.ShowMessageBox(UICommon.GetTextName(77130), () =>
            {
                SoundManager.Instance.PlayButtonClickSound();
                if (AllWndInstance.Instance.BankController.IsOpen())
                {
                    return;
                }
                AllWndInstance.Instance.ReHeroMainIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);            
            },
            null);
            return;
        }
        // The evolve-material check applies only at five stars, after chips and gold have passed.
        if (this._heroData.StarUpData.StarNum == 5)
        {
            //判断进化花费物品
            int itemCount = Player.LocalPlayer.GetItemCount(this._heroData.StarUpData.EvolveMaterial);
            if (itemCount < this._heroData.StarUpData.EvolveNum)
            {
                SoundManager.Instance.PlayButtonClickSound();
                ItemStruct itemData = ViSealedDB<ItemStruct>.Data(_heroData.StarUpData.EvolveMaterial);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
                AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(itemData, AllWndInstance.Instance.ReHeroMainIns);
                AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetNeedNum(_heroData.NeedChipNum);
       
                return;
            }              
            //when the hero's star number is 5, record the attribute and purpose that showing them in HeroUpStarSuccess
            this.ControlShowQianNeng = true;
            AttributeList al = _heroData.BaseAttrList;
            //recode the properties
            this.lifeQianNeng = al.Get(PropertyIndex.MaxHPTelent);
            this.WuGongQianNenng = al.Get(PropertyIndex.PhyAtkTelent);
            this.FaGongQianNeng = al.Get(PropertyIndex.MagAtkTelent);
            this.WuFangQianNeng = al.Get(PropertyIndex.PhyDefTelent);
            this.FaFangQianNeng = al.Get(PropertyIndex.MagDefTelent);
        }  
        // This state is set just before the request, so OnHeroPropertyUpdate can tell that the
        // update answers a star-up and RefreshFightPower has the old power.
        this._isStarUp= true;
        this._lastHeroData = this._heroData;
        this._lastFightNum = this._heroData.FightNum;
        SoundManager.Instance.PlayBtnScrollOpenSound();
        //这里进行英雄提星请求
        PlayerClientCellInvoker.LevelUpServantStar(LocalPlayerControler.Instance.LocalPlayer,_heroData.Hero.ID);   
    }

    /// <summary>
    /// Called only through Invoke by its string name, so renaming it silently stops the throttle
    /// from ever being released.
    /// </summary>
    private void SetStatue()
    {
        _isBack = true;
    }
   
  
    /// <summary>
    /// 点击万能碎片按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickWanNeng(GameObject go)
    {

        // Opens the universal-chip window. This button is not throttled by _isBack.
        SoundManager.Instance.PlayButtonClickSound();
        //将万能碎片按钮移到单独窗口上
        _wanNengBtn.transform.parent = go.transform.parent;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_WanNengSuiPian);
       
    }

    /// <summary>
    /// 点击英雄碎片
    /// </summary>
    /// <param name="go"></param>
    private void OnClickItem(GameObject go)
    {
        // Shares the one-second throttle with the star-up and evolve-material clicks.
        if (!_isBack) return;
        _isBack = false;
        Invoke("SetStatue",1f);
        SoundManager.Instance.PlayButtonClickSound();
        ItemStruct itemData = ViSealedDB<ItemStruct>.Data((int)this._heroData.Hero.ChipID);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(itemData, AllWndInstance.Instance.ReHeroMainIns);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetNeedNum(this._heroData.NeedChipNum);
    }

    /// <summary>
    /// 点击进化材料
    /// </summary>
    /// <param name="go"></param>
    private void OnClickJinHuaIconItem(GameObject go)
    {
        if (!_isBack) return;
        _isBack = false;
        Invoke("SetStatue", 1f);
        SoundManager.Instance.PlayButtonClickSound();
        // Opens the item-source window for the evolve material.
        ItemStruct itemData = ViSealedDB<ItemStruct>.Data(this._heroData.StarUpData.EvolveMaterial);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(itemData, AllWndInstance.Instance.ReHeroMainIns);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetNeedNum(this._heroData.NeedChipNum);
    }
	
    #endregion

    #region 事件回调
    protected override void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        base.OnHeroPropertyUpdate(eventID, Key, Value);
        // The hero list is rebuilt first, so CurHeroInfo holds the updated hero before it replaces
        // _heroData.
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
        this._heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        // The flag is cleared before the deferred call, so a second update arriving before _OpenUI
        // runs does not schedule another window.
        if (_isStarUp)
        {
            this._isStarUp = false;
            //打开新的窗口
            Invoke("_OpenUI", 0f);
        }
        this.FillContent();
        // The main hero window's wing and wake-up buttons are refreshed only when its component
        // exists.
        if (AllWndInstance.Instance.ReHeroMainIns.Comp != null)
        {
		    AllWndInstance.Instance.ReHeroMainIns.Comp.RefreshHeroWingBtnEffect();
            AllWndInstance.Instance.ReHeroMainIns.Comp._CheckHeroWakeUpBtnState();
            AllWndInstance.Instance.ReHeroMainIns.Comp._CheckHeroWingBtnState();
	     }
    }
    
    /// <summary>
    /// Called only through Invoke by name. It opens the success child window and then passes the
    /// current hero; the potentials count only when the flag was set by a five-star request.
    /// </summary>
    void _OpenUI()
    {
        AllWndInstance.Instance.ReHeroMainIns.SwitchToChild(WndModuleDefine.WNDMODULE.WND_HeroUpStarSuccess);
        //再原来窗口打开新界面时显示属性值和潜能值
        if (this.ControlShowQianNeng)
        {
            AllWndInstance.Instance.UpStarSuccessIns.Comp.SetData(
                this._heroData, 
                this.ControlShowQianNeng,
                this.lifeQianNeng,
                this.WuGongQianNenng,
                this.FaGongQianNeng,
                this.WuFangQianNeng,
                this.FaFangQianNeng);
            // Resetting here means a later normal star-up passes false, even though the old
            // potential values are still stored.
            this.ControlShowQianNeng = false;
        }
        else
        {
            AllWndInstance.Instance.UpStarSuccessIns.Comp.SetData(
                this._heroData,
                this.ControlShowQianNeng,
                this.lifeQianNeng,
                this.WuGongQianNenng,
                this.FaGongQianNeng,
                this.WuFangQianNeng,
                this.FaFangQianNeng);
        }
        return;
    }

    protected override void OnItemUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
        base.OnItemUpdateCallBack(eventID, node, val);
        // Any item change can alter chip, gold or material counts, so the whole panel is refilled.
        FillContent();
    }

    public void RefreshFightPower()
    {
        // Plays the fight-power change from the value saved at request time to the hero's current
        // power.
        UICommon.LoadFightEffect(_lastFightNum, this._heroData.FightNum);
    }
    #endregion
}
