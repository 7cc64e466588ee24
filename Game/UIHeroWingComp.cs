/*
 * Drives the hero wing panel: it loads the hero model into ModelContainer, shows the activation
 * sub-panel until the wing has a star and then the star-up or level-up sub-panel, and lets the
 * player preview and mount wing appearances by preview ID. Hero property updates arrive through
 * _ServantCallback and flow through OnHeroPropertyUpdate into CheckDataChangeType, which compares
 * the new wing star and level against the mLast snapshots, pops the success window, updates the
 * snapshots and redraws through RefreshViewByHeroProperty. Item list updates only refresh the
 * material view of the visible sub-panel. AddReference must run before the refresh methods, since
 * they read mReceiveData and mWingStarUpData, and Hide clears both so CheckEnable turns later
 * callbacks into no-ops.
 */
using System;
using UnityEngine;

public class UIHeroWingComp : BaseSubPanelComp
{
    public UIPanel SelfPanel;
    public GameObject Mask;
    public GameObject BtnClose;
    public UILabel LblTitle;
    public GameObject ModelContainer;
    public GameObject BtnView;
    public GameObject NameContainer;
    public UITableHorizontal NameTable;
    public UILabel LblName;
    public UILabel LblLevel;
    public UILabel LblCondition;

    public GameObject LeftActiveContainer;
    public UIToggle ShowWingCheckBox;
    public UILabel LblShowWingCheckBox;
    public GameObject BtnUpStar;
    public UILabel LblBtnUpStar;
    public CornerMaskComp BtnUpStarCornerComp;
    public GameObject BtnUpLevel;
    public UILabel LblBtnUpLevel;
    public CornerMaskComp BtnUpLevelCornerComp;
    public GameObject SelectState;
    public GameObject WingSelectIcon;
    public GameObject[] WingBtns;



    public HeroWingActiveComp ActiveComp;
    public HeroWingUpStarComp UpStarComp;
    public HeroWingUpLevelComp UpLevelComp;


    public UIPanel DescPanel;
    public GameObject MaskForDescPanel;
    public UILabel LblTitleForDescPanel;
    public GameObject BtnCloseForDescPanel;
    public UIScrollView ScrollViewForDescPanel;
    public UILabel[] LblDescPresForDescPanel;
    public UILabel[] LblDescForDescPanel;
    public UITable TableForDescPanel;

    public GameObject WingActiveEffectContainer;
    public BoxCollider UpgradeBox;

    /// <summary>
    /// Currently shown sub-panel; it stays eNone until a page is first chosen, and
    /// RefreshLeftActiveView then defaults it to eUpStar.
    /// </summary>
    private ePageType mPageType;
    /// <summary>
    /// Star-up row for the current wing star, or for star 1 before activation; its PreviewID is the
    /// highest wing appearance that star unlocks.
    /// </summary>
    private WingStarUpData mWingStarUpData;
    private ReceiveDataHeroProperty mReceiveData;
    private GameObject _modGo;
    private GameObject _fsmGo;

    /// <summary>
    /// Snapshots of wing level, wing star and fight number taken before a server update, so
    /// CheckDataChangeType and ShowFightNumEffect can tell what rose and pass the old value on.
    /// </summary>
    private int mLastLevel;
    private int mLastStarLevel;
    private int mLastFightNum;
    /// <summary>
    /// Preview ID (1-based wing appearance) highlighted in WingBtns; SetPreviewIDState keeps it in
    /// step with the highlight.
    /// </summary>
    private int mSelectedPreviewID;
    /// <summary>
    /// Wing star as last confirmed; it stays 0 until OnPlayWingActiveEffectComplete runs, which is
    /// how both the activation effect and the eNone success branch detect the first activation.
    /// </summary>
    private int mLastWingStar;
    /// <summary>
    /// Highest preview ID the model's wing has been switched to; RefreshViewByHeroProperty switches
    /// the wing only when a new star unlocks a higher one.
    /// </summary>
    private int mLastPreviewID;

