/*
 * Shows one hero: a rotatable 3D model, a rank sprite, six tab labels that swap a right-hand
 * HeroSubUiBase sub-panel, wing and wake-up buttons, and a full-screen card picture. AddReference
 * (which calls Init) must run before the picture handlers, because it caches the TweenAlpha they
 * drive. SetData, the arrows and property updates assign _heroData, whose setter locks or unlocks
 * tabs; FillContent then rebuilds the active tab, schedules LoadMod by name, and refreshes corner
 * marks and button atlases. Models and their fsm objects are cached per prefab name in DicMod and
 * DicFsm, and DestroyMod either destroys them or parks them off-screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * Main Panel of Hero System
 */
public class ReHeroMainCpt : BaseSubPanelComp
{
	public UIPanel SelfPanel;
    public GameObject Top;

    /// <summary>
    /// Holds the delegate that OnHideHeroPic registers to deactivate the picture after its
    /// fade-out; OnShowHeroPic removes it so a fade-in never ends by hiding the picture.
    /// </summary>
    private EventDelegate tweenFinishEvent;
    /// <summary>
    /// One value per tab label; FillRight has no case for None, so None leaves the right side
    /// unchanged.
    /// </summary>
    private enum BtnType
    {
        None,
        JueSe,
        FuWen,
        LevelUp,
        StarUp,
        Skill,
        ZhuJi
    }
    /// <summary>
    /// Highlight that SetSelectPosition re-parents under whichever tab label was clicked.
    /// </summary>
    public GameObject _selectGo;
    public GameObject _leftArrowGo;
    public GameObject _rightArrowGo;
    public GameObject _modParentGo;
    public GameObject _boxGo;

    public UISprite _ziZhi;

    public UILabel _jueSeLab;
    public UILabel _fuWenLab;
    public UILabel _levelUpLab;
    public UILabel _starUpLab;
    public UILabel _skillLab;
    public UILabel _zhuJiLab;

    public HeroNewInfoCpt _newHeroInfoCpt;
    public ReStarUpCpt _starUpCpt;
    public ReFuWenCpt _fuWenCpt;
    public ReSkillUpCpt _skillUpCpt;
    public ReLevelUpCpt _levelUpCpt;
    public ReZhuJiCpt _zhuJiCpt;

    //wing  2015-11-4 
    public GameObject HeroWingBtn;
    public GameObject HeroWingBtnEffect;

    //Hero Wake Up btn 2016-10-9
    public GameObject HeroWakeUpBtn;

    public UIAtlas reHeroMainAtlas;
    public UIAtlas reHeroMainGreyAtlas;

    //Hero图像展示
    public GameObject goShowPicture;
    public UITexture txtuHeroImage;

    //BUG 4918 增加英雄动画和图像的谈出动画
    TweenAlpha taHeroPicture;


    //corners
    public CornerMaskComp[] m_pAllCorners;

    /// <summary>
    /// True only while FillRight runs, so a tab handler rebuilds even when its tab is already
    /// selected; at other times a click on the active tab returns early.
    /// </summary>
    private bool _isNeedRefresh = true;
    /// <summary>
    /// Chooses the hero list used by the arrows and whether the back button closes the panel.
    /// </summary>
    private bool _isMyself = true;

    private ReHero m_pHeroData;
    private GameObject goTop;
    private GameObject _fsmGo;
    private GameObject _modGo;

    /// <summary>
    /// Prefab name of the model last placed by LoadMod; DestroyMod uses it as the cache key on
    /// low-memory devices.
    /// </summary>
    private string _modKey;

    private bool IsFirstShow = true;


    //缓存模型 当前站内的模型不销毁
    Dictionary<string, GameObject> DicMod = new Dictionary<string, GameObject>();    
    /// <summary>
    /// Objects returned by UICommon.LoadFsm, keyed by the model's prefab name, so heroes sharing a
    /// prefab share the first one loaded.
    /// </summary>
    Dictionary<string, GameObject> DicFsm = new Dictionary<string, GameObject>();

    /// <summary>
    /// Tab currently shown; SetData resets it to FuWen and FillRight replays it after the hero
    /// changes.
    /// </summary>
    private ReHeroMainCpt.BtnType _btnType;
    /// <summary>
    /// Setting this records the shown sub-panel and, when its _HasHero is false, calls FixNohero on
    /// it, plus the IUINohero version if it implements that interface.
    /// </summary>
    private HeroSubUiBase _lastSubCpt
    {
        get
        {
            return m_pLastSubCpt;
        }
        set
        {
            m_pLastSubCpt = value;
            if (!m_pLastSubCpt._HasHero)
            {
                _lastSubCpt.FixNohero();
                if (_lastSubCpt is IUINohero)
                {
                    (_lastSubCpt as IUINohero).FixNohero();
                }
            }
        }
    }
    private HeroSubUiBase m_pLastSubCpt;

