/*
 * Base MonoBehaviour for each hero sub-panel in the right-hand strip of the hero screen. Show
 * stores the hero, runs Init to look up the widgets under _topGo, activates the object and
 * attaches property and item callbacks. Hide and OnDestroy end those callbacks. FillContent and
 * FillIcon write the hero's icon, name, level, break name and fight power into those widgets, so
 * Init must have run first. Four UI atlases load lazily on first use and are destroyed in
 * OnDestroy, and subclasses override the virtual hooks for content, updates, text lookup and
 * disposal.
 */
using UnityEngine;

/// <summary>
/// 英雄界面 右边条 每个英雄子界面基类
/// </summary>
public class HeroSubUiBase : MonoBehaviour
{
    public UIPanel[] Panels;
    public UIRenderQueue[] RenderQueues;

    /// <summary>
    /// Set by Show; FillContent, FillIcon and _HasHero read it without a null check, so Show must
    /// come first.
    /// </summary>
    protected ReHero _heroData;

    protected bool _hadInit;
    /// <summary>
    /// Root of the top section; Init expects ZhuanBtn, Move, Icon, Name, TelvarelJie, Level,
    /// TeControl/FightNum1, Icon/Job and Icon/Element beneath it.
    /// </summary>
    public GameObject _topGo;
    private GameObject _iconGo;
    private UILabel _nameLab;
    private UILabel _telvarelJieLab;
    private UILabel _fightLab;
    private UILabel _levelLab;

    private UISprite mJobs;
    private UISprite mElements;

    private UISprite[] m_pYingxiong;
    private bool m_bHasHero = true;
    private GameObject EffectMove;
    private float _gap = 20;

    /// <summary>
    /// 是否要播放
    /// </summary>
    private bool _shouldPlayEffect;

    protected int mLastFightNum = 0;

    private ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _ServantCallback =
        new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>();

    private ViAsynCallback<ViReceiveDataNode, object> _ItemUpdateCallBack =
        new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// 置灰图集
    /// </summary>
    private UIAtlas greyAtlas;

    /// <summary>
    /// 一般图集
    /// </summary>
    private UIAtlas normalAtlas;

    /// <summary>
    /// 置灰图集
    /// </summary>
    private UIAtlas greyAtlasCommon;

    /// <summary>
    /// 一般图集
    /// </summary>
    private UIAtlas normalAtlasCommon;

