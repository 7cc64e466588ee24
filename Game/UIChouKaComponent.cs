/*
 * Drives a card-draw panel that moves between four screens: Type_Main with the JinBi, ZuanShi and
 * HunShi entry panels, Type_HunShi with the rotating hero pool, Type_ChouKaShow with the drawn
 * cards, and Type_HeroShow with a 3D hero model. Changing screen takes two calls in order:
 * _SetCurSceneType records the previous screen, hides every root and sets the cover texture, then
 * _SetCurScene shows the matching root and defers its setup method through Invoke. Draw buttons
 * check a one-second click cooldown and local resources, then send a request through
 * PlayerClientCellInvoker. The reply arrives through the public SetChouKaResult, which builds
 * face-down cards in _results and reveals them one by one, leaving for Type_HeroShow on hero cards
 * and coming back afterwards. Player property callbacks attached in AddEventListener refresh costs
 * and counters, or force the panel back to Type_Main.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The public fields are scene roots, buttons, labels and effects that the code reaches by child
/// paths such as "Cost/Icon", "Label" and "P_UIRoleItemIcon", so renaming those children breaks the
/// Find calls at run time.
/// </summary>
public class UIChouKaComponent : BaseSubPanelComp  
{
    /// <summary>
    /// Full-screen background. _SetCurSceneType swaps its texture per screen, single draws play its
    /// TweenScale, _SetCoverBtnState toggles its BoxCollider, and a click on it skips the card
    /// reveal or the hero card effect.
    /// </summary>
    public UITexture cover;
    public GameObject chouKaMain;
    public GameObject shopBtn;
    public GameObject jinBiChouKaGo;
    public GameObject zuanShiChouKaGo;
    public GameObject hunShiChouKaGo;
    public UILabel jinBiDesc;
    public GameObject jinBiChouKaBtn;
    public GameObject jinBiChouKaShiBtn;
    public UILabel jinBiInfo;
    public UILabel zuanShiDesc;
    public GameObject zuanShiChouKaBtn;
    public GameObject zuanShiChouKaShiBtn;
    public UILabel zuanShiInfo;
    public GameObject hunShiItem;
    public GameObject hunShiChaKanBtn;
    public UILabel hunShiInfo;
    public GameObject hunShiChouKa;
    public GameObject hunShiHelpBtn;
    public GameObject hunShiHelpPanel;
    public UISprite hunShiClass;
    public UISprite hunShiElement;
    public GameObject hunShiStars;
    public GameObject hunShiRole;
    public GameObject hunShiChouKaBtn;
    public UISprite hunShiZiZhi;
    public UILabel hunShiTime;
    public UISprite hunShiLuckyBar;
    public UILabel hunShiLuckyNum;
    public GameObject hunShiLeftBtn;
    public GameObject hunShiRightBtn;
    public UIDragPanelOptimise hunShiHeroPanel;
    public UILabel hunShiMayGet;
    public UILabel hunShiNextGet;
    public GameObject hunShiNextHero;
    public UILabel hunShiTip;
    public GameObject chouKaShow;
    public GameObject chouKaShowShiLianEffect;
    public GameObject chouKaItem;
    public UILabel choukaTip;
    public GameObject chouKaBackBtn;
    public GameObject chouKaMoreBtn;
    public UISprite chouKaLuckyBar;
    public UILabel chouKaLuckyNum;
    public GameObject heroShow;
    public GameObject heroShowRoot;
    public UISprite heroClass;
    public UISprite heroElement;
    public GameObject heroStars;
    public GameObject heroRole;
    public UILabel heroName;
    public UILabel heroTip;
    public UISprite heroZiZhi;
    public GameObject heroConfirmBtn;
    public GameObject chouKaEffect;
    public GameObject whiteEffect;
    public GameObject startEffect;
    public GameObject cardAppearEffect;
    public GameObject cardMaintainEffect;
    public GameObject cardDisappearEffect;
    public GameObject oneEffect;
	
    /// <summary>
    /// Title bar component. It is created on the first AddReference and loaded again on every later
    /// AddReference.
    /// </summary>
    private UITopTitleComp _title;
    private List<GameObject> _hunShiStars;
    private List<GameObject> _heroStars;

    /// <summary>
    /// _preSceneType changes only in _SetCurSceneType, so it always holds the screen that was
    /// active before the latest switch. _HeroConfirmBtnOnClick uses it to return, and
    /// _SetChouKaResult uses it to choose the card layout.
    /// </summary>
    private CostType _curCostType;           //当前抽卡消耗类型
    private SceneType _preSceneType;         //上一个场景
    private SceneType _curSceneType;         //当前场景

    /// <summary>
    /// Chosen in AddReference by NormalCard.Type 1 and 2. If several cards share a type, the last
    /// one in the array wins.
    /// </summary>
    private NormalCard _jinBiCard;           //金币抽卡
    private NormalCard _zuanShiCard;         //钻石抽卡

    /// <summary>
    /// Refreshed in _OnControlListCallBack from the draw-card control entry for each card type.
    /// _IsFree reads UseCount and Time from them, and _SetChouKaMain reads Flag.
    /// </summary>
    private ControlProperty _jinBiControlProperty;
    private ControlProperty _zuanShiControlProperty;

    /// <summary>
    /// _IsFree writes these as a side effect. The countdown methods read the cached times, and
    /// _SetJinBiChouKaTimeCount reads the cached JinBi count.
    /// </summary>
    private long _jinBiFreeTime = 0;         //获取下一次金币免费抽卡的时间
    private long _zuanShiFreeTime = 0;       //获取下一次钻石免费抽卡的时间
    private int _jinBiFreeCount = 0;
    private int _zuanShiFreeCount = 0;

    /// <summary>
    /// Besides the request flag, it picks the result background, the card layout, the reveal
    /// animation and the repeat-button text.
    /// </summary>
    private bool _multi;                     //单抽/十连抽
    private RewardProperty _result;          //抽卡结果
    /// <summary>
    /// Index into _results of the card now being revealed. Every new result and the back button
    /// reset it to 0, and ChouKaItemStep2 and _ScaleOver advance it.
    /// </summary>
    private int _resultCount;                //抽卡结果编号
    /// <summary>
    /// Slot positions for the current result. A single draw gets one slot at the origin. Multi
    /// draws get _tenResultPos after Type_Main or _sixResultPos after Type_HunShi. Its length caps
    /// how many cards _SetChouKaShow creates.
    /// </summary>
    private Vector3[] _resultPos;
    private List<GameObject> _results = new List<GameObject>();  //本次抽卡结果列表
    /// <summary>
    /// Ten slots in two rows of five, 195 units apart, with rows at y 155 and y -65.
    /// </summary>
    private Vector3[] _tenResultPos = new Vector3[] 
    { 
        new Vector3(-390f, 155f, 0f),
        new Vector3(-195f, 155f, 0f),
        new Vector3(0f, 155f, 0f),
        new Vector3(195f, 155f, 0f),
        new Vector3(390f, 155f, 0f),
        new Vector3(-390f, -65f, 0f),
        new Vector3(-195f, -65f, 0f),
        new Vector3(0f, -65f, 0f),
        new Vector3(195f, -65f, 0f),
        new Vector3(390f, -65f, 0f)
    };
    /// <summary>
    /// Six slots in two rows of three. They match the middle three columns of the ten-slot layout.
    /// </summary>
    private Vector3[] _sixResultPos = new Vector3[]
    {
        new Vector3(-195f, 155f, 0f),
        new Vector3(0f, 155f, 0f),
        new Vector3(195f, 155f, 0f),
        new Vector3(-195f, -65f, 0f),
        new Vector3(0f, -65f, 0f),
        new Vector3(195f, -65f, 0f)
    };
    /// <summary>
    /// Set when the player returns from Type_HeroShow to the results, so that _ShowChouKaItem
    /// reveals that card instead of opening the hero again. It is cleared when each card finishes.
    /// </summary>
    private bool _showHeroOver;

    private int _heroModelId;              //英雄模型对应的英雄的Id
    private HeroStruct _heroStruct;
    /// <summary>
    /// True when the card's template ID differs from the reward's ItemID, meaning the hero was
    /// turned into its ChipID item. _ShowHeroShowRoot then shows the count tip.
    /// </summary>
    private bool _heroChip;                //英雄是否是碎片
    private GameObject _heroModel;
    /// <summary>
    /// Object from UICommon.LoadFsm, parented beside the model. _RoleMoveOver activates it once the
    /// model lands, and clicks on the role areas are forwarded to it.
    /// </summary>
    private GameObject _fsmGo;

    /// <summary>
    /// Only the first AddReference does the full setup. Later calls only refresh costs and reload
    /// the title.
    /// </summary>
    private bool _once = true;

    private bool _showChouKaSoon;          //在抽卡结果展示还没结束的时候点击返回
	
	/// <summary>
	/// Entries whose ID divided by 100 is 9, sorted by ascending ID. _SetHotHero looks up ID 900
	/// plus the current round and the next entry in cyclic order.
	/// </summary>
	private List<CardShow> _mustGetCardShowList;    //魂石抽卡必得英雄卡表
    private CardShow _mayGetCardShow;               //魂石抽卡可得英雄卡表
    /// <summary>
    /// Mirrors HotCardDataRound. It is sent as an sbyte with each HunShi draw request.
    /// </summary>
    private int _hotCardDataRound;                  //魂石抽卡英雄池
    private int _hotHeroId;               //魂石抽卡英雄
    private int _nextHotHeroId;           //魂石抽卡预库英雄
    private bool _hunShiChouKa;           //是否抽了魂石

    /// <summary>
    /// Resting local positions, recorded before _ChouKaMainEnterMove pushes the panels off screen.
    /// The move and reset animations all aim back at these values.
    /// </summary>
    private Vector3 _jinBiChouKaPos;
    private Vector3 _zuanShiChouKaPos;
    private Vector3 _hunShiChouKaPos;

    /// <summary>
    /// Raw "type,id" strings from the CardShow with ID 500. They feed hunShiHeroPanel, and their
    /// count controls the paging arrows.
    /// </summary>
    private List<string> _hunShiMayGetHeroList = new List<string>();    //魂石抽卡可获得卡字符串列表

    /// <summary>
    /// Sum of ItemCount over the soul-stone rewards of the current result. Those rewards get no
    /// card and appear only in choukaTip.
    /// </summary>
    private int _soulStoneNum;           //抽卡魂石数量
    private ReHero _curHeroData;         //抽卡获得的英雄数据
    /// <summary>
    /// Set for one second after each draw request. Every draw entry point returns early while it is
    /// set, which stops double requests from quick clicks.
    /// </summary>
    private bool _inChouKaCD;            //点击抽卡CD
    /// <summary>
    /// Instanced first materials of the appear and disappear card planes. Renderer.materials gives
    /// this renderer its own copies, so the hero painting set in _SetHeroShow changes only these
    /// effects.
    /// </summary>
    private Material _cardAppertEffectMat;
    private Material _cardDisappearEffectMat;

    /// <summary>
    /// True when the first current task has ID 101051. While it is set, cover clicks in
    /// Type_HeroShow are ignored. It is cleared 3 seconds after _SetHeroShow.
    /// </summary>
    private bool _taskProtect;           //抽卡新手引导保护

    #region 回调

    /// <summary>
    /// Callback handles attached in AddEventListener. RemoveEventListener calls End on each one to
    /// detach it.
    /// </summary>
    private readonly ViAsynCallback<ViReceiveDataNode, object> _ControlListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private readonly ViAsynCallback<ViReceiveDataNode, object> _ResValueListCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private readonly ViAsynCallback<ViReceiveDataNode, object> _HotCardDataRoundCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private readonly ViAsynCallback<ViReceiveDataNode, object> _HotCardDataNextTimeCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private readonly ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>();
    #endregion

    /// <summary>
    /// Drops the cached material references when the component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        _cardAppertEffectMat = null;
        _cardDisappearEffectMat = null;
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
    /// Called each time the panel is referenced. The order of the first-time setup matters: the
    /// card data must be set before the control callback reads it, and the panel positions must be
    /// recorded before the enter animation moves them.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        // On a later visit, only the costs of the current screen are refreshed, using a dummy
        // event, and the title bar is loaded again.
        if (!_once)
        {
            _OnResValueListCallBack(0U, null, null);
            _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold, "ZhaoHuan", _BackBtnOnClick, null).GetComponent<UITopTitleComp>();
            return;
        }
        _once = false;

        // The appear and disappear effects share the child path
        // "Effect_Model_plane01/Effect_Model_plane02". Their first material later receives the
        // hero painting.
        _cardAppertEffectMat = cardAppearEffect.transform.Find("Effect_Model_plane01/Effect_Model_plane02").GetComponent<MeshRenderer>().materials[0];
        _cardDisappearEffectMat = cardDisappearEffect.transform.Find("Effect_Model_plane01/Effect_Model_plane02").GetComponent<MeshRenderer>().materials[0];

	    jinBiChouKaBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77156);
	    jinBiChouKaShiBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77157);
	    zuanShiChouKaBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77156);
	    zuanShiChouKaShiBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(77157);
	    hunShiChaKanBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(15034);
        // The HunShi view button is shown only when the player's FunctionControlList contains
        // HotCard.
        hunShiChaKanBtn.SetActive(UIDataMgr.Ins.OpenFunctionData.FunctionControlList.Exists(t => t == (int)FunctionControlIndex.HotCard));
	    hunShiInfo.text = _GetTextName(77158);
	    hunShiMayGet.text = _GetTextName(77159);
	    hunShiNextGet.text = _GetTextName(77160);
	    hunShiTip.text = _GetTextName(77255);
	    // The help text holds literal backslash-n pairs, which are replaced with real line breaks
	    // before display.
	    hunShiHelpPanel.transform.Find("ContentPanel/Label").GetComponent<UILabel>().text = _GetTextName(77162).Replace("\\n", "\n");
	    hunShiChouKaBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(20018);
	    chouKaBackBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(15084);

	    hunShiHeroPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;

        _hunShiStars = UnityAssisstant.GetChildren(hunShiStars, "Star");
        _heroStars = UnityAssisstant.GetChildren(heroStars, "Star");
        // Only the first CardData record is read. Its normal cards give the JinBi (Type 1) and
        // ZuanShi (Type 2) draw definitions.
        NormalCard[] cards = ViSealedXMLHashDB<CardData, CardDataCollect>.Datas[0].NormalSection.NormalCardDatas;
        for (int i = 0; i < cards.Length; i++)
        {
            if (cards[i].Type == 1)
            {
                _jinBiCard = cards[i];
            }
            else if (cards[i].Type == 2)
            {
                _zuanShiCard = cards[i];
            }
        }
        // Integer division keeps IDs 900 to 999. For example, 903 / 100 = 9 is kept and 1003 / 100
        // = 10 is dropped.
        _mustGetCardShowList = ViSealedXMLHashDB<CardShow, CardShowCollect>.Datas.FindAll(data => data.ID / 100 == 9);
        _mustGetCardShowList.Sort((t1, t2) => t1.ID - t2.ID);
        // The fixed ID 500 supplies the reward list shown as the HunShi pool.
        _mayGetCardShow = ViSealedXMLHashDB<CardShow, CardShowCollect>.Data(500);

	    _title = UICommon.LoadTopTitle(this, ETopType.E_Diamond_Gold, "ZhaoHuan", _BackBtnOnClick, null).GetComponent<UITopTitleComp>();
        // A z of -1000 puts the title in front of the effects and models that sit at z -1000 and
        // -500.
        _title.transform.localPosition = new Vector3(_title.transform.localPosition.x, _title.transform.localPosition.y, -1000f);
        // Must run after _jinBiCard and _zuanShiCard are set, because it reads their Type to fetch
        // the control properties.
        _OnControlListCallBack(0U, null, null);

        // Opens Type_Main. Its setup, _SetChouKaMain, runs deferred through Invoke.
        _SetCurSceneType(SceneType.Type_Main);
        _SetCurScene();

        // The title slides in after 0.1 seconds, on the same schedule as the panel entry motion.
        Invoke("_ShowTitleMove", 0.1f);

        // Captured before _ChouKaMainEnterMove adds the screen-width offset. Capturing them after
        // it would make every later reset send the panels off screen.
        _jinBiChouKaPos = jinBiChouKaGo.transform.localPosition;
        _zuanShiChouKaPos = zuanShiChouKaGo.transform.localPosition;
        _hunShiChouKaPos = hunShiChouKaGo.transform.localPosition;
        _ChouKaMainEnterMove();

	    // With no current task, _taskProtect keeps its previous value.
	    if (UIDataMgr.Ins.TaskBusinessData.GetCurrentTask().Count > 0)
	    {
	        _taskProtect = UIDataMgr.Ins.TaskBusinessData.GetCurrentTask()[0].TableData.ID == 101051;
	    }
    }

    /// <summary>
    /// Connects the buttons and the player property callbacks. The role areas of both Type_HunShi
    /// and Type_HeroShow share the same click and drag handlers, which act on whichever model is
    /// loaded.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(shopBtn).onClick = _ShopBtnOnClick;

        UIEventListener.Get(jinBiChouKaBtn).onClick = _JinBiChouKaBtnOnClick;
        UIEventListener.Get(jinBiChouKaShiBtn).onClick = _JinBiChouKaShiBtnOnClick;
        UIEventListener.Get(zuanShiChouKaBtn).onClick = _ZuanShiChouKaBtnOnClick;
        UIEventListener.Get(zuanShiChouKaShiBtn).onClick = _ZuanShiChouKaShiBtnOnClick;

        UIEventListener.Get(hunShiChaKanBtn).onClick = _HunShiChaKanBtnOnClick;
        UIEventListener.Get(hunShiHelpBtn).onClick = _HunShiHelpBtnOnClick;
        UIEventListener.Get(hunShiHelpPanel.transform.Find("BackBtn").gameObject).onClick = _HunShiHelpPanelCloseBtnOnClick;
        UIEventListener.Get(hunShiHelpPanel.transform.Find("Shader").gameObject).onClick = _HunShiHelpPanelCloseBtnOnClick;
        UIEventListener.Get(hunShiLeftBtn).onClick = _HunShiLeftBtnOnClick;
        UIEventListener.Get(hunShiRightBtn).onClick = _HunShiRightBtnOnClick;
        UIEventListener.Get(hunShiChouKaBtn).onClick = _HunShiChouKaBtnOnClick;

        UIEventListener.Get(chouKaBackBtn).onClick = _ChouKaBackBtnOnClick;
        UIEventListener.Get(chouKaMoreBtn).onClick = _ChouKaMoreBtnOnClick;
        UIEventListener.Get(cover.gameObject).onClick = _CoverBtnOnClick;

        UIEventListener.Get(heroConfirmBtn).onClick = _HeroConfirmBtnOnClick;

        UIEventListener.Get(hunShiRole).onClick = _HeroModelOnClick;
        UIEventListener.Get(hunShiRole).onDrag = _HeroModelOnDrag;
        UIEventListener.Get(heroRole).onClick = _HeroModelOnClick;
        UIEventListener.Get(heroRole).onDrag = _HeroModelOnDrag;
        
        // Each Attach is paired with End on the same handle in RemoveEventListener.
        Player.LocalPlayer.Property.ControlList.CallbackList.Attach(_ControlListCallback, _OnControlListCallBack);
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_ResValueListCallback, _OnResValueListCallBack);
        Player.LocalPlayer.Property.HotCardDataRound.CallbackList.Attach(_HotCardDataRoundCallback, _OnHotCardDataRoundCallBack);
        Player.LocalPlayer.Property.HotCardDataNextTime.CallbackList.Attach(_HotCardDataNextTimeCallback, _OnHotCardDataNextTimeCallBack);
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback, OnHeroPropertyUpdate);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _ControlListCallback.End();
        _ResValueListCallback.End();
        _HotCardDataRoundCallback.End();
        _HotCardDataNextTimeCallback.End();
        _ServantCallback.End();
    }

    //得到抽卡次数
    private void _OnControlListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The control properties are looked up again on every change, so UseCount, Time and Flag
        // stay current for _IsFree and _SetChouKaMain.
        _jinBiControlProperty = _GetControlProperty(_jinBiCard.Type);
        _zuanShiControlProperty = _GetControlProperty(_zuanShiCard.Type);

	    int count = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_HOT_DRAW_CARD).UseCount;
	    int max = ConstValue.HotCardDataMaxLucky.Value;
		// The lucky bar fill is the use count over the configured maximum. For example, 30 of 100
		// gives a fill of 0.3 and a label of 30 and 100.
		chouKaLuckyBar.fillAmount = count * 1.0f / max;
        chouKaLuckyNum.text = string.Format(_GetTextName(77164), count, max);
    }

    //得到抽卡消耗
    private void _OnResValueListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
	    // Refreshes only the cost display of the current screen. In Type_HeroShow or Type_None
	    // nothing happens.
	    switch (_curSceneType)
	    {
		    case SceneType.Type_Main:
				_SetChouKaCost();
			    break;
		    case SceneType.Type_HunShi:
				_SetHunShiCost();
			    break;
			case SceneType.Type_ChouKaShow:
				_SetChouKaMoreBtnCost();
			    break;
	    }
    }

    private void _OnHotCardDataRoundCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // A new HunShi round shows notice 77161 and forces Type_Main, whatever screen is open.
        SetCurSceneChouKaMain();
    }

    private void _OnHotCardDataNextTimeCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        SetCurSceneChouKaMain();
    }

    protected virtual void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        // Rebuilds HeroDataMgr's hero list whenever an entry in HeroPropertyList changes.
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
    }

    /// <summary>
    /// The title bar back button. In Type_HunShi it returns to Type_Main inside this panel. On any
    /// other screen it asks the parent controller to go back.
    /// </summary>
    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
	    // The HunShi flag is cleared on every back press, so later results are treated as JinBi or
	    // ZuanShi draws.
	    if (_hunShiChouKa)
	    {
		    _hunShiChouKa = false;
	    }

        // The HunShi countdown repeater is cancelled first, because Type_Main never stops it.
        if (_curSceneType == SceneType.Type_HunShi)
		{
            CancelInvoke("_SetHunShiNextTimeInfo");
			_SetCurSceneType(SceneType.Type_Main);
            _ChouKaMainReset();
            _SetCurScene();
		}
		else
		{
            _GetController().GetParent().Back();
		}
    }

    private void _JinBiChouKaBtnOnClick(GameObject go)
    {
        // The click sound plays before the cooldown check, so ignored clicks still sound. Cost
        // type and _multi must be set before _ChouKa, which reads _multi.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundNameIndicator.UISound_a_button], 150, 1f);
        if (_inChouKaCD) return;
        _curCostType = CostType.Type_JinBi;
		_multi = false;

	    _ChouKa(_jinBiCard, _jinBiControlProperty);
    }

    private void _JinBiChouKaShiBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundNameIndicator.UISound_a_button], 150, 1f);
        if (_inChouKaCD) return;
        _curCostType = CostType.Type_JinBi;
		_multi = true;

	    _ChouKa(_jinBiCard, _jinBiControlProperty);
	}

    private void _ZuanShiChouKaBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundNameIndicator.UISound_a_button], 150, 1f);
        if (_inChouKaCD) return;
        _curCostType = CostType.Type_ZuanShi;
        _multi = false;

        _ChouKa(_zuanShiCard, _zuanShiControlProperty);
	}

    private void _ZuanShiChouKaShiBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundNameIndicator.UISound_a_button], 150, 1f);
        if (_inChouKaCD) return;
        _curCostType = CostType.Type_ZuanShi;
		_multi = true;

        _ChouKa(_zuanShiCard, _zuanShiControlProperty);
	}

    private void _HunShiChaKanBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        _SetCurSceneType(SceneType.Type_HunShi);
        _SetCurScene();
    }

    private void _HunShiHelpBtnOnClick(GameObject go)
    {
        hunShiHelpPanel.SetActive(true);
    }

    private void _HunShiHelpPanelCloseBtnOnClick(GameObject go)
    {
        hunShiHelpPanel.SetActive(false);
    }

    /// <summary>
    /// Pages left by seven visible slots, clamped to 0. For example, index 10 goes to 3, and index
    /// 4 goes to 0.
    /// </summary>
    private void _HunShiLeftBtnOnClick(GameObject go)
    {
        int index = hunShiHeroPanel.CurPosIndex - 7;
        if (index < 0)
        {
            index = 0;
        }
        hunShiHeroPanel.ForceScroll(index);
    }

    /// <summary>
    /// Pages right by seven, clamped to the last full page. For example, with 20 entries, index 10
    /// becomes 17, which is clamped to 13. The index callback hides this button when there are
    /// seven entries or fewer.
    /// </summary>
    private void _HunShiRightBtnOnClick(GameObject go)
    {
        int index = hunShiHeroPanel.CurPosIndex + 7;
        if (index > _hunShiMayGetHeroList.Count - 7)
        {
            index = _hunShiMayGetHeroList.Count - 7;
        }
        hunShiHeroPanel.ForceScroll(index);
    }

    private void _HunShiChouKaBtnOnClick(GameObject go)
    {
        // A HunShi draw is always a multi draw. Only YuanBao against HotCardDataCost is checked
        // locally before the round is sent.
        if (_inChouKaCD) return;
        if (Player.LocalPlayer.YuanBao < ConstValue.HotCardDataCost.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(423));
            return;
        }
        _multi = true;
        PlayerClientCellInvoker.HotDrawCard(Player.LocalPlayer, (sbyte)_hotCardDataRound);
        _SetChouKaCD();
    }

    private void _ChouKaBackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        // Removes the result cards. Each card's widgets had their depth raised by index times 100
        // in ChouKaItemStep1. Only widgets at or above that offset are lowered again, so depths
        // never go below their original values before the icon goes back to the window pool.
        _resultCount = 0;
        for (int i = 0; i < _results.Count; i++)
        {
            GameObject heroItem = _results[i].transform.Find("P_UIRoleItemIcon").gameObject;
            int depth = i * 100;
            UIWidget[] widgets = heroItem.GetComponentsInChildren<UIWidget>();
            for (int j = 0; j < widgets.Length; j++)
            {
                if (widgets[j].depth >= depth)
                {
                    widgets[j].depth -= depth;
                }
            }
            _GetController().RemoveItemFromWnd(heroItem);
            NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();
            Destroy(_results[i]);
        }
        _results.Clear();

        _showChouKaSoon = false;
        _HideChouKaShowBtn();
        chouKaEffect.SetActive(false);
        whiteEffect.SetActive(false);
        oneEffect.SetActive(false);

		//这样写主要是为了解决魂石抽卡从抽卡界面直接返回时没有动画效果的问题
        if (_hunShiChouKa)
        {
            // Returning to Type_HunShi only slides the title back in. Type_Main also resets the
            // panel positions and fades in.
            _SetCurSceneType(SceneType.Type_HunShi);
            _ShowTitleMove();
        }
        else
        {
            _SetCurSceneType(SceneType.Type_Main);
            _ChouKaMainReset();
        }
        _SetCurScene();
    }

    private void _ChouKaMoreBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The repeat draw reuses the previous cost type and _multi, so a single draw repeats as a
        // single draw and a ten draw as a ten draw.
        if (_inChouKaCD) return;
		if (_hunShiChouKa)
		{
            if (Player.LocalPlayer.YuanBao < ConstValue.HotCardDataCost.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(423));
                return;
            }
            _multi = true;
            PlayerClientCellInvoker.HotDrawCard(Player.LocalPlayer, (sbyte)_hotCardDataRound);
            _SetChouKaCD();
		}
		else
		{
			// With Type_None, left by a HunShi-only session, neither case matches and no request
			// is sent.
			switch (_curCostType)
			{
			    case CostType.Type_JinBi:
                    _ChouKa(_jinBiCard, _jinBiControlProperty);
			        break;
			    case CostType.Type_ZuanShi:
                    _ChouKa(_zuanShiCard, _zuanShiControlProperty);
			        break;
			}
		}
    }

    /// <summary>
    /// Leaves Type_HeroShow and returns to the screen recorded in _preSceneType.
    /// </summary>
    private void _HeroConfirmBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
	    if (_heroModel != null)
	    {
	        Destroy(_heroModel);
	    }
        // Returning to the results sets _showHeroOver. The deferred _SetChouKaShow sees existing
        // cards and calls _ShowChouKaItem, which then flips this card instead of opening the hero
        // again. chouKaEffect stays on only for single-reward results.
        switch (_preSceneType)
        {
            case SceneType.Type_HunShi:
                chouKaEffect.SetActive(false);
                break;
            case SceneType.Type_ChouKaShow:
                if (_result.RewardList.Count != 1)
                {
                    chouKaEffect.SetActive(false);
                }
                _showHeroOver = true;
                break;
        }
        _SetCurSceneType(_preSceneType);
        _SetCurScene();
    }

    /// <summary>
    /// Local resource check, then request. For example, a single draw with a free use left skips
    /// the check and is sent directly. A ten draw is always checked against MultiCost.
    /// </summary>
    private void _ChouKa(NormalCard cardData, ControlProperty controlProperty)
    {
        if (_multi || !_IsFree(cardData, controlProperty))           //单抽和有免费次数的抽卡不进行金币或钻石数量的判定，由服务器处理
        {
            if (!_HaveEnoughResValue(cardData, _multi))
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                if (cardData.CostType == (int)ResValueType.RES_VALUE_JINBI)
                {
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(424));
                }
                else if (cardData.CostType == (int)ResValueType.RES_VALUE_YUANBAO)
                {
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(423));
                }
                return;
            }
        }
        // The second argument is 1 for a multi draw and 0 for a single draw. The cooldown starts
        // only when a request is actually sent.
        PlayerClientCellInvoker.DrawCard(Player.LocalPlayer, (sbyte)cardData.Type, _multi ? (sbyte)1 : (sbyte)0);
        _SetChouKaCD();
    }

    private void _SetCurSceneType(SceneType type)
    {
		// The check reads _preSceneType before it is overwritten, so the cover scale is kept only
		// when the screen before the current one was Type_HeroShow.
		if (_preSceneType != SceneType.Type_HeroShow)
        {
            cover.transform.localScale = Vector3.one;
        }
        _preSceneType = _curSceneType;
        _curSceneType = type;

        // Every root is hidden and its AutoTweenAlpha disabled. The deferred setup methods enable
        // the fade again, so each screen fades in fresh.
        chouKaMain.SetActive(false);
        chouKaMain.GetComponent<AutoTweenAlpha>().enabled = false;
        hunShiChouKa.SetActive(false);
        hunShiChouKa.GetComponent<AutoTweenAlpha>().enabled = false;
        chouKaShow.SetActive(false);
        heroShow.SetActive(false);
        heroShowRoot.GetComponent<AutoTweenAlpha>().enabled = false;

        switch (_curSceneType)
        {
            case SceneType.Type_Main:
                cover.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ChouKaBG_2"), ResType.T_UIDynamicTexture);
                break;
            case SceneType.Type_HunShi:
                cover.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ChouKaBG"), ResType.T_UIDynamicTexture);
                break;
            case SceneType.Type_ChouKaShow:
                cover.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(_multi ? "ChouKaBG_3" : "ChouKaBG_1"), ResType.T_UIDynamicTexture);
                break;
            case SceneType.Type_HeroShow:
                cover.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ChouKaBG_1"), ResType.T_UIDynamicTexture);
                break;
        }
        // The cover is flagged so its loaded texture is released manually when it is destroyed.
        cover.mbReleaseResWhenDestroyManualFlag = true;
    }

    private void _SetCurScene()
    {
        // Exactly one root matches the new screen. Setup is deferred through Invoke with a 0 delay
        // instead of being called directly, and it names methods by string, so renaming a setup
        // method silently stops that screen from filling.
        chouKaMain.SetActive(_curSceneType == SceneType.Type_Main);
        hunShiChouKa.SetActive(_curSceneType == SceneType.Type_HunShi);
        chouKaShow.SetActive(_curSceneType == SceneType.Type_ChouKaShow);
        heroShow.SetActive(_curSceneType == SceneType.Type_HeroShow);
        switch (_curSceneType)
        {
            case SceneType.Type_Main:
                Invoke("_SetChouKaMain", 0f);
                break;
            case SceneType.Type_HunShi:
                Invoke("_SetHunShiChouKa", 0f);
                break;
            case SceneType.Type_ChouKaShow:
                Invoke("_SetChouKaShow", 0f);
                break;
            case SceneType.Type_HeroShow:
                Invoke("_SetHeroShow", 0f);
                break;
        }
    }

    private ControlProperty _GetControlProperty(int type)
    {
        // The control type is an offset from TYPE_DRAW_CARD by the card's Type. For example, the
        // ZuanShi card of Type 2 reads TYPE_DRAW_CARD + 2.
        return Player.LocalPlayer.GetControlProperty(ControlType.TYPE_DRAW_CARD + type);
    }

	#region 魂石抽卡刷新完成回调,完成后自动刷新
	public void SetCurSceneChouKaMain()
    {
        // Public entry, also used by both HunShi round callbacks. It stops the HunShi countdown,
        // shows notice 77161 and switches to Type_Main.
        CancelInvoke("_SetHunShiNextTimeInfo");
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(77161));
        _SetCurSceneType(SceneType.Type_Main);
        _SetCurScene();
    }
	#endregion

    #region 抽卡场景
    private void _SetChouKaMain()
    {
	    jinBiDesc.text = _GetTextName(411);
	    // Counts the draws left toward the ZuanShi multi bonus. For example, MultiNum 10 and Flag
	    // 107 give 10 - 7 = 3.
	    zuanShiDesc.text = string.Format(_GetTextName(407), _zuanShiCard.MultiNum - (_zuanShiControlProperty.Flag % 100));

        // The button glow follows UIChouKaWnd's static free-draw checks, separate from the timers
        // below.
        jinBiChouKaBtn.transform.Find("Effect_Anniu").gameObject.SetActive(UIChouKaWnd.HaveJinBiFreeChouKa());
        zuanShiChouKaBtn.transform.Find("Effect_Anniu").gameObject.SetActive(UIChouKaWnd.HaveZuanShiFreeChouKa());
		
        _SetChouKaCost();
		
		_SetHotHero();
		_SetHunShiChouKaItem(hunShiItem, _hotHeroId, ResValueType.RES_VALUE_HERO);
    }

    private void _SetChouKaCost()
    {
        _StopTimeCount();
        // Stopping before starting keeps each label at one repeating timer, since every
        // InvokeRepeating call adds another.
        _StartTimeCount();

        _SetCost(jinBiChouKaShiBtn.transform.Find("Cost").gameObject, _jinBiCard, true);
        _SetCost(zuanShiChouKaShiBtn.transform.Find("Cost").gameObject, _zuanShiCard, true);
    }

    private void _StartTimeCount()
    {
        _SetJinBiChouKaTimeCount();
        _SetZuanShiChouKaTimeCount();
    }

    private void _StopTimeCount()
    {
        CancelInvoke("_SetJinBiNextFreeTimeInfo");
        CancelInvoke("_SetZuanShiNextFreeTimeInfo");
    }

    private bool _IsFree(NormalCard cardData, ControlProperty controlProperty)
    {
        // Also caches the next free time and remaining free count per currency for the countdown
        // methods. JinBi is free only when the server time is strictly past Time and uses remain.
        // For example, FreeCount 5 with UseCount 5 leaves 0 and is not free. YuanBao needs only
        // the time.
        long currentTime = ViTimerInstance.SeverTime;
        long nextFreeTime = controlProperty.Time;
        int nextFreeCount = cardData.FreeCount - (int)controlProperty.UseCount;
        if (cardData.CostType == (int)ResValueType.RES_VALUE_JINBI)
        {
            _jinBiFreeTime = nextFreeTime;
            _jinBiFreeCount = nextFreeCount;
            if (currentTime > controlProperty.Time && nextFreeCount > 0)
            {
                return true;
            }
            return false;
        }
        else if (cardData.CostType == (int)ResValueType.RES_VALUE_YUANBAO)
        {
            _zuanShiFreeTime = nextFreeTime;
            _zuanShiFreeCount = nextFreeCount;
            if (currentTime > controlProperty.Time)
            {
                return true;
            }
            return false;
        }
        // Other cost types are never free and cache nothing.
        return false;
    }

    private string _SetTimeStr(int i)
    {
        // Pads values below ten to two digits. For example, 7 gives "07" and 12 gives "12".
        if (i < 10)
        {
            return "0" + i;
        }
        return i.ToString();
    }

	#region 金币随机抽卡冷却时间相关
	private void _SetJinBiChouKaTimeCount()
    {
        // Free state: the cost is hidden and text 408 shows remaining and total, for example 3 of
        // 5, at y -152. Paid state: the cost is shown, and a per-second countdown runs at y -74
        // only while free uses remain.
        GameObject cost = jinBiChouKaBtn.transform.Find("Cost").gameObject;
        if (_IsFree(_jinBiCard, _jinBiControlProperty))
        {
            cost.SetActive(false);
            jinBiInfo.gameObject.SetActive(true);
            jinBiInfo.transform.localPosition = new Vector3(jinBiInfo.transform.localPosition.x, -152, 0);
            jinBiInfo.fontSize = 18;
            jinBiInfo.text = string.Format(_GetTextName(408), (_jinBiCard.FreeCount - (int)_jinBiControlProperty.UseCount), _jinBiCard.FreeCount);
            CancelInvoke("_SetJinBiNextFreeTimeInfo");
        }
        else
        {
            cost.SetActive(true);
            _SetCost(cost, _jinBiCard, false);
            if (_jinBiFreeCount <= 0)
            {
                jinBiInfo.gameObject.SetActive(false);
                CancelInvoke("_SetJinBiNextFreeTimeInfo");
            }
            else
            {
                jinBiInfo.gameObject.SetActive(true);
                jinBiInfo.transform.localPosition = new Vector3(jinBiInfo.transform.localPosition.x, -74, 0);
                jinBiInfo.fontSize = 18;
                _SetJinBiNextFreeTimeInfo();
                // The label is filled once immediately, then every second after a one-second
                // delay.
                InvokeRepeating("_SetJinBiNextFreeTimeInfo", 1f, 1f);
            }
        }
    }

    private void _SetJinBiNextFreeTimeInfo()
    {
        long currentTime = ViTimerInstance.SeverTime;
        DateTime date = ViTickCount.Date(currentTime);
        // The remaining time is the cached free time minus server time. Once it is negative, the
        // whole button state is evaluated again, and the repeater is cancelled when the draw has
        // become free or no free count is left.
        long cd = _jinBiFreeTime - currentTime;
        if (cd < 0)
        {
            _SetJinBiChouKaTimeCount();
            return;
        }
        int hours, minutes, seconds;
        ViTickCount.GetTime(cd, out hours, out minutes, out seconds);
        jinBiInfo.text = string.Format(_GetTextName(409), _SetTimeStr(hours), _SetTimeStr(minutes), _SetTimeStr(seconds));
    }
	#endregion

	#region 钻石随机抽卡冷却时间相关
	private void _SetZuanShiChouKaTimeCount()
    {
        GameObject cost = zuanShiChouKaBtn.transform.Find("Cost").gameObject;
        // Same as the JinBi version, but there is no free-use count. In the paid state the
        // countdown label is always shown.
        if (_IsFree(_zuanShiCard, _zuanShiControlProperty))
        {
            cost.SetActive(false);
            zuanShiInfo.gameObject.SetActive(true);
            zuanShiInfo.transform.localPosition = new Vector3(zuanShiInfo.transform.localPosition.x, -152, 0);
            zuanShiInfo.fontSize = 18;
            zuanShiInfo.text = string.Format("{0}{1}[-]", UICommon.BrownStr, _GetTextName(410));
            CancelInvoke("_SetZuanShiNextFreeTimeInfo");
        }
        else
        {
            cost.SetActive(true);
            _SetCost(cost, _zuanShiCard, false);
            zuanShiInfo.gameObject.SetActive(true);
            zuanShiInfo.transform.localPosition = new Vector3(zuanShiInfo.transform.localPosition.x, -74, 0);
            zuanShiInfo.fontSize = 18;
            _SetZuanShiNextFreeTimeInfo();
            InvokeRepeating("_SetZuanShiNextFreeTimeInfo", 1f, 1f);
        }
    }

    private void _SetZuanShiNextFreeTimeInfo()
    {
        long currentTime = ViTimerInstance.SeverTime;
        DateTime date = ViTickCount.Date(currentTime);
        long cd = _zuanShiFreeTime - currentTime;
        if (cd < 0)
        {
            _SetZuanShiChouKaTimeCount();
            return;
        }
        int hours, minutes, seconds;
        ViTickCount.GetTime(cd, out hours, out minutes, out seconds);
        zuanShiInfo.text = string.Format(_GetTextName(409), _SetTimeStr(hours), _SetTimeStr(minutes), _SetTimeStr(seconds));
    }
	#endregion

    #region 消耗相关

	//设置花费
	private void _SetCost(GameObject cost, NormalCard cardData, bool multi)
    {
		//选择需显示的价格，类型和数量
        int chouKaCost = multi ? cardData.MultiCost : cardData.Cost;
        // Shows a card's price on a cost node. A multi draw uses MultiCost. The value is red when
        // the player cannot pay, otherwise styled by currency.
        UISprite costIcon = cost.transform.Find("Icon").GetComponent<UISprite>();
        costIcon.spriteName = UICommon.GetCostIcon((ResValueType)cardData.CostType);
        UILabel costValue = cost.transform.Find("Value").GetComponent<UILabel>();
        costValue.text = chouKaCost.ToString();

		//判断是否足够
        if (!_HaveEnoughResValue(cardData, multi))
        {
            costValue.color = UICommon.Red;
            costValue.applyGradient = false;
        }
        else
        {
            switch (cardData.CostType)
		    {
                case (int)ResValueType.RES_VALUE_JINBI:
			        UICommon.SetLabEffectByType(costValue, LabType.JinBi);
			        break;
		        case (int)ResValueType.RES_VALUE_YUANBAO:
			        UICommon.SetLabEffectByType(costValue, LabType.ZuanShi);
			        break;
            }
        }
		
		//重置位置
        costIcon.transform.localPosition = new Vector3(-costValue.width / 2 - 5, costIcon.transform.localPosition.y, 0);
        // Centers icon and value around the node. For example, a value 40 wide and an icon 30 wide
        // put the icon at -25 and the value at 20.
        costValue.transform.localPosition = new Vector3(costIcon.width / 2 + 5, costValue.transform.localPosition.y, 0);
    }

	//魂石抽卡只有钻石，所以无需判断抽卡类型和是否免费
    private void _SetCost(GameObject cost)
    {
        // HunShi price overload. The cost is always HotCardDataCost in YuanBao, so card data and
        // free state do not apply.
        UISprite costIcon = cost.transform.Find("Icon").GetComponent<UISprite>();
        costIcon.spriteName = UICommon.GetCostIcon(ResValueType.RES_VALUE_YUANBAO);
        UILabel costValue = cost.transform.Find("Value").GetComponent<UILabel>();
        int chouKaCost = ConstValue.HotCardDataCost.Value;
        costValue.text = chouKaCost.ToString();

        if (Player.LocalPlayer.YuanBao < chouKaCost)
        {
            costValue.color = UICommon.Red;
            costValue.applyGradient = false;
        }
        else
        {
            UICommon.SetLabEffectByType(costValue, LabType.ZuanShi);
        }

        costIcon.transform.localPosition = new Vector3(-costValue.width / 2 - 5, costIcon.transform.localPosition.y, 0);
        costValue.transform.localPosition = new Vector3(costIcon.width / 2 + 5, costValue.transform.localPosition.y, 0);
    }

    private void _SetHunShiCost()
    {
        GameObject cost = hunShiChouKaBtn.transform.Find("Cost").gameObject;
        UISprite costIcon = cost.transform.Find("Icon").GetComponent<UISprite>();
        UILabel costValue = cost.transform.Find("Value").GetComponent<UILabel>();

        // Below the HunShi VIP level, the icon is hidden and text 15234 names the required level,
        // centered. At or above it, the normal price layout is used.
        int vipLevel = ConstValue.HotCardDataOpenVIP.Value;
        if (Player.LocalPlayer.Property.VIPLevel.Value >= vipLevel)
        {
            costIcon.gameObject.SetActive(true);
            int chouKaCost = ConstValue.HotCardDataCost.Value;
            costIcon.spriteName = UICommon.GetCostIcon(ResValueType.RES_VALUE_YUANBAO);
            costValue.text = chouKaCost.ToString();

            if (Player.LocalPlayer.YuanBao < chouKaCost)
            {
                costValue.color = UICommon.Red;
                costValue.applyGradient = false;
            }
            else
            {
                UICommon.SetLabEffectByType(costValue, LabType.ZuanShi);
            }

            costIcon.transform.localPosition = new Vector3(-costValue.width / 2 - 5, costIcon.transform.localPosition.y, 0);
            costValue.transform.localPosition = new Vector3(costIcon.width / 2 + 5, costValue.transform.localPosition.y, 0);
        }
        else
        {
            costIcon.gameObject.SetActive(false);
            costValue.text = string.Format(_GetTextName(15234), vipLevel);
            costValue.applyGradient = false;
            costValue.transform.localPosition = new Vector3(0, costValue.transform.localPosition.y, 0);
        }
    }

    //判断是否足够
    private bool _HaveEnoughResValue(NormalCard cardData, bool multi)
    {
        // Holdings stay 0 for cost types other than JinBi and YuanBao, so any positive price reads
        // as unaffordable.
        long haveValue = 0;
        int needValue = 0;
        switch (cardData.CostType)
        {
            case (int)ResValueType.RES_VALUE_JINBI:
                haveValue = Player.LocalPlayer.JinBi;
                break;
            case (int)ResValueType.RES_VALUE_YUANBAO:
                haveValue = Player.LocalPlayer.YuanBao;
                break;
        }
        if (!multi)
        {
            needValue = cardData.Cost;
        }
        else
        {
            needValue = cardData.MultiCost;
        }
        // The comparison is done in long, and exact payment counts as enough. For example, 100
        // held against a cost of 100 passes.
        if (haveValue - needValue < 0)
        {
            return false;
        }
        return true;
    }
	#endregion
	#endregion

	#region 魂石抽卡场景
	//设置魂石抽卡当前英雄和下一轮英雄
	private void _SetHotHero()
    {
        // Reward strings are ';'-separated "type,id" pairs. The first pair whose type is 2 gives
        // the hero ID. If no entry matches 900 plus the round, both hero IDs keep their previous
        // values.
        _hotCardDataRound = Player.LocalPlayer.Property.HotCardDataRound.Value;

	    CardShow cur = _mustGetCardShowList.Find(data => data.ID == (900 + _hotCardDataRound));
	    if (cur != null)
	    {
	        string[] strs = cur.Reward.Split(new[] {';'});
	        for (int i = 0; i < strs.Length; i++)
	        {
	            string[] contents = strs[i].Split(new[] {','});
	            if (contents.Length == 2 && Convert.ToInt32(contents[0]) == 2)
	            {
	                _hotHeroId = Convert.ToInt32(contents[1]);
	                break;
	            }
	        }

	        // The next hero comes from the following entry and wraps around. For example, with
	        // entries 901 to 905 and round 5, the current entry is 905 and the next is index (4 +
	        // 1) % 5 = 0, entry 901.
	        CardShow next = _mustGetCardShowList[(_mustGetCardShowList.IndexOf(cur) + 1)%_mustGetCardShowList.Count];
	        strs = next.Reward.Split(new[] {';'});
	        for (int i = 0; i < strs.Length; i++)
	        {
	            string[] contents = strs[i].Split(new[] {','});
	            if (contents.Length == 2 && Convert.ToInt32(contents[0]) == 2)
	            {
	                _nextHotHeroId = Convert.ToInt32(contents[1]);
	                break;
	            }
	        }
	    }
	}

    private GameObject _SetHunShiChouKaItem(GameObject parent, int id, ResValueType type)
    {
        // Fills a slot with a reward template at 0.72 scale, reusing an existing
        // "P_UIRoleItemIcon" child when one is present. It returns the template, or null when the
        // hero has no ReHero entry.
        Transform headIcon = parent.transform.Find("P_UIRoleItemIcon");
        UISprite element = parent.transform.Find("Element").GetComponent<UISprite>();
        UISprite job = element.transform.Find("Class").GetComponent<UISprite>();

        GameObject item;

        if (type == ResValueType.RES_VALUE_HERO)
	    {
	        ReHero heroData;
	        HeroStruct hero = ViSealedDB<HeroStruct>.Data(id);
	        UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(hero, out heroData);
	        if (heroData == null)
	        {
	            HayUtil.Debug.LogError("呼叫张三，魂石抽卡无对应英雄，ID：" + id);
	            return null;
	        }
	        // Marked as not owned so the template is drawn as a preview, using the StarUpData rank
	        // and stars.
	        heroData.IsOwn = false;
	        item = UIItemTempleteFactory.CreateItemTemplete(
	            UICommon.GetConsumeItems(id, (int) type, 0, string.Empty),
	            Vector3.one*0.72f,
	            Vector3.zero,
	            parent.transform,
	            heroData.StarUpData.Rank,
	            heroData.StarUpData.StarNum, false,
	            string.Empty,
	            string.Empty,
	            string.Empty,
	            string.Empty,
	            headIcon == null ? null : headIcon.gameObject);

	        element.gameObject.SetActive(true);
	        element.spriteName = UICommon.GetHeroElementSpr(hero.ElementType);
	        job.gameObject.SetActive(true);
            job.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)hero.DefinitionType);

            // Hero slots open the hero view on click. Item slots get no handler here, and their
            // element and class badges are hidden.
            UIEventListener.Get(item).onClick = _HunShiHeroOnClick;
	    }
	    else
	    {
	        item = UIItemTempleteFactory.CreateItemTemplete(
	            UICommon.GetConsumeItems(id, (int) type, 0, string.Empty),
	            Vector3.one*0.72f,
	            Vector3.zero,
	            parent.transform,
	            0,
	            0, false,
	            string.Empty,
	            string.Empty,
	            string.Empty,
	            string.Empty,
	            headIcon == null ? null : headIcon.gameObject);

	        element.gameObject.SetActive(false);
	        job.gameObject.SetActive(false);
	    }
	    return item;
    }

    private void _HunShiHeroOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // The template's Id must be a HeroStruct ID. The view gets a fresh ReMyHero built from the
        // table data, not the player's own copy.
        HeroStruct hero = ViSealedDB<HeroStruct>.GetData(go.GetComponent<UIItemTempleteData>().Id);
        if (hero != null)
        {
            ReHero data = new ReMyHero(hero);
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_HeroShow);
            AllWndInstance.Instance.HeroShowWndInstance.Comp.SetData(data, false);
        }
    }

    private void _SetHunShiNextTimeInfo()
    {
        long currentTime = ViTimerInstance.SeverTime;
        DateTime date = ViTickCount.Date(currentTime);
        // Counts down to HotCardDataNextTime and shows only hours and minutes.
        long cd = Player.LocalPlayer.Property.HotCardDataNextTime.Value - currentTime;
        int hours, minutes, seconds;
        ViTickCount.GetTime(cd, out hours, out minutes, out seconds);
		hunShiTime.text = string.Format(_GetTextName(77163), _SetTimeStr(hours), _SetTimeStr(minutes));
        // Places the icon sprite left of the centered label. For example, a label 100 wide puts
        // the sprite at x -65.
        hunShiTime.transform.parent.Find("Sprite").localPosition = new Vector3(-hunShiTime.width / 2 - 15, 0, 0);
    }

	private void _SetHunShiChouKa()
    {
        // Set on entry so that results, the back button and the repeat button treat later draws as
        // HunShi draws.
        _hunShiChouKa = true;
        _heroModelId = _hotHeroId;
        _heroStruct = ViSealedDB<HeroStruct>.Data(_heroModelId);
        _curHeroData = _SetHeroInfo(hunShiRole, hunShiStars, hunShiElement, hunShiClass);
        // With no hero data the setup stops here, leaving cost, pool, countdown and fade unset.
        if (_curHeroData == null) return;

        hunShiZiZhi.spriteName = UICommon.GetHeroRankTextureName(_curHeroData.Hero.HeroRankText);

        _SetHunShiCost();

        // The pool is rebuilt on every visit, because Begin receives this same list each time.
        _hunShiMayGetHeroList.Clear();
        string[] strs = _mayGetCardShow.Reward.Split(new[] { ';' });
        for (int i = 0; i < strs.Length; i++)
        {
            _hunShiMayGetHeroList.Add(strs[i]);
        }
        // Entries are sorted by hero star, highest first. Entries that are not a two-part
        // hero "type,id" compare as equal. List.Sort is unstable, so entries with equal stars may
        // change order.
        _hunShiMayGetHeroList.Sort((x, y) =>
            {
                string[] xs = x.Split(new[] { ',' });
                string[] ys = y.Split(new[] { ',' });
                if (xs.Length == 2 && ys.Length == 2 && xs[0] == "2" && ys[0] == "2")
                {
                    HeroStruct heroX = ViSealedDB<HeroStruct>.Data(Convert.ToInt32(xs[1]));
                    HeroStruct heroY = ViSealedDB<HeroStruct>.Data(Convert.ToInt32(ys[1]));
                    return heroY.Star.CompareTo(heroX.Star);
                }
                return 0;
            });
        // Seven slots are visible. The item and index callbacks below fill slots and update the
        // paging arrows.
        hunShiHeroPanel.Begin(_hunShiMayGetHeroList, _OnRefreshHunShiChouKaItemCallback, 7, 0, 0f, null, _OnRefreshHunShiChouKaItemIndexChangeCallback, null, true);
        _SetHunShiChouKaItem(hunShiNextHero, _nextHotHeroId, ResValueType.RES_VALUE_HERO);

        _SetHunShiNextTimeInfo();
        // Runs until cancelled by the back button, a new result, or SetCurSceneChouKaMain.
        InvokeRepeating("_SetHunShiNextTimeInfo", 1f, 1f);

        int count = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_HOT_DRAW_CARD).UseCount;
        int max = ConstValue.HotCardDataMaxLucky.Value;
        hunShiLuckyBar.fillAmount = count * 1.0f / max;
        hunShiLuckyNum.text = string.Format(_GetTextName(77164), count, max);

        hunShiChouKa.GetComponent<AutoTweenAlpha>().enabled = true;
    }

    protected void _OnRefreshHunShiChouKaItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // A type of "2" is shown as a hero, anything else as an item. Entries that are not
        // two-part are left empty.
        string[] strs = ((string)dataElement).Split(new [] { ',' });
        if (strs.Length == 2)
        {
            int id = Convert.ToInt32(strs[1]);
            ResValueType type;
            if (strs[0] == "2")
            {
                type = ResValueType.RES_VALUE_HERO;
            }
            else
            {
                type = ResValueType.RES_VALUE_ITEM;
            }
            GameObject item = _SetHunShiChouKaItem(go, id, type);
            if (item != null)
            {
                // Tags the template with the drag panel so drags that start on an item scroll the
                // list.
                UIDragPanelOptimiseContent content = item.GetComponent<UIDragPanelOptimiseContent>();
                if (content == null)
                {
                    content = item.AddComponent<UIDragPanelOptimiseContent>();
                }
                content.uiDragPanelOptimise = dragPanel;
            }
        }
    }

    protected void _OnRefreshHunShiChouKaItemIndexChangeCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Hides both arrows at seven entries or fewer. Otherwise the left arrow is hidden at index
        // 0 and the right one at the last page. For example, with 12 entries, index 5 hides the
        // right arrow.
        if (_hunShiMayGetHeroList.Count <= 7)
        {
            hunShiLeftBtn.SetActive(false);
            hunShiRightBtn.SetActive(false);
        }
        else if (index == 0)
        {
            hunShiLeftBtn.SetActive(false);
            hunShiRightBtn.SetActive(true);
        }
        else if (index >= _hunShiMayGetHeroList.Count - 7)
        {
            hunShiLeftBtn.SetActive(true);
            hunShiRightBtn.SetActive(false);
        }
        else
        {
            hunShiLeftBtn.SetActive(true);
            hunShiRightBtn.SetActive(true);
        }
    }
	#endregion

	#region 抽卡结果场景
	public void SetChouKaResult(RewardProperty result)             //服务器通信主要提供数据
    {
        // Public entry for the server's draw reply. The soul-stone total restarts at 0 for each
        // reply.
        _result = result;
        _soulStoneNum = 0;
        // From Type_Main, the chosen panel animates first and then builds the result. Single draws
        // wait 0.2 seconds, and multi draws continue at once.
        if (_curSceneType == SceneType.Type_Main)
        {
            switch (_curCostType)
		    {
			    case CostType.Type_JinBi:
				    _JinBiChouKaMove(_SetChouKaResult);
				    break;
			    case CostType.Type_ZuanShi: 
				    _ZuanShiChouKaMove(_SetChouKaResult);
				    break;
		    }
        }
        else
        {
			// From Type_HunShi the title slides away. From Type_ChouKaShow, a repeat draw, the
			// result is built immediately.
			if (_curSceneType == SceneType.Type_HunShi) _HideTitleMove();
            _SetChouKaResult();
        }
    }

    private void _SetChouKaResult()
    {
        // Stops every countdown, since none of them are visible on the result screen.
        _StopTimeCount();
        CancelInvoke("_SetHunShiNextTimeInfo");
        _resultCount = 0;
        // Clears the previous cards, undoing their depth offsets exactly as the back button does.
        for (int i = 0; i < _results.Count; i++)
        {
            GameObject heroItem = _results[i].transform.Find("P_UIRoleItemIcon").gameObject;
            int depth = i * 100;
            UIWidget[] widgets = heroItem.GetComponentsInChildren<UIWidget>();
            for (int j = 0; j < widgets.Length; j++)
            {
                if (widgets[j].depth >= depth)
                {
                    widgets[j].depth -= depth;
                }
            }
            _GetController().RemoveItemFromWnd(heroItem);
            NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();
            Destroy(_results[i]);
        }
        _results.Clear();

        _showChouKaSoon = false;

        _HideChouKaShowBtn();

        // With _results now empty, the deferred _SetChouKaShow will build new cards instead of
        // continuing an old reveal.
        _SetCurSceneType(SceneType.Type_ChouKaShow);
        _SetCurScene();

        // Single draws replay the cover scale tween and use one slot at the origin.
        if (!_multi)
        {
            TweenScale ts = cover.GetComponent<TweenScale>();
            ts.ResetToBeginning();
            ts.PlayForward();
            _resultPos = new Vector3[1] { Vector3.zero };            
		}
		else
		{
            // A multi repeat from Type_ChouKaShow matches neither case and keeps the previous
            // layout.
            if (_preSceneType == SceneType.Type_Main)
                _resultPos = _tenResultPos;
            else if (_preSceneType == SceneType.Type_HunShi)
                _resultPos = _sixResultPos;
		}

        // Lets the guide react to the server reply when a guide component is present.
        if (AllWndInstance.Instance.GuideControll.GuideComp != null)
        {
            AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideBySeverMessage();          
        }
    }

    private void _SetChouKaShow()
    {        
        // An empty _results means a new reply. A filled list means a return from Type_HeroShow,
        // which only resumes the reveal.
        if (_results.Count == 0)
        {
            for (int i = 0; i < _result.RewardList.Count; i++)
            {
                if (_result.RewardList[i].ItemType == (int)ResValueType.RES_VALUE_SOULSTONE)       //魂石特殊处理，作为参考数据，不生成Item，归为总量显示
                {
                    _soulStoneNum += (int)_result.RewardList[i].ItemCount;
                    continue;
                }
                if (_results.Count >= _resultPos.Length)                                            //防止服务器反馈超过10组数据以上，导致数组溢出
                {
                    break;
                }

                int id = (int)_result.RewardList[i].ItemID;
                int type = _result.RewardList[i].ItemType;
                int count = (int)_result.RewardList[i].ItemCount;

                if (_result.RewardList[i].ItemType == (int)ResValueType.RES_VALUE_HERO)                 //英雄特殊处理
                {
                    // A hero reward with a non-zero ItemCount is shown as that hero's ChipID item.
                    // A count of 0 is shown as the hero, with the star and rank of its base star.
                    if (_result.RewardList[i].ItemCount != 0)
                    {
                        id = (int)ViSealedDB<HeroStruct>.Data(id).ChipID;
                        type = Convert.ToInt32(ResValueType.RES_VALUE_ITEM);
                    }
                }
                // Cards are cloned from the hidden template, turned 180 degrees about y so they
                // start face down, and placed in the next free slot.
                GameObject go = Instantiate<GameObject>(chouKaItem);
                go.transform.parent = chouKaItem.transform.parent;
                go.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                go.transform.localScale = chouKaItem.transform.localScale;
                go.transform.localPosition = _resultPos[_results.Count];
                _results.Add(go);

                GameObject item;
                if (_result.RewardList[i].ItemType == (int)ResValueType.RES_VALUE_HERO
                    && _result.RewardList[i].ItemCount == 0)
                {
                    HeroStruct heroData = ViSealedDB<HeroStruct>.Data(id);
                    StarUp starUpData = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(heroData.Star);
                    item = UIItemTempleteFactory.CreateItemTemplete(
                        UICommon.GetConsumeItems(id, type, 0, string.Empty),
                        Vector3.one * 0.81f,
                        go.transform.localPosition,
                        go.transform,
                        starUpData.Rank,
                        starUpData.StarNum,
                        true,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        null);
                }
                else
                {
                    item = UIItemTempleteFactory.CreateItemTemplete(
                        UICommon.GetConsumeItems(id, type, 0, string.Empty),
                        Vector3.one * 0.81f,
                        Vector3.zero,
                        go.transform,
                        0,
                        0,
                        true,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        count.ToString(),
                        null);
                }

                // The template's collider is turned off so clicks reach the card's own handler.
                item.GetComponent<BoxCollider>().enabled = false;
                UIEventListener.Get(go).onClick = _ChouKaItemBtnOnClick;
                item.transform.localPosition = new Vector3(0, 13, 0);
                item.transform.localRotation = Quaternion.identity;
                item.transform.Find("Label").localPosition = new Vector3(0, -90, 0);
                item.GetComponent<UIItemTempleteData>().CancelRefresh();
            }

            // Single draw: the white flash restarts and the first card is revealed at once.
            if (!_multi)
            {
                chouKaEffect.SetActive(false);
                whiteEffect.SetActive(false);
                // Turning it off and on again restarts the effect even if it is already active.
                whiteEffect.SetActive(true);
                startEffect.SetActive(false);
                oneEffect.SetActive(true);
                _ShowChouKaItem();
            }
            else
            {
                // A ten draw from Type_Main or Type_HunShi plays the opening effect with the cost
                // symbol. Cover clicks are blocked until the first reveal turns the collider back
                // on.
                if (_preSceneType == SceneType.Type_Main || _preSceneType == SceneType.Type_HunShi)            //十连抽动画
                {
                    _SetCoverBtnState(false);
                    // The three symbol planes get the ZuanShi texture for HunShi and ZuanShi
                    // draws, and the JinBi texture for JinBi draws.
                    Transform text = startEffect.transform.Find("xuanzhuanFZ/FZ/fuhao");                   //替换符号
                    Texture2D texture;
                    if (_hunShiChouKa)
                    {
                        texture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ZuanShi"), ResType.T_UIDynamicTexture);
                    }
                    else
                    {					
                        if (_curCostType == CostType.Type_JinBi)
                        {
                            texture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("JinBi"), ResType.T_UIDynamicTexture);
                        }
                        else
                        {
                            texture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ZuanShi"), ResType.T_UIDynamicTexture);
                        }
                    }
                    Material material = text.Find("1_1").GetComponent<Renderer>().materials[0];
                    material.mainTexture = texture;
                    material = text.Find("1_2").GetComponent<Renderer>().materials[0];
                    material.mainTexture = texture;
                    material = text.Find("1_3").GetComponent<Renderer>().materials[0];
                    material.mainTexture = texture;

                    startEffect.SetActive(true);
                    // Sounds at 0.5 and 4 seconds, and the first card at 4.5 seconds, follow the
                    // opening effect's timing.
                    Invoke("_Huu", 0.5f);
                    Invoke("_Ding", 4f);
                    Invoke("_ShowChouKaItem", 4.5f);
				}
				else
				{
                    startEffect.SetActive(false);
                    _ShowChouKaItem();
				}
            }
        }
        else
        {
            startEffect.SetActive(false);
            _ShowChouKaItem();
        }

        // Shown only for multi draws, and only when it is not already active in the hierarchy.
        if (!chouKaShowShiLianEffect.activeInHierarchy)
        {
			chouKaShowShiLianEffect.SetActive(_multi);
        }

        // The lucky bar appears only on HunShi results.
        chouKaLuckyBar.transform.parent.gameObject.SetActive(_hunShiChouKa);
    }
    
    private void _Huu()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_e_choukezhaohuan, 150, 1f);
    }

    private void _Ding()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_e_choukezhaohuan1, 150, 1f);
    }

    private void _CoverBtnOnClick(GameObject go)
    {
        // On the result screen, a click only sets the skip flag. The next _ShowChouKaItem call
        // then shows every card at once.
        if (_curSceneType == SceneType.Type_ChouKaShow)
        {
            _showChouKaSoon = true;
        }
        else if (_curSceneType == SceneType.Type_HeroShow)
		{
            // On the hero screen, the first click plays the disappear effect and shows the info
            // root 0.7 seconds later. It is ignored while guide protection is on or the root is
            // already visible.
            if (!heroShowRoot.activeInHierarchy && !_taskProtect)
            {
                CancelInvoke("_CardEffectStep2");
                _CardEffectStep3();
                Invoke("_ShowHeroShowRoot", 0.7f);
            }
		}
    }

    private void _SetCoverBtnState(bool state)
    {
        // Enables or disables cover clicks by toggling its BoxCollider.
        cover.GetComponent<BoxCollider>().enabled = state;
    }

    private void _ShowChouKaItem()
    {
        // Returns once every card has been revealed.
        if (_resultCount >= _results.Count)
        {
            return;
        }

        // Re-enables cover clicks, which the ten-draw opening turned off.
        _SetCoverBtnState(true);
        if (!_showChouKaSoon)
        {
            // A card leads to the hero screen when it holds a hero, or when its ID differs from
            // the reward ID because the hero became chips. For example, a chip card with reward
            // ItemID 1001 opens hero 1001 with chip set to true.
            UIItemTempleteData data = _results[_resultCount].transform.Find("P_UIRoleItemIcon").GetComponent<UIItemTempleteData>();
            int rewardIndex = _GetRewardIndex(_resultCount);
            if (data.Type == (int)ResValueType.RES_VALUE_HERO || data.Id != (int)_result.RewardList[rewardIndex].ItemID)
            {
                if (!_showHeroOver)
                {
                    _ShowHero((int)_result.RewardList[rewardIndex].ItemID, !(data.Id == (int)_result.RewardList[rewardIndex].ItemID));
                    return;
                }
            }
            // Raises the card back by index times 100 so later cards draw above earlier ones. For
            // example, card 3 gets +300. The card is then activated, and ChouKaItemStep1 and
            // ChouKaItemStep2 move the reveal on.
            int depth = _resultCount * 100;
            _results[_resultCount].transform.Find("Back").GetComponent<UISprite>().depth += depth;
            _results[_resultCount].SetActive(true);

			SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_e_youjianjieshou, 150, 1f);
        }
        else                                                         //快速点击，直接显示所有抽卡结果
        {
            // Skip path: every card is shown face up, and its Animator and ChouKaItemController
            // are disabled so no further steps run.
            for (int i = 0; i < _results.Count; i++)
            {
                _results[i].SetActive(true);
                _results[i].transform.localRotation = Quaternion.identity;
                _results[i].GetComponent<Animator>().enabled = false;
                _results[i].GetComponent<ChouKaItemController>().enabled = false;
                _results[i].transform.Find("P_UIRoleItemIcon").gameObject.SetActive(true);
                _results[i].transform.Find("Back").GetComponent<UISprite>().spriteName = "WuPingKuang";
            }

            _showHeroOver = false;

            _ShowChouKaShowBtn();
            _SetChouKaMoreBtnCost();
        }

        // The effect sits at z -1000 here and moves to -500 in _ShowHeroShowRoot. It is turned on
        // only for single draws.
        chouKaEffect.transform.localPosition = new Vector3(0, 0, -1000);
        if (!_multi)
        {
            chouKaEffect.SetActive(true);
        }
    }

    private void _ShowChouKaShowBtn()
    {
        chouKaBackBtn.SetActive(true);
		chouKaMoreBtn.SetActive(true);

        // The soul-stone tip appears only when the reply contained soul stones, and its background
        // sprite is sized to the label.
        if (_soulStoneNum != 0)
        {
            choukaTip.gameObject.SetActive(true);
			choukaTip.text = string.Format(_GetTextName(77261), _soulStoneNum, Player.LocalPlayer.SoulStone);
            choukaTip.transform.Find("Sprite").GetComponent<UISprite>().width = choukaTip.width;
        }
    }

	private void _HideChouKaShowBtn()
    {
        chouKaBackBtn.SetActive(false);
		chouKaMoreBtn.SetActive(false);

        choukaTip.gameObject.SetActive(false);
    }
	
    public void ChouKaItemStep1()
    {
        // Public step that turns the current card face up. Every widget in its icon gets the same
        // index times 100 depth offset that the cleanup code later removes.
        GameObject item = _results[_resultCount].transform.Find("P_UIRoleItemIcon").gameObject;
        item.SetActive(true);
        int depth = _resultCount * 100;
        UIWidget[] widgets = item.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].depth += depth;
        }
        _results[_resultCount].transform.Find("Back").GetComponent<UISprite>().spriteName = "WuPingKuang";
    }

    public void ChouKaItemStep2()
    {
        // Public step that finishes the current card. After the last one, it shows the back and
        // repeat buttons with their cost. Otherwise it reveals the next card.
        _resultCount++;
        _showHeroOver = false;
        if (_resultCount == _results.Count)
        {
            _ShowChouKaShowBtn();
            _SetChouKaMoreBtnCost();
        }
        else
        {
            _ShowChouKaItem();
        }
    }

    private void _ScaleOver()
    {
        // Same advance logic as ChouKaItemStep2.
        _resultCount++;
	    _showHeroOver = false;

        if (_resultCount == _results.Count)
        {
            _ShowChouKaShowBtn();
            _SetChouKaMoreBtnCost();
        }
        else
        {
            _ShowChouKaItem();
        }
    }

    private void _RotateChouKaItem()
    {
        // Turns the current card 90 degrees over 0.1 seconds through _RotateInIng, then calls
        // _RotateInEnd.
        float from = _results[_resultCount].transform.localRotation.eulerAngles.y;
        iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", from - 90, "delay", 0, "time", 0.1f, "easetype", iTween.EaseType.linear, "onupdatetarget", gameObject, "onupdate", "_RotateInIng", "oncompletetarget", gameObject, "oncomplete", "_RotateInEnd", "ignoretimescale", false));
    }

    private void _RotateInIng(float value)
    {
        // Writes each tween value straight into the card's y rotation.
        _results[_resultCount].transform.localRotation = Quaternion.Euler(0, value, 0);
    }

    private void _RotateInEnd()
    {
        // Unity reports y from 0 to 360. For example, a card at 180 turns to 90, which reveals its
        // face and turns again to 0. A value below 90 stops the turning.
        float value = _results[_resultCount].transform.localRotation.eulerAngles.y;
        if (value < 90)
        {
            return;
        }
        else if (value < 180)
        {
            _results[_resultCount].transform.Find("P_UIRoleItemIcon").gameObject.SetActive(true);
            _results[_resultCount].transform.Find("Back").GetComponent<UISprite>().spriteName = "WuPingKuang";
            _RotateChouKaItem();
        }
    }

    private void _ChouKaItemBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Hero cards open the hero screen again. All other cards open the shared item info window
        // anchored to the card.
        UIItemTempleteData data = go.transform.Find("P_UIRoleItemIcon").GetComponent<UIItemTempleteData>();
        if (data.Type == (int)ResValueType.RES_VALUE_HERO)
        {
            // The clicked card's position in _results is mapped to the reward index, skipping
            // soul-stone rewards, which have no card.
            int index = _GetRewardIndex(_results.IndexOf(go));
            // Passes the reward's real hero ID, and flags chip when the card shows a different
            // item.
            _ShowHero((int)_result.RewardList[index].ItemID, !(data.Id == (int)_result.RewardList[index].ItemID));
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
            AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
        }
    }

    private int _GetRewardIndex(int cardIndex)
    {
        // Maps a card index to a reward index, skipping soul stones. For example, with rewards
        // [hero, soul stone, item], card 1 maps to reward 2.
        int count = 0;
        for (int i = 0; i < _result.RewardList.Count; i++)
        {
            if (_result.RewardList[i].ItemType == (int)ResValueType.RES_VALUE_SOULSTONE) continue;
            if (count == cardIndex) return i;
            count++;
        }
        // With no match, the card index itself is returned.
        return cardIndex;
    }

    private void _SetChouKaMoreBtnCost()
    {
        UILabel label = chouKaMoreBtn.transform.Find("Label").GetComponent<UILabel>();
        GameObject cost = chouKaMoreBtn.transform.Find("Cost").gameObject;
        // HunShi results always use label 414 and the fixed YuanBao price. Other results use label
        // 415 for multi draws and 414 for single draws, with the card's own price.
        if (_hunShiChouKa)
        {
            label.text = _GetTextName(414);
            _SetCost(cost);
        }
        else
        {
		    label.text = _multi ? _GetTextName(415) :_GetTextName(414);

		    switch (_curCostType)
		    {
			    case CostType.Type_JinBi:
				    _SetCost(cost, _jinBiCard, _multi);
				    break;
		    case CostType.Type_ZuanShi: 
				    _SetCost(cost, _zuanShiCard, _multi);
				    break;
			}
        }
    }
    #endregion

    #region 英雄展示场景
    private ReHero _SetHeroInfo(GameObject modelParent, GameObject stars, UISprite heroElement, UISprite heroClass, UILabel heroName = null)
    {
        // Replaces any loaded model. The caller must set _heroStruct and _heroModelId beforehand.
        // The method returns the hero's ReHero, or null, in which case no model, stars or labels
        // change.
        if (_heroModel != null)
        {
            Destroy(_heroModel);
        }

        ReHero heroMainData;
        UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(_heroStruct, out heroMainData);
        if (heroMainData == null)
        {
            return null;
        }
        heroMainData.IsOwn = false;

        // The model is parented under the role area and moved onto the panel's layer so the UI
        // camera draws it.
        _heroModel = ResourceMoudle.LoadGameObject(heroMainData.Hero.PrefabName, UICommon.QueryUIShowModeResType(heroMainData.Hero.PrefabName));
        if (_heroModel != null)
        {
            _heroModel.transform.parent = modelParent.transform;
            _heroModel.gameObject.SetActive(true);
            SeLayerRecursively(_heroModel.gameObject, gameObject.layer);
            // The model starts at half the UI root height and drops to y -175, z -500, after a
            // 0.3-second delay over 0.2 seconds. _RoleMoveOver then shows the FSM object.
            _heroModel.transform.localPosition = new Vector3(0, cWndManager.mUIRootAgentRef.manualHeight / 2, -500f);
            _heroModel.transform.localEulerAngles = new Vector3(0, 180, 0);
            _heroModel.transform.localScale = Vector3.one * (float)heroMainData.Hero.UIScale;
            iTween.MoveTo(_heroModel, iTween.Hash("position", _heroModel.transform.parent.TransformPoint(new Vector3(0, -175, -500)),
                "time", 0.2f,
                "delay", 0.3f,
                "oncomplete", "_RoleMoveOver",
                "oncompletetarget", gameObject));
        }
        Destroy(_fsmGo);
        // The FSM object is keyed by _heroModelId and stays inactive until the drop finishes.
        _fsmGo = UICommon.LoadFsm((uint)_heroModelId, _heroModel);
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = modelParent.transform;
        }
        _SetStars(UnityAssisstant.GetChildren(stars, "Star"), heroMainData.StarUpData.StarNum, heroMainData.StarUpData.Rank);
        heroClass.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)heroMainData.Hero.DefinitionType);
        heroElement.spriteName = UICommon.GetHeroElementSpr(heroMainData.Hero.ElementType);
        if (heroName != null)
        {
            heroName.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(heroMainData.StarUpData.Rank, SystemType.item), _GetTextName(heroMainData.Hero.NameID));
        }
        return heroMainData;
    }

    private void _RoleMoveOver()
    {
        if (_fsmGo != null)
        {
            _fsmGo.SetActive(true);
        }
    }

    /// <summary>
    /// Does nothing until an FSM object exists.
    /// </summary>
    private void _HeroModelOnClick(GameObject go)
    {
        if (_fsmGo == null) return;
        UICommon.ClickUIPerfab(_fsmGo);
    }

    private void _HeroModelOnDrag(GameObject go, Vector2 delta)
    {
        if (_heroModel == null)
        {
            return;
        }
        // Each drag event turns the model a fixed 6 degrees, whatever the drag length. A left drag
        // gives +6 and a right drag gives -6.
        if (delta.x < 0)
        {
            _heroModel.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            _heroModel.transform.Rotate(new Vector3(0, -6, 0));
        }
    }

    private void _SetStars(List<GameObject> stars, int star, int rank)
    {
        // The first star entries use the rank's star sprite and the rest use "HuiXing". For
        // example, star 3 of 5 gives three rank stars and two "HuiXing".
        for (int i = 0; i < stars.Count; i++)
        {
            if (i < star)
            {
                stars[i].GetComponent<UISprite>().spriteName = UICommon.GetStarName(rank);
            }
            else
            {
                stars[i].GetComponent<UISprite>().spriteName = "HuiXing";
            }
        }
    }

    private void SeLayerRecursively(GameObject obj, int value)
    {
        // Sets the layer on the object and, depth first, on every descendant.
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform childTransform = obj.transform.GetChild(i);
            SeLayerRecursively(childTransform.gameObject, value);
        }
    }

    private void _ShowHero(int id, bool chip)
    {
        // Both values must be stored before the switch, because the deferred _SetHeroShow reads
        // them.
        _heroModelId = id;
        _heroChip = chip;
        _SetCurSceneType(SceneType.Type_HeroShow);
        _SetCurScene();
    }

    private void _SetHeroShow()
    {
        // The info root starts hidden. In this class, only _CoverBtnOnClick, through
        // _ShowHeroShowRoot, shows it again.
        heroShowRoot.SetActive(false);
        _heroStruct = ViSealedDB<HeroStruct>.Data(_heroModelId);
        _curHeroData = _SetHeroInfo(heroRole, heroStars, heroElement, heroClass, heroName);

	    // Both card effects show the hero's CardPainting. The disappear material shares the appear
	    // material's texture.
	    _cardAppertEffectMat.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(_heroStruct.CardPainting), ResType.T_UIDynamicTexture);
        _cardDisappearEffectMat.mainTexture = _cardAppertEffectMat.mainTexture;

        // The appear effect plays now and the hold effect starts after 1 second. A cover click
        // cancels the pending hold effect and plays the disappear effect.
        _CardEffectStep1();
        Invoke("_CardEffectStep2", 1.0f);

        // Guide protection expires 3 seconds after the hero screen opens, after which cover clicks
        // are accepted.
        if (_taskProtect)
        {
            Invoke("_ResetTaskProtect", 3f);
        }
    }

    private void _ResetTaskProtect()
    {
        _taskProtect = false;
    }

    /// <summary>
    /// Plays the appear effect alone, with its sound.
    /// </summary>
    private void _CardEffectStep1()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_e_zhanghaoshengji, 150, 1f);

        cardAppearEffect.SetActive(true);
        cardMaintainEffect.SetActive(false);
        cardDisappearEffect.SetActive(false);
    }

    private void _CardEffectStep2()
    {
        cardMaintainEffect.SetActive(true);
    }

    /// <summary>
    /// Swaps to the disappear effect and plays the drop sound.
    /// </summary>
    private void _CardEffectStep3()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Drop, 150, 1f);

        cardAppearEffect.SetActive(false);
        cardMaintainEffect.SetActive(false);
        cardDisappearEffect.SetActive(true);
    }

    private void _ShowHeroShowRoot()
    {
        // The root is shown even without hero data, but then its contents stay unset.
        heroShowRoot.SetActive(true);
        if (_curHeroData == null)
        {
            return;
        }
        // The chip tip shows the ItemCount of the reward behind the current card, found through
        // _GetRewardIndex.
        if (_heroChip)
        {
            heroTip.gameObject.SetActive(true);
            heroTip.text = string.Format(_GetTextName(425), _result.RewardList[_GetRewardIndex(_resultCount)].ItemCount);
            heroTip.transform.Find("Sprite").GetComponent<UISprite>().width = heroTip.width;
        }
        else
        {
            heroTip.gameObject.SetActive(false);
        }
        heroZiZhi.spriteName = UICommon.GetHeroRankTextureName(_curHeroData.Hero.HeroRankText);
        chouKaEffect.SetActive(true);
        chouKaEffect.transform.localPosition = new Vector3(0, 0, -500);
        heroShowRoot.GetComponent<AutoTweenAlpha>().enabled = true;
    }
    #endregion

    #region main界面动画
    /// <summary>
    /// Slides the title in over 0.5 seconds.
    /// </summary>
    private void _ShowTitleMove()
    {
        _title.ShowTitleMove(0.5f);
    }

    private void _HideTitleMove()
    {
        // Skipped while the panel is inactive in the hierarchy.
        if (!gameObject.activeInHierarchy) return;
        _title.HideTitleMove(0.5f);
    }

    private void _ChouKaMainEnterMove()
    {
        // The offset equals one screen width in UI units. For example, an aspect of 16/9 at height
        // 720 gives 1280. The panels start one width to the right.
        float cameraAspect = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect;
        float offset = cameraAspect * cWndManager.mUIRootAgentRef.manualHeight;
        jinBiChouKaGo.transform.localPosition += new Vector3(offset, 0, 0);
        zuanShiChouKaGo.transform.localPosition += new Vector3(offset, 0, 0);
        hunShiChouKaGo.transform.localPosition += new Vector3(offset, 0, 0);

        // The panels slide back to their recorded spots with delays of 0.1, 0.2 and 0.3 seconds.
        iTween.MoveTo(jinBiChouKaGo, iTween.Hash("position", jinBiChouKaGo.transform.parent.TransformPoint(_jinBiChouKaPos), "time", 0.5f, "delay", 0.1f));
        iTween.MoveTo(zuanShiChouKaGo, iTween.Hash("position", zuanShiChouKaGo.transform.parent.TransformPoint(_zuanShiChouKaPos), "time", 0.5f, "delay", 0.2f));
        iTween.MoveTo(hunShiChouKaGo, iTween.Hash("position", hunShiChouKaGo.transform.parent.TransformPoint(_hunShiChouKaPos), "time", 0.5f, "delay", 0.3f));
    }

    private void _ChouKaMainReset()
    {
        // Stops any running tweens, puts back the recorded position and scale, and enables the
        // fade-in.
        chouKaMain.GetComponent<AutoTweenAlpha>().enabled = true;

        iTween.Stop(jinBiChouKaGo);
        jinBiChouKaGo.transform.localPosition = _jinBiChouKaPos;
        jinBiChouKaGo.transform.localScale = Vector3.one;
        iTween.Stop(zuanShiChouKaGo);
        zuanShiChouKaGo.transform.localPosition = _zuanShiChouKaPos;
        zuanShiChouKaGo.transform.localScale = Vector3.one;
        iTween.Stop(hunShiChouKaGo);
        hunShiChouKaGo.transform.localPosition = _hunShiChouKaPos;
        hunShiChouKaGo.transform.localScale = Vector3.one;

	    // The title slides in only when the previous screen was not Type_HunShi.
	    if (_preSceneType != SceneType.Type_HunShi)
        {
            _ShowTitleMove();
        }
    }
    #endregion

    #region 选择随机抽卡动画
    private void _JinBiChouKaMove(EventDelegate.Callback del)
    {
        // A multi draw skips the motion and builds the result at once.
        _HideTitleMove();
        // A single draw centers and doubles the JinBi panel and pushes the other two panels one
        // screen width to the right.
        if (_multi)
        {
            del();
            return;
        }
        // The offset is one screen width in UI units, the same value _ChouKaMainEnterMove uses.
        float cameraAspect = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect;
        float offset = cameraAspect * cWndManager.mUIRootAgentRef.manualHeight;
        iTween.MoveTo(jinBiChouKaGo, iTween.Hash("position", jinBiChouKaGo.transform.parent.TransformPoint(new Vector3(0, _jinBiChouKaPos.y, _jinBiChouKaPos.z)), "time", 0.5f));
        iTween.ScaleTo(jinBiChouKaGo, iTween.Hash("scale", Vector3.one * 2, "time", 0.5f));
        iTween.MoveTo(zuanShiChouKaGo, iTween.Hash("position", zuanShiChouKaGo.transform.parent.TransformPoint(_zuanShiChouKaPos + new Vector3(offset, 0, 0)), "time", 0.9f));
        iTween.MoveTo(hunShiChouKaGo, iTween.Hash("position", hunShiChouKaGo.transform.parent.TransformPoint(_hunShiChouKaPos + new Vector3(offset, 0, 0)), "time", 0.9f));

        // The result callback runs after 0.2 seconds, while the 0.5 and 0.9 second tweens are
        // still running.
        StartCoroutine(_Del(del));
    }

    private void _ZuanShiChouKaMove(EventDelegate.Callback del)
    {
        _HideTitleMove();
        if (_multi)
        {
            del();
            return;
        }
        float cameraAspect = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect;
        float offset = cameraAspect * cWndManager.mUIRootAgentRef.manualHeight;
        iTween.ScaleTo(zuanShiChouKaGo, iTween.Hash("scale", Vector3.one * 2, "time", 0.5f));
        iTween.MoveTo(jinBiChouKaGo, iTween.Hash("position", zuanShiChouKaGo.transform.parent.TransformPoint(_zuanShiChouKaPos + new Vector3(-offset, 0, 0)), "time", 0.9f));
        iTween.MoveTo(hunShiChouKaGo, iTween.Hash("position", hunShiChouKaGo.transform.parent.TransformPoint(_hunShiChouKaPos + new Vector3(offset, 0, 0)), "time", 0.9f));

        StartCoroutine(_Del(del));
    }

    private IEnumerator<WaitForSeconds> _Del(EventDelegate.Callback del)
    {
        // Waits 0.2 seconds of scaled time, then calls the callback.
        yield return new WaitForSeconds(0.2f);
        del();
    }

    private void _HunShiChouKaMove()
    {

    }
	#endregion

    #region 读条

    private void _SetChouKaCD()
    {
        // Blocks further draw requests for one second.
        _inChouKaCD = true;
        Invoke("_ResetChouKaCD", 1f);
    }

    private void _ResetChouKaCD()
    {
        _inChouKaCD = false;
    }
    #endregion

    private void _ShopBtnOnClick(GameObject go)
    {
        // Does nothing while the shop function is closed. Otherwise it opens the shop child window
        // at tag 6.
        if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Shop))
        {
            return;
        }
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Shop);
        AllWndInstance.Instance.ShopWndInstance.Comp.SetCurTag(6);
    }

    /// <summary>
    /// Currency of the last JinBi or ZuanShi draw. Type_None is the default before any such draw.
    /// </summary>
    private enum CostType
    {
        Type_None,
        Type_JinBi,
        Type_ZuanShi
    }

    /// <summary>
    /// The screens of this panel. Type_None is the default before the first switch.
    /// </summary>
    private enum SceneType
    {
        Type_None,
        Type_Main,
        Type_HunShi,
        Type_ChouKaShow,
        Type_HeroShow
    }
}