    /// <summary>
    /// Every hero assignment goes through this setter, so switching heroes, wing window callbacks
    /// and property updates all re-apply the tab locks below. A listener component destroyed here
    /// is recreated by UIEventListener.Get once an owned hero is set again.
    /// </summary>
    private ReHero _heroData
    {
        get
        {
            return m_pHeroData;
        }
        set
        {
            m_pHeroData = value;
            // For a hero the player does not own, the level-up and support tabs lose their click
            // listener and turn grey (180/255 on each channel). When an owned hero is set, both
            // listeners are restored, the level-up label turns white and the support label follows
            // its unlock state.
            if (!m_pHeroData.IsOwn)
            {
                UIEventListener.Get(_levelUpLab.gameObject).onClick = null;
                GameObject.Destroy(_levelUpLab.gameObject.GetComponent<UIEventListener>());
                _levelUpLab.color = new Color(180 / 255f, 180 / 255f, 180 / 255f, 1);

                UIEventListener.Get(_zhuJiLab.gameObject).onClick = null;
                GameObject.Destroy(_zhuJiLab.gameObject.GetComponent<UIEventListener>());
                _zhuJiLab.color = new Color(180 / 255f, 180 / 255f, 180 / 255f, 1);
            }
            else
            {
                _levelUpLab.color = Color.white;
                UIEventListener.Get(_levelUpLab.gameObject).onClick = OnClickLevelUpBtn;
                UIEventListener.Get(_zhuJiLab.gameObject).onClick = OnClickZhuJiBtn;
                // Only the ZhuJi label's colour depends on its unlock state; the level-up label is
                // simply white.
                RefreshMainBtnsState();
            }
        }
    }

    /// <summary>
    /// Attached to the hero property list in AddEventListener and ended in RemoveEventListener, so
    /// OnHeroPropertyUpdate fires only between those calls.
    /// </summary>
    ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>(); //随从

    /// <summary>
    /// Loads the top title bar with OnClickBack as its back handler, then wires the tabs through
    /// Init.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        goTop = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold_Tili, "YingXiongXinXi", OnClickBack);
        // Places the bar at z -1000 in its parent's local space.
        goTop.transform.localPosition = new Vector3(0, 0, -1000);
        Init();

