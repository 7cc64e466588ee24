/*
 * Drives the hero detail board: a list of owned heroes, a rotatable 3D model with a rank halo, and
 * sliding panels for info, skills, breakthrough, level up and fate. AddReference caches every
 * child object once, AddEventListener wires buttons and player data callbacks, and SetData(id)
 * rebuilds the list, model, labels and progress for the chosen hero. Button handlers store the
 * open mode in _type and slide panels with iTween, and _BackBtnOnClick reads _type to slide the
 * right panels back before returning to COMP_Info. Hero property and item callbacks re-run the
 * same refresh helpers, and a star rise seen there opens the star-up window.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 角色牌子Component 
/// 左边牌子的模块
/// 管理子Component
/// </summary>
public class UIRoleBoardComponent : UIRoleBoardLeftBase
{
    // @ 子Component类型
    private RoleBoardCompoentType _type;

    //@经验百分比
    private UILabel _expProcessLabel;
    // @经验进度条
    private UISlider _expSlider;
    
    // @碎片数量
    private GameObject mGoFragCnt;
    // @碎片进度条
    private UISlider m_LingHunShiSlider;
    // @碎片信息标签
    private UILabel m_LingHunShiLabel;
    // @满星提示
    private UILabel mMaxStarTipsLabel;
    //标题
    private UILabel _biaoTiLab;
    //左右边的Uigrid的根节点
    private UIGrid _roleListRoot;
    // * 左下角头像信息的节点父节点
    private GameObject _roleListItem;
    //角色根节点
    private GameObject _roleRoot;
    // @角色根节点
    private GameObject _playerRoot;
    // @预设名称
    private string prefabName;
    /// <summary>
    /// Every helper that touches _player checks it for null first, so hiding, destroying or
    /// relayering it does nothing while it is unset.
    /// </summary>
    private GameObject _player;
    // @当前播放的动作
    private GameObject _fsmGo;
    // @仙人模型
    private GameObject _pet;
    // *
    private GameObject _skillLeft; // 主动技能
    /// <summary>
    /// Slides between _skillRightHideVector3 and _skillRightShowVector3 together with _skillLeft;
    /// ShowSkillRightFinish refreshes its inner panel once the slide ends.
    /// </summary>
    private GameObject _skillRight;// 被动技能
    // *
    private GameObject _tuPoRight; // 突破右侧的界面
    // *
    private GameObject _levelUpRight; // 升级
    // *
    private GameObject _mateBaseInfoLeft;
    // *
    private GameObject _mateBaseInfoRight;
    /// <summary>
    /// Info panel script; most mode switches call SwitchPage on it, and SetRightAttrList forwards
    /// to its SetLeftAttrList.
    /// </summary>
    private UIRoleMateBaseInfo _mateBaseInfo;
    // *
    private GameObject _fateRight; // 缘分界面
    // *
    private GameObject _equipLeft;
    /// <summary>
    /// Found under Artifact; slid out when leaving COMP_Artifact, and ShowEquipRightFinish looks up
    /// EquipList/Panel beneath it.
    /// </summary>
    private GameObject _equipRight; // 装备

    /// <summary>
    /// Background behind the model: a click passes _fsmGo to UICommon.ClickUIPerfab and a drag
    /// spins _pet.
    /// </summary>
    private GameObject _roleBgBtn;
    // 返回
    private GameObject _Back;

    // @金币
    private GameObject _Gold;
    // @银币
    private GameObject _Silver;
    // @体力
    private GameObject _TiLi;

    // 升级按键
    private GameObject _levelUpBtn;
    // 突破按钮
    private GameObject _tuPoBtn;
    // 法术形象
    private GameObject _skillUpBtn;
    // 礼品
    private GameObject _giftBtn;
    // 穴脉
    private GameObject _xueMaiBtn;
    // 法器
    private GameObject _beiTelvarelBtn;
    // 技巧
    private GameObject _jiQiaoBtn;
    // 使用
    private GameObject _shiYongBtn;
    // 仙装
    private GameObject _shiZhuangBtn;
    /// <summary>
    /// The TipPoint child of the gift button, cached in AddReference.
    /// </summary>
    private GameObject _equipBtnPoint;
    /// <summary>
    /// Star-up button; _SetEnableTags turns on its TipPoint child when _IsCanStarUP holds.
    /// </summary>
    private GameObject _starBtn;
    // 灵兽及上阵
    private GameObject _lingShouBtn;
    //法身及副本
    private GameObject _faShenBtn;
    /// <summary>
    /// Root of the beast panel; its UIEquipBeastCpt is hidden by _SetEquipBtns on every SetData and
    /// shown by the LingShou button once rank reaches 5.
    /// </summary>
    private GameObject _equipBeast;
    //靠右显示的面板
    private GameObject _mateBaseInfoAnchorsTop;
    // @属性提升飘字
    private UIAttributePlusFlowComponent _attribtePlusFlowObj;
    // @当前星级
    private int mCurStar;
    // @是否处于升级界面
    private bool m_bIsInLevelUpUi;
    // @武器挂点
    private GameObject RightHandWeaponLinkDummy;
    /// <summary>
    /// GetHandWeaponDummyObject fills both hand dummies by name and stops descending once both are
    /// set.
    /// </summary>
    private GameObject LeftHandWeaponLinkDummy;
    // @子Component集合
    private Dictionary<RoleBoardCompoentType, UIRoleBoardLeftBase> _comDic = new Dictionary<RoleBoardCompoentType, UIRoleBoardLeftBase>();

    /// <summary>
    /// 切换技能的时候需要用到的动画
    /// </summary>
    #region Skill
    // 技能动画 - 隐藏左边栏
    private readonly Vector3 _skillLeftHideVector3 = new Vector3(-1000.0f, -64.0f, 0.0f);
    // 技能动画 - 显示左边栏
    private readonly Vector3 _skillLeftShowVector3 = new Vector3(-398.0f, -64.0f, 0.0f);
    // 技能动画 - 隐藏右边栏
    private readonly Vector3 _skillRightHideVector3 = new Vector3(1000.0f, -64.0f, 0.0f);
    // 技能动画 - 显示右边栏
    private readonly Vector3 _skillRightShowVector3 = new Vector3(556.0f, -64.0f, 0.0f);
    // @右边法术UISkillCompoent
    private UISkillCompoent _skillCompNew;
    #endregion

    /// <summary>
    /// 切换突破的时候需要用到的动画
    /// </summary>
    #region Upgrade
    // 突破动画 - 隐藏右边栏
    private readonly Vector3 _tuPoRightHideVector3 = new Vector3(1500.0f, 0.0f, 0.0f);
    // 突破动画 - 显示右边栏
    private readonly Vector3 _tuPoRightShowVector3 = new Vector3(394.0f, 0.0f, -999.0f);
    #endregion

    /// <summary>
    /// 切换晋级时候需要用到的动画
    /// </summary>
    #region LevelUP
    // 升级动画 - 隐藏右侧栏
    private readonly Vector3 _levelUpRightHideVector3 = new Vector3(500.0f, 294.0f, 0.0f);
    // 升级动画 - 显示右侧栏
    private readonly Vector3 _levelUpRightShowVector3 = new Vector3(-110.0f, 294.0f, 0.0f);
    // 升级动画 - 显示左侧栏
    private readonly Vector3 _mateBaseInfoLeftShowVector3 = new Vector3(555.0f, -375.0f, 0.0f);
    // 升级动画 - 隐藏左侧栏
    private readonly Vector3 _mateBaseInfoLeftHideVector3 = new Vector3(-150.0f, -375.0f, 0.0f);
    // @升级界面
    private HeroLevelUPComponent _heroLevelUPComponent;
    #endregion

    /// <summary>
    /// 切换信息的时候需要用到的动画
    /// </summary>
    #region Info
    // 信息界面 - 隐藏右侧栏
    private readonly Vector3 _mateBaseInfoRightHideVector3 = new Vector3(500, -302f, 0.0f);
    // 信息界面 - 显示右侧栏
    private readonly Vector3 _mateBaseInfoRightShowVector3 = new Vector3(165.0f, -302f, 0.0f);
    #endregion

    /// <summary>
    /// 切换缘分界面的时候需要用到的动画
    /// </summary>
    #region Fate
    // 缘分动画 - 隐藏右侧栏
    private readonly Vector3 _fateRightHideVector = new Vector3(960, 0.0f, 0.0f);
    // 缘分动画 - 显示右侧栏
    private readonly Vector3 _fateRightShowVector = new Vector3(20, 0.0f, 0.0f);
    #endregion

    /// <summary>
    /// 切换装备的时候需要用到的动画
    /// </summary>
    #region Artifact
    // 装备动画 - 隐藏左侧栏
    private readonly Vector3 _equipLeftHideVector = new Vector3(-100f, -375.0f, 0.0f);
    // 装备动画 - 显示左侧栏
    private readonly Vector3 _equipLeftShowVector = new Vector3(566, -375, 0.0f);
    // 装备动画 - 隐藏右侧栏
    private readonly Vector3 _equipRightHideVector = new Vector3(100f, -370f, 0.0f);
    // 装备动画 - 显示右侧栏
    private readonly Vector3 _equipRightShowVector = new Vector3(-570f, -370f, 0.0f);
    // 技能技巧特效
    private GameObject _levelUpEffect1;
    /// <summary>
    /// _SetEffect2 and _SetEffect3 restart these two by toggling them off and on.
    /// </summary>
    private GameObject _levelUpEffect2;
    private GameObject _levelUpEffect3;
    // 升阶特效
    private GameObject mGoStarUpEffect;
    // 灵魂石进度条特效
    private GameObject mGoLingHunShiEffect;
    #endregion

    //@英雄列表数据，UIHeroHeadItem
    private List<HeroHeadItem> _roleListItems = new List<HeroHeadItem>();
    // @缓存数据里的资源
    private List<AssetComponent> assetComps = new List<AssetComponent>();
    // @点击的CD判断
    private bool _isCooled = true;
    // @EquipSlotUpdatecallback
    private ViAsynCallback<ViReceiveDataNode, object> _equipSlotUpdateCallBack =
        new ViAsynCallback<ViReceiveDataNode, object>();
    // @models的集合
    private Dictionary<string, GameObject> _models = new Dictionary<string, GameObject>();
    // @RankUpdatecallback
    private ViAsynCallback<ViReceiveDataNode, object> _rankUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    // @LevelUpdatecallback
    private ViAsynCallback<ViReceiveDataNode, object> _levelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    // @ResUpdatecllback
    private ViAsynCallback<ViReceiveDataNode, object> _resUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    // @EntityStarUpdatecllback
    private ViAsynCallback<ViReceiveDataNode, object> _entityStarUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    //属性显示缓存的值
    public HeroProperty _lastPlayerProperty;
    /// <summary>
    /// Cached once so _SetEquipBtns and _OnClickLingShou can hide and show the beast panel.
    /// </summary>
    private UIEquipBeastCpt _equipBestUI;
    /// <summary>
    /// Compared with an exact, case-sensitive string == against node names in
    /// GetHandWeaponDummyObject.
    /// </summary>
    private static readonly string _mRightHandWeapomLinkDummyName = "Hand_R";
    private static readonly string _mLeftHandWeapomLinkDummyName = "Hand_L";

    /// <summary>
    /// Lets other code read the open mode; it changes only through the button handlers,
    /// _BackBtnOnClick, _ShowType and AddReference.
    /// </summary>
    public RoleBoardCompoentType SubWndType
    {
        get
        {
            return _type;
        }
    }

    // @Star根节点：只负责添加子类的生成
    [HideInInspector]
    private UIEnitityStarsComponent _starComponent;
    // @专精详情特效
    public GameObject StarUpEffect
    {
        // Exposes the star-up effect object that _BindProcess switches on when enough fragments
        // are held.
        get
        {
            return mGoStarUpEffect;
        }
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
    /// Makes the lookup block in AddReference run once per instance, so later calls only fire the
    /// guide event.
    /// </summary>
    private bool _isFirst = true;
    // @添加引用
    public override void AddReference()
    {
        // Fired on every call, first or not, with talk id 2; _ShowUPStarAttribute and
        // _OnCloseStarUPDetail fire ids 3 and 4 on the same event.
        NotifyCenter.FireEvent(IEventType.UpStar, new IEventTalkID(2));
        if(_isFirst)
        {
            _isFirst = false;
            base.AddReference();
            // Every Find below expects this exact child path; a missing child makes Find return
            // null, the following .gameObject or GetComponent call throws, and the rest of setup
            // never runs.
            _roleRoot = transform.Find("Role").gameObject;
            _mateBaseInfo = transform.Find("MateBasicInfo").GetComponent<UIRoleMateBaseInfo>();
            _mateBaseInfo.AddReference();
            GameObject left = _mateBaseInfo.transform.Find("AnchorsLeft").gameObject;
            GameObject right = _mateBaseInfo.transform.Find("AnchorsRight").gameObject;
            _mateBaseInfoAnchorsTop = _mateBaseInfo.transform.Find("AnchorsTop").gameObject;
            _skillUpBtn = right.transform.Find("Buttons/ButtonSkillUP").gameObject;
            _giftBtn = right.transform.Find("Buttons/ButtonGift").gameObject;
            _equipBtnPoint = _giftBtn.transform.Find("TipPoint").gameObject;
            _levelUpBtn = right.transform.Find("Buttons/ButtonLevelUP").gameObject;
            _tuPoBtn = right.transform.Find("Buttons/ButtonTuPo").gameObject;
            _xueMaiBtn = right.transform.Find("Buttons/ButtonXueMai").gameObject;
            _biaoTiLab = GetElement<UILabel>(gameObject, "Cover/Name");
            _biaoTiLab.text = _GetTextName(15101);

            // Feature 16 gates the four right-side mode buttons and feature 17 the gift button. At
            // setup they get the AnNiuNew sprite when the player's level opens the feature,
            // otherwise AnNiuHui, and the click handlers check the same ids again.
            if (GetOpenStatueById(16))
            {
                UICommon.SetButtonSpr(_xueMaiBtn, "AnNiuNew");
                UICommon.SetButtonSpr(_skillUpBtn, "AnNiuNew");
                UICommon.SetButtonSpr(_tuPoBtn, "AnNiuNew");
                UICommon.SetButtonSpr(_levelUpBtn, "AnNiuNew");
            }
            else
            {
                UICommon.SetButtonSpr(_xueMaiBtn, "AnNiuHui");
                UICommon.SetButtonSpr(_skillUpBtn, "AnNiuHui");
                UICommon.SetButtonSpr(_tuPoBtn, "AnNiuHui");
                UICommon.SetButtonSpr(_levelUpBtn, "AnNiuHui");
            }
            if (GetOpenStatueById(17))
            {
                UICommon.SetButtonSpr(_giftBtn, "AnNiuNew");
            }
            else
            {
                UICommon.SetButtonSpr(_giftBtn, "AnNiuHui");
            }
            _beiTelvarelBtn = _mateBaseInfoAnchorsTop.transform.Find("BeiTelvarelBtn").gameObject;
            _jiQiaoBtn = _mateBaseInfoAnchorsTop.transform.Find("JiQiaoBtn").gameObject;
            _shiYongBtn = _mateBaseInfoAnchorsTop.transform.Find("ShiYongBtn").gameObject;
            _shiZhuangBtn = _mateBaseInfoAnchorsTop.transform.Find("ShiZhuangBtn").gameObject;
            _lingShouBtn = left.transform.Find("RoleInfo/LingShou").gameObject;
            _faShenBtn = _mateBaseInfoAnchorsTop.transform.Find("FaShen").gameObject;
            _equipBeast = GetGo(gameObject, "EquipBeast");
            _equipBestUI = _equipBeast.GetComponent<UIEquipBeastCpt>();

            _starBtn = left.transform.Find("RoleInfo/ButtonStar").gameObject;
            _roleListRoot = transform.Find("RoleList/Panel/Grid").GetComponent<UIGrid>();
            _roleListItem = transform.Find("RoleList/Panel/Item").gameObject;
            _expSlider = left.transform.Find("RoleInfo/Exp").GetComponent<UISlider>();
            _expProcessLabel = _expSlider.transform.Find("Level").GetComponent<UILabel>();
            mGoFragCnt = left.transform.Find("RoleInfo/FragCnt").gameObject;
            m_LingHunShiSlider = left.transform.Find("RoleInfo/FragCnt/Slider").GetComponent<UISlider>();
            m_LingHunShiLabel = left.transform.Find("RoleInfo/FragCnt/NumLabel").GetComponent<UILabel>();
            mMaxStarTipsLabel = left.transform.Find("RoleInfo/MaxStarTips").GetComponent<UILabel>();
            _playerRoot = transform.Find("Role/Board/PlayerModel").gameObject;
            _levelUpEffect1 = transform.Find("Role/Board/PlayerModel/UP_1").gameObject;
            _levelUpEffect2 = left.transform.Find("RoleInfo/Exp/UP_2").gameObject;
            _levelUpEffect3 = left.transform.Find("RoleInfo/Exp/UP_3").gameObject;
            mGoStarUpEffect = left.transform.Find("RoleInfo/ShenXingAnNiu").gameObject;
            // Both fragment effects start hidden; _BindProcess turns them on only when the held
            // count reaches the requirement.
            mGoStarUpEffect.SetActive(false);
            mGoLingHunShiEffect = left.transform.Find("RoleInfo/LingHunShiTelvarelDuTiaoMian").gameObject;
            mGoLingHunShiEffect.SetActive(false);

            _mateBaseInfoLeft = left.transform.Find("RoleInfo").gameObject;
            // LeftAttr is forced active here; __mateBaseInfoLeftFinsh later marks its Panel dirty
            // after a slide.
            GetGo(_mateBaseInfoLeft, "LeftAttr").SetActive(true);
            _mateBaseInfoRight = right.transform.Find("Buttons").gameObject;
            _starComponent = left.transform.Find("RoleInfo/Stars").GetComponent<UIEnitityStarsComponent>();
            // The star, skill and level-up child components are set up once here, before
            // AddEventListener wires their listeners.
            _starComponent.AddReference();
            _skillCompNew = transform.Find("Skills").GetComponent<UISkillCompoent>();
            _skillCompNew.AddReference();
            _skillLeft = transform.Find("Skills/AnchorsLeft").gameObject;
            _skillRight = transform.Find("Skills/AnchorsRight").gameObject;
            _fateRight = transform.Find("Fate").gameObject;
            _heroLevelUPComponent = transform.Find("LevelUP").GetComponent<HeroLevelUPComponent>();
            _heroLevelUPComponent.AddReference();
            _levelUpRight = transform.Find("LevelUP/AnchorsRight").gameObject;
            _roleBgBtn = transform.Find("Role/Board/PlayerModel/RoleBg").gameObject;
            _equipRight = transform.Find("Artifact/AnchorsRight/EquipList").gameObject;
            _equipLeft = transform.Find("Artifact/AnchorsLeft/RoleInfo").gameObject;

            _Back = transform.Find("PublicAre/BackBtn").gameObject;
            GameObject assetContainer = GetGo(gameObject, "PublicAre/AssetContainer");
            _Gold = GetGo(assetContainer, "GoldWidget");
            _Silver = GetGo(assetContainer, "SilverWidget");
            _TiLi = GetGo(assetContainer, "TiLiWidget");

            // After first setup the board always starts in info mode.
            _type = RoleBoardCompoentType.COMP_Info;
        }
    }
    protected override void _OnServantChanged()
    {
        base._OnServantChanged();
    }
    // @设置当前界面数据
    public override void SetData(ulong id)
    {
        if(_type == RoleBoardCompoentType.COMP_Fate)
        {
            int temp = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(id).TemplateId;
            HeroStruct rhstruct = ViSealedDB<HeroStruct>.GetData(temp);
        }

        // Refresh order matters: the role list is rebuilt before _SetSeleteHeroItemScale walks it,
        // and _SetStars caches the star count that _OnLevelUpdateCallBack later compares against.
        // Every helper below reads _id for the hero being shown.
        base.SetData(id);
        _SetCoin(Player.LocalPlayer.JinBi);
        _SetDiamond(Player.LocalPlayer.YuanBao);
        _InitRoleList();
        _Show3DModel();
        _InItViewData();
        _SetSeleteHeroItemScale();
        // 标记是否显示小红点
        _SetEnableTags();
        _SetStars();
        _SetExp();
        _BindProcess();
        _OpenRoleEffect();
        _SetEquipBtnPoint();
        _SetEquipBtns();

    }

    /// <summary>
    /// 在右边的信息模块界面定点模式跳转
    /// </summary>
    /// <param name="page"> page = 0 ：信息模块 1 ：技能模块 </param>
    public void SwitchPageInMateBaseInfo(int page)
    {
        _mateBaseInfo.SwitchPage(page);
    }

    /// <summary>
    /// Forwards to the info panel's SetLeftAttrList. _BackBtnOnClick passes the null default, while
    /// SetPlusValue passes an empty dictionary.
    /// </summary>
    public void SetRightAttrList(Dictionary<int, int> dicPlusValue = null)
    {
        _mateBaseInfo.SetLeftAttrList(dicPlusValue);
    }
    
    // @装备点Point更新
    private void _SetEquipBtnPoint()
    {
    }

    // 现在只保留是否拥有灵兽显示
    private void _SetEquipBtns()
    {
        // With a template row the LingShou button is shown and the XueMai sprite follows feature
        // 16; without one XueMai is greyed and LingShou hidden.
        int templeteID = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).TemplateId;
        HeroStruct rhstruct = ViSealedDB<HeroStruct>.GetData(templeteID);
        if( rhstruct != null )
        {
            //灵兽
            _lingShouBtn.SetActive(true);
            UITexture text = GetElement<UITexture>(_lingShouBtn, "Icon");

            uint beastID = 0;
            if (beastID == 0)
            {
                text.mainTexture = null;
            }
            else
            {
                BeastStruct rhstructEquipBeast = ViSealedDB<BeastStruct>.GetData(beastID);
                if (rhstructEquipBeast != null)
                {
                    UICommon.GetTextureByName(text, rhstructEquipBeast.IconName, true, true);
                }
            }

            UIButton btn = _xueMaiBtn.GetComponent<UIButton>();
            if (GetOpenStatueById(16))
            {
                UICommon.SetButtonSpr(btn, "AnNiuNew");
            }
            else
            {
                UICommon.SetButtonSpr(btn, "AnNiuHui");
            }
        }
        else
        {
            UIButton btn = _xueMaiBtn.GetComponent<UIButton>();
            UICommon.SetButtonSpr(btn, "AnNiuHui");
            _lingShouBtn.SetActive(false);
        }


        // Runs in both cases: the FaShen icon gets the sprite name None and the beast panel
        // closes, so switching heroes never leaves it open.
        UISprite faShenSpr = GetElement<UISprite>(_faShenBtn, "Icon");
        faShenSpr.spriteName = "None";
        _equipBestUI.Hide();
    }

    // 更新当前Item上的数据
    private void _UpdateHeroData()
    {
        // Stops at the first item with the current id, so only that head refreshes after a
        // property callback.
        foreach (HeroHeadItem item in _roleListItems)
        {
            if (_id == item.GetId())
            {
                item.SetData(_id);
                break;
            }
        }
    }

    // 角色列表的用作说明该item被选中
    private void _SetSeleteHeroItemScale()
    {
        // _InitRoleList rebuilds the items on every SetData, so the selected one is scaled to 1.1
        // times its fresh template scale exactly once. For example, a template at scale 1 gives
        // 1.1, while every other item is forced back to (1,1,1).
        foreach (HeroHeadItem item in _roleListItems)
        {
            if (_id == item.GetId())
            {
                item.transform.localScale = item.transform.localScale * 1.1f;
            }
            else
            {
                item.transform.localScale = Vector3.one;
            }
        }
    }

    // 角色列表 - 更改颜色
    private void _ChangeHeroItemColor()
    {
        // Recolours only the head of the shown hero and stops at the first match.
        foreach (HeroHeadItem item in _roleListItems)
        {
            if (_id == item.GetId())
            {
                item.SetColorStruct(_id);
                break;
            }
        }
    }

    // 角色列表 - 要重新生成所有的元素
    private void _ChangeHeroItemPoint()
    {
        // Unlike the per-id helpers this refreshes every item, because an item list change can
        // alter the point state of any hero.
        foreach (HeroHeadItem item in _roleListItems)
        {
            item.SetPointState();
        }
    }

    // 角色列表 - 更改星星
    private void _ChangeHeroItemStar()
    {
        // Updates the star display only on the shown hero's head.
        foreach (HeroHeadItem heroItem in _roleListItems)
        {
            if (_id == heroItem.GetId())
            {
                heroItem.SetHeroStar(_id);
                break;
            }
        }
    }

    // 角色列表 - 清除列表中的item数据
    private void _ClearRoleListItems()
    {
        // Destroys the objects before clearing, so the list never keeps references to destroyed
        // items.
        if (_roleListItems.Count > 0)
        {
            foreach (HeroHeadItem item in _roleListItems)
            {
                NGUITools.Destroy(item.gameObject);
            }
            _roleListItems.Clear();
        }
    }
    
    // 角色列表 - 初始化
    private void _InitRoleList()
    {
        // One head is cloned from the _roleListItem template for each hero in HeroPropertyList.
        // Each clone is activated explicitly and gets _SeleteHeroItem as its click callback.
        _ClearRoleListItems();
        foreach (var item in Player.LocalPlayer.Property.HeroPropertyList.Array)
        {
            HeroHeadItem heroHeadItem = NGUITools.AddChild(_roleListRoot.gameObject, _roleListItem).GetComponent<HeroHeadItem>();
            heroHeadItem.gameObject.SetActive(true);
            heroHeadItem.SeleteHeroItem = _SeleteHeroItem;
            // @设置标记位（是否小红点）
            heroHeadItem.SetData((ulong)item.Value.Property.ID.Value);
            _roleListItems.Add(heroHeadItem);
        }
        // Repositioning once after all clones are added lays the grid out in a single pass.
        _roleListRoot.repositionNow = true;
        _roleListRoot.Reposition();
    }

    // @选择不同的角色
    private void _SeleteHeroItem(HeroHeadItem item)
    {
        // Clicking the hero already shown does nothing; any other hero runs a full SetData, which
        // destroys and rebuilds the whole list.
        if (item.GetId() == _id)
            return;

        SetData(item.GetId());

    }
    
    // 星等直接从配置直接拿到
    private void _SetStars()
    {
        // Keeps the last star value seen so _OnLevelUpdateCallBack can detect a rise.
        mCurStar = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).Star;
    }
    void ShowTop()
    {
        
        // Currencies are shown in every mode; only the top anchor holding the extra buttons
        // depends on being in COMP_Info.
        if (_type != RoleBoardCompoentType.COMP_Info)
        {
            _mateBaseInfoAnchorsTop.SetActive(false);
            _Gold.SetActive(true);
            _Silver.SetActive(true);
            _TiLi.SetActive(true);

        }
        else
        {
            
            _mateBaseInfoAnchorsTop.SetActive(true);
            _Gold.SetActive(true);
            _Silver.SetActive(true);
            _TiLi.SetActive(true);
        }
        
    }
    /// <summary>
    /// 切换不同的右侧技能界面显示
    /// </summary>
    private void _InItViewData()
    {
        // Only the panels for the current mode get the new id; modes not listed here, such as
        // COMP_Artifact, refresh only the top bar.
        ShowTop();
        switch (_type)
        {
            case RoleBoardCompoentType.COMP_Info:
                _mateBaseInfo.SetData(_id);
                break;
            case RoleBoardCompoentType.COMP_SKILL:
                _skillCompNew.SetData(_id);
                break;
            case RoleBoardCompoentType.COMP_TuPo:  // 突破
                _mateBaseInfo.SetData(_id);
                break;
            case RoleBoardCompoentType.CoMP_MateLevelUP:  // 晋级
                _mateBaseInfo.SetData(_id);
                _heroLevelUPComponent.SetData(_id);
                break;
            case RoleBoardCompoentType.COMP_Fate:  // 缘分
                _mateBaseInfo.SetData(_id);
                break;
        }
    }

    // 更新显示小红点
    private void _SetEnableTags()
    {
        // The breakthrough dot lights when _IsGatherAll holds or the bag holds a decoration for
        // this hero's template; the star dot follows _IsCanStarUP.
        _tuPoBtn.transform.Find("TipPoint").gameObject.SetActive(_IsGatherAll() || LocalPlayerControler.Instance.IsHaveDecorationInBAG(LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).TemplateId));
        _starBtn.transform.Find("TipPoint").gameObject.SetActive(_IsCanStarUP());
    }
    public override void AddEventListener()
    {
        // Relies on AddReference having cached every object used below, so it must run after that
        // setup.
        base.AddEventListener();

        // * 左
        UIEventListener.Get(_levelUpBtn).onClick = _LevelUPBtnOnClick;  // * 升级
        UIEventListener.Get(_tuPoBtn).onClick = _TuPoBtnOnClick;        // * 突破
        UIEventListener.Get(_skillUpBtn).onClick = _SkillLevelUpBtnOnClick;  // * 法术升级（法术点击的回调）
        UIEventListener.Get(_giftBtn).onClick = _GiftBtnOnClick;        // * 礼品
        UIEventListener.Get(_xueMaiBtn).onClick = _XueMaiBtnOnClick;    // * 穴脉
        UIEventListener.Get(_lingShouBtn).onClick = _OnClickLingShou;   // * 灵兽
        UIEventListener.Get(_faShenBtn).onClick = _OnClickFaShen;         // * 法身
        UIEventListener.Get(_beiTelvarelBtn).onClick = _BeiTelvarelBtnOnClick;  // * 法器
        UIEventListener.Get(_jiQiaoBtn).onClick = _JiQiaoBtnOnClick;    // * 技巧
        UIEventListener.Get(_shiYongBtn).onClick = _ShiYongBtnOnClick;  // * 使用
        UIEventListener.Get(_shiZhuangBtn).onClick = _ShiZhuangBtnOnClick;  // * 时装

        // 临时用法
        UIEventListener.Get(_starBtn).onClick = _StarBtnOnClick;

        // * 右
        // * RoleBg 按键响应，控制仙人的旋转
        UIEventListener.Get(_roleBgBtn).onClick = _RoleBgBtnOnClick;
        // Dragging on the background rotates the model, and a click triggers the fsm preview.
        UIEventListener.Get(_roleBgBtn).onDrag = _RoleBgBtnOnDrag;

        // * 添加碎片获取途径
        GameObject addBtn = mGoFragCnt.transform.Find("AddBtn").gameObject;
        UIEventListener.Get(addBtn).onClick = _AddChipOnClick;

        // * 返回按钮
        UIEventListener.Get(_Back).onClick = _BackBtnOnClick;
        // * 金币
        AssetComponent assetComp = _Gold.GetComponent<AssetComponent>();
        // An AssetComponent is added only when the widget has none, so repeated calls reuse it.
        // Only components created here go into assetComps, the list that RemoveEventListener
        // walks.
        if (assetComp == null)
        {
            assetComp = _Gold.AddComponent<AssetComponent>();
            assetComp.init();
            assetComps.Add(assetComp);
        }
        // SetData runs on every call with that widget's money type: YuanBao for the gold widget,
        // Silver and Power for the other two.
        assetComp.SetData((int)EMoneyType.YuanBao, _GetController());
        // * 银币
        assetComp = _Silver.GetComponent<AssetComponent>();
        if (assetComp == null)
        {
            assetComp = _Silver.AddComponent<AssetComponent>();
            assetComp.init();
            assetComps.Add(assetComp);
        }
        assetComp.SetData((int)EMoneyType.Silver, _GetController());
        // * 体力
        assetComp = _TiLi.GetComponent<AssetComponent>();
        if (assetComp == null)
        {
            assetComp = _TiLi.AddComponent<AssetComponent>();
            assetComp.init();
            assetComps.Add(assetComp);
        }
        assetComp.SetData((int)EMoneyType.Power, _GetController());

        // * 基本属性组件回调
        _mateBaseInfo.AddEventListener();
        // * heroLevelUp 组件
        _heroLevelUPComponent.AddEventListener();
        // * 法术
        _skillCompNew.AddEventListener();

        // * 等级更新回调
        Player.LocalPlayer.Property.HeroPropertyList.CallbackList.Attach(_levelUpdateCallBack, _OnLevelUpdateCallBack);
        // * 资源更新回调
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_resUpdateCallBack, _OnResUpdateCallBack);
        // * 装备更新回调
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_equipSlotUpdateCallBack, _EquipSlotUpdateCallBack);
    }

    // @添加碎片
    private void _AddChipOnClick(GameObject go)
    {
        // Opens the item source window for the fragment item this hero needs for its next star.
        ItemStruct item = _GetChipTemplete();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(item, null);
    }

    protected override void _OnPackageChanged()
    {
        base._OnPackageChanged();
    }
    
    // @信息btn点击
    private void _InfoBtnOnClick(GameObject go)
    {
        _ShowType(RoleBoardCompoentType.COMP_MateBaseInfo);
    }

    // 供新手引导使用
    public void _guideStarBtnOnClick()
    {
        _StarBtnOnClick(null);
    }

    private void _StarBtnOnClick(GameObject go)
    {
        // CD
        if (!_isCooled)
            return;
        // The cooldown starts before the checks, so even a refused click blocks further clicks
        // until EndCooled resets the flag one second later.
        _isCooled = false;
        StartCoroutine(EndCooled());
        // 判断有没有到封顶的专精
        if (LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).Star >= 5)
        {
            // Star 5 is the cap: at 5 or more a notice with text 20046 appears and nothing is
            // sent.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(20046).Name);
            return;
        }
        if (!LocalPlayerControler.Instance.IsChipEnoughForStarUP(_id))
        {
            // Without enough fragments a notice with text 20040 appears instead.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(20040).Name);
            return;
        }
        // The property from before the request is kept in _lastPlayerProperty. The outcome is not
        // handled here; it arrives through the hero property callback, where a higher Star opens
        // the star-up window.
        _lastPlayerProperty = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        PlayerClientCellInvoker.LevelUpServantStar(Player.LocalPlayer, _GetServantTempleteID());
    }

    IEnumerator EndCooled()
    {
        // WaitForSeconds uses scaled time, so the one-second cooldown stretches when
        // Time.timeScale is lowered.
        yield return new WaitForSeconds(1.0f);
        _isCooled = true;
    }
    void ShowFateFinish()
    {
        // iTween calls this by name when the fate panel slide ends, so the name must match the
        // oncomplete string.
        StartCoroutine(_ShowFateFinish());
    }
    IEnumerator _ShowFateFinish()
    {
        // Waiting for the end of the frame lets the slide's final position apply before the fate
        // list panel is marked dirty.
        yield return new WaitForEndOfFrame();
        _fateRight.transform.Find("AnchorsRight/FateList/AnchorCenter/Panel").GetComponent<UIPanel>().SetDirty();
    }
    // @将属性转成AttrbuiteData
    private AttrbuiteData _CreateAttrbuiteData(int type, int value)
    {
        AttrbuiteData data = new AttrbuiteData();
        data.AttributeType = type;
        data.AttributeValue = value;
        return data;
    }

    // @获取属性类型
    private int _GetAttributeType(int localIndex, int defaultValue)
    {
        // Reads a config text by index and parses it as an int. Empty text gives defaultValue, and
        // non-numeric text makes Convert.ToInt32 throw a FormatException.
        string value = _GetTextName(localIndex);
        if (string.IsNullOrEmpty(value))
            return defaultValue;
        return Convert.ToInt32(value);
    }

    // @查看角色的装备信息
    public void OnResponePlayerEquipInfo(ulong uiEquipId)
    {
    }
    private void _SetEffect1()
    {
        // Turning the effect off and on again restarts it even when it is already active.
        _levelUpEffect1.SetActive(false);
        _levelUpEffect1.SetActive(true);
    }
    private void _SetEffect2()
    {
        _levelUpEffect2.SetActive(false);
        _levelUpEffect2.SetActive(true);
    }
    private void _SetEffect3()
    {
        _levelUpEffect3.SetActive(false);
        _levelUpEffect3.SetActive(true);
    }
    // 将属性转AttributeUpData
    private AttributeUpData _CreateAttributePlusData(int type, int value, int newValue)
    {
        AttributeUpData data = new AttributeUpData();
        data.AttributeType = type;
        // Stores only the increase: 120 to 150 gives 30, and a drop gives a negative value.
        data.AttributeValue = newValue - value;
        return data;
    }
    // @突破btn点击
    public void _TuPoBtnOnClick(GameObject go)
    {
        // Feature 16 must be open. With the tip flag set, a player level that is too low shows the
        // level notice and the mode stays unchanged.
        if (!GetOpenStatueById(16, true))
            return;
        // _type is set before the slide so _BackBtnOnClick knows which panel to retract. The info
        // buttons slide out after a 0.1 s delay while the breakthrough panel slides in at once,
        // both over 0.2 s in local coordinates.
        _type = RoleBoardCompoentType.COMP_TuPo;
        iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_tuPoRight, iTween.Hash("position", _tuPoRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        _biaoTiLab.text = _GetTextName(15104);
        _mateBaseInfo.SwitchPage(1);

        _OpenRoleEffect();
        ShowTop();
    }

    // @法术升级btn的回调方法
    private void _SkillLevelUpBtnOnClick(GameObject go)
    {
        if (!GetOpenStatueById(16, true))
            return;
        // Skill mode moves both info sides out and both skill sides in. The right slide calls
        // ShowSkillRightFinish by name when it ends, and the skill component is filled with the
        // current hero.
        _type = RoleBoardCompoentType.COMP_SKILL;
        iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_mateBaseInfoLeft, iTween.Hash("position", _mateBaseInfoLeftHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_skillLeft, iTween.Hash("position", _skillLeftShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_skillRight, iTween.Hash("position", _skillRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "ShowSkillRightFinish")); _skillCompNew.SetData(_id);
        _biaoTiLab.text = _GetTextName(15103);
        // Each mode switch puts the model back at the same local position _ChangeModel uses, which
        // needs _pet to have been loaded by an earlier SetData.
        _pet.transform.localPosition = new Vector3(-200f, -160f, -400f);
        _OpenRoleEffect();
        ShowTop();
    }
    // @穴脉Btn的响应回调
    private void _XueMaiBtnOnClick(GameObject go)
    {
        if (!GetOpenStatueById(16, true))
            return;
        // Fate mode needs the hero's template row; without one the click is ignored and the mode
        // stays.
        int templeteid = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).TemplateId;
        HeroStruct rhstruct = ViSealedDB<HeroStruct>.GetData(templeteid);

        if (rhstruct == null)
        {
            return;
        }
       
        _type = RoleBoardCompoentType.COMP_Fate;
        iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_fateRight, iTween.Hash("position", _fateRightShowVector, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "ShowFateFinish"));
        _biaoTiLab.text = _GetTextName(15100);
        _pet.transform.localPosition = new Vector3(-200f, -160f, -400f);
        _OpenRoleEffect();

        ShowTop();
        _mateBaseInfo.SwitchPage(1);
    }

    // @灵兽的响应方法
    private void _OnClickLingShou(GameObject go)
    {
        // A rank below 5 shows notice 15077 instead of opening the beast panel.
        if (LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).Rank < 5)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(15077));
            return;
        }
        _equipBestUI.Show();
    }
    // @法身的响应方法
    private void _OnClickFaShen(GameObject go)
    {
        // FaShen and the four top buttons below only show the not-open notice.
        _ShowNotOpen();
    }
    // @法器的响应方法
    private void _BeiTelvarelBtnOnClick(GameObject go)
    {
        _ShowNotOpen();
    }
    // @技巧的响应方法
    private void _JiQiaoBtnOnClick(GameObject go)
    {
        _ShowNotOpen();
    }
    // @使用的响应方法
    private void _ShiYongBtnOnClick(GameObject go)
    {
        _ShowNotOpen();
    }
    // @仙装的响应方法
    private void _ShiZhuangBtnOnClick(GameObject go)
    {
        _ShowNotOpen();
    }
    private void ShowSkillRightFinish()
    {
        // Toggling the panel off and on forces it to refresh its contents after the slide.
        _skillRight.transform.Find("Skill/AnchorCenter/Panel").GetComponent<UIPanel>().enabled = false;
        _skillRight.transform.Find("Skill/AnchorCenter/Panel").GetComponent<UIPanel>().enabled = true;
    }
    // @角色infoBg按键响应
    #region RoleBg
    private void _RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        // Each drag event turns the model 6 degrees about Y, whatever the drag length. A leftward
        // drag adds 6, a rightward drag subtracts 6, and a zero x does nothing.
        if (delta.x < 0)
        {
            _pet.transform.Rotate(new Vector3(0, 6, 0));
        }
        else if (delta.x > 0)
        {
            _pet.transform.Rotate(new Vector3(0, -6, 0));
        }
    }

    private void _RoleBgBtnOnClick(GameObject go)
    {
        UICommon.ClickUIPerfab(_fsmGo);
    }

    private void OpenInfoView()
    {
        // Slides the info side out and the equipment side in; ShowEquipLeftFinish marks its
        // attribute panel dirty once the slide ends.
        iTween.MoveTo(_mateBaseInfoLeft, iTween.Hash("position", _mateBaseInfoLeftHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_equipLeft, iTween.Hash("position", _equipLeftShowVector, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "ShowEquipLeftFinish"));
    }

    private void ShowEquipLeftFinish()
    {
        _equipLeft.transform.Find("RightAttr/Panel").GetComponent<UIPanel>().SetDirty();
    }

    private void _GiftBtnOnClick(GameObject go)
    {
        // The gift button needs feature 17, with a level tip, before it shows the not-open notice.
        if (!GetOpenStatueById(17, true))
            return;
        _ShowNotOpen();
    }
    public void ShowEquipRightFinish()
    {
        // Refreshes the equipment list after a slide: the panel is marked dirty and the grid laid
        // out at once.
        _equipRight.transform.Find("EquipList/Panel").GetComponent<UIPanel>().SetDirty();
        _equipRight.transform.Find("EquipList/Panel/Grid").GetComponent<UIGrid>().repositionNow = true;
        _equipRight.transform.Find("EquipList/Panel/Grid").GetComponent<UIGrid>().Reposition();
    }
    #endregion

    // @升级Btn的回调方法
    private void _LevelUPBtnOnClick(GameObject go)
    {
        if (!GetOpenStatueById(16, true))
            return;

        _type = RoleBoardCompoentType.CoMP_MateLevelUP;
        iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_levelUpRight, iTween.Hash("position", _levelUpRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        _mateBaseInfo.SwitchPage(1);
        SetPlusValue();
        // While this flag is set, _OnLevelUpdateCallBack recomputes the plus values;
        // _BackBtnOnClick clears it.
        m_bIsInLevelUpUi = true;
        _heroLevelUPComponent.SetData(_id);
        _biaoTiLab.text = _GetTextName(15099);
        _pet.transform.localPosition = new Vector3(-200f, -160f, -400f);
        _OpenRoleEffect();
        ShowTop();
        _mateBaseInfo.SwitchPage(1);
    }

    private void SetPlusValue()
    {
        // 设置加号
        HeroProperty playerProperty = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.GetData(playerProperty.TemplateId);
        Dictionary<int, int> dicNewPlusValue = new Dictionary<int, int>();

        // Passes a new, empty dictionary to the info panel's attribute list.
        SetRightAttrList(dicNewPlusValue);
        return;
    }

    private void _ShowUPGradeAttribute()
    {
    }

    private void _ShowUPStarAttribute()
    {
        // Opens the star-up window for this hero and registers _OnCloseStarUPDetail as its back
        // callback, then fires guide event 3.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP);
        AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(_id);
        AllWndInstance.Instance.ColorAttributeUPWndInstance.SetBackDele(_OnCloseStarUPDetail);
        NotifyCenter.FireEvent(IEventType.UpStar, new IEventTalkID(3));
    }

    // @升级按钮的响应方法
    private void _UpGradeBtnOnClick(GameObject go)
    {
        // Upgrading requires all six decoration slots to be filled; otherwise notice 102 is shown.
        if (!_IsGatherAll())
        {
            _ShowNotGatherMSG();
            return;
        }

        _ReqUpGrade();
    }

    #region Sudden
    private void _ShowNotOpen()
    {
        // Shows config text 74 in the touch notice window; the pet-equipment variant below uses
        // text 76.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }
    private void _ShowPetEquipNotOpen()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(76));
    }
    #endregion

    // @删除本component的listener
    public override void RemoveEventListener()
    {
        // Ends all five data callbacks, including _rankUpdateCallBack and
        // _entityStarUpdateCallBack, then unhooks the child components and the asset widgets
        // collected in assetComps.
        base.RemoveEventListener();

        _levelUpdateCallBack.End();  // Info.属性
        _resUpdateCallBack.End();    // res
        _equipSlotUpdateCallBack.End();   // 装备栏
        _rankUpdateCallBack.End();  // Info.升级相关
        _entityStarUpdateCallBack.End();  // Info.升阶相关

        _mateBaseInfo.RemoveEventListener();
        _heroLevelUPComponent.RemoveEventListener();
        _skillCompNew.RemoveEventListener();
        foreach (AssetComponent comp in assetComps)
        {
            comp.RemoveEventListener();
        }
    }

    // * 装备栏回调更新方法（计算装备栏）
    private void _EquipSlotUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
        // An item list change can alter the breakthrough dot, the fragment count and every list
        // item's point, so all three refresh.
        _SetEnableTags();
        _BindProcess();

        _ChangeHeroItemPoint();
    }

    protected virtual int _SlotIndex(EquipSlotType slotType)
    {
        // The enum value is used directly as the slot number.
        int value = (int)slotType;
        return value;
    }

    private bool _IsSlotValid(EquipSlotType slotType)
    {
        int index = _SlotIndex(slotType);
        // Valid slots are 1 to 6, so a value of 0 or 7 is rejected.
        if (index <= 0 || index > 6)
            return false;
        return true;
    }

    // @是不是武器的测
    private bool _IsTheItem(ReceiveDataItemProperty item, GameUnitRankStruct tempItem, EquipSlotType slotType)
    {
        return false;
    }

    // @获取英雄ID
    private int _GetServantTempleteID()
    {
        // A player gives 0; a hero gives the template id from its property.
        int templeteID = 0;
        if (_IsPlayer())
        {
            templeteID = 0;
        }
        else
        {
            templeteID = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).TemplateId;
        }

        return templeteID;
    }

    // @获取英雄的HeroRank
    private int _GetGameUnitRankStructID()
    {
        return LocalPlayerControler.Instance.GetColorStructIDByEnitityID(_id);
    }

    private bool _IsTheItem(ReceiveDataItemProperty item)
    {
        return false;
    }

    // @时候武器栏
    private bool _IsWeapon(ItemStruct item)
    {
        return false;
    }

    // @是否符合要求的Slot
    private bool _IsTheSlotType(ItemStruct item, EquipSlotType slotType)
    {
        return false;
    }

    // @返回按钮的响应方法
    public void _BackBtnOnClick(GameObject go)
    {
        // Each case retracts the panel of the mode being left and slides the info panels back;
        // COMP_Info instead asks the controller's parent to go back. After the switch every case,
        // COMP_Info included, resets the title, mode, model position, halo, top bar, page and
        // attribute list.
        switch (_type)
        {
            case RoleBoardCompoentType.COMP_Info:
                _GetController().GetParent().Back();
                break;
            case RoleBoardCompoentType.COMP_SKILL:
                iTween.MoveTo(_skillLeft, iTween.Hash("position", _skillLeftHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_skillRight, iTween.Hash("position", _skillRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                // When the left info panel arrives, iTween calls __mateBaseInfoLeftFinsh by name,
                // which marks its attribute panel dirty.
                iTween.MoveTo(_mateBaseInfoLeft, iTween.Hash("position", _mateBaseInfoLeftShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "__mateBaseInfoLeftFinsh"));
                break;
            case RoleBoardCompoentType.COMP_Artifact:
                iTween.MoveTo(_equipLeft, iTween.Hash("position", _equipLeftHideVector, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_equipRight, iTween.Hash("position", _equipRightHideVector, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoLeft, iTween.Hash("position", _mateBaseInfoLeftShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "__mateBaseInfoLeftFinsh"));
                break;
            case RoleBoardCompoentType.COMP_TuPo:
                iTween.MoveTo(_tuPoRight, iTween.Hash("position", _tuPoRightHideVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                break;
            case RoleBoardCompoentType.CoMP_MateLevelUP:
                // Leaving level up stops the property callback from recomputing the plus values.
                m_bIsInLevelUpUi = false;
                iTween.MoveTo(_levelUpRight, iTween.Hash("position", _levelUpRightHideVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                break;
            case RoleBoardCompoentType.COMP_Fate:
                iTween.MoveTo(_fateRight, iTween.Hash("position", _fateRightHideVector, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                break;
        }
        _biaoTiLab.text = _GetTextName(15101);
        _type = RoleBoardCompoentType.COMP_Info;
        _pet.transform.localPosition = new Vector3(-200f, -160f, -400f);
        _OpenRoleEffect();
        ShowTop();
        _mateBaseInfo.SwitchPage(1);
        SetRightAttrList();
    }

    private void __mateBaseInfoLeftFinsh()
    {
        _mateBaseInfoLeft.transform.Find("LeftAttr/Panel").GetComponent<UIPanel>().SetDirty();
    }
    // Info.获取专精的表格集合
    private int _GetStarAttributesStructID()
    {
        return LocalPlayerControler.Instance.GetStarAttributesStructID(_id);
    }
    // * 主角的职业
    private int _GetPlayerOccupation()
    {
        return LocalPlayerControler.Instance.GetOccupation();
    }

    // * 获得升阶需要的碎片的模版
    private ItemStruct _GetChipTemplete()
    {
        // Returns the fragment item needed to raise the star: the occupation's LevelUpReqSegments
        // for a player, or the hero template's ChipID otherwise.
        ItemStruct item = new ItemStruct();
        if (_IsPlayer())
        {
            int occupation = _GetPlayerOccupation();
            OccupationStruct occupationStruct = ViSealedDB<OccupationStruct>.Data(occupation);
            item = occupationStruct.LevelUpReqSegments.Data;         //获取升阶所需的碎片
        }
        else
        {
            int temp = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).TemplateId;
            HeroStruct rhstruct = ViSealedDB<HeroStruct>.Data(temp);
            //获取升阶碎片模版
            item = rhstruct.ChipID.Data;
        }
        return item;
    }

    // @进度

    private void _BindProcess()
    {
        // The star count indexes the requirement table, so entry [star] is the number of fragments
        // needed for the next star. For example, star 2 with PiecesRequest {10, 20, 50} needs 50:
        // holding 30 gives slider 0.6 and label 30/50 with the effects off, and holding 50 or more
        // turns both effects on.
        int star = LocalPlayerControler.Instance.GetStarLevelOfEnitity(_id);

        int starAttr = LocalPlayerControler.Instance.GetStarAttributesStructID(_id);

        int require = 0;
        int process = 0;
        ItemStruct item = new ItemStruct();

        // * 初始化相关UI
        mGoStarUpEffect.SetActive(false);
        // The effects are reset first so they stay off on every early return.
        mGoLingHunShiEffect.SetActive(false);

        if (_IsPlayer())
        {
            int occupation = _GetPlayerOccupation();
            OccupationStruct occupationStruct = ViSealedDB<OccupationStruct>.Data(occupation);
            item = occupationStruct.LevelUpReqSegments.Data;         //获取升阶所需的碎片
            if (star >= occupationStruct.ReqSegmentsQuatity.StarUpNeedSegments.Length)         // * 满阶了
                return;
            require = occupationStruct.ReqSegmentsQuatity.StarUpNeedSegments[star];
        }
        else
        {
            int temp = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).TemplateId;
            HeroStruct rhstruct = ViSealedDB<HeroStruct>.Data(temp);

            //获取升阶碎片模版
            item = rhstruct.ChipID.Data;
            int kk = star;
            if (kk >= rhstruct.StarRequest.Data.PiecesRequest.Length)       // * 满阶了
            {
                // At the cap the fragment counter is hidden and the max-star tip is shown in its
                // place.
                mMaxStarTipsLabel.enabled = true;
                mGoFragCnt.SetActive(false);
                return;
            }
            require = rhstruct.StarRequest.Data.PiecesRequest[star];  
        }

        // The held count is read from the player's inventory by the fragment item id.
        process = Player.LocalPlayer.GetItemCount(item.ID);

        mGoFragCnt.SetActive(true);
        mMaxStarTipsLabel.enabled = false;
        m_LingHunShiSlider.value = (float)process / (float)require;
        m_LingHunShiLabel.text = string.Format("{0}/{1}", process, require);
        // The require != 0 check keeps a zero requirement from lighting the effects.
        if (process >= require && require != 0)
        {
            mGoStarUpEffect.SetActive(true);
            mGoLingHunShiEffect.SetActive(true);
        }
    }

    // @销毁模型
    private void _Destroy()
    {
        if (_player != null)
            NGUITools.Destroy(_player);
    }

    // @显示3DModel
    private void _Show3DModel()
    {
        _ChangeModel(_id);
    }

    // @获取Player模型
    private HeroStruct _GetPet(ulong id)
    {
        // The hero is fetched by id and cast to HeroProperty, and its TemplateId selects the
        // HeroStruct row.
        HeroProperty herop = (HeroProperty)Player.LocalPlayer.GetHeroByID((long)id);
        int tmpId = herop.TemplateId;

        HeroStruct temp = ViSealedDB<HeroStruct>.Data(tmpId);
        return temp;
    }

    // @是否显示player
    private void _SetPlayerModel(bool bActive)
    {
        if (_player != null)
        {
            _player.gameObject.SetActive(bActive);
        }
    }

    // @是否显示仙人
    private void _SetPetModel(bool bActive)
    {
        if (_pet != null)
        {
            _pet.gameObject.SetActive(bActive);
        }
    }

    // @根据名称获取
    private GameObject _GetPlay(string name)
    {
        GameObject res = ResourceMoudle.LoadGameObject(name, UICommon.QueryUIShowModeResType(name));
        return res;
    }

    // @根据ID切换模型
    private void _ChangeModel(ulong idx)
    {
        // 销毁fsm
        if (_fsmGo != null)
            Destroy(_fsmGo);
        // @去掉玩家的模型
        _SetPlayerModel(false);

        // The previous fsm object is destroyed first so only one exists. _player is hidden and
        // _pet enabled before the new model is chosen.
        _SetPetModel(true);
        HeroStruct herostruct;
        herostruct = _GetPet(idx);
        string petname = herostruct.PrefabName;

        // An empty prefab name returns early and leaves the previous model in place.
        if (string.IsNullOrEmpty(petname))
            return;

        bool bIsClone = (herostruct.ServantType == 1);  
        prefabName = petname;
        // _models keeps one loaded object per prefab name, so returning to a hero reuses its
        // instance instead of loading again; every other cached model is then hidden.
        if (!_models.ContainsKey(petname))
        {
            if (bIsClone)
            {
                _models.Add(petname, _GetPlay(petname));
            }
            else
            {
                _models.Add(petname, ResourceMoudle.LoadGameObject(petname, UICommon.QueryUIShowModeResType(petname)));
            }
        }
        foreach (KeyValuePair<string, GameObject> value in _models)
        {
            if (!petname.Equals(value.Key))     // @设置在UI的3D模型不显示的地方
                value.Value.SetActive(false);
        }
        // A failed load is cached as null and _pet stays null, so the mode handlers that move _pet
        // need a model that loaded.
        _pet = _models[petname];
        if (_pet == null)
            return;

        // The fsm object is loaded by the template's ID and parented under the same model root.
        _fsmGo = UICommon.LoadFsm((uint)herostruct.ID, _pet);

        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = _playerRoot.transform;
        }

        _pet.transform.parent = _playerRoot.transform;
        // Placement under _playerRoot in local space: turned 180 degrees about Y, moved to
        // (-200,-160,-400) and scaled by 310. The mode switches reset to the same position.
        _pet.transform.localRotation = Quaternion.Euler(0, 180f, 0);
        _pet.transform.localPosition = new Vector3(-200f, -160f, -400f);
        _pet.transform.localScale = new Vector3(310.0f, 310.0f, 310.0f);

        // * 设置obj的layer值。与playerRoot对应
        SeLayerRecursively(_pet, _playerRoot.layer);
        _pet.gameObject.SetActive(true);
        if (_fsmGo != null)
        {
            _fsmGo.SetActive(true);
        }
    }

    private void SeLayerRecursively(GameObject obj, int value)
    {
        // Sets the layer on the object and then on every descendant, depth first; a model with two
        // children that each have one child sets five objects.
        obj.layer = value;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject, value);
        }
    }

    private void _SetModelLayer()
    {
        if (_player != null)
        {
            // GetComponentsInChildren includes the root but skips inactive children, so _player
            // and its active descendants go to layer 0, Unity's Default layer.
            Transform[] transforms = _player.GetComponentsInChildren<Transform>();
            foreach (Transform item in transforms)
            {
                item.gameObject.layer = 0;
            }
        }
    }

    // @Rank上升的回调
    private void _OnRankUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _BindRank();
    }

    // @Lv上升的回调
    private void _OnLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Every hero property change lands here. If the shown hero's Star is above the cached
        // mCurStar, the star-up window opens; _SetStars then stores the new value, so the window
        // opens once per rise. The halo, list head and info panel refresh after that.
        if (mCurStar < LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).Star)
            //升级成功后，升级数值的播放
            _ShowUPStarAttribute();

        _SetStars();
        _OpenRoleEffect();
        _UpdateHeroData();
        _mateBaseInfo.SetData(_id);

        if (m_bIsInLevelUpUi)
        {
            SetPlusValue();
        }
    }

    // @资源的更新
    private void _OnResUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // A resource change re-reads gold and YuanBao through _SetCoin and _SetDiamond.
        _SetCoin(Player.LocalPlayer.JinBi);
        _SetDiamond(Player.LocalPlayer.YuanBao);
    }

    // @专精更新的回调
    private void _OnEntityStarUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetStars();
    }

    protected override void _OnShengShuiChanged()
    {
        base._OnShengShuiChanged();
    }

    #region UpGrade

    // @发送升级装备的消息
    private void _DoRequestUse(int slot)
    {
    }

    #endregion

    // @装备穿戴需要显示特效
    private void _ShowDecorationEffect(int slotIndex)
    {
        // 目前该需求已经取消。
    }

    // @装备穿戴后提升的数值显示
    private void _ShowAttributeUpEffect(int itemTempleteID)
    {
        List<object> attributs = new List<object>();

        _attribtePlusFlowObj.SetDataList(attributs);
    }

    #region Advance
    // @是否备好了"专精的"升级所需的各种原料
    private bool _IsGatherAll()
    {
        // Counts the decorations placed for this hero's template, using 0 for a player; only
        // exactly six counts as complete.
        int templeteID = 0;
        //获取升级所需
        if (!_IsPlayer())
        {
            templeteID = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).TemplateId;
        }

        // * 装备的摆放（已经放好的）
        List<ReceiveDataItemProperty> rdiars = new List<ReceiveDataItemProperty>();
        LocalPlayerControler.Instance.GetDecorationListByServantTemplete(templeteID, ref rdiars);

        if (rdiars.Count == 6)
            return true;
        return false;
    }

    // @请求升级
    private void _ReqUpGrade()
    {
        uint heroGameObjectId = (uint)_GetServantTempleteID();

        // MonoBehaviour.Invoke runs _ShowUPGradeAttribute by name after one second, so renaming
        // that method breaks the call without a compile error.
        Invoke("_ShowUPGradeAttribute", 1.0f);
    }

    // @显示装备没有穿戴齐的提示
    private void _ShowNotGatherMSG()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(102));
    }

    // @显示角色等级未达到要求提示
    private void _ShowLevelNotArrivedMSG()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(103));
    }
    #endregion

    private void _ShowSkill()
    {
        // Switches to skill mode through the child component table, then shows the skill component
        // and fills it.
        _ShowType(RoleBoardCompoentType.COMP_SKILL);
        _SetSkillActive(true);
        _skillCompNew.SetData(_id);
    }

    private void _OnBack()
    {
        _ShowType(RoleBoardCompoentType.COMP_MateBaseInfo);
    }

    #region 装备盒子
    // @绑定装备盒子
    private void _BindEquipBoxs()
    {
    }

    // 装备栏生成相关
    private void _BindEquipBoxsNew()
    {
    }

    // @根据Control获得Index
    private int _GetSlotIndex(ReceiveDataItemProperty data)
    {
        return 0;
    }

    private int _GetSlotIndex(EquipSlotType index)
    {
        int value = (int)index;
        // Turns the 1-based enum value into a 0-based index, so slot 1 maps to 0.
        return value - 1;
    }

    // @获取英雄等级
    private int _GetLevel()
    {
        return LocalPlayerControler.Instance.GetLevelOfEnitity(_id);
    }

    #endregion

    // @设置金币数目
    private void _SetCoin(long data)
    {
    }

    // @设置钻石数目
    private void _SetDiamond(long data)
    {
    }

    #region Num

    // @播放经验条经验值动画（从当前值到目标值）
    private void _ChangeExpAnimation(uint uiLevel1, uint uiLevel2, uint uiExp1, uint uiExp2)
    {
        // Both ends are fractions of uiLevel2's requirement. With requirement 200 and uiExp2 120
        // the target is 0.6; if the level did not change and uiExp1 is 40 the bar starts from 0.2,
        // and after a level rise it starts from 0. Decimal division avoids integer truncation, and
        // a zero requirement leaves both ends at 0.
        float fromValue = 0;
        float toValue = 0;

        // @当前进度
        HeroLevelStruct data2 = ViSealedDB<HeroLevelStruct>.Data(uiLevel2);
        if (data2.m_iExp > 0)
        {
            toValue = (float)((decimal)uiExp2 / data2.m_iExp);

            if (uiLevel2 > uiLevel1)      // * 升级后了
            {
                fromValue = 0;
            }
            else
            {
                fromValue = (float)((decimal)uiExp1 / data2.m_iExp);
            }
        }

        // iTween calls _SetSliderValue by name on each step of the 0.25 s tween.
        iTween.ValueTo
            (
                gameObject,
                iTween.Hash
                (
                    "from",
                     fromValue,
                    "to",
                    toValue,
                    "time",
                    0.25f,
                    "onupdatetarget",
                    gameObject,
                    "onupdate",
                    "_SetSliderValue"
                )
            );
    }

    /// <summary>
    /// These four fields carry ChangeExpAnimation's running state across one sequence of calls;
    /// mTempLevel 0 means no sequence is in progress.
    /// </summary>
    int mUseItemNum = 0;  // 每一圈的道具的消耗数目
    long mLastExp = 0;
    int mTempLevel = 0;
    long mTempExp = 0;
    /// <summary>
    /// Set once the simulated level passes the player's own level; while it is set,
    /// ChangeExpAnimation ignores calls until one with bBegin false clears all state.
    /// </summary>
    public bool bIsOverLevel = false;    // 是否显示了突破界面

    // @播放经验升级动画（球体连贯到目标值）
    public void ChangeExpAnimation(int baseExp, int addExp, short initLevel, int itemID, uint targetId, bool bBegin)
    {
        // After the cap has been hit the call only waits for the end of the sequence: bBegin false
        // resets the state and the flag.
        if (bIsOverLevel)
        {
            if (!bBegin)
            {
                mTempExp = 0;
                mTempLevel = 0;
                mUseItemNum = 0;
                mLastExp = 0;

                bIsOverLevel = false;
            }

            return;
        }

        // 经验条 fromvalue - toValue

        float fromValue = 0.0f;
        float toValue = 0.0f;


        mUseItemNum += 1;
        // The first call of a sequence seeds the total from baseExp plus addExp and the start
        // level; later calls add addExp to the carried remainder.
        if (mTempLevel == 0)
        {
            mTempExp = baseExp + addExp;
            mTempLevel = initLevel;
            fromValue = _expSlider.value;
            bIsOverLevel = false;
        }
        else
        {
            mTempExp = mLastExp + addExp;
        }
        HeroLevelStruct hhs = ViSealedDB<HeroLevelStruct>.Data(mTempLevel);
        // count is how many full level requirements the total covers, so 0 means the bar stays
        // within the same level.
        int count = (int)(mTempExp / hhs.m_iExp);

        // 没有升级的情况
        // 更新后的值 不允许超过现有经验值
        if (count == 0)
        {
            fromValue = _expSlider.value;
            // No level gained: with requirement 100 and a total of 70, the bar tweens to 0.7.
            toValue = (float)((decimal)mTempExp / hhs.m_iExp);

            mLastExp = mLastExp + addExp;
        }
        // 升级了
        else
        {
            // @升级了几级。
            int exp_accu = 0;
            int Test = 0;
            // Walks upward through the levels below 99, summing requirements until the total falls
            // short. With start level 3 needing 100, level 4 needing 200 and a total of 130, the
            // sum is 100 at level 3 and 300 at level 4, so Test is 2 and the new level is 3 + 2 -
            // 1 = 4. The remainder is 200 - (300 - 130) = 30, and the bar tweens from 0 to 0.15.
            for (int temp = mTempLevel; temp < 99; temp++)
            {
                Test += 1;
                HeroLevelStruct tempst = ViSealedDB<HeroLevelStruct>.Data(temp);
                exp_accu += tempst.m_iExp;
                if (mTempExp < exp_accu)
                {
                    // 每升级一级
                    // 1、重置当前经验显示的值
                    // 2、经验条需要重新播放动画

                    // 2、level的值本表里机已更新，现在的level值为2；而因为上一层有加1，所以这里需要减1
                    mTempLevel = mTempLevel + Test - 1;
                    fromValue = 0;
                    mLastExp = tempst.m_iExp - (exp_accu - mTempExp);
                    toValue = (float)mLastExp / tempst.m_iExp;

                    // If the new level exceeds the player's own level, the flag is raised and the
                    // call returns with no tween and no label change.
                    if (!bIsOverLevel && mTempLevel > Player.LocalPlayer.Property.Level.Value)
                    {
                        bIsOverLevel = true;
                        return;
                    }
                    _SetLevelLabel((uint)mTempLevel);
                    break;
                }
            }
        }

        iTween.ValueTo
            (
                gameObject,
                iTween.Hash
                (
                    "from",
                     fromValue,
                    "to",
                    toValue,
                    "time",
                    0.25f,
                    "onupdatetarget",
                    gameObject,
                    "onupdate",
                    "_SetSliderValue"
                )
            );

        // bBegin false ends the sequence; unless the cap was hit, the state is cleared for the
        // next one.
        if (!bBegin && !bIsOverLevel)
        {
            mTempExp = 0;
            mTempLevel = 0;
            mUseItemNum = 0;
            mLastExp = 0;
        }
    }

    // @设置经验条动画
    public void SetExpBar(float value)
    {
        _SetSliderValue(value);
    }

    // @设置Level动画
    public void SetLevel(int level)
    {
        _SetLevelLabel((uint)level);
    }

    // @设置经验条
    private void _SetSliderValue(float value)
    {
        _expSlider.value = value;
    }

    // @设置珍经验信息
    private void _SetExp()
    {
        // The bar fraction is current exp over the current level's requirement, so 45 of 90 gives
        // 0.5; a zero requirement leaves the bar at 0.
        HeroProperty enityInfo = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        long exp = enityInfo.Exp;
        int level = enityInfo.Level;
        // @当前进度
        HeroLevelStruct data = ViSealedDB<HeroLevelStruct>.Data(level);

        float fValue = 0.0f;
        if (data.m_iExp > 0)
            fValue = (float)((decimal)exp / data.m_iExp);

        _SetSliderValue(fValue);
        _SetLevelLabel((uint)level);
    }

    // @设置level信息
    private void _SetLevelLabel(uint level)
    {
        // Text 15643 is used as a format string with the level as {0}.
        _expProcessLabel.text = string.Format(UICommon.GetTextName(15643), level);
    }

    // @初始化与数据无关的Lab信息
    private void _SetLabelValue(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    #endregion

    // @设置法术激活
    private void _SetSkillActive(bool bActive)
    {
        if (bActive)
        {
            _skillCompNew.Show();
        }
        else
        {
            _skillCompNew.Hide();
        }
    }

    // @播放角色特效：按品阶播放品质光环
    public void _OpenRoleEffect()
    {
        //@角色品阶
        int rank = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).Rank;
        // Ranks map to one of five halos: 1 gives 1, 2 to 4 give 2, 5 to 7 give 3, 8 to 10 give 4,
        // and 11 to 19 give 5. Any other rank, such as 0 or 20, falls back to 1, and rank 6 lights
        // PinZhiGuangYun_3.
        int rankEffect = 0;
        switch (rank)
        {
            case 1:
                rankEffect = 1;
                break;
            case 2:
            case 3:
            case 4:
                rankEffect = 2;
                break;
            case 5:
            case 6:
            case 7:
                rankEffect = 3;
                break;
            case 8:
            case 9:
            case 10:
                rankEffect = 4;
                break;
            case 11:
            case 12:
            case 13:
                rankEffect = 5;
                break;
            case 14:
            case 15:
            case 16:
                rankEffect = 5;
                break;
            case 17:
            case 18:
            case 19:
                rankEffect = 5;
                break;
            default:
                rankEffect = 1;
                break;
        }
        // Exactly one of the five halo children is active afterwards. Each child must exist under
        // Role/Board/PlayerModel, or Find returns null and the call throws.
        for (int i = 1; i < 6; ++i)
        {
            if (i == rankEffect)
            {
                transform.Find("Role/Board/PlayerModel/PinZhiGuangYun_" + i).gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Role/Board/PlayerModel/PinZhiGuangYun_" + i).gameObject.SetActive(false);
            }
        }
    }
    // @子模块对界面的回调
    private void _OnCloseColorUPDetail()
    {
    }

    private void _OnCloseStarUPDetail()
    {
        // Destroys the star-up window and fires guide event 4, closing the sequence begun with
        // talk ids 2 and 3.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP, true);
        NotifyCenter.FireEvent(IEventType.UpStar, new IEventTalkID(4));
    }
    // 供新手引导使用
    public void _guideCloseStarUPDetail()
    {
        _OnCloseStarUPDetail();
    }

    private void _OnCloseDecorationDetail()
    {
        _GetController().CloseChild(false);
    }

    // @是否是Player
    private bool _IsPlayer()
    {
        return false;
    }

    // 戴自己的时候要打印出WeaponLinkDummy
    private void GetHandWeaponDummyObject(GameObject _node)
    {
        // Depth-first search by exact name. The fields are not reset, so once both dummies have
        // been found a later call only checks the node it is given and does not descend; a dummy
        // that is never found stays null.
        if (null == _node)
        {
            return;
        }

        if (_node.name == _mRightHandWeapomLinkDummyName)
        {
            RightHandWeaponLinkDummy = _node;
        }

        if (_node.name == _mLeftHandWeapomLinkDummyName)
        {
            LeftHandWeaponLinkDummy = _node;
        }

        if (null == RightHandWeaponLinkDummy || null == LeftHandWeaponLinkDummy)
        {
            if (_node.transform.childCount > 0)
            {
                for (int iIndex = 0; iIndex < _node.transform.childCount; ++iIndex)
                {
                    GetHandWeaponDummyObject(_node.transform.GetChild(iIndex).gameObject);
                }
            }
        }
    }

    private void _DestroyBoxs()
    {
    }

    private bool _IsBoxsInited()
    {
        return false;
    }

    private bool _CanArm()
    {
        Dictionary<EquipSlotType, ReceiveDataItemProperty> willPutOnEquips = new Dictionary<EquipSlotType, ReceiveDataItemProperty>();
        Dictionary<EquipSlotType, List<ReceiveDataItemProperty>> willPutOnEquipments = new Dictionary<EquipSlotType, List<ReceiveDataItemProperty>>();

        // Returns whatever IsEnableWear reports; the two dictionaries are passed by ref and
        // dropped afterwards.
        if (Player.LocalPlayer.IsEnableWear(ref willPutOnEquips, ref willPutOnEquipments))
            return true;
        return false;
    }

    private void _BindRank()
    {
        int rank = 1;

        rank = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).Rank;
        if (rank == 0)
        {
            rank = 1;
        }
        // Refreshes the skill component for the current hero when it has been found.
        if (_skillCompNew != null)
        {
            _skillCompNew.SetData(_id);
        }
    }

    #region Components

    // @隐藏当前
    private void _HideCurrent()
    {
        // Hides the current child only when _type is not COMP_None and the type is registered in
        // _comDic.
        if (_type != RoleBoardCompoentType.COMP_None && _comDic.ContainsKey(_type))
            _comDic[_type].Hide();
    }

    // @子Common不在UIRoleBoardComponent新建、销毁，只是在切换的时候执行相应的动作
    private void _ShowType(RoleBoardCompoentType type)
    {
        // Order matters: the old child is hidden while _type still names it, then the new type is
        // stored and its child filled and shown.
        _HideCurrent();
        _type = type;
        _RefleshData();
    }

    // @刷新显示
    private void _RefleshData()
    {
        if (_comDic.ContainsKey(_type))
        {
            // SetData runs before Show so the child appears with the current hero.
            _comDic[_type].SetData(_id);
            _comDic[_type].Show();
        }
    }

    // @刷新界面
    private void _RefleshType()
    {
        // An unregistered type falls back to COMP_MateBaseInfo, and COMP_None does nothing.
        if (_type != RoleBoardCompoentType.COMP_None)
        {
            if (_comDic.ContainsKey(_type))
            {
                _RefleshData();
            }
            else
            {
                _ShowType(RoleBoardCompoentType.COMP_MateBaseInfo);
            }
        }
    }

    // @销毁
    public void Destroy()
    {
        // 销毁当前Comp的类型
        foreach (RoleBoardCompoentType item in _comDic.Keys)
        {
            // Each child is detached from this board before it is destroyed, and the table is then
            // cleared so no destroyed child is looked up later.
            _comDic[item].transform.parent = null;
            NGUITools.Destroy(_comDic[item].gameObject);
        }
        _comDic.Clear();
    }

    bool GetOpenStatueById(int id, bool isNeedTip = false)
    {
        // A feature counts as open unless an entry with its id in record 0 of PlayerOpenDatalist
        // needs a higher player level. For example, an entry for id 16 with PlayerLevel 20 and a
        // player at level 15 returns false and, with isNeedTip, shows text 504 formatted with 20.
        // An id with no entry counts as open, and the scan continues past an entry that is met, so
        // any later duplicate with a higher level still closes the feature.
        bool isOpen = true;
        for (int i = 0; i < ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list.Count; i++)
        {
            if (ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list[i].ID == id)
            {
                int lv = ViSealedXMLDB<PlayerOpenDatalist>.GetData(0).list[i].PlayerLevel;
                if (Player.LocalPlayer.Property.Level.Value < lv)
                {
                    if (isNeedTip)
                    {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(_GetTextName(504), lv));
                    }
                    isOpen = false;
                    break;
                }
            }
        }

        return isOpen;
    }
    #endregion
}