    protected UIAtlas _greyAtlas
    {
        get
        {
            // Unity's overloaded null check also reloads the atlas if the cached object was
            // destroyed; the other three atlas properties work the same way.
            if (greyAtlas == null)
            {
                greyAtlas = ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlas;
        }
    }

    protected UIAtlas _normalAtlas
    {
        get
        {
            if (normalAtlas == null)
            {
                normalAtlas = ResourceMoudle.LoadGameObject("UIItemAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return normalAtlas;
        }
    }

    protected UIAtlas _greyAtlasCommon
    {
        get
        {
            if (greyAtlasCommon == null)
            {
                greyAtlasCommon =
                    ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlasCommon;
        }
    }

    protected UIAtlas _normalAtlasCommon
    {
        get
        {
            if (normalAtlasCommon == null)
            {
                normalAtlasCommon =
                    ResourceMoudle.LoadGameObject("UICommonAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return normalAtlasCommon;
        }
    }

    /// <summary>
    /// Widgets are looked up again on every Show; assigning onClick replaces the earlier handler
    /// rather than adding a second one.
    /// </summary>
    public virtual void Init()
    {
        GameObject btn = GetGo(_topGo, "ZhuanBtn");
        UIEventListener.Get(btn).onClick = OnClickZhuanJiBtn;

        // Move is the effect template that GetBtnEffectGameObject clones, and it is kept inactive.
        EffectMove = GetGo(_topGo, "Move");
        EffectMove.SetActive(false);

        _iconGo = GetGo(_topGo, "Icon");
        _nameLab = GetElement<UILabel>(_topGo, "Name");
        _telvarelJieLab = GetElement<UILabel>(_topGo, "TelvarelJie");
        _fightLab = _topGo.transform.Find("TeControl/FightNum1").GetComponent<UILabel>();
        _levelLab = GetElement<UILabel>(_topGo, "Level");
        mJobs = _topGo.transform.Find("Icon/Job").GetComponent<UISprite>();
        mElements = _topGo.transform.Find("Icon/Element").GetComponent<UISprite>();
    }

    public bool _HasHero
    {
        get { return _heroData.IsOwn; }
    }

    public virtual void Show(ReHero reHero)
    {
        // The hero is stored before Init and activation, and callbacks are attached last, after
        // the widgets exist.
        this._heroData = reHero;

        Init();
        gameObject.SetActive(true);

        AddEvent();
    }

    public void FixNohero()
    {
        // Skips the labels until Init has found them; otherwise it shows level 1 and blanks the
        // break and fight text.
        if (null != _levelLab && null != _telvarelJieLab && null != _fightLab)
        {
            _levelLab.text = string.Format(_GetTextName(15192), 1);
            _telvarelJieLab.text = string.Empty;
            _fightLab.text = string.Empty;
        }
    }

    public virtual void Hide()
    {
        RemoveEvent();

        gameObject.SetActive(false);
    }

    protected virtual void FillContent()
    {
        FillIcon();

        string heroName = _GetTextName(_heroData.Hero.NameID);
        _nameLab.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(_heroData.StarUpData.Rank,SystemType.item) , heroName);
        int fontLegth = UICommon.GetMixStringLength(heroName);

        _levelLab.text = string.Format(_GetTextName(15192), _heroData.CurLevel);
        // Integer division places the level label after the name: a length of 6 gives 239 + (3 -
        // 1) * 25 = 289, and a length of 1 gives 239 + (0 - 1) * 25 = 214.
        _levelLab.transform.localPosition = new Vector3(239 + (fontLegth / 2 - 1) * 25, 33, 0);

        _telvarelJieLab.text = _heroData.BreakData.Name;

        // Shows the stored fight number, then a plus sign and, in green, the FightPower that
        // HeroDominateAttr derives from the hero's properties.
        _fightLab.text = string.Format("{0} +[00ff00]{1}[-]",
            UICommon.GetFightValueStr(_heroData.FightNum, UICommon.ValType.Image),
            UICommon.GetFightValueStr(
                AttributeControler.Instance.HeroDominateAttr(_heroData.PlayerProperty).Get(PropertyIndex.FightPower),
                UICommon.ValType.Image));
    }

    void FillIcon()
    {
        // An existing P_UIRoleItemIcon under the icon holder, if found, is handed to the factory
        // along with the hero's rank and star count; the result is then reset below.
        Transform realIcon = _iconGo.transform.Find("P_UIRoleItemIcon");
        realIcon =
            UIItemTempleteFactory.CreateItemTemplete(
                UICommon.GetConsumeItems(_heroData.Hero.ID, 102, 0, string.Empty), Vector3.one*0.9f,
                Vector3.zero, _iconGo.transform , _heroData.StarUpData.Rank,_heroData.StarUpData.StarNum, false, "", "", "", "",
                realIcon == null ? null : realIcon.gameObject, false).transform;

        realIcon.gameObject.SetActive(true);
        realIcon.localPosition = Vector3.zero;
        // Disabling the collider stops the icon from taking clicks.
        realIcon.GetComponent<BoxCollider>().enabled = false;
	    realIcon.Find("Stars/Grid").GetComponent<UIGrid>().Reposition();
        _iconGo.SetActive(true);
        // This Stars is the direct child of the icon holder, not the template's Stars/Grid
        // repositioned above.
        GameObject stars = GetGo(_iconGo, "Stars");
        stars.SetActive(false);
        mJobs.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum) _heroData.Hero.DefinitionType);
        mElements.spriteName = UICommon.GetHeroElementSpr(_heroData.Hero.ElementType);
    }

    private void OnDestroy()
    {
        // Only atlases that were loaded through the lazy properties are destroyed.
        if (greyAtlas != null)
        {
            DestroyImmediate(greyAtlas.gameObject);
        }
        if (normalAtlas != null)
        {
            DestroyImmediate(normalAtlas.gameObject);
        }

        if (greyAtlasCommon != null)
        {
            DestroyImmediate(greyAtlasCommon.gameObject);
        }
        if (normalAtlasCommon != null)
        {
            DestroyImmediate(normalAtlasCommon.gameObject);
        }


        // Callbacks are ended here as well, since the object can be destroyed without Hide having
        // run; subclasses then clean up in OnDispose.
        RemoveEvent();

        OnDispose();
    }

    protected virtual void OnDispose()
    {
    }

    void AddEvent()
    {
        // Each attach binds one callback field, which RemoveEvent later ends.
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback,
            OnHeroPropertyUpdate);
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_ItemUpdateCallBack, OnItemUpdateCallBack);
    }

    void RemoveEvent()
    {
        _ServantCallback.End();
        _ItemUpdateCallBack.End();
    }

    private void OnClickZhuanJiBtn(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The window is opened before SetData is called on its component, because HeroZhuanJiWnd
        // fills Comp only in its AddReference. The hero passed in is the hero manager's current
        // hero, not _heroData.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroZhuanJi);
        AllWndInstance.Instance.HeroZhuanJiIns.Comp.SetData(UIDataMgr.Ins.HeroDataMgr.CurHeroInfo);
    }

    protected virtual void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key,
        ReceiveDataHeroProperty Value)
    {        
        // Any hero property change refreshes the whole hero list, whatever the key.
        UIDataMgr.Ins.HeroDataMgr.UpDateHeroList();       
    }

    protected virtual void OnItemUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
    }

    protected virtual string _GetTextName(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }

    protected T GetElement<T>(GameObject go, string name) where T : Component
    {
        // A missing child yields null rather than an exception; GetGo below follows the same rule.
        Transform tran = go.transform.FindChild(name);
        if (null == tran)
        {
            return null;
        }
        return tran.GetComponent<T>();
    }

    protected GameObject GetGo(GameObject go, string name)
    {
        Transform tran = go.transform.FindChild(name);
        if (null == tran)
        {
            return null;
        }
        return tran.gameObject;
    }

    protected void GetBtnEffectGameObject(GameObject go)
    {
        // Clones the Move template captured in Init, so Init must run first. The copy is activated
        // under go at zero offset and unit scale, while the template stays hidden.
        GameObject SpawnBtnEffect = Instantiate(EffectMove) as GameObject;
        SpawnBtnEffect.transform.parent = go.transform;
        SpawnBtnEffect.name = "Move";
        SpawnBtnEffect.SetActive(true);
        SpawnBtnEffect.transform.localPosition = Vector3.zero;
        SpawnBtnEffect.transform.localScale = Vector3.one;

		EffectMove.SetActive(false);
    }
}
