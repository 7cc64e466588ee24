/*
 * Shows the player's heroes as cards in a scrolling, recycled list, with tabs that filter by class
 * and a bottom bar for the god-bless level. Show refreshes the hero data and GetData rebuilds the
 * sorted, filtered _infoList. FillContent then hands that list to _heroPanel, which calls
 * _OnRefreshItemCallback for each card it lays out. Server callbacks either rebuild the whole list
 * (_OnServantUpdate) or redraw only the bottom bar (_OnHeroBlessLevelCallback). Shared state ties
 * these together: _showHerosList queues cards for the drop-in animation, _shouldPlayEffectGoList
 * collects cards for the level-up frame effect, and ControlCanClick and ControlClickConflict
 * decide whether clicks are accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ReHeroListCpt : BaseSubPanelComp
{
    #region Fields

    public GameObject _templeteGo;

    /// <summary>
    /// Template for one material slot icon. FillItem clones it when a card has fewer slot children
    /// than it needs, and Init hides the template itself.
    /// </summary>
    public GameObject _itemGo;

    /// <summary>
    /// Root of the bottom god-bless bar. FillBottom finds its labels and buttons under it, and the
    /// lazily created fire and button effects are parented to it.
    /// </summary>
    public GameObject _bottomGo;

    /// <summary>
    /// When true, FillContent scrolls back to _SpecialIndex. A hero click sets it to true; a tab
    /// change, or a list that holds a recruitable hero (ConfineIsCanCompose), sets it to false.
    /// </summary>
    private bool _isSpecialRank = true;

    /// <summary>
    /// Data handed to _heroPanel. GetData rebuilds it in place, and it may contain one placeholder
    /// entry with IsUnHero set.
    /// </summary>
    private List<ReHero> _infoList = new List<ReHero>();

    //判断是否需要播放点击按钮特效
    private bool _isShowChouKa = false;

    //是否需要播放升级特效
    private bool _isGodBlessLevelUp;

    //神佑等级  	是客户端做完等级表，通过服务端来检测玩家升级是否成功
    //1.玩家在当前等级成功强化/重铸后，保存当前等级
    //2.发送提升等级指令到服务端，服务端检测材料是否足够（足够就提升等级）
    //3.服务端返回新的等级到客户端，检测当前等级是否＞保存等级（如果当前等级大于保存等级，就判断为升级成功）
    private int _godBlessLevel;

    /// <summary>
    /// Cached prefab asset for the card frame effect, loaded once and never instantiated itself.
    /// PlaySingleEffect makes a copy of it for each card.
    /// </summary>
    private GameObject itemEffectObj;

    /// <summary>
    /// Backing field for the instantiated fire effect, created on first access to _fireEffectGo.
    /// </summary>
    private GameObject fireEffectGo;

    /// <summary>
    /// Backing field for the instantiated button effect, created on first access to _btnEffectGo.
    /// </summary>
    private GameObject btnEffectGo;

    /// <summary>
    /// Recycling drag panel that owns the card objects. Init looks it up under Center/HeroPanel
    /// only when it was not assigned beforehand.
    /// </summary>
    public UIDragPanelOptimise _heroPanel;

    /// <summary>
    /// Last index reported by _OnRefreshIndexCallback. FillContent scrolls back to it so a refill
    /// keeps the scroll position.
    /// </summary>
    private int _SpecialIndex = 0;

    /// <summary>
    /// 英雄界面，标签类型都和数据库定义的一致， 0全部 表示那个标签
    /// 0全部，1守护，2突击，3辅助，4先锋，5支援
    /// </summary>
    private int _tabType;

    /// <summary>
    /// Top title bar created in AddReference. GetBackPostion reads its back button from here.
    /// </summary>
    private GameObject goTop;

    /// <summary>
    /// Horizontal step between material slot icons. FillItem places three icons per row, so slot 4
    /// lands at column 1, row 1, which is (36.8, -33.3).
    /// </summary>
    private readonly float posX = 36.8f;

    /// <summary>
    /// Vertical step between rows of material slot icons. It is negative, so later rows sit lower.
    /// </summary>
    private readonly float posY = -33.3f;

    /// <summary>
    /// Maps a star rank to the sprite name used for each corner piece. InitCornerDic fills ranks 2
    /// to 7, and FillCornerAndKuang reads from it.
    /// </summary>
    private Dictionary<int, Dictionary<CornerType, string>> _cornerDic;

    /// <summary>
    /// Set when a refreshed card shows the hero that the guide is waiting for. ShowGuide polls it
    /// each frame.
    /// </summary>
    private bool hasGuideHero = false;

    /// <summary>
    /// Subscription for hero property array updates. It is attached in AddEventListener and ended
    /// in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>();

    /// <summary>
    /// Subscription for changes to the god-bless level. It is paired with
    /// _OnHeroBlessLevelCallback.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _HeroBlessLevelCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    //序列
    public enum CornerType
    {
        /// <summary>
        /// Side corner sprite, used for both CornerLeft and CornerRight on owned heroes.
        /// </summary>
        Kuang = 0,

        /// <summary>
        /// Sprite for the four small corner points, shown from FrameStyle 3 upward.
        /// </summary>
        Point = 1,

        /// <summary>
        /// Large top ornament, shown only at FrameStyle 5 or higher.
        /// </summary>
        BigZS = 2,

        /// <summary>
        /// Small bottom ornament, shown from FrameStyle 4 upward.
        /// </summary>
        SmallZS = 3,

        /// <summary>
        /// Sprite for the bottom left and right frame bars, shown from FrameStyle 2 upward.
        /// </summary>
        BottomFrame = 4,
    }

	//灰底背景
    private UIAtlas greyAtlas;

    /// <summary>
    /// Loads the grey item atlas object on first use and keeps it. OnDestroy destroys the loaded
    /// object.
    /// </summary>
    private UIAtlas _greyAtlas {
        get {
            if(greyAtlas == null) {
                greyAtlas = ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlas;
        }
    }

	//彩色背景
    private UIAtlas normalAtlas;

    /// <summary>
    /// Loads the coloured item atlas on first use. It is used for equipped material icons and
    /// destroyed in OnDestroy.
    /// </summary>
    private UIAtlas _normalAtlas {
        get {
            if(normalAtlas == null) {
                normalAtlas = ResourceMoudle.LoadGameObject("UIItemAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return normalAtlas;
        }
    }

    private UIAtlas greyAtlasCommon;

    /// <summary>
    /// Loads the grey common atlas on first use. Unowned job and element icons and unequipped slot
    /// frames use it.
    /// </summary>
    private UIAtlas _greyAtlasCommon {
        get {
            if(greyAtlasCommon == null) {
                greyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlasCommon;
        }
    }

    private UIAtlas greyAtlasHeroNew;

    /// <summary>
    /// Loads the grey hero-card atlas on first use. GetHeroNewAtlas(false) and the disabled
    /// level-up button use it.
    /// </summary>
    private UIAtlas _greyAtlasHeroNew {
        get {
            if(greyAtlasHeroNew == null) {
                greyAtlasHeroNew = ResourceMoudle.LoadGameObject("UIHeroNewGray", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlasHeroNew;
        }
    }

    /// <summary>
    /// Placed in the scene only so that Init can take its atlas as the normal hero-card atlas. That
    /// atlas is never loaded or destroyed here.
    /// </summary>
    public UISprite NormalHeroNewAtlasSprite;

    /// <summary>
    /// Source of the normal common atlas, which Init reads once from this sprite.
    /// </summary>
    public UISprite NormalCommonAtlasSprite;

    private UIAtlas _normalAtlasHeroNew;

    private UIAtlas _normalAtlasCommon;

    /// <summary>
    /// Returns the loaded prefab asset itself. Callers must instantiate it rather than parent it.
    /// </summary>
    private GameObject _itemEffectObj {
        get {
            if(null == itemEffectObj) {
                itemEffectObj = ResourceMoudle.LoadAsset<GameObject>("Effect_Ui_P_ReHeroList_DaZhuZai_kuang1_xiugai", ResType.T_DynamicUIPrefab);
            }
            return itemEffectObj;
        }
    }

    /// <summary>
    /// Instantiates the button glow once under the bottom bar at a fixed offset. It ties every
    /// UIRenderQueue in the glow to the UIPanel on this object's parent at queue 10, so the glow
    /// draws in that panel's order.
    /// </summary>
    private GameObject _btnEffectGo {
        get {
            if(null == btnEffectGo) {
                GameObject resGO = ResourceMoudle.LoadAsset<GameObject>("Effect_ui_P_ReHeroList_DaZhuZai_anniu", ResType.T_DynamicUIPrefab);
                btnEffectGo = GameObject.Instantiate(resGO) as GameObject;
                btnEffectGo.transform.parent = _bottomGo.transform;
                btnEffectGo.transform.localPosition = new Vector3(388f, -9f, 0);
                btnEffectGo.transform.localScale = Vector3.one;
                UIRenderQueue[] uiRenderObj = btnEffectGo.GetComponentsInChildren<UIRenderQueue>();
                for(int i = 0; i < uiRenderObj.Length; i++) {
                    uiRenderObj[i].RenderRoot = base.gameObject.transform.parent.GetComponent<UIPanel>();
                    uiRenderObj[i].renderQueue = 10;
                }
            }
            return btnEffectGo;
        }
    }

    /// <summary>
    /// Instantiates the fire effect once under the bottom bar, with the same render-queue binding
    /// as the button effect. DisplayEffect turns it on or off.
    /// </summary>
    private GameObject _fireEffectGo {
        get {
            if(null == fireEffectGo) {
                GameObject resGO = ResourceMoudle.LoadAsset<GameObject>("Effect_UI_16517", ResType.T_DynamicUIPrefab);
                fireEffectGo = GameObject.Instantiate(resGO) as GameObject;
                fireEffectGo.transform.parent = _bottomGo.transform;
                fireEffectGo.transform.localPosition = new Vector3(187f, 6.2f, -61.6f);
                fireEffectGo.transform.localScale = Vector3.one;
                UIRenderQueue[] uiRenderObj = fireEffectGo.GetComponentsInChildren<UIRenderQueue>();
                for(int i = 0; i < uiRenderObj.Length; i++) {
                    uiRenderObj[i].RenderRoot = base.gameObject.transform.parent.GetComponent<UIPanel>();
                    uiRenderObj[i].renderQueue = 10;
                }
            }
            return fireEffectGo;
        }
    }

    /// <summary>
    /// Shared tween. Its tweenFactor is copied into every card's KeZhao sprite so that all the
    /// pulsing overlays stay in phase.
    /// </summary>
    public TweenAlpha publicSprite;

    /// <summary>
    /// 按照规定的数量，显示英雄有动画效果
    /// </summary>
    private int _showHerosNum = 9;

    /// <summary>
    /// Cards queued for the drop-in animation. FillContent, OnClickTab and AddReference clear it.
    /// </summary>
    private List<GameObject> _showHerosList = new List<GameObject>();

    /// <summary>
    /// Maps a hero ID to the card first registered for it. It is cleared only in AddReference, so a
    /// refill keeps the earlier entries.
    /// </summary>
    public Dictionary<int, GameObject> ShowHerosDic {
        get { return _showHerosDic; }
    }

    private Dictionary<int, GameObject> _showHerosDic = new Dictionary<int,GameObject>();

    /// <summary>
    /// 播放卷轴特效的tileGo列表
    /// </summary>
    private List<GameObject> _shouldPlayEffectGoList = new List<GameObject>();

    /// <summary>
    /// OnShenYouLevel and OnOpenShenYou set it to false while a level-up request is pending, and
    /// OpenGodBlessLevelUpSuccessUi sets it back to true.
    /// </summary>
    bool ControlCanClick = true;  //表示按钮在转移界面的时候先不要有反应，不能再次点击按钮，转移界面结束在改变其状态

    /// <summary>
    /// Each click handler clears it and schedules SetStatue one second later, so repeated clicks
    /// within that second are ignored.
    /// </summary>
    bool ControlClickConflict = true;//限制英雄界面滑动与英雄合成按钮冲突

    /// <summary>
    /// Opens tipPanel when clicked, as wired in Init.
    /// </summary>
    public GameObject infoBtn;

    /// <summary>
    /// Help panel. Its BackBtn and Shader children both close it.
    /// </summary>
    public GameObject tipPanel;

    private float _alphaValue = 0.8f;

    #endregion


    #region Refrence Methods

    /// <summary>
    /// Sets up the panel once. It creates the top bar with OnBackWin as the back action, runs Init,
    /// and then empties the animation bookkeeping so no cards from an earlier session stay queued.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        _heroPanel.coroutineUpdateData = false;
        goTop  = UICommon.LoadTopTitle(transform, ETopType.E_None, "YingXiongLieBiao", OnBackWin);

        Init();

        _showHerosList.Clear();
        _showHerosDic.Clear();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Every hero property change calls _OnServantUpdate, which rebuilds the list and refills
        // it.
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback,
                _OnServantUpdate);
        Player.LocalPlayer.Property.HeroBlessLevel.CallbackList.Attach(_HeroBlessLevelCallback, _OnHeroBlessLevelCallback);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ends both subscriptions so that a hidden panel no longer reacts to server updates.
        _ServantCallback.End();
        _HeroBlessLevelCallback.End();
    }

    /// <summary>
    /// Refreshes the shared hero list before GetData reads it, then defers the fill to
    /// AsynFillContent.
    /// </summary>
    public override void Show()
    {
        base.Show();
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();
        GetData();

        StartCoroutine(AsynFillContent());
    }

    /// <summary>
    /// Waits until the end of the frame before activating the panel, so the panel is shown and
    /// filled only after the current frame finishes.
    /// </summary>
    private IEnumerator AsynFillContent()
    {
        yield return new WaitForEndOfFrame();
        _heroPanel.gameObject.SetActive(true);
        _heroPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
        FillContent();
    }

    public override void Hide()
    {
        base.Hide();
    }

    #endregion

    #region Private Methods

    private void _InfoBtnOnClick(GameObject go)
    {
        tipPanel.SetActive(true);
    }

    private void _TipPanelCloseOnClick(GameObject go)
    {
        tipPanel.SetActive(false);
    }

    /// <summary>
    /// Wires the tabs, help panel and bottom bar, and fills the bottom bar once. AddReference calls
    /// it.
    /// </summary>
    private void Init()
    {
        // Raises the UpStar notification with talk ID 1 each time the panel is set up.
        NotifyCenter.FireEvent(IEventType.UpStar, new IEventTalkID(1));

        // centerGo is needed only when _heroPanel has to be looked up.
        GameObject centerGo = GetGo(gameObject, "Center");
        ControlCanClick = true;

        if(_heroPanel == null)
        {
            _heroPanel = this.GetElement<UIDragPanelOptimise>(centerGo, "HeroPanel");
            _heroPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
        } 

        #region 设置标签页面按钮的点击事件，设置标签上的文字

        // Each tab button gets OnClickTab and a localized label. OnClickTab tells the tabs apart
        // by the button's object name.
        GameObject tabGo = GetGo(gameObject, "AnchorsTop/Tabs");


        GameObject btnGo = GetGo(tabGo, "AllBtn");
        UIEventListener.Get(btnGo).onClick = OnClickTab;
        SetLabText(btnGo, _GetTextName(370));

        btnGo = GetGo(tabGo, "DefBtn");
        UIEventListener.Get(btnGo).onClick = OnClickTab;
        SetLabText(btnGo, _GetTextName(15365));

        
        btnGo = GetGo(tabGo, "AssaBtn");
        UIEventListener.Get(btnGo).onClick = OnClickTab;
        SetLabText(btnGo, _GetTextName(15367));

        btnGo = GetGo(tabGo, "ExpoBtn");
        UIEventListener.Get(btnGo).onClick = OnClickTab;
        SetLabText(btnGo, _GetTextName(15368));

        btnGo = GetGo(tabGo, "AssiBtn");
        UIEventListener.Get(btnGo).onClick = OnClickTab;
        SetLabText(btnGo, _GetTextName(15369));


        UIEventListener.Get(infoBtn).onClick = _InfoBtnOnClick;
        // Both the back button and the shaded background close the tip panel.
        UIEventListener.Get(tipPanel.transform.Find("BackBtn").gameObject).onClick = _TipPanelCloseOnClick;
        UIEventListener.Get(tipPanel.transform.Find("Shader").gameObject).onClick = _TipPanelCloseOnClick;
        // Must run before any card is filled, because FillCornerAndKuang reads _cornerDic.
        InitCornerDic();
        _itemGo.SetActive(false);
        // The normal atlases are taken from the scene sprites here. FillBottom, called just after,
        // needs _normalAtlasHeroNew already set.
        if (_normalAtlasHeroNew == null)
            _normalAtlasHeroNew = NormalHeroNewAtlasSprite.atlas;
        if (_normalAtlasCommon == null)
 	        _normalAtlasCommon = NormalCommonAtlasSprite.atlas;
        FillBottom();
        #endregion
    }

    /// <summary>
    /// Each tab has Select and UnSelect label children. Both get the same text but different label
    /// styles, so the tab looks right in either state.
    /// </summary>
    void SetLabText(GameObject go,string str)
    {
        UILabel lab = this.GetElement<UILabel>(go, "Select/Label");
        lab.text = str;
        UICommon.SetLabEffectByType(lab, LabType.SelectTab);
        lab = this.GetElement<UILabel>(go, "UnSelect/Label");
        lab.text = str;
        UICommon.SetLabEffectByType(lab, LabType.UnSelectTab);
    }


    /// <summary>
    /// Resets the per-fill bookkeeping first, because Begin triggers _OnRefreshItemCallback for the
    /// visible cards and those callbacks fill the lists again.
    /// </summary>
    private void FillContent()
    {
        _showHerosList.Clear();
        _shouldPlayEffectGoList.Clear();
        hasGuideHero = false;
        _heroPanel.Begin(_infoList, _OnRefreshItemCallback, 7, 0, 0f, null, _OnRefreshIndexCallback);
        // Restores the scroll position only when _isSpecialRank is set. Otherwise the list starts
        // where Begin leaves it.
        if(_isSpecialRank)
        _heroPanel.ForceScroll(_SpecialIndex);
        // The bottom bar is redrawn on every fill, because the total fight value depends on the
        // hero list.
        FillBottom();
    }

    /// <summary>
    /// Runs when the panel reports an index change. It copies publicSprite's tween phase into each
    /// KeZhao overlay under the panel's gc container, so recycled cards pulse in step, and it
    /// records the index for FillContent.
    /// </summary>
    protected void _OnRefreshIndexCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go,object dataElement)
    {
        Transform gcTrans = _heroPanel.transform.Find("gc");
        int childCount = gcTrans.childCount;
        for(int i = 0; i < childCount; ++i)
        {
            Transform childTrans = gcTrans.GetChild(i);
            if(childTrans == null)
            {
                continue;
            }
            childTrans.Find("Normal/KeZhao/Sprite").GetComponent<TweenAlpha>().tweenFactor = publicSprite.tweenFactor;
        }
        _SpecialIndex = index;
    }

    /// <summary>
    /// Draws the bottom god-bless bar from the requirement stored for the current level.
    /// </summary>
    private void FillBottom()
    {
        GodBlessingData nextData = UIDataMgr.Ins.UIGodBless.GetGodBlessData(UIDataMgr.Ins.UIGodBless.Level);

        UITexture _sliderVal = this.GetElement<UITexture>(_bottomGo, "Bar");
        // NeedNum of 0 shows a full bar. Otherwise the bar is the ratio, so 30 blessing out of 120
        // needed gives 0.25.
        _sliderVal.fillAmount = nextData.NeedNum == 0 ? 1 : (float)Player.LocalPlayer.GoldBlessNum/(float)nextData.NeedNum;

        UILabel _lblName = this.GetElement<UILabel>(_bottomGo, "LevelName");
        _lblName.text = _GetTextName(15453);
        _lblName = this.GetElement<UILabel>(_bottomGo, "JinDuLab");
        // With NeedNum of 0, the label shows the current count on both sides, for example 30/30.
        _lblName.text = string.Format("{0}/{1}", Player.LocalPlayer.GoldBlessNum, nextData.NeedNum == 0 ? Player.LocalPlayer.GoldBlessNum : nextData.NeedNum);
        _lblName = this.GetElement<UILabel>(_bottomGo, "FightNum");

        _lblName.text = UICommon.GetFightValueStr(GetTotalFightNum(), UICommon.ValType.Image);
        _lblName = this.GetElement<UILabel>(_bottomGo, "LevelNum");
        _lblName.text = UIDataMgr.Ins.UIGodBless.Level.ToString();
        // Enough means the requirement is met and NeedNum is not 0. For example, 120 of 120 is
        // enough, but any count with NeedNum 0 is not.
        bool hasEnough = Player.LocalPlayer.GoldBlessNum >= nextData.NeedNum && nextData.NeedNum != 0;
        GameObject itemGo = GetGo(_bottomGo, "Up");

        if(hasEnough)
        {
            itemGo.transform.Find("Spr2").GetComponent<UISprite>().atlas = _normalAtlasHeroNew;
            _bottomGo.transform.Find("Effect_UI_16517_guang").gameObject.SetActive(true);
            // The level-up click is bound only when enough blessing is held; otherwise it is
            // cleared, so the greyed button does nothing.
            UIEventListener.Get(itemGo).onClick = OnShenYouLevel;
        }
        else
        {
            itemGo.transform.Find("Spr2").GetComponent<UISprite>().atlas = _greyAtlasHeroNew;
            _bottomGo.transform.Find("Effect_UI_16517_guang").gameObject.SetActive(false);
            UIEventListener.Get(itemGo).onClick = null;
        }

        // The centre of the bar opens OnOpenShenYou in both states, and that handler decides
        // between levelling up and showing details.
        UIEventListener.Get(GetGo(_bottomGo, "Bg/Center")).onClick = OnOpenShenYou;

        // A new delayed effect toggle starts on every call, including each refill and level
        // change.
        StartCoroutine(DisplayEffect(hasEnough));
        
    }

    //神佑值不足或者没有下一级钻石的时候 特效不显示
    IEnumerator DisplayEffect(bool enable)
    {
        // After 1.2 seconds the effects are switched to match the state. Reading the properties
        // creates both effects on first use, even when they are being hidden.
        yield return new WaitForSeconds(1.2f);
        if(null != _fireEffectGo)
        {
            _fireEffectGo.SetActive(enable);
        }
        if(null != _btnEffectGo)
        {
            _btnEffectGo.SetActive(enable);
        }
    }

    /// <summary>
    /// Sums FightNum over owned, non-placeholder heroes in the full hero list, not the tab-filtered
    /// _infoList, so the total does not change with the tab.
    /// </summary>
    private int GetTotalFightNum()
    {
        int sum_fight = 0;
        List<ReHero> heroInfoList = UIDataMgr.Ins.HeroDataMgr.HeroInfoList;
        for(int i = 0; i < heroInfoList.Count; i++)
        {
            if(heroInfoList[i].IsUnHero == false && heroInfoList[i].IsOwn == true)
            {
                sum_fight += heroInfoList[i].FightNum;
            }
        }

        return sum_fight;
    }


    /// <summary>
    /// Fills one recycled card for the hero in data. The panel calls it for each card it lays out.
    /// </summary>
    private void _OnRefreshItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject goParent, object data)
    {
        // Stops any leftover drop-in tween on the recycled card before repositioning it.
        iTween t = goParent.GetComponent<iTween>();
        if(t != null)
            t.enabled = false;

        ReHeroListTemplateView templeteView = goParent.GetComponent<ReHeroListTemplateView>();
        // Objects without the card view component are left untouched.
        if(templeteView == null)
        {
            return;
        }
        ReHero heroInfo = data as ReHero;
        // The card is named after the hero's NameID. OnClickHeroItem parses this name back to find
        // the hero.
        goParent.name = heroInfo.Hero.NameID.ToString();
        templeteView.CornerMask.ItemId = heroInfo.ID.ToString();

        UIEventListener.Get(goParent).onClick = OnClickHeroItem;

        // The placeholder card shows only the UnNormal state with a tip text. Its collider is
        // disabled so that it cannot be clicked.
        if(heroInfo.IsUnHero)
        {
            #region 如果是半神将  设置按钮状态
            templeteView.Normal.SetActive(false);
            templeteView.UnNormal.SetActive(true);
            templeteView.LblTips.text = _GetTextName(16018);
            templeteView.BoxCollider.enabled = false;
            if(_showHerosList.Count <= _showHerosNum)
            {
                SetDynamicEffect(goParent, heroInfo.Hero.ID);
            }
            return;
            #endregion
        }

        #region 未招募半神将处理//没有的时候，加特效
        // Owned heroes' cards join the level-up effect list until it holds nine. An unowned hero's
        // card is removed from that list only while the list holds fewer than nine.
        if(heroInfo.IsOwn && !_shouldPlayEffectGoList.Contains(goParent) && _shouldPlayEffectGoList.Count < _showHerosNum)
        {
            _shouldPlayEffectGoList.Add(goParent);
        }
        else if(!heroInfo.IsOwn && _shouldPlayEffectGoList.Contains(goParent) && _shouldPlayEffectGoList.Count < _showHerosNum)
        {
            _shouldPlayEffectGoList.Remove(goParent);
        }
        templeteView.BoxCollider.enabled = true;
        if(templeteView.CornerMask != null)
        {
            // For real heroes, the corner mask is keyed by the hero's definition ID, replacing the
            // ReHero ID set above.
            templeteView.CornerMask.ItemId = heroInfo.Hero.ID.ToString();
        }

        #endregion

        templeteView.Normal.SetActive(true);
        templeteView.UnNormal.SetActive(false);


        
        #region 头像
        UITexture _sprHead = templeteView.HeroIcon;
        // Shows the central vertical strip of the portrait: x from 0.372 with width 0.255 of the
        // source and the full height, drawn at 128 by 512.
        UICommon.GetTextureByName(_sprHead, heroInfo.Hero.YuanHua, heroInfo.IsOwn);
        _sprHead.height = 512;
        _sprHead.width = 128;
        _sprHead.uvRect = new Rect(0.372f, 0, 0.255f, 1);
        #endregion

        #region 职业
        UISprite _sprJob = templeteView.Job;
        // The class icon comes from DefinitionType, the same value the tabs filter on. Unowned
        // heroes get the grey atlas.
        _sprJob.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)heroInfo.Hero.DefinitionType);
        if(heroInfo.IsOwn)
            _sprJob.atlas = _normalAtlasCommon;
        else
            _sprJob.atlas = _greyAtlasCommon;
        #endregion

        #region 元素
        _sprJob = templeteView.Element;
        _sprJob.spriteName = UICommon.GetHeroElementSpr(heroInfo.Hero.ElementType);
        if(heroInfo.IsOwn)
            _sprJob.atlas = _normalAtlasCommon;
        else
            _sprJob.atlas = _greyAtlasCommon;
        #endregion

        #region 名字
        // Owned names are coloured by rank. The unowned branch below replaces this with a grey
        // name.
        templeteView.LblName.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(heroInfo.StarUpData.Rank), _GetTextName(heroInfo.Hero.NameID));
        #endregion

        #region 资质
        templeteView.LblZiZhi.text = heroInfo.BreakData.Name;
        #endregion

        #region 等级
        templeteView.LblLevel.text = heroInfo.CurLevel.ToString();
        // Levels above 100 get tighter letter spacing. 100 gives 1.0 and keeps spacing 0, while
        // 101 gives 1.01 and sets -1.
        if(heroInfo.CurLevel / 100f > 1)
        {
            templeteView.LblLevel.spacingX = -1;
        }
        else
        {
            templeteView.LblLevel.spacingX = 0;
        }
        #endregion

        #region 进度
        templeteView.LblJinDu.text = string.Format("{0}{1}", _GetTextName(16019), UICommon.GetHeroRankText(heroInfo.Hero.HeroRankText));
        #endregion

        if(heroInfo.IsOwn)
        {
        }
        else
        {
            templeteView.LblName.text = "[b4b4b4]" + _GetTextName(heroInfo.Hero.NameID) + "[-]";
        }

        #region 设置发生等级
        // Slot 0 takes the hero's preview value as its colour level, slot 1 is fixed at level 0,
        // and slot 2 uses 1 when awakened and 0 otherwise.
        SetFaShen(templeteView.spShen, ReHeroHelper.GetCurrPreviewIDByRehero(heroInfo), 0);
        #endregion

    	#region 设置升级等级
        SetFaShen(templeteView.SpSheng, 0, 1);
        #endregion

        #region 绝技等级
        SetFaShen(templeteView.spJue, heroInfo.IsAwake == true ? 1 : 0, 2);
        #endregion

    	#region 设置kuang图片颜色变化
	    // Frame pieces use the coloured or grey card atlas depending on ownership.
	    templeteView.Bg1Di.atlas = heroInfo.IsOwn ? _normalAtlasHeroNew : _greyAtlasHeroNew;
        templeteView.Bg2Left.atlas = heroInfo.IsOwn ? _normalAtlasHeroNew : _greyAtlasHeroNew;
        templeteView.Bg2Right.atlas = heroInfo.IsOwn ? _normalAtlasHeroNew : _greyAtlasHeroNew;
        #endregion

        templeteView.Bg2LeftWhite.gameObject.SetActive(false);
        templeteView.Bg2RightWhite.gameObject.SetActive(false);

        //设置可召唤英雄图片的特效，出现时的初始设置
        if(heroInfo.IsCanGet && heroInfo.IsOwn == false)
        {
            templeteView.KeZhao.SetActive(true);
            templeteView.KeZhao.transform.Find("Sprite").GetComponent<TweenAlpha>().tweenFactor = publicSprite.tweenFactor;
        }
        else
        {
            templeteView.KeZhao.SetActive(false);
        }

        #region 设置Star
        FillStar(heroInfo.StarUpData, heroInfo.IsOwn, templeteView.StarIcons);
        #endregion

        #region 设置item
        // Owned heroes show their six rank materials, while unowned heroes show chip progress
        // instead.
        if(heroInfo.IsOwn)
        {
            templeteView.ItemsContainer.SetActive(true);
            FillItem(heroInfo, templeteView.ItemsContainer);
            templeteView.JinDuContainer.SetActive(false);
        }
        else
        {
            templeteView.JinDuContainer.SetActive(true);
            FillJinDu(heroInfo, templeteView);
            templeteView.ItemsContainer.SetActive(false);
        }
        #endregion

        #region 设置角标框
        FillCornerAndKuang(heroInfo.StarUpData, heroInfo.BreakData, templeteView, heroInfo.IsOwn);
        #endregion

        // Registers the card for the drop-in animation while the queue is within the limit.
        if(_showHerosList.Count <= _showHerosNum)
        {
            SetDynamicEffect(goParent, heroInfo.Hero.ID);
        }
        templeteView.CornerMask.SetTargetActive();

        // Marks that the guide hero's card has been drawn, which releases ShowGuide.
        if(heroInfo.Hero.NameID == NewGuideTempID)
        {
            hasGuideHero = true;
        }
    }

    /// <summary>
    /// Builds the sprite name from the colour prefix for value plus the suffix for type (0 Shen, 1
    /// Sheng, 2 Jue). Value 2 with type 0 gives "Lan_Shen". Both value branches build the name the
    /// same way, and a type outside 0 to 2 leaves the sprite unchanged.
    /// </summary>
    private void SetFaShen(UISprite sprit, int value, int type)
    {
        if(type < 0 || type > 2)
        {
            return;
        }

        if(value <= 0)
        {
            switch(type)
            {
                case 0:
                    sprit.spriteName = GetColorStr(value) + "Shen";
                    break;
                case 1:
                    sprit.spriteName = GetColorStr(value) + "Sheng";
                    break;
                case 2:
                    sprit.spriteName = GetColorStr(value) + "Jue";
                    break;
            }
        }
        else
        {
            switch(type)
            {
                case 0:
                    sprit.spriteName = GetColorStr(value) + "Shen";
                    break;
                case 1:
                    sprit.spriteName = GetColorStr(value) + "Sheng";
                    break;
                case 2:
                    sprit.spriteName = GetColorStr(value) + "Jue";
                    break;
            }
        }
    }

    /// <summary>
    /// Maps levels 0 to 5 to colour prefixes. Any other level gives an empty prefix, so SetFaShen
    /// would produce just the suffix.
    /// </summary>
    string GetColorStr(int level)
    {
        switch(level)
        {
            case 0:
                return "Hui_Cheng_";
            case 1:
                return "Lv_";
            case 2:
                return "Lan_";
            case 3:
                return "Zi_";
            case 4:
                return "Cheng_";
            case 5:
                return "Hong_";
            default:
                return string.Empty;
        }
    }


    /// <summary>
    /// 设置显示的英雄的特效
    /// </summary>
    /// <param name="go"></param>
    /// <param name="id"></param>
    private void SetDynamicEffect(GameObject go, int id)
    {
        if(!_showHerosList.Contains(go))
        {
            _showHerosList.Add(go);
        }

        // Only the first card seen for a hero ID is kept.
        if(!_showHerosDic.ContainsKey(id))
        {
            _showHerosDic[id] = go;
        }

        if(!UIDataMgr.Ins.HeroDataMgr.IsShowHeroListDynamicEffect)
        {
            return;
        }
        
        //开始的时候隐藏
        go.SetActive(false);
        // Cancelling before invoking collapses repeated calls into a single deferred
        // StartShowHeros.
        CancelInvoke("StartShowHeros");
        Invoke("StartShowHeros", 0);

    }

    /// <summary>
    /// Disables dragging, lifts every queued card to y=500, and moves each back to y=0 over 0.2
    /// seconds with a delay of 0.1 times its position plus one. With three cards the delays are
    /// 0.1, 0.2 and 0.3 seconds, and only the last card's tween calls _ResetHeroPanel when it
    /// finishes.
    /// </summary>
    private void StartShowHeros()
    {
        _heroPanel.GetComponent<UIDragPanelOptimise>().enabled = false;
        for(int i = 0; i < _showHerosList.Count; i++)
        {
            _showHerosList[i].SetActive(true);
            iTween.Stop(_showHerosList[i]);
            _showHerosList[i].transform.localPosition = new Vector3(_showHerosList[i].transform.localPosition.x, 500, 0);

            if (i == _showHerosList.Count - 1)
            {
                iTween.MoveTo(_showHerosList[i], iTween.Hash("position", new Vector3(_showHerosList[i].transform.localPosition.x, 0, 0),
                                                             "islocal", true,
                                                             "time", 0.2f,
                                                             "delay", 0.1f * (i + 1),
                                                             "oncomplete", "_ResetHeroPanel",
                                                             "oncompletetarget", gameObject));
            }
            else
            {
                iTween.MoveTo(_showHerosList[i], iTween.Hash("position", new Vector3(_showHerosList[i].transform.localPosition.x, 0, 0),
                                                             "islocal", true,
                                                             "time", 0.2f,
                                                             "delay", 0.1f * (i + 1)));
            }

        }

    }

    /// <summary>
    /// Re-enables dragging and clears the animation flag, so later fills show cards without the
    /// drop-in.
    /// </summary>
    private void _ResetHeroPanel()
    {
        _heroPanel.GetComponent<UIDragPanelOptimise>().enabled = true;
        UIDataMgr.Ins.HeroDataMgr.IsShowHeroListDynamicEffect = false;
    }

    /// <summary>
    /// Icons whose array index is below StarNum get the rank's star, and the rest get the rank-0
    /// star. With StarNum 3 and five icons, the first three show the rank star. Both ownership
    /// branches do the same.
    /// </summary>
    private void FillStar(StarUp star, bool isOwn, UISprite[] sp_array)
    {
        foreach (var sp in sp_array)
        {
            if (isOwn)
            {
                // Array.IndexOf finds the icon's position by reference, so each element of
                // sp_array must be distinct.
                if (star.StarNum > Array.IndexOf(sp_array, sp))
                {
                    sp.spriteName = UICommon.GetStarName(star.Rank);
                }
                else
                {
                    sp.spriteName = UICommon.GetStarName(0);
                }
            }
            else 
            {
                if (star.StarNum > Array.IndexOf(sp_array, sp))
                {
                    sp.spriteName = UICommon.GetStarName(star.Rank);
                }
                else
                {
                    sp.spriteName = UICommon.GetStarName(0);
                }
            }
        }
    }

    /// <summary>
    /// Reuses the slot children already under goParent, creates the missing ones from _itemGo on
    /// the three-column grid, and hides any extra children.
    /// </summary>
    private void FillItem(ReHero info, GameObject goParent)
    {
        GameObject go;

        GameUnitRankStruct rankStruct = ViSealedDB<GameUnitRankStruct>.Data(info.Hero.ID * 1000 + info.CurRank);
        MaterialStruct materialStruct = rankStruct.Material.Data;

        int childCount = goParent.transform.childCount;
        List<NeedItem> needItems;
        GetNeedItems(info, out needItems);


        int i = 0;
        for(; i < needItems.Count; i++)
        {

            if(i < childCount)
            {
                go = goParent.transform.GetChild(i).gameObject;
            }
            else
            {
                go = GameObject.Instantiate(_itemGo) as GameObject;
                go.transform.parent = goParent.transform;
                go.transform.localPosition = new Vector3((i % 3) * posX, ( i / 3) * posY, 0);
                go.transform.localScale = Vector3.one;
                go.transform.localEulerAngles = Vector3.zero;
                go.name = i.ToString();
            }

            go.SetActive(true);
            // IsRankSlotActive(i) tells SetIcon whether slot i is already filled, which decides
            // the coloured or grey look.
            SetIcon(go, needItems[i], info.IsRankSlotActive(i),info.CurLevel);
        }

        for(int j = i; j < childCount; j++)
        {
            goParent.transform.GetChild(j).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Draws one material slot. Null arguments leave it unchanged.
    /// </summary>
    private void SetIcon(GameObject go, NeedItem item, bool isEquip, int level)
    {
        if(go == null || item == null)
        {
            return;
        }
        
        UISprite _sprRank = this.GetElement<UISprite>(go, "RankBg");
        UISprite _sprBg = this.GetElement<UISprite>(go, "Sprite");
        UISprite _sprKuang = this.GetElement<UISprite>(go, "Di");
        _sprRank.spriteName = UICommon.GetItemSprNameByRank(item.Item.m_Rank);
        _sprBg.spriteName = item.Item.m_Icon;
        // The frame name is the part after the first underscore of the rank sprite plus "Di", so a
        // rank sprite named A_B gives "BDi". The rank sprite name needs at least one underscore.
        _sprKuang.spriteName = _sprRank.spriteName.Split('_')[1] + "Di";
        
        UISprite _sprAdd = this.GetElement<UISprite>(go, "Add");

        // Filled slots use the coloured atlases with no plus mark.
        if(isEquip)
        {
            _sprBg.atlas = _normalAtlas;
            _sprRank.atlas = _normalAtlasCommon;
            _sprKuang.atlas = _normalAtlasCommon;
			_sprAdd.gameObject.SetActive(false);
        }
        else
        {
            int count = Player.LocalPlayer.GetItemCount(item.Id);
            bool isEnough = count >= item.Num;
            _sprBg.atlas = _greyAtlas;
            _sprRank.atlas = _greyAtlasCommon;
            _sprKuang.atlas = _greyAtlasCommon;
            _sprAdd.gameObject.SetActive(false);

            // An empty slot shows a plus when the player holds enough of the item. The plus is red
            // when the item needs a higher level than the hero has, and green otherwise.
            if (isEnough)
            {
                _sprAdd.gameObject.SetActive(true);
                if (item.Level > level)
                {
                    _sprAdd.spriteName = "JiaHao__hong";
                }
                else
                {
                    _sprAdd.spriteName = "JiaHao_Lv";
                }
            }
        }
    }


    /// <summary>
    /// Builds the six slot requirements from the hero's BreakData in slot order 1 to 6: item,
    /// required level and count. FillItem relies on this order matching IsRankSlotActive(i).
    /// </summary>
    private void GetNeedItems(ReHero info, out List<NeedItem> lst)
    {

        lst = new List<NeedItem>();
        NeedItem item1 = new NeedItem(info.BreakData.SlotItem1, info.BreakData.SlotReqLevel1, info.BreakData.SlotItemNum1);
        lst.Add(item1);

        NeedItem item2 = new NeedItem(info.BreakData.SlotItem2, info.BreakData.SlotReqLevel2, info.BreakData.SlotItemNum2);
        lst.Add(item2);

        NeedItem item3 = new NeedItem(info.BreakData.SlotItem3, info.BreakData.SlotReqLevel3, info.BreakData.SlotItemNum3);
        lst.Add(item3);

        NeedItem item4 = new NeedItem(info.BreakData.SlotItem4, info.BreakData.SlotReqLevel4, info.BreakData.SlotItemNum4);
        lst.Add(item4);

        NeedItem item5 = new NeedItem(info.BreakData.SlotItem5, info.BreakData.SlotReqLevel5, info.BreakData.SlotItemNum5);
        lst.Add(item5);

        NeedItem item6 = new NeedItem(info.BreakData.SlotItem6, info.BreakData.SlotReqLevel6, info.BreakData.SlotItemNum6);
        lst.Add(item6);
    }

    private void FillJinDu(ReHero info, ReHeroListTemplateView view)
    {
        view.LblJinDuTittle.text = _GetTextName(info.Hero.GetDescId);
        view.LblJinDuNum.text = string.Format("{0}/{1}", info.HadChipNum, info.NeedChipNum);
        // The count is cast to float before dividing, so 15 of 60 chips gives 0.25 instead of
        // integer 0.
        view.JinDuBar.value = (float)info.HadChipNum / info.NeedChipNum;
    }

    /// <summary>
    /// Picks the corner sprites for the hero's star rank. A rank missing from _cornerDic returns
    /// before anything changes, so the card keeps its previous corner sprites.
    /// </summary>
    private void FillCornerAndKuang(StarUp star, BreakData data,
                                    ReHeroListTemplateView view, bool isOwn)
    {
        Dictionary<CornerType, string> starDic;
        if(!_cornerDic.TryGetValue(star.Rank, out starDic))
        {
            return;
        }
        UISprite _sprKuang = view.CornerLeft;
        if(isOwn)
        {
            // Unowned heroes use "ZiKuang1" on the grey atlas instead of the rank's side corner.
            _sprKuang.spriteName = starDic[CornerType.Kuang];
        }
        else
        {
            _sprKuang.spriteName = "ZiKuang1";
        }
        _sprKuang.atlas = GetHeroNewAtlas(isOwn);

        _sprKuang = view.CornerRight;
        if(isOwn)
        {
            _sprKuang.spriteName = starDic[CornerType.Kuang];
        }
        else
        {
            _sprKuang.spriteName = "ZiKuang1";
        }
        _sprKuang.atlas = GetHeroNewAtlas(isOwn);
                
        #region 设置框颜色

        // Every extra piece is hidden first and then enabled cumulatively by FrameStyle. Style 3,
        // for example, shows the bottom bars and the four points but no ornaments.
        view.spBottomRightFrame.gameObject.SetActive(false);
        view.spBottomLeftFrame.gameObject.SetActive(false);
        view.spTopLeft.gameObject.SetActive(false);
        view.spTopRight.gameObject.SetActive(false);
        view.spBottomRight.gameObject.SetActive(false);
        view.spBottomLeft.gameObject.SetActive(false);
        view.spBottomZS.gameObject.SetActive(false);
        view.spTopZS.gameObject.SetActive(false);

        if(data.FrameStyle >= 2)
        {
            view.spBottomRightFrame.gameObject.SetActive(true);
            view.spBottomLeftFrame.gameObject.SetActive(true);
            view.spBottomRightFrame.spriteName = starDic[CornerType.BottomFrame];
            view.spBottomLeftFrame.spriteName = starDic[CornerType.BottomFrame];
            view.spBottomRightFrame.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomLeftFrame.atlas = GetHeroNewAtlas(isOwn);
        }
        if(data.FrameStyle >= 3)
        {
            view.spTopLeft.gameObject.SetActive(true);
            view.spTopRight.gameObject.SetActive(true);
            view.spBottomRight.gameObject.SetActive(true);
            view.spBottomLeft.gameObject.SetActive(true);
            view.spTopLeft.spriteName = starDic[CornerType.Point];
            view.spTopRight.spriteName = starDic[CornerType.Point];
            view.spBottomRight.spriteName = starDic[CornerType.Point];
            view.spBottomLeft.spriteName = starDic[CornerType.Point];
            view.spTopLeft.atlas = GetHeroNewAtlas(isOwn);
            view.spTopRight.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomRight.atlas = GetHeroNewAtlas(isOwn);
            view.spBottomLeft.atlas = GetHeroNewAtlas(isOwn);
        }
        if(data.FrameStyle >= 4)
        {
            view.spBottomZS.gameObject.SetActive(true);
            view.spBottomZS.spriteName = starDic[CornerType.SmallZS];
            view.spBottomZS.atlas = GetHeroNewAtlas(isOwn);

        }
        if(data.FrameStyle >= 5)
        {
            view.spTopZS.gameObject.SetActive(true);
            view.spTopZS.spriteName = starDic[CornerType.BigZS];
            view.spTopZS.atlas = GetHeroNewAtlas(isOwn);
        }

        #endregion



    }

    /// <summary>
    /// Rebuilds _infoList from the shared hero list. Tab 0 takes all heroes and any other tab takes
    /// those whose DefinitionType equals _tabType. It then sorts the list, inserts a placeholder,
    /// and updates _isSpecialRank.
    /// </summary>
    private void GetData()
    {
        if(_infoList != null)
        {
            _infoList.Clear();
        }

        if(_tabType == 0)
        {
            for(int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HeroInfoList.Count; i++)
            {
                _infoList.Add(UIDataMgr.Ins.HeroDataMgr.HeroInfoList[i]);
            }
        }
        else
        {
            for(int i = 0; i < UIDataMgr.Ins.HeroDataMgr.HeroInfoList.Count; i++)
            {
                if(UIDataMgr.Ins.HeroDataMgr.HeroInfoList[i].Hero.DefinitionType == _tabType)
                {
                    _infoList.Add(UIDataMgr.Ins.HeroDataMgr.HeroInfoList[i]);
                }
            }
        }

        // An empty result returns before sorting, so _isSpecialRank keeps its earlier value.
        if(_infoList.Count == 0)
        {
            return;
        }
        _infoList.Sort(ReHero.CompareForAll);
        //插入半神将
        for(int i = 0; i < _infoList.Count; i++)
        {
            // After sorting, a single placeholder is inserted before the first hero that is
            // neither owned nor obtainable, dividing those heroes from the rest. If no such hero
            // exists, nothing is inserted.
            if(!_infoList[i].IsOwn && !_infoList[i].IsCanGet)
            {
                // The placeholder wraps an empty HeroStruct. _OnRefreshItemCallback shows it
                // through the IsUnHero branch only.
                ReHero hero = new ReMyHero(new HeroStruct());
                hero.IsUnHero = true;
                _infoList.Insert(i, hero);
                break;
            }
        }
        ConfineIsCanCompose();
    }

    /// <summary>
    /// Any hero that is recruitable but not owned turns off the scroll restore. This method only
    /// ever sets the flag to false.
    /// </summary>
    private void ConfineIsCanCompose()
    {
        for (int i = 0; i < _infoList.Count; i++)
        {
            if (!_infoList[i].IsOwn && _infoList[i].IsCanGet)//可招募的英雄
            {
                _isSpecialRank = false;
                break; 
            }
        }
    }


    /// <summary>
    /// Builds the corner sprite names for star ranks 2 to 7, five pieces each. It clears an
    /// existing dictionary first, so calling Init again does not fail on duplicate keys.
    /// </summary>
    private void InitCornerDic()
    {
        if(_cornerDic != null)
        {
            _cornerDic.Clear();
        }
        else
        {
            _cornerDic = new Dictionary<int, Dictionary<CornerType, string>>();
        }
        //绿
        Dictionary<CornerType, string> whiteDic = new Dictionary<CornerType, string>();
        whiteDic.Add(CornerType.Kuang, "LvKuang1");
        whiteDic.Add(CornerType.BottomFrame, "LvKuang2");
        whiteDic.Add(CornerType.Point, "LvKuang3");
        whiteDic.Add(CornerType.SmallZS, "LvKuang4");
        whiteDic.Add(CornerType.BigZS, "LvKuang5");
        _cornerDic.Add(2, whiteDic);

        //蓝
        Dictionary<CornerType, string> bulebiDic = new Dictionary<CornerType, string>();
        bulebiDic.Add(CornerType.Kuang, "LanKuang1");
        bulebiDic.Add(CornerType.BottomFrame, "LanKuang2");
        bulebiDic.Add(CornerType.Point, "LanKuang3");
        bulebiDic.Add(CornerType.SmallZS, "LanKuang4");
        bulebiDic.Add(CornerType.BigZS, "LanKuang5");
        _cornerDic.Add(3, bulebiDic);

        //紫色
        Dictionary<CornerType, string> purpleDic = new Dictionary<CornerType, string>();
        purpleDic.Add(CornerType.Kuang, "ZiKuang1");
        purpleDic.Add(CornerType.BottomFrame, "ZiKuang2");
        purpleDic.Add(CornerType.Point, "ZiKuang3");
        purpleDic.Add(CornerType.SmallZS, "ZiKuang4");
        purpleDic.Add(CornerType.BigZS, "ZiKuang5");
        _cornerDic.Add(4, purpleDic);

        //橙
        Dictionary<CornerType, string> orangeDic = new Dictionary<CornerType, string>();
        orangeDic.Add(CornerType.Kuang, "ChengKuang1");
        orangeDic.Add(CornerType.BottomFrame, "ChengKuang2");
        orangeDic.Add(CornerType.Point, "ChengKuang3");
        orangeDic.Add(CornerType.SmallZS, "ChengKuang4");
        orangeDic.Add(CornerType.BigZS, "ChengKuang5");
        _cornerDic.Add(5, orangeDic);

        //红色
        Dictionary<CornerType, string> redDic = new Dictionary<CornerType, string>();
        redDic.Add(CornerType.Kuang, "HongKuang1");
        redDic.Add(CornerType.BottomFrame, "HongKuang2");
        redDic.Add(CornerType.Point, "HongKuang3");
        redDic.Add(CornerType.SmallZS, "HongKuang4");
        redDic.Add(CornerType.BigZS, "HongKuang5");
        _cornerDic.Add(6, redDic);

        //金
        Dictionary<CornerType, string> goldDic = new Dictionary<CornerType, string>();
        goldDic.Add(CornerType.Kuang, "JinKuang1");
        goldDic.Add(CornerType.BottomFrame, "JinKuang2");
        goldDic.Add(CornerType.Point, "JinKuang3");
        goldDic.Add(CornerType.SmallZS, "JinKuang4");
        goldDic.Add(CornerType.BigZS, "JinKuang5");
        _cornerDic.Add(7, goldDic);
    }

    /// <summary>
    /// Returns the coloured card atlas for owned heroes and the grey one otherwise.
    /// </summary>
    private UIAtlas GetHeroNewAtlas(bool bo)
    {
        if(bo == true)
        {
            return _normalAtlasHeroNew;
        }
        else
        {
            return _greyAtlasHeroNew;
        }
    }
    

    /// <summary>
    /// Scheduled one second after a click to accept clicks again.
    /// </summary>
    private void SetStatue()
    {
        ControlClickConflict = true;
    }

    #endregion

    #region OnClick

    /// <summary>
    /// Back action. It applies the one-second click guard, then does nothing while a level-up is
    /// pending; otherwise it returns to the parent window and refreshes HeroData's hero list.
    /// </summary>
    public void OnBackWin(GameObject go)
    {
        if (!ControlClickConflict) return;

        if (ControlClickConflict)
        {
            ControlClickConflict = false;
            Invoke("SetStatue", 1f);
        }

        if(!ControlCanClick)
        {
            return;
        }
        SoundManager.Instance.PlayBtnScrollCloseSound();
        _GetController().GetParent().Back();
        UIDataMgr.Ins.HeroData.UpDateHeroList();
    }

    /// <summary>
    /// Switches the class filter by button name. Clicking the current tab returns early, and an
    /// unknown name falls back to tab 0.
    /// </summary>
    private void OnClickTab(GameObject go)
    {
        if(!ControlCanClick)
        {
            return;
        }
        SoundManager.Instance.PlayButtonClickSound();
        switch(go.name)
        {
            case "AllBtn":
                if(_tabType == 0)
                {
                    return;
                }
                _tabType = 0;
                break;
            case "DefBtn":
                if(_tabType == 1)
                {
                    return;
                }
                _tabType = 1;
                break;
            case "AtkBtn":
                if(_tabType == 2)
                {
                    return;
                }
                _tabType = 2;
                break;
            case "AssaBtn":
                if(_tabType == 3)
                {
                    return;
                }
                _tabType = 3;
                break;
            case "ExpoBtn":
                if(_tabType == 4)
                {
                    return;
                }
                _tabType = 4;
                break;
            case "AssiBtn":
                if(_tabType == 5)
                {
                    return;
                }
                _tabType = 5;
                break;
            default:
                _tabType = 0;
                break;
        }

        // A tab switch cancels the drop-in animation, starts at the top of the list, and then
        // rebuilds and refills.
        UIDataMgr.Ins.HeroDataMgr.IsShowHeroListDynamicEffect = false;
        _showHerosList.Clear();

        _isSpecialRank = false;
        _SpecialIndex = 0;
        GetData();
        FillContent();
    }

    /// <summary>
    /// Card click. The hero is found by parsing the card name as NameID (Convert.ToInt32 throws on
    /// non-numeric text). Running tweens are forced to complete, and then the click either recruits
    /// the hero or opens the hero detail window.
    /// </summary>
    private void OnClickHeroItem(GameObject go)
    {
        if (!ControlClickConflict) return;

        if (ControlClickConflict)
        {
            ControlClickConflict = false;
            Invoke("SetStatue", 1f);
        }

        if (!ControlCanClick)
        {
            return;
        }
        // Marks the current scroll position to be restored when the list is refilled after this
        // click.
        _isSpecialRank = true;
        int index = _infoList.IndexOf(_infoList.Find(obj => (obj.Hero.NameID == Convert.ToInt32(go.name))));
        ReHero info = _infoList[index];
        UIDataMgr.Ins.HeroDataMgr.CurHeroInfo = info;
        SoundManager.Instance.PlayButtonClickSound();
        for(int i = 0; i < _heroPanel.Gc.controlList.Count; i++)
        {
            iTween t = _heroPanel.Gc.controlList[i].GetComponent<iTween>();
            if(t != null)
                t.iTweenComplete();
        }

        // Recruiting sends CombineServant to the server and sets _isShowChouKa, so the next hero
        // update opens the hero show window. It does nothing while AudioClipManagerIsWaitReady is
        // true.
        if(info.IsCanGet && info.IsOwn == false)
        {
            if (AudioClipManager.AudioClipManagerIsWaitReady) return;
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[16], 150, 1f);
            PlayerClientCellInvoker.CombineServant(LocalPlayerControler.Instance.LocalPlayer, info.Hero.ID);
            _isShowChouKa = true;
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ReHeroMain);
            AllWndInstance.Instance.ReHeroMainIns.Comp.SetData(true);
        }
    }

    /// <summary>
    /// The same action as a card click, but the hero is looked up by ReHero.ID. An unknown ID
    /// returns quietly, and this overload neither sets _isSpecialRank nor completes the tweens.
    /// </summary>
    public void OnClickHeroItem(int ID)
    {
        if (!ControlClickConflict) return;

        if (ControlClickConflict)
        {
            ControlClickConflict = false;
            Invoke("SetStatue", 1f);
        }

        if (!ControlCanClick)
        {
            return;
        }
        ReHero info = null;

        for (int i = 0; i < _infoList.Count;i++)
        {
            if (_infoList[i].ID == ID)
            {
                info = _infoList[i];
                break;
            }
        }

        if (info == null)
        {
            return;
        }

        UIDataMgr.Ins.HeroDataMgr.CurHeroInfo = info;
        SoundManager.Instance.PlayButtonClickSound();

        if (info.IsCanGet && info.IsOwn == false)
        {
            if (AudioClipManager.AudioClipManagerIsWaitReady) return;
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[16], 150, 1f);
            PlayerClientCellInvoker.CombineServant(LocalPlayerControler.Instance.LocalPlayer, info.Hero.ID);
            _isShowChouKa = true;
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ReHeroMain);
            AllWndInstance.Instance.ReHeroMainIns.Comp.SetData(true);
        }
    }

    /// <summary>
    /// Click on the centre of the bar. With enough blessing and a next level in the table, it sends
    /// a level-up request and locks clicks. Otherwise it reports the maximum level, or opens the
    /// detail window for the current level.
    /// </summary>
    private void OnOpenShenYou(GameObject go)
    {
        if(!ControlClickConflict)
            return;

        if (ControlClickConflict)
        {
            ControlClickConflict = false;
            Invoke("SetStatue", 1f);
        }

        if (!ControlCanClick)
        {
            return;
        }
        GodBlessingData nextData = UIDataMgr.Ins.UIGodBless.GetGodBlessData(UIDataMgr.Ins.UIGodBless.Level);
        bool hasEnough = Player.LocalPlayer.GoldBlessNum >= nextData.NeedNum && nextData.NeedNum != 0;
        if(hasEnough)  //达到了升级要求
        {
            // The next level is checked as Level + 1, so at level 4 it reads the entry for 5. A
            // missing entry stops the request.
            DominateSkyBlessingData nextDominateSkyData = ViSealedXMLHashDB<DominateSkyBlessingData,
                                        DominateSkyBlessingDataCollect>.GetData(UIDataMgr.Ins.UIGodBless.Level + 1);
            if(nextDominateSkyData == null)
            {
                return;
            }
            ControlCanClick = false;
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
            PlayerClientCellInvoker.GodBlesslevelUp(Player.LocalPlayer);
            _isGodBlessLevelUp = true;
        }
        else
        {
            DominateSkyBlessingData nextDominateSkyData = ViSealedXMLHashDB<DominateSkyBlessingData,
                                        DominateSkyBlessingDataCollect>.GetData(UIDataMgr.Ins.UIGodBless.Level + 1);
            if(nextDominateSkyData == null)
            {
                SoundManager.Instance.PlayButtonClickSound();
                UICommon.ShowMessage("神佑已达最高等级");
                return;
            }
            SoundManager.Instance.PlayBtnScrollOpenSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GodBlessInfo);
            AllWndInstance.Instance.GodBlessInfoIns.Comp.SetGodBlessData(UIDataMgr.Ins.UIGodBless.Level);
        }
    }

    /// <summary>
    /// Bound in FillBottom only when enough blessing is held. It sends the level-up request after
    /// checking that a next level exists, and keeps ControlCanClick false until the server's level
    /// callback arrives.
    /// </summary>
    private void OnShenYouLevel(GameObject go)
    {
        if(!ControlClickConflict)
            return;

        if (ControlClickConflict)
        {
            ControlClickConflict = false;
            Invoke("SetStatue", 1f);
        }

        if (!ControlCanClick)
        {
            return;
        }
        DominateSkyBlessingData nextDominateSkyData = ViSealedXMLHashDB<DominateSkyBlessingData,
                                    DominateSkyBlessingDataCollect>.GetData(UIDataMgr.Ins.UIGodBless.Level + 1);
        if(nextDominateSkyData == null)
        {
            return;
        }
        ControlCanClick = false;
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
        PlayerClientCellInvoker.GodBlesslevelUp(Player.LocalPlayer);
        _isGodBlessLevelUp = true;
    }

    /// <summary>
    /// Called for every hero property change. It refreshes the shared list, opens the hero show
    /// window if a recruit was pending, then rebuilds, refills and updates the corner masks.
    /// </summary>
    public void _OnServantUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty node)
    {
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();


        if(_isShowChouKa)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroShow);
            AllWndInstance.Instance.HeroShowWndInstance.Comp.SetData(UIDataMgr.Ins.HeroDataMgr.CurHeroInfo, true);
            _isShowChouKa = false;
        }

        GetData();
        FillContent();
        CornerMaskManager.Instance.SetTargetActive();
    }

    /// <summary>
    /// 刷新神佑
    /// </summary>
    private void _OnHeroBlessLevelCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Only a level-up sent from this panel triggers the effects. The new level is recorded,
        // and OpenGodBlessLevelUpSuccessUi, called in the same step, re-enables dragging and
        // clicks.
        if(_isGodBlessLevelUp)
        {
            _godBlessLevel = UIDataMgr.Ins.UIGodBless.Level;
            _heroPanel.GetComponent<UIDragPanelOptimise>().enabled = false;
        
			PlayGodBlessLevelUpEffect();
            OpenGodBlessLevelUpSuccessUi();
        }

        // The bar is redrawn on every level change, whoever caused it.
        FillBottom();
    }

    /// <summary>
    /// Deactivates each tracked card's frame effect. It finds the effect by the "(Clone)" name that
    /// Unity gives instantiated copies.
    /// </summary>
    void HideEffect()
    {
        if(null == _shouldPlayEffectGoList)
            return;
        for (int i = 0; i < _shouldPlayEffectGoList.Count; i++)
        {
            if (_shouldPlayEffectGoList[i] == null)
            {
                continue;
            }
            GameObject go1 = GetGo(_shouldPlayEffectGoList[i], "Normal/Effect_Ui_P_ReHeroList_DaZhuZai_kuang1_xiugai(Clone)");
            if(null != go1)
                go1.SetActive(false);
        }
    }

    /// <summary>
    /// Ends the level-up sequence. It hides the card frame effects, restores dragging and clicks,
    /// and opens the common success window for the recorded level.
    /// </summary>
    void OpenGodBlessLevelUpSuccessUi()
    {
        HideEffect();
        _heroPanel.GetComponent<UIDragPanelOptimise>().enabled = true;
        _isGodBlessLevelUp = false;
        ControlCanClick = true;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CommonSuccess);
        AllWndInstance.Instance.CommonSuccessInstance.Comp.SetGodBlessData(_godBlessLevel);
    }

    /// <summary>
    /// Starts the frame effect on each tracked card. It returns when no heroes or no tracked cards
    /// exist, and skips null entries.
    /// </summary>
    void PlayGodBlessLevelUpEffect()
    {
        if(null == _infoList || _infoList.Count == 0 || null == _shouldPlayEffectGoList)
            return;
        for (int i = 0; i < _shouldPlayEffectGoList.Count; i++)
        {
            if (_infoList[i] == null || _shouldPlayEffectGoList[i] == null)
            {
                continue;
            }
            PlaySingleEffect(_shouldPlayEffectGoList[i]);
        }
    }

    /// <summary>
    /// Reuses the card's existing effect copy if there is one. Otherwise it instantiates the effect
    /// under the card's Normal child and binds its render queues to the parent's UIPanel.
    /// </summary>
    private void PlaySingleEffect(GameObject goParent)
    {
        if(goParent == null)
            return;
        GameObject _kuangEffectGo = GetGo(goParent, "Normal/Effect_Ui_P_ReHeroList_DaZhuZai_kuang1_xiugai(Clone)");
        if (_kuangEffectGo == null)
        {
            _kuangEffectGo = GameObject.Instantiate(_itemEffectObj) as GameObject;
            _kuangEffectGo.transform.localPosition = new Vector3(34.3f, -42.7f, 0);
            _kuangEffectGo.transform.localScale = new Vector3(0.0021884511f, 0.00396875f, 1);
            // Setting transform.parent keeps the world transform, so the local position and scale
            // assigned after it are the ones that take effect.
            _kuangEffectGo.transform.parent = GetGo(goParent, "Normal").transform;
            _kuangEffectGo.transform.localPosition = new Vector3(34.3f, -42.7f, 0);
            _kuangEffectGo.transform.localScale = new Vector3(0.7003043f, 1.27f, 1);
            UIRenderQueue[] uiRenderObj = _kuangEffectGo.GetComponentsInChildren<UIRenderQueue>();
            for(int i = 0; i < uiRenderObj.Length; i++)
            {
                uiRenderObj[i].RenderRoot = base.gameObject.transform.parent.GetComponent<UIPanel>();
            }
        }
        else
        {
            _kuangEffectGo.SetActive(true);
        }
    }

    #endregion

    /// <summary>
    /// Destroys the atlas objects that the lazy properties loaded. The two atlases taken from scene
    /// sprites are not destroyed; only their references are dropped.
    /// </summary>
    void OnDestroy()
    {
	    if(greyAtlas != null)
        {
            DestroyImmediate(greyAtlas.gameObject);
        }

        if(normalAtlas != null)
        {
            DestroyImmediate(normalAtlas.gameObject);
        }

        if(greyAtlasCommon != null)
        {
            DestroyImmediate(greyAtlasCommon.gameObject);
        }

        if(greyAtlasHeroNew != null)
        {
            DestroyImmediate(greyAtlasHeroNew.gameObject);
        }

        if(_normalAtlasHeroNew != null)
        {
            _normalAtlasHeroNew = null;
        }
        if(_normalAtlasCommon != null)
        {
            _normalAtlasCommon = null;
        }
    }
    
    /// <summary>
    /// World position of the top bar's back button.
    /// </summary>
    public Vector3 GetBackPostion
    {
        get
        {
            return goTop.GetComponent<UITopTitleComp>().BackBtn.transform.position;
        }
    }
    /// <summary>
    /// NameID of the hero that the guide waits for, or -1 for none.
    /// </summary>
    [HideInInspector]
    private int NewGuideTempID = -1;
    /// <summary>
    /// True when GetPostion had to scroll, which makes ShowGuide wait longer.
    /// </summary>
    private bool isWait = false;
    /// <summary>
    /// Position of the guide hero in _infoList.
    /// </summary>
    private int index;

    /// <summary>
    /// Setting a value other than -1 starts the search for that hero's card.
    /// </summary>
    public int NewGuideTempID1
    {
        set
        {
            NewGuideTempID = value;
            if(NewGuideTempID == -1)
            {
                return;
            }
            StartCoroutine(GetPostion());
        }
    }

    /// <summary>
    /// Retries every 0.2 seconds, with no limit, until the hero appears in _infoList. An index
    /// above 4 forces a scroll and a longer wait: index 7 scrolls, while index 3 does not.
    /// </summary>
    private IEnumerator GetPostion()
    {
        isWait = false;
        yield return new WaitForSeconds(0.2f);
        ReHero hero = _infoList.Find(obj=>(obj.Hero.NameID == NewGuideTempID));
        if(hero == null)
        {
            HayUtil.Debug.LogWarning("没有找到ID为:" + NewGuideTempID + "的英雄");
            StartCoroutine(GetPostion());
        }
        else
        {
            index = _infoList.IndexOf(hero);
            if(index > 4)
            {
                isWait = true;
                _heroPanel.ForceScroll(index);
            }
            StartCoroutine(ShowGuide());
        }
    }

    /// <summary>
    /// Checks again at the end of every frame until the card refresh sets hasGuideHero. It then
    /// waits 1.5 seconds after a scroll, or no time otherwise, before continuing the guide.
    /// </summary>
    private IEnumerator ShowGuide()
    {
        yield return new WaitForEndOfFrame();
        if(hasGuideHero == false)
        {
            StartCoroutine(ShowGuide());
        }
        else
        {
            yield return new WaitForSeconds(isWait ? 1.5f : 0);
            OpreationFactroy.Ins.CreateWinFinishExcuteList();
        }
    }
}