        //BUG 4918 增加英雄动画和图像的谈出动画
        taHeroPicture = txtuHeroImage.gameObject.GetComponent<TweenAlpha>();
        // The card picture starts hidden until goShowPicture is clicked.
        txtuHeroImage.transform.parent.gameObject.SetActive(false);

    }

    public override void AddEventListener()//添加事件
    {
        base.AddEventListener();
        // Any change to the player's hero property list reaches OnHeroPropertyUpdate through this
        // attachment.
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback, OnHeroPropertyUpdate);//随从产生
        UIEventListener.Get(goShowPicture).onClick = OnShowHeroPic;
        UIEventListener.Get(txtuHeroImage.gameObject).onClick = OnHideHeroPic;
    }


    // 展示UI立绘
    void OnShowHeroPic(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (string.IsNullOrEmpty(_heroData.ZhuanJi.Cardpainting.Trim()))
        {
            UICommon.ShowMessage(90300920);
            return;
        }
        //BUG 4918 增加英雄动画和图像的谈出动画
        var _text = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(_heroData.ZhuanJi.Cardpainting), ResType.T_UIDynamicTexture);
        if (_text == null)
        {
            UICommon.ShowMessage(90300920);
            return;
        }
        txtuHeroImage.alpha = 0f;
        txtuHeroImage.mainTexture = _text;
        // Marks the texture to be released when the widget is destroyed.
        txtuHeroImage.mbReleaseResWhenDestroyManualFlag = true;
        txtuHeroImage.transform.parent.gameObject.SetActive(true);
        //BUG 4918 增加英雄动画和图像的谈出动画
        txtuHeroImage.GetComponent<TweenScale>().ResetToBeginning();//从墙上取下来  
        txtuHeroImage.GetComponent<TweenRotation>().ResetToBeginning();  
        txtuHeroImage.GetComponent<TweenScale>().enabled = true;
        txtuHeroImage.GetComponent<TweenRotation>().enabled = true;
        //BUG 4918 增加英雄动画和图像的谈出动画
        taHeroPicture.RemoveOnFinished(tweenFinishEvent);
        taHeroPicture.from = 0;
        taHeroPicture.to = 1;
        taHeroPicture.duration = 0.2f;
        taHeroPicture.ResetToBeginning();
        taHeroPicture.enabled = true;
    }

    // 隐藏UI立绘
    void OnHideHeroPic(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        //BUG 4918 增加英雄动画和图像的谈出动画
        taHeroPicture.from = txtuHeroImage.alpha;
        taHeroPicture.to = 0;
        taHeroPicture.ResetToBeginning();
        taHeroPicture.enabled = true;

        // BUG 4918 增加英雄动画和图像的谈出动画
        tweenFinishEvent = new EventDelegate(() =>
                {

                txtuHeroImage.transform.parent.gameObject.SetActive(false);
                });

        taHeroPicture.AddOnFinished(tweenFinishEvent);
        
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ServantCallback.End();
    }

    /// <summary>
    /// Re-shows the last tab with the current hero and refreshes the corner marks; an open wing
    /// window is shown alongside this panel.
    /// </summary>
    public override void Show()
    {
        base.Show();
        if (null != m_pLastSubCpt)
        {
            m_pLastSubCpt.Show(_heroData);//传入熟悉、技能等进行界面更新
            RefreshRedDot();
        }
        if (AllWndInstance.Instance.HeroWingWnd.IsOpen())
        {
            AllWndInstance.Instance.HeroWingWnd.Show();
        }
    }

    /// <summary>
    /// Hides an open wing window together with this panel; the window's open state is left as it
    /// is.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        if (AllWndInstance.Instance.HeroWingWnd.IsOpen())
        {
            AllWndInstance.Instance.HeroWingWnd.Hide();
        }
    }

    /// <summary>
    /// Entry point for opening the panel: it starts on the FuWen tab, takes the manager's current
    /// hero through the setter, and delays the model load to 0.65 seconds.
    /// </summary>
    public void SetData(bool isMyself)
    {
        _isMyself = isMyself;
        _btnType = BtnType.FuWen;//初始显示”符文“页面
        _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;//获取当前英雄数据
        FillContent(false);
    }

    // 进入初始化
    private void Init()
    {
        _starUpCpt.Hide();
        _fuWenCpt.Hide();
        _skillUpCpt.Hide();

        _jueSeLab.text = _GetTextName(26);//角色
        _fuWenLab.text = _GetTextName(20007);//符文
        _levelUpLab.text = _GetTextName(33);//升级
        _starUpLab.text = _GetTextName(137);//升阶
        _skillLab.text = _GetTextName(80043);//技能
        _zhuJiLab.text = _GetTextName(15673);//助计

        UIEventListener.Get(_jueSeLab.gameObject).onClick = OnClickJueSeBtn;
        UIEventListener.Get(_fuWenLab.gameObject).onClick = OnClickFuWenBtn;
        UIEventListener.Get(_levelUpLab.gameObject).onClick = OnClickLevelUpBtn;
        UIEventListener.Get(_starUpLab.gameObject).onClick = OnClickStarUpBtn;
        UIEventListener.Get(_skillLab.gameObject).onClick = OnClickSkillBtn;
        UIEventListener.Get(_zhuJiLab.gameObject).onClick = OnClickZhuJiBtn;

        UIEventListener.Get(_leftArrowGo).onClick = OnClickLeft;
        UIEventListener.Get(_rightArrowGo).onClick = OnClickRight;

        //wing
        UIEventListener.Get(HeroWingBtn).onClick = OnHeroWingBtnClick;

        //wake
        UIEventListener.Get(HeroWakeUpBtn).onClick = OnHeroWakeUpBtnOnClick;

        //主mian按钮状态
        RefreshMainBtnsState();

        //US QZD-2141，进化界面中，英雄翅膀--模型处理
        AllWndInstance.Instance.HeroWingWnd.OnWingWndOpenState = OnWingWndState;
    }

    /// <summary>
    /// Shows the wing hint effect only for an owned hero for which ReHeroHelper reports a wing
    /// action; the check reads the manager's current hero, which the setter callers keep equal to
    /// _heroData.
    /// </summary>
    public void RefreshHeroWingBtnEffect()
    {
        if (HeroWingBtnEffect != null)
        {
            if (!_heroData.IsOwn)
            {
                HeroWingBtnEffect.SetActive(false);
                return;
            }
            else
            {
                HeroWingBtnEffect.SetActive(ReHeroHelper.CheckHeroWingHandleState(UIDataMgr.Ins.HeroDataMgr.CurHeroInfo));
            }
        }
    }

    /// <summary>
    /// Re-reads the hero from the manager, then acts only if a wing is mounted: opening removes the
    /// wing from the model, closing re-attaches it at WingUI_Hero / 100 scale, for example 150
    /// gives 1.5.
    /// </summary>
    void OnWingWndState(bool bOpen)
    {
        //bOpen:主动打开or被动关闭
        //略过本客户端的变换判定，使用Server端的数据判定
        _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;

        if (bOpen && _heroData.PlayerProperty.Wing.MountWing > 0)
        {
            ResourceModuleAux.HostTakeOffJewelryWing(_modGo);
        }
        else if (!bOpen && _heroData.PlayerProperty.Wing.MountWing > 0)
        {
            ReHeroHelper.SetHeroWingByPreviewID(
                _heroData.PlayerProperty.Wing.MountWing,
                _heroData.Hero.ID,
                _modGo,
                (float)_heroData.Hero.WingUI_Hero / 100f,
                SelfPanel);
        }
    }

    /// <summary>
    /// Does nothing beyond the click sound for a hero the player does not own. Otherwise the wing
    /// function must be open. A template WingStar of 0 shows a message; a star at or above WingStar
    /// opens the wing window; a lower star shows the StarUp note for WingStar, for example WingStar
    /// 3 and star 2 quotes entry 3.
    /// </summary>
    void OnHeroWingBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_heroData.IsOwn)
        {
            if (ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.HeroWing, true) == false)
            {
                return;
            }
            HeroStruct herotmp = ViSealedDB<HeroStruct>.GetData(_heroData.PlayerProperty.TemplateId);
            if (herotmp != null)
            {
                if (herotmp.WingStar == 0)
                {
                    UICommon.ShowMessage(UICommon.GetTextName(90110190));
                }
                else if (
                    _heroData.PlayerProperty.Star >= herotmp.WingStar)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroWing);
                }
                else
                {
                    StarUp starup = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(herotmp.WingStar);
                    if (starup != null)
                    {
                        UICommon.ShowMessage(string.Format(UICommon.GetTextName(90110380), starup.Note));
                    }
                }
            }
            else
            {
                HayUtil.Debug.Log("OnHeroWingBtnClick,item == null,TemplateId:" + _heroData.PlayerProperty.TemplateId);
            }
        }
    }

    /// <summary>
    /// Mirrors the click handler's checks as an atlas choice: the normal atlas appears only for an
    /// owned hero with the function open, a template found, a non-zero WingStar and a star of at
    /// least WingStar; every other case is grey.
    /// </summary>
    public void _CheckHeroWingBtnState()
    {
        UISprite sprite = HeroWingBtn.GetComponent<UISprite>();

        if (_heroData.IsOwn)
        {
            if (ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.HeroWing, false) == false)
            {
                sprite.atlas = reHeroMainGreyAtlas;
                return;
            }
            HeroStruct herotmp = ViSealedDB<HeroStruct>.GetData(_heroData.PlayerProperty.TemplateId);
            if (herotmp != null)
            {
                if (herotmp.WingStar == 0)
                {
                    sprite.atlas = reHeroMainGreyAtlas;
                }
                else if (
                    _heroData.PlayerProperty.Star >= herotmp.WingStar)
                {
                    sprite.atlas = reHeroMainAtlas;
                }
                else
                {
                    sprite.atlas = reHeroMainGreyAtlas;
                }
            }
            else
            {
                sprite.atlas = reHeroMainGreyAtlas;
            }
        }
        else
        {
            sprite.atlas = reHeroMainGreyAtlas;
        }
    }

    /// <summary>
    /// The window opens for any hero; the atlas chosen by _CheckHeroWakeUpBtnState does not gate
    /// this handler. The window is activated before SetData so its component exists to receive the
    /// data.
    /// </summary>
    void OnHeroWakeUpBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UIHeroWakeUp);
        AllWndInstance.Instance.HeroWakeUpWnd.Comp.SetData(_heroData, _heroData.IsAwake);
    }

    /// <summary>
    /// The normal atlas appears only for an owned hero whose star reaches
    /// ConstValue.HeroAwakeStarNum; with a threshold of 5, star 5 is normal and star 4 is grey.
    /// </summary>
    public void _CheckHeroWakeUpBtnState()
    {
        UISprite sprite = HeroWakeUpBtn.GetComponent<UISprite>();
        if (_heroData.IsOwn)
        {
            int awakeNeedStar = ConstValue.HeroAwakeStarNum.Value;

            if (_heroData.PlayerProperty.Star >= awakeNeedStar)
            {
                sprite.atlas = reHeroMainAtlas;
            }
            else
            {
                sprite.atlas = reHeroMainGreyAtlas;
            }
        }
        else
        {
            sprite.atlas = reHeroMainGreyAtlas;
        }
    }

    /// <summary>
    /// 刷新红点提示
    /// </summary>
    private void RefreshRedDot()
    {
        // Tags every non-null corner with the hero ID string so the marks below are evaluated for
        // this hero.
        for (int iMark = 0; iMark < this.m_pAllCorners.Length; ++iMark)
        {
            if (m_pAllCorners[iMark] != null)
            {
                m_pAllCorners[iMark].ItemId = _heroData.Hero.ID.ToString();
            }
        }

        // Asks the manager to re-evaluate the six hero marks.
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroFate);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpLevel);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroFuwen);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroStarUp);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpSkill);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroZhuJi);
    }

    /// <summary>
    /// Fills the left info, rebuilds the active tab, then schedules the model. With
    /// load_model_immediately the old model is parked or destroyed at once and LoadMod runs after
    /// 0.05 seconds; otherwise it stays until LoadMod replaces it after 0.65 seconds. Afterwards it
    /// refreshes the corner marks, the wing hint and both button atlases.
    /// </summary>
    private void FillContent(bool load_model_immediately = true)
    {
        FillLeft();
        FillRight();

		//模型加载
        if (load_model_immediately)
        {
			//销毁主模型
            DestroyMod(_modGo);
			//强制取消调用LoadMod方法
            CancelInvoke("LoadMod");
			//加载主模型
            Invoke("LoadMod", 0.05f);

        }
        else
        {
			//强制取消调用LoadMod方法
            CancelInvoke("LoadMod");
			//加载主模型
            Invoke("LoadMod", 0.65f);
        }

		//红点检测
        RefreshRedDot();

		//提示翅膀功能
        if (IsFirstShow)
        {
            IsFirstShow = false;
			//气泡显示提示功能
            RefreshHeroWingBtnEffect();
        }
        else
        {
			//气泡显示提示功能
            RefreshHeroWingBtnEffect();
        }

        _CheckHeroWingBtnState();
        _CheckHeroWakeUpBtnState();
    }    


	/// <summary>
	/// Raising _isNeedRefresh lets the matching tab handler pass its early return and re-show with
	/// the new hero; it is lowered afterwards so user clicks on the active tab are ignored again.
	/// </summary>
	private void FillRight()
    {
        _isNeedRefresh = true;

        switch (_btnType)
        {
            case BtnType.JueSe :
                OnClickJueSeBtn(_jueSeLab.gameObject);
                break;
            case BtnType.FuWen:
                OnClickFuWenBtn(_fuWenLab.gameObject);
                break;
            case BtnType.LevelUp:
                OnClickLevelUpBtn(_levelUpLab.gameObject);
                break;
            case BtnType.StarUp:
                OnClickStarUpBtn(_starUpLab.gameObject);
                break;
            case BtnType.Skill:
                OnClickSkillBtn(_skillLab.gameObject);
                break;
            case BtnType.ZhuJi:
                OnClickZhuJiBtn(_zhuJiLab.gameObject);
                break;
        }

        _isNeedRefresh = false;
    }

    private void FillLeft()
    {
        FillMainInfo();
        
    }

    /// <summary>
    /// Arrows show only when the relevant list holds more than one hero and the current hero is
    /// owned; the list is HadHeroList for the player's own view and OtherPlayerHeroList otherwise.
    /// </summary>
    public void SetArrowStatue()
    {
        if (_isMyself)
        {
            if (UIDataMgr.Ins.HeroDataMgr.HadHeroList.Count > 1 && m_pHeroData.IsOwn)
            {
                _leftArrowGo.SetActive(true);
                _rightArrowGo.SetActive(true);
            }
            else
            {
                _leftArrowGo.SetActive(false);
                _rightArrowGo.SetActive(false);
            }
        }
        else
        {
            if (UIDataMgr.Ins.HeroDataMgr.OtherPlayerHeroList.Count > 1 && m_pHeroData.IsOwn)
            {
                _leftArrowGo.SetActive(true);
                _rightArrowGo.SetActive(true);
            }
            else
            {
                _leftArrowGo.SetActive(false);
                _rightArrowGo.SetActive(false);
            }
        }
    }
    private void FillMainInfo()
    {
        // The sprite name is derived from the hero's rank text.
        _ziZhi.spriteName = UICommon.GetHeroRankTextureName(_heroData.Hero.HeroRankText);
    }

    //通过手机判断哪些平台上销毁进行优化 关卡卡死问题
    private void DestroyMod(GameObject go)
    {
        if ((RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.LOW) &&
            Application.platform == RuntimePlatform.IPhonePlayer)
        {
            {
                if (!string.IsNullOrEmpty(_modKey))
                {
                    if (DicMod.ContainsKey(_modKey))
                    {
                        GameObject.Destroy(DicMod[_modKey]);//销毁
                        DicMod.Remove(_modKey);
                    }
                    if (DicFsm.ContainsKey(_modKey))
                    {
                        GameObject.Destroy(DicFsm[_modKey]);//销毁
                        DicFsm.Remove(_modKey);
                    }
                }
            }
        }
        else if (go != null)
        {
            go.transform.localPosition = new Vector3(0, 2000, 0);//移动到界面外  不销毁 
        }
    }

    /// <summary>
    /// Returns the cached instance for prefabName after activating it; on a miss it loads the
    /// prefab through ResourceMoudle and stores the result under that name.
    /// </summary>
    private GameObject CreateGameObject(string prefabName, ResType resType)
    {
        GameObject go = null;
        if (DicMod.ContainsKey(prefabName))
        {
            DicMod.TryGetValue(prefabName, out go);
            if (go != null)
            {
                go.SetActive(true);
                return go;
            }
        }
        if (go == null)
        {
            go = ResourceMoudle.LoadGameObject(prefabName, resType);
            DicMod.Add(prefabName, go);
        }
        return go;

    }

    void OnDestroy()
    {
        // Drops the model references held by this component.
        DicMod.Clear();
    }

    /// <summary>
    /// Hides the previous fsm and parks the previous model before placing the current hero's model;
    /// it stops early when the hero has no prefab name or the load fails.
    /// </summary>
    private void LoadMod()
    {
        if (_fsmGo != null)
        {
            _fsmGo.SetActive(false);
        }
        if (_modGo != null)
        {
            DestroyMod(_modGo);
        }
        if (string.IsNullOrEmpty(_heroData.Hero.PrefabName))
        {
            return;
        }
        _modGo = CreateGameObject(_heroData.Hero.PrefabName, UICommon.QueryUIShowModeResType(_heroData.Hero.PrefabName));
  
        if (_modGo == null)
        {
            return;
        }

        _modGo.transform.parent = _modParentGo.transform;
        // Turns the model 180 degrees about Y and places it in front of the holder at a fixed
        // offset, scaled by the hero's UIScale.
        _modGo.transform.localEulerAngles = new Vector3(0, 180f, 0);
        _modGo.transform.localPosition = new Vector3(-8f, -190f, -500f);
		_modGo.transform.localScale = Vector3.one * _heroData.Hero.UIScale;
        // Set only after a successful load, so DestroyMod on low-memory devices removes the model
        // that is actually shown.
        _modKey = _heroData.Hero.PrefabName;
        // Every child takes the holder's layer, so the whole model renders with the panel's
        // camera.
        SeLayerRecursively(_modGo, _modParentGo.layer);
        _modGo.gameObject.SetActive(true);
		
		
		// A cached fsm is reused as it is; a new one is loaded with the hero ID and the model,
		// then cached under the prefab name.
		if (DicFsm.ContainsKey(_heroData.Hero.PrefabName))
		{
			DicFsm.TryGetValue(_heroData.Hero.PrefabName, out _fsmGo);
		}
		else
		{
			_fsmGo = UICommon.LoadFsm((uint)_heroData.Hero.ID, _modGo);
			if (!DicFsm.ContainsKey(_heroData.Hero.PrefabName))
			{
				DicFsm.Add(_heroData.Hero.PrefabName, _fsmGo);
			}
		}

        
        
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = _modParentGo.transform;
            _fsmGo.SetActive(true);
            // Flags the manager that a model animation is active.
            UIDataMgr.Ins.HeroDataMgr.IsPlaying = true;
        }
        //动态加载英雄翅膀
        if (_heroData.PlayerProperty.Wing.MountWing > 0)
        {
            // The mounted wing is attached at WingUI_Hero / 100 scale; the trailing 10 differs
            // from the call in OnWingWndState.
            ReHeroHelper.SetHeroWingByPreviewID(
                _heroData.PlayerProperty.Wing.MountWing,
                _heroData.Hero.ID,
                _modGo,
                (float)_heroData.Hero.WingUI_Hero / 100f,
                SelfPanel,
                10);
        }	

        // The handlers are assigned rather than added, so repeated loads replace them instead of
        // stacking.
        UIEventListener.Get(_boxGo).onClick = OnClickPlay;
        UIEventListener.Get(_boxGo).onDrag = RoleBgBtnOnDrag;
    }

    /// <summary>
    /// Depth-first walk that sets the layer on obj and on every descendant.
    /// </summary>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform t = obj.transform.GetChild(i);
            SeLayerRecursively(t.gameObject, value);
        }
    }

    /// <summary>
    /// Only the player's own view closes and navigates back; when viewing another player the click
    /// only plays the sound.
    /// </summary>
    public void OnClickBack(GameObject go) //点击返回按钮
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        if (_isMyself)
        {
            _ClientClose();

            _GetController().GetParent().Back();
        }
    }
    /// <summary>
    /// 展示
    /// </summary>
    /// <param name="go"></param>
    private void OnClickPlay(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        UICommon.ClickUIPerfab(_fsmGo);
    }

    /// <summary>
    /// Each drag event turns the model a fixed 6 degrees whatever the drag size: leftward drags
    /// rotate by +6 about Y, rightward by -6, and a purely vertical drag does nothing.
    /// </summary>
    private void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        if (delta.x < 0)
        {
            _modGo.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            _modGo.transform.Rotate(new Vector3(0, -6, 0));
        }
    }


    /// <summary>
    /// Every tab handler follows this order: skip when already on the tab outside a refresh, hide
    /// the previous sub-panel, move the highlight, record the tab, create the sub-panel if needed,
    /// show it with the hero, and record it last so the no-hero fix applies to the shown panel.
    /// </summary>
    private void OnClickJueSeBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (!_isNeedRefresh && _btnType == BtnType.JueSe)
        {
            return;
        }
        if (_lastSubCpt != null)
        {
            _lastSubCpt.Hide();
        }
        SetSelectPosition(go);
        _btnType = BtnType.JueSe;
        if (_newHeroInfoCpt == null)
        {
            _newHeroInfoCpt = GetCompByType(_btnType) as HeroNewInfoCpt;
        }
        _newHeroInfoCpt.Show(_heroData);
        _lastSubCpt = _newHeroInfoCpt;
    }



    /// <summary>
    /// The FuWen sub-panel is assigned in the inspector, so no lazy creation is needed.
    /// </summary>
    private void OnClickFuWenBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (!_isNeedRefresh && _btnType == BtnType.FuWen)
        {
            return;
        }

        if (_lastSubCpt != null)
        {
            _lastSubCpt.Hide();
        }

        SetSelectPosition(go);
        _btnType = BtnType.FuWen;
        _fuWenCpt.Show(_heroData);
        _lastSubCpt = _fuWenCpt;
    }

    /// <summary>
    /// Public ways to switch tabs from elsewhere; they run the same handlers, so they play the
    /// click sound and do nothing when that tab is already active.
    /// </summary>
    public void ClickTuPo()
    {
        OnClickFuWenBtn(_fuWenLab.gameObject);
    }

    public void ClickShengJi()
    {
        OnClickLevelUpBtn(_levelUpLab.gameObject);
    }

    public void ClickShengXing()
    {
        OnClickStarUpBtn(_starUpLab.gameObject);
    }

    public void ClickJiNeng()
    {
        OnClickSkillBtn(_skillLab.gameObject);
    }

    /// <summary>
    /// The owner panel is handed over before every show so the level-up sub-panel can depth against
    /// SelfPanel.
    /// </summary>
    private void OnClickLevelUpBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (!_isNeedRefresh && _btnType == BtnType.LevelUp)
        {
            return;
        }

        if (_lastSubCpt != null)
        {
            _lastSubCpt.Hide();
        }

        SetSelectPosition(go);
        _btnType = BtnType.LevelUp;
        if (_levelUpCpt == null)
        {
            _levelUpCpt = GetCompByType(_btnType) as ReLevelUpCpt;
        }
		_levelUpCpt._ownerPanel = SelfPanel;
        _levelUpCpt.Show(_heroData);
        _lastSubCpt = _levelUpCpt;
    }

    private void OnClickStarUpBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (!_isNeedRefresh && _btnType == BtnType.StarUp)
        {
            return;
        }

        if (_lastSubCpt != null)
        {
            _lastSubCpt.Hide();
        }

        SetSelectPosition(go);
        _btnType = BtnType.StarUp;
        _starUpCpt.Show(_heroData);
        _lastSubCpt = _starUpCpt;
    }

    private void OnClickSkillBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (!_isNeedRefresh && _btnType == BtnType.Skill)
        {
            return;
        }

        if (_lastSubCpt != null)
        {
            _lastSubCpt.Hide();
        }

        SetSelectPosition(go);
        _btnType = BtnType.Skill;
        _skillUpCpt.Show(_heroData);
        _lastSubCpt = _skillUpCpt;
    }

    /// <summary>
    /// Only the ZhuJi label's colour is driven by its unlock state: white when the function is
    /// open, grey 180 otherwise.
    /// </summary>
    private void RefreshMainBtnsState()
    {
        bool isOpen = false;

        isOpen = ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.ZhuJi, false);
        if (isOpen)
        {
            _zhuJiLab.color = Color.white;
        }
        else
        {
            _zhuJiLab.color = UICommon.GetColorByNum(180, 180, 180);
        }
    }

    /// <summary>
    /// Besides the usual checks, the ZhuJi function must be open; when CheckOpenFunctionPrompt
    /// returns false nothing changes and the previous tab stays visible.
    /// </summary>
    private void OnClickZhuJiBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (!_isNeedRefresh && _btnType == BtnType.ZhuJi)
        {
            return;
        }

        if (false == ReHeroHelper.CheckOpenFunctionPrompt(OpenFunctionType.ZhuJi))
        {
            return;
        }

        if (_lastSubCpt != null)
        {
            _lastSubCpt.Hide();
        }

        SetSelectPosition(go);
        _btnType = BtnType.ZhuJi;
        if (_zhuJiCpt == null)
        {
            _zhuJiCpt = GetCompByType(_btnType) as ReZhuJiCpt;
        }
        _zhuJiCpt.Show(_heroData);
        _lastSubCpt = _zhuJiCpt;
    }

    /// <summary>
    /// Only ZhuJi, LevelUp and JueSe load a prefab here; every other type returns null, and callers
    /// use it only for those three. The new sub-panel is parented beside the FuWen sub-panel, at x
    /// 280 for ZhuJi and 246 for the other two.
    /// </summary>
    private HeroSubUiBase GetCompByType(BtnType type)
    {
        GameObject compGo;
        Vector3 pos = Vector3.zero;
        if (type == BtnType.ZhuJi)
        {
            compGo = ResourceMoudle.LoadGameObject("ZhuJiForReHeroMain", ResType.T_UIWnd);
            pos = new Vector3(280, 0, 0);
        }
        else if (type == BtnType.LevelUp)
        {
            compGo = ResourceMoudle.LoadGameObject("LevelUpForReHeroMain", ResType.T_UIWnd);
            pos = new Vector3(246, 0, 0);
        }
        else if (type == BtnType.JueSe)
        {
            compGo = ResourceMoudle.LoadGameObject("NewInfoForReHeroMain", ResType.T_UIWnd);
            pos = new Vector3(246, 0, 0);
        }
        else
        {
            return null;
        }

        compGo.transform.parent = _fuWenCpt.gameObject.transform.parent;
        compGo.transform.localPosition = pos;
        compGo.transform.localScale = Vector3.one;

        HeroSubUiBase subCpt = compGo.GetComponent<HeroSubUiBase>();
        // Hands the shared top object to the sub-panel.
        subCpt._topGo = Top;
        foreach (var panel in subCpt.Panels)
        {
            if (panel == null)
            {
                continue;
            }
            // Depths are offset by this panel's depth, so with SelfPanel at 10 a sub-panel depth
            // of 2 becomes 12 and draws above it.
            panel.depth = SelfPanel.depth + panel.depth;
        }

        foreach (var panel in subCpt.RenderQueues)
        {
            if (panel != null)
            {
                //UIPanel 只支持 1024个 将该功能指向SelfPanel 避免在出现 1024警告
                panel.RenderRoot = SelfPanel;
            }
        }

        return subCpt;
    }

    /// <summary>
    /// Moves the highlight into the clicked label's parent at a fixed offset of (0, -2, 0).
    /// </summary>
    private void SetSelectPosition(GameObject go)
    {
        _selectGo.transform.parent = go.transform.parent;
        _selectGo.transform.localPosition = new Vector3(0, -2, 0);
    }

    /// <summary>
    /// Finds the current hero by ID in HadHeroList and steps to the previous one, wrapping from the
    /// first to the last; with four heroes, index 0 goes to 3. If no ID matches, the hero stays
    /// unchanged but the content still refills. When viewing another player it only logs.
    /// </summary>
    private void OnClickLeft(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_isMyself)
        {
            for (int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HadHeroList.Count; i++)
            {
                if (_heroData.Hero.ID == UIDataMgr.Ins.HeroDataMgr.HadHeroList[i].Hero.ID)
                {
                    if (i == 0)
                    {
                        i = UIDataMgr.Ins.HeroDataMgr.HadHeroList.Count - 1;
                    }
                    else
                    {
                        i--;
                    }
                    var tempItem = UIDataMgr.Ins.HeroDataMgr.HadHeroList[i];
                    UIDataMgr.Ins.HeroDataMgr.CurHeroInfo = tempItem;
                    _heroData = tempItem;
                    break;
                }
            }
        }
        else
        {
            HayUtil.Debug.Log("他人信息暂时没有！");
        }
        // Refilling with the default argument reloads the model after 0.05 seconds.
        FillContent();
    }

    /// <summary>
    /// Steps to the next hero in HadHeroList, wrapping from the last to the first; with four
    /// heroes, index 3 goes to 0. When viewing another player nothing changes before the refill.
    /// </summary>
    public void OnClickRight(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_isMyself)
        {
            for (int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HadHeroList.Count; i++)
            {
                if (_heroData.Hero.ID == UIDataMgr.Ins.HeroDataMgr.HadHeroList[i].Hero.ID)
                {
                    if (i == UIDataMgr.Ins.HeroDataMgr.HadHeroList.Count - 1)
                    {
                        i = 0;
                    }
                    else
                    {
                        i++;
                    }
                    var tempItem = UIDataMgr.Ins.HeroDataMgr.HadHeroList[i];
                    UIDataMgr.Ins.HeroDataMgr.CurHeroInfo = tempItem;
                    _heroData = tempItem;
                    break;
                }
            }
        }
        FillContent();
    }

    /// <summary>
    /// Rebuilds the manager's hero list and re-reads the current hero through the setter, so tab
    /// locks follow ownership changes; the panels themselves are not refilled here.
    /// </summary>
    protected virtual void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
        _heroData = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroUpSkill);

        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eHeroZhuJi);
    }

    /// <summary>
    /// 刷新人物总战斗力数值
    /// </summary>
    public void RefreshFightPower()
    {
        if (_starUpCpt.gameObject.activeSelf)
        {
            _starUpCpt.RefreshFightPower();
        }

        if (_fuWenCpt.gameObject.activeSelf)
        {
            FillContent();
            _fuWenCpt.RefreshFightPower();
        }
    }
}