    /// <summary>
    /// Set by CheckDataChangeType when a star-up unlocks a new preview ID and consumed by
    /// RefreshViewByHeroProperty to tick ShowWingCheckBox for the wing it just mounted.
    /// </summary>
    private bool isUpBigStar;
    /// <summary>
    /// Copied into the shown sub-panel's IsRefreshMaterial by RefreshPageByType;
    /// OnHeroPropertyUpdate holds it false around a plain redraw.
    /// </summary>
    private bool mIsRefreshMaterial = true; // 用于判断当前物品界面是否要强制刷新材料界面;
    
    /// <summary>
    /// Callback handles for the hero property list and the item list, attached in AddEventListener
    /// and ended in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>();
    private ViAsynCallback<ViReceiveDataNode, object> _ItemListCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public enum ePageType
    {
        eNone,
        eUpStar,
        eUpLevel
    }

    /// <summary>
    /// Resets the panel each time it is shown: hides every sub-panel and the description panel,
    /// reloads the model, snapshots the current hero's wing values and selects the mounted wing.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        // Cleared so a flag left from an earlier showing cannot make the first property update
        // play an upgrade effect.
        HeroWingBaseComp.IsNeedUpgradeEffect = false;
        DescPanel.gameObject.SetActive(false);
        ActiveComp.gameObject.SetActive(false);
        UpStarComp.gameObject.SetActive(false);
        UpLevelComp.gameObject.SetActive(false);
        mPageType = ePageType.eNone;
        mReceiveData = null;

        ReHero reHeroInfo = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        mSelectedPreviewID = 1;
        mIsRefreshMaterial = true; // 重置为true;
        LoadMod();
       
        if (reHeroInfo != null)
        {
            // 获取当前hero数据结构
            mReceiveData = Player.LocalPlayer.GetHero((int)reHeroInfo.ID);
            mLastLevel = mReceiveData.Wing.WingLevel;
            mLastStarLevel = mReceiveData.Wing.WingStar;
            mLastFightNum = reHeroInfo.FightNum;
            // Starting mLastWingStar from the current star means a hero whose wing is already
            // active never replays the activation effect.
            mLastWingStar = mReceiveData.Wing.WingStar;

            // 给UpStarComp和UpLevelComp装载数据结构
            UpStarComp.mReceiveData = mReceiveData;
            UpLevelComp.mReceiveData = mReceiveData;

            // Example: MountWing 0 (nothing mounted) becomes 1 after the Math.Max, while MountWing
            // 3 stays 3.
            mSelectedPreviewID = mReceiveData.Wing.MountWing;
            mSelectedPreviewID = Math.Max(mSelectedPreviewID, 1);

            // 刷新界面
            RefreshViewByHeroProperty(mReceiveData);
        }
        else
        {
            mLastLevel = 0;
            mLastStarLevel = 0;
        }

        // Recorded after the first redraw; later redraws compare new star data against it.
        mLastPreviewID = mSelectedPreviewID;

        RefreshOtherView();
        RefreshWingInfoView(mSelectedPreviewID);
        // The activation effect container and UpgradeBox start off; OnHeroPropertyUpdate enables
        // them only while an effect plays.
        WingActiveEffectContainer.SetActive(false);
        UpgradeBox.enabled = false;
    }

    /// <summary>
    /// A star above 0 means the wing is active, so this loads that star's data, hides ActiveComp
    /// and shows the page area; otherwise it gives ActiveComp the star-1 data and shows preview 1
    /// at level 1 with no unlock condition.
    /// </summary>
    private void RefreshViewByHeroProperty(HeroProperty property)
    {
        if (property.Wing.WingStar > 0)
        {
            
            mWingStarUpData = ReHeroHelper.GetWingStarUpData(property.Wing.WingStar, UIHeroWingWnd.mHeroStruct.DefinitionType);
            UpStarComp.mReceiveData = mReceiveData;
            UpStarComp.mWingStarUpData = mWingStarUpData;
            UpLevelComp.mReceiveData = mReceiveData;
            ActiveComp.Hide();
            RefreshLeftActiveView();

            // Example: mLastPreviewID 1 and a new PreviewID of 2 switches the model to wing 2 and
            // records 2; an equal or lower PreviewID only refreshes the name and level of the
            // selected wing.
            if (mLastPreviewID < mWingStarUpData.PreviewID)
            {
                // 只有在大星升级的情况下，才会刷新
                RefreshWingInfoView(mWingStarUpData.PreviewID);
                mLastPreviewID = mWingStarUpData.PreviewID;

                // The box is ticked only when CheckDataChangeType has just mounted the new wing
                // itself.
                if (isUpBigStar)
                {
                    ShowWingCheckBox.value = true;
                    isUpBigStar = false;
                }
            }
            else
            {
                RefreshHeroInfoViewByWingLevel(mReceiveData.Wing.WingLevel, mSelectedPreviewID);
            }
        }
        else
        {
            mWingStarUpData = ReHeroHelper.GetWingStarUpData(1, UIHeroWingWnd.mHeroStruct.DefinitionType);
            ActiveComp.mWingStarUpData = mWingStarUpData;
            ActiveComp.Show();
            LeftActiveContainer.SetActive(false);

            RefreshHeroInfoViewByWingLevel(1, 1);
            LblCondition.gameObject.SetActive(false);
        }

        // Both corner markers are updated at the end of every redraw, in either branch.
        BtnUpStarCornerComp.SetTargetActive();
        BtnUpLevelCornerComp.SetTargetActive();
    }

    /// <summary>
    /// Destroys any earlier model and its Fsm object, loads the hero's prefab under ModelContainer
    /// with a fixed facing and offset, and hooks click and drag on the container. With no prefab
    /// name it returns right after the destroy, leaving the container empty and the listeners
    /// unset.
    /// </summary>
    private void LoadMod()
    {
        if (_fsmGo != null)
        {
            GameObject.Destroy(_fsmGo);
        }

        if (_modGo != null)
        {
            GameObject.Destroy(_modGo);
        }

        if (string.IsNullOrEmpty(UIHeroWingWnd.mHeroStruct.PrefabName))
        {
            return;
        }

        // 加载模型
        _modGo = ResourceMoudle.LoadGameObject(UIHeroWingWnd.mHeroStruct.PrefabName, UICommon.QueryUIShowModeResType(UIHeroWingWnd.mHeroStruct.PrefabName));
        if (_modGo == null)
        {
            return;
        }

        _modGo.transform.parent = ModelContainer.transform;
        _modGo.transform.localEulerAngles = new Vector3(0, 180, 0);
        _modGo.transform.localPosition = new Vector3(-26, -220, -205);
        // Example: UIScale 2 gives a uniform scale of 0.65 × 2 = 1.3.
        _modGo.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f) * UIHeroWingWnd.mHeroStruct.UIScale;
        // Moves the whole model hierarchy onto ModelContainer's layer, not only its root.
        SeLayerRecursively(_modGo, ModelContainer.layer);
        _modGo.gameObject.SetActive(true);

        // 加载Fsm
        _fsmGo = UICommon.LoadFsm((uint)UIHeroWingWnd.mHeroStruct.ID, _modGo);
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = ModelContainer.transform;
            _fsmGo.SetActive(true);
        }

        UIEventListener.Get(ModelContainer).onClick = OnClickPlay;
        UIEventListener.Get(ModelContainer).onDrag = RoleBgBtnOnDrag;
    }

    /// <summary>
    /// 图层设置
    /// </summary>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; ++i)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject, value);
        }
    }

    private void OnClickPlay(GameObject go)
    {
    }

    /// <summary>
    /// Turns the model a fixed 6 degrees per drag event, by direction only: drag size is ignored, a
    /// drag with x of 0 does nothing, left adds +6 degrees about Y and right adds -6.
    /// </summary>
    private void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        if (delta.x < 0.0f)
        {
            _modGo.transform.Rotate(new Vector3(0.0f, 6.0f, 0.0f));
        }
        else if (delta.x > 0.0f)
        {
            _modGo.transform.Rotate(new Vector3(0.0f, -6.0f, 0.0f));
        }
    }

    private void RefreshOtherView()
    {
        LblTitle.text = UICommon.GetTextName(90110210);
    }

    /// <summary>
    /// The name label is coloured by preview ID and keeps its old text when no preview data exists;
    /// name_add_str is appended to the name. NameTable is repositioned because the name and level
    /// widths change.
    /// </summary>
    private void RefreshHeroInfoViewByWingLevel(int level, int preview_id, string name_add_str = "")
    {
        LblName.color = ReHeroHelper.GetColorByPreviewID(preview_id);

        PreviewData previewDB = ReHeroHelper.GetPreviewData(preview_id);
        if (previewDB != null)
        {
            LblName.text = UICommon.GetTextName(previewDB.Name) + name_add_str;
        }

        LblLevel.text = string.Format(UICommon.GetTextName(15643), level);
        NameTable.repositionNow = true;
    }

    /// <summary>
    /// Clearing mReceiveData makes CheckEnable false, so property and item callbacks and any
    /// pending Invoke stop acting on the hidden panel.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        mWingStarUpData = null;
        mReceiveData = null;
    }

    /// <summary>
    /// Binds the close, page and view buttons and attaches the property and item callbacks; End is
    /// called on each callback before Attach, the same call RemoveEventListener makes.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(Mask).onClick = OnBtnCloseClick;
        UIEventListener.Get(BtnClose).onClick = OnBtnCloseClick;
        // Page clicks are taken on the button labels, not on the BtnUpLevel and BtnUpStar objects.
        UIEventListener.Get(LblBtnUpLevel.gameObject).onClick = OnBtnUpLevelClick;
        UIEventListener.Get(LblBtnUpStar.gameObject).onClick = OnBtnUpStarClick;
        UIEventListener.Get(BtnView).onClick = OnBtnViewClick;

        _ServantCallback.End();
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback, OnHeroPropertyUpdate);
        _ItemListCallback.End();
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_ItemListCallback, _OnItemListCallbackCallback);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ServantCallback.End();
        _ItemListCallback.End();
    }

    /// <summary>
    /// Asks the server to mount the selected preview ID for this hero; the box's ticked state comes
    /// from MountWing when SetPreviewIDState redraws.
    /// </summary>
    private void OnShowWingCheckBoxClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        PlayerClientCellInvoker.HeroMountWing(Player.LocalPlayer, mReceiveData.TemplateId.Value, (sbyte)mSelectedPreviewID);
    }

    /// <summary>
    /// Writes indexes 0 and 1 of both description label arrays, so each needs at least two entries.
    /// The scroll view is reset through onReposition, only after the table has laid out the new
    /// text.
    /// </summary>
    private void OnBtnViewClick(GameObject go)
    {
         SoundManager.Instance.PlayButtonClickSound();
        DescPanel.gameObject.SetActive(true);
        UIEventListener.Get(MaskForDescPanel).onClick = OnMaskForDescPanelClick;
        UIEventListener.Get(BtnCloseForDescPanel).onClick = OnMaskForDescPanelClick;

        // update
        LblTitleForDescPanel.text = UICommon.GetTextName(90110290);
        LblDescPresForDescPanel[0].text = UICommon.GetTextName(90110300);
        LblDescPresForDescPanel[1].text = string.Empty;
        LblDescForDescPanel[0].text = ReHeroHelper.GetLabelNewLineStr(UICommon.GetTextName(90110310));
        LblDescForDescPanel[1].text = string.Empty;
        TableForDescPanel.repositionNow = true;
        TableForDescPanel.onReposition = OnScrollViewResetPos;
    }

    private void OnScrollViewResetPos()
    {
        ScrollViewForDescPanel.ResetPosition();
    }

    private void OnMaskForDescPanelClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        DescPanel.gameObject.SetActive(false);
    }

    private void OnBtnCloseForDescPanelClick(GameObject go)
    {
        DescPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Forces a redraw of the current page, choosing eUpStar when none is set yet, so the
    /// sub-panels receive fresh data even without a page change.
    /// </summary>
    private void RefreshLeftActiveView()
    {
        LeftActiveContainer.SetActive(true);
        RefreshPageByType(mPageType == ePageType.eNone ? ePageType.eUpStar : mPageType, true);
    }

    private void OnBtnUpLevelClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        RefreshPageByType(ePageType.eUpLevel);
    }

    private void OnBtnUpStarClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        RefreshPageByType(ePageType.eUpStar);
    }

    /// <summary>
    /// Does nothing when the page is already shown unless is_force is set. Otherwise it clears the
    /// upgrade flag, moves the SelectState highlight under the chosen button, passes
    /// mIsRefreshMaterial to the panel about to show, and shows one panel while hiding the other;
    /// eNone changes mPageType but shows or hides nothing.
    /// </summary>
    private void RefreshPageByType(ePageType type, bool is_force = false)
    {
        if (mPageType != type || is_force)
        {
            mPageType = type;
            HeroWingBaseComp.IsNeedUpgradeEffect = false;

            if (type == ePageType.eUpStar)
            {
                SelectState.transform.parent = BtnUpStar.transform;
                SelectState.transform.localPosition = new Vector3(-5, 2, 0);
                
                UpStarComp.IsRefreshMaterial = mIsRefreshMaterial;
                UpStarComp.Show();
                UpLevelComp.Hide();
            }
            else if (type == ePageType.eUpLevel)
            {
                SelectState.transform.parent = BtnUpLevel.transform;
                SelectState.transform.localPosition = new Vector3(-5, 2, 0);

                UpLevelComp.IsRefreshMaterial = mIsRefreshMaterial;
                UpStarComp.Hide();
                UpLevelComp.Show();
            }
        }
    }

    private void OnBtnCloseClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroWing, true);
    }

    /// <summary>
    /// True only while the component exists, its object is active and hero data is loaded; this !=
    /// null uses Unity's destroyed-object comparison, so delayed calls after destruction return
    /// early.
    /// </summary>
    protected bool CheckEnable()
    {
        return this != null && gameObject != null && gameObject.activeSelf && mReceiveData != null;
    }

    /// <summary>
    /// Passed to the success window as its close callback. Example: fight number 1200 rising to
    /// 1350 plays the effect from 1200 to 1350; an unchanged 1350 plays nothing, and the new value
    /// is stored either way.
    /// </summary>
    private void ShowFightNumEffect()
    {
        if (!CheckEnable())
        {
            return;
        }

        ReHero reHero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        if (reHero != null)
        {
            if (reHero.FightNum > mLastFightNum)
            {
                UICommon.LoadFightEffect(mLastFightNum, reHero.FightNum);
            }

            mLastFightNum = reHero.FightNum;
        }
    }

    /// <summary>
    /// Pops the success window with the old value when the number watched by the current page rose,
    /// then stores the new level and star and redraws. It is also called through Invoke by name, so
    /// renaming it breaks the delayed calls.
    /// </summary>
    private void CheckDataChangeType()
    {
        isUpBigStar = false; // 初始化开始为false
        HeroWingBaseComp.IsNeedUpgradeEffect = false;
        UpgradeBox.enabled = false;

        if (mReceiveData != null)
        {
            WingActiveEffectContainer.SetActive(false);
            if (mPageType == ePageType.eUpStar)
            {
                // Example: mLastStarLevel 4 and WingStar 5; if star 5's PreviewID is above
                // mLastPreviewID, the new wing is mounted and isUpBigStar is set before the
                // success window opens.
                if (mReceiveData.Wing.WingStar.Value > mLastStarLevel)
                {
                    // 刷新翅膀外观
                    WingStarUpData wingStarUpData = ReHeroHelper.GetWingStarUpData(mReceiveData.Wing.WingStar, UIHeroWingWnd.mHeroStruct.DefinitionType);
                    if (mLastPreviewID < wingStarUpData.PreviewID)
                    {
                        PlayerClientCellInvoker.HeroMountWing(Player.LocalPlayer, mReceiveData.TemplateId.Value, (sbyte)wingStarUpData.PreviewID);
                        isUpBigStar = true; // 当有大星升级的时候设置为true
                    }

                    _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_HeroWingSuccess);
                    AllWndInstance.Instance.HeroWingWndSuccessWnd.Refresh(mPageType, mReceiveData, mLastStarLevel, ShowFightNumEffect);
                }
            }
            else if (mPageType == ePageType.eUpLevel)
            {
                if (mReceiveData.Wing.WingLevel.Value > mLastLevel)
                {
                    _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_HeroWingSuccess);
                    AllWndInstance.Instance.HeroWingWndSuccessWnd.Refresh(mPageType, mReceiveData, mLastLevel, ShowFightNumEffect);
                }
            }
            // 解决点击激活时显示成功效果的情况 Begin
            else if (mLastWingStar == 0 && mReceiveData.Wing.WingStar > 0 && mPageType == ePageType.eNone)
            {
                _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_HeroWingSuccess);
                AllWndInstance.Instance.HeroWingWndSuccessWnd.Refresh(mPageType, mReceiveData, 1, ShowFightNumEffect);
            }
            // 解决点击激活时显示成功效果的情况 End

            mLastLevel = mReceiveData.Wing.WingLevel.Value;
            mLastStarLevel = mReceiveData.Wing.WingStar.Value;

            RefreshViewByHeroProperty(mReceiveData);
        }
    }


    /// <summary>
    /// Clamps the preview ID to at least 1 and puts that wing on the model at WingUI_Wing / 100 (80
    /// gives 0.8). Assigning onClick replaces any earlier handler, so repeated calls do not stack
    /// handlers.
    /// </summary>
    private void RefreshWingInfoView(int curr_previewid)
    {
        curr_previewid = Math.Max(curr_previewid, 1);
        SetPreviewIDState(curr_previewid);
        

        for (int i = 0; i < WingBtns.Length; i++)
        {
            UIEventListener.Get(WingBtns[i]).onClick = OnWingBtnsClick;
        }
        UIEventListener.Get(ShowWingCheckBox.gameObject).onClick = OnShowWingCheckBoxClick;

        LblShowWingCheckBox.text = UICommon.GetTextName(90110150);
        ReHeroHelper.SetHeroWingByPreviewID(curr_previewid, UIHeroWingWnd.mHeroStruct.ID, _modGo, UIHeroWingWnd.mHeroStruct.WingUI_Wing / 100.0f, SelfPanel, 2);
    }

    /// <summary>
    /// A preview ID counts as unlocked when it is at or below the mounted wing or the current
    /// star's PreviewID. Example: mounted 1 and PreviewID 3 leaves ID 2 unlocked and unticked and
    /// ID 4 locked with its condition shown. curr_id must lie in 1..WingBtns.Length, since it
    /// indexes WingBtns at curr_id - 1.
    /// </summary>
    private void SetPreviewIDState(int curr_id)
    {
        if (curr_id <= mReceiveData.Wing.MountWing ||
    curr_id <= mWingStarUpData.PreviewID)
        {
            ShowWingCheckBox.gameObject.SetActive(true);
            if (curr_id == mReceiveData.Wing.MountWing)
            {
                ShowWingCheckBox.value = true;
            }
            else
            {
                ShowWingCheckBox.value = false;
            }

            RefreshHeroInfoViewByWingLevel(mReceiveData.Wing.WingLevel, curr_id);
            LblCondition.gameObject.SetActive(false);
        }
        else
        {
            ShowWingCheckBox.gameObject.SetActive(false);
            RefreshHeroInfoViewByWingLevel(mReceiveData.Wing.WingLevel, curr_id);
            LblCondition.gameObject.SetActive(true);

            string condition_str = string.Format(UICommon.GetTextName(90110180), ReHeroHelper.GetColorName(curr_id));
            LblCondition.text = condition_str;
        }

        int wing_id = curr_id - 1;
        WingSelectIcon.transform.parent = WingBtns[wing_id].transform;
        WingSelectIcon.transform.localPosition = Vector3.zero;
        WingSelectIcon.transform.localScale = new Vector3(0.58f, 0.58f, 1f);
        mSelectedPreviewID = curr_id;
    }

    /// <summary>
    /// Reads the preview ID from the text after the first underscore of the button's name, so a
    /// name such as X_2 gives ID 2; Convert.ToInt32 throws on text that is not a number.
    /// </summary>
    private void OnWingBtnsClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        string[] str = go.name.Split('_');
        int wingID = Convert.ToInt32(str[1]);
        SetPreviewIDState(wingID);

        ReHeroHelper.SetHeroWingByPreviewID(wingID, UIHeroWingWnd.mHeroStruct.ID, _modGo, UIHeroWingWnd.mHeroStruct.WingUI_Wing / 100.0f, SelfPanel, 2);
    }

    /// <summary>
    /// Loads the activation effect only while the container is empty, then turns the container off
    /// and on so the effect restarts on every call.
    /// </summary>
    private void PlayWingActiveEffect()
    {
        if (WingActiveEffectContainer.transform.childCount == 0)
        {
            GameObject activateEffect = ResourceMoudle.LoadGameObject("Effect_UI_Wing_Activate", ResType.T_DynamicUIPrefab);
            activateEffect.transform.parent = WingActiveEffectContainer.transform;
            activateEffect.transform.localScale = Vector3.one;
            activateEffect.transform.localPosition = Vector3.zero;
            NGUITools.SetLayer(activateEffect, LayerMask.NameToLayer("NGUILayer"));
            UICommon.SetPrefabEffectRenderQueue(activateEffect, SelfPanel, 5);
            activateEffect.SetActive(true);
        }

        WingActiveEffectContainer.SetActive(false);
        WingActiveEffectContainer.SetActive(true);
    }

    /// <summary>
    /// Runs 4 seconds after the activation effect starts, invoked by name. CheckDataChangeType must
    /// run before mLastWingStar is updated, so its eNone branch still sees 0 and shows the
    /// activation success; preview 1 is then mounted.
    /// </summary>
    private void OnPlayWingActiveEffectComplete()
    {
        if (!CheckEnable())
        {
            return;
        }

        UpgradeBox.enabled = false;
        CheckDataChangeType();

        mLastWingStar = mReceiveData.Wing.WingStar;
        PlayerClientCellInvoker.HeroMountWing(Player.LocalPlayer, mReceiveData.TemplateId.Value, 1);
    }

    /// <summary>
    /// On first activation this plays the activation effect and finishes 4 seconds later; when the
    /// shared IsNeedUpgradeEffect flag is set it plays the current page's upgrade effect and runs
    /// CheckDataChangeType 1.1 seconds later; otherwise it redraws at once with the material
    /// refresh turned off for that redraw. UpgradeBox is enabled while an effect plays and disabled
    /// again by CheckDataChangeType.
    /// </summary>
    protected virtual void OnHeroPropertyUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        if (CheckEnable())
        {
            // 解决激活时不显示翅膀光效的情况 start
            if (mLastWingStar == 0 && mReceiveData.Wing.WingStar > 0)
            {
                UpgradeBox.enabled = true;
                PlayWingActiveEffect();
                Invoke("OnPlayWingActiveEffectComplete", 4f);
            }
            // 解决激活时不显示翅膀光效的情况 end
            else if (HeroWingBaseComp.IsNeedUpgradeEffect)
            {
                if (mPageType == ePageType.eUpStar)
                {
                    UpgradeBox.enabled = true;
                    UpStarComp.PlayUpgradeEffect();
                }
                else if (mPageType == ePageType.eUpLevel)
                {
                    UpgradeBox.enabled = true;
                    UpLevelComp.PlayUpgradeEffect();
                }

                Invoke("CheckDataChangeType", 1.1f);
            }
            else
            {
                mIsRefreshMaterial = false;
                CheckDataChangeType();
                mIsRefreshMaterial = true;
            }
        }

        // The main hero window's wing button effect is refreshed on every update, even when this
        // panel fails CheckEnable.
        if (AllWndInstance.Instance.ReHeroMainIns.Comp != null)
        {
            AllWndInstance.Instance.ReHeroMainIns.Comp.RefreshHeroWingBtnEffect();
        }
    }

    /// <summary>
    /// Refreshes the visible page's materials when items change, skipped while IsNeedUpgradeEffect
    /// is set.
    /// </summary>
    private void _OnItemListCallbackCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (CheckEnable())
        {
            if (!HeroWingBaseComp.IsNeedUpgradeEffect)
            {
                if (mPageType == ePageType.eUpStar)
                {
                    UpStarComp.RefreshMaterialView();
                }
                else if (mPageType == ePageType.eUpLevel)
                {
                    UpLevelComp.RefreshMaterialView();
                }
            }
        }
    }
}
