/*
 * Runs an NGUI window where the local player improves equipment slots and activates set bonuses.
 * Init and every player-data callback use the same redraw chain. _CalculateTotalAttrs caches the
 * set levels and stat totals, _SetMasterItems redraws the slot icons, _SetEquipMasterInfo redraws
 * the set button, and _SetEquipUpByType redraws the right panel for the selected slot and mode.
 * During the redraw, button widgets record affordability flags. The click handlers check those
 * flags, snapshot the slot into _infoBeforeUp and send a server request. The slot-list callback
 * that follows compares fresh data against that snapshot to choose the feedback. The selected mode
 * and slot are held in _curEquipUpType and _curEquipPartType, and most methods read both.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Screen for improving eight equipment slots in three modes (quality, strength, star), with one
/// set-bonus level per mode. Slot ids in the data tables are 1-based, so every lookup adds 1 to the
/// 0-based EquipPartType used for the UI lists.
/// </summary>
public class UIMasterEquipComponent : ActivityBase {
	private MasterType m_eType;
	public MasterType Type {
		get { return this.m_eType; }
	}
	//Top
	public GameObject equipLeft;
	public GameObject equipTabbedBtn;
	public GameObject upMasterBtn;
    public GameObject selectFrame;
	
	//Right
	public GameObject attributeBtn;
	public GameObject equipRight;
	public UILabel equipName;
	public GameObject equipItem;
	public GameObject equipQualityUpItem;
	public GameObject equipQualityUpSlider;
	public UILabel equipQualityUpInfo;
	public GameObject equipStrengthUpInfo;
	public GameObject equipStars;
	public UILabel equipSuccessRate;
	public UILabel equipTip;
	public UILabel equipMaxTip;
	public GameObject upBtn;
	public GameObject upFiveBtn;
	public GameObject qualityUpBtn;
	public GameObject equipCheckBox;

	//Attributes
	public GameObject gongMingPanel;
	public UILabel gongMingTip;
	public UILabel gongMingInfo;
	public GameObject gongMingActiveBtn;
	public GameObject attributePanel;
	public GameObject equipItemLock;
	public UIAtlas masterAtlas;
	public UIAtlas masterRankMedalAtlas;
	public UIAtlas masterRankMedalGreyAtlas;
	public UIPanel SelfPanel;
	
	private bool _once = true;
	private List<GameObject> _equipItems;
	private List<GameObject> _equipTabbedBtns;
	private List<GameObject> _equipStars;
	private List<GameObject> _equipAttributes;
    private List<GameObject> _materialItems;
	/// <summary>
	/// Starts in strength mode, so the window first draws the strength view. _EquipTabbedBtnOnClick
	/// ignores a click on the tab whose index equals this value.
	/// </summary>
	private EquipUpType _curEquipUpType = EquipUpType.Type_StrengthUp;
	/// <summary>
	/// Type_Count is the "no slot chosen" marker. With it, _SetEquipUpByType draws nothing.
	/// _MasterEquipItemOnClick compares the clicked slot against this value to skip re-selection.
	/// </summary>
	private EquipPartType _curEquipPartType = EquipPartType.Type_Count;
	
    /// <summary>
    /// Set by the three set-button handlers before the set-bonus panel is drawn. The activation
    /// click sends this value plus 1. The common-property callback uses it to pick which cached
    /// level to show in the success window.
    /// </summary>
    private GongMingType _curGongMingType;
	/// <summary>
	/// Shared by the current and next item lists of the strength and star panels. After it is set,
	/// _SetAttributeItems only rewrites values and no longer creates or positions items.
	/// </summary>
	private bool _gongMingAttributeInit;
	/// <summary>
	/// Set after the quality tier rows have been created, so later openings reuse them instead of
	/// instantiating another set.
	/// </summary>
	private bool _gongMingQualityUpInit;
	private List<GameObject> _curGongMingAttributeItems = new List<GameObject>();
	private List<GameObject> _nextGongMingAttributeItems = new List<GameObject>();
	private List<GameObject> _gongMingQualityUpItems = new List<GameObject>();
	/// <summary>
	/// These three set-bonus levels are copied from DominateCommonProperty in _CalculateTotalAttrs.
	/// Each is a 1-based row number into the matching master table; 0 means no level has been
	/// activated yet.
	/// </summary>
	private int _rankAchieveLevel;
	private int _strengthAchieveLevel;
	private int _starAchieveLevel;
	private int _strengthBreak;
	/// <summary>
	/// Computed in _SetEquipStrengthUp for the selected slot. _UpBtnOnClick reads it to choose
	/// between a break request and a normal strength request.
	/// </summary>
	private bool _canStrengthBreak;

    private bool _totalAttributeInit;
	private List<GameObject> _totalAttributeItems = new List<GameObject>();
	/// <summary>
	/// Holds one total per entry of _propertyIndexs, in the same positions. _SetAttrItem turns a
	/// list position back into a stat name through _propertyIndexs.
	/// </summary>
	private List<int> _curAttrs = new List<int>();
	/// <summary>
	/// The set-bonus attribute lists are filled in this same order (life, physical attack, magic
	/// attack, physical defence, magic defence). Any item list built from them gets its names from
	/// here by position.
	/// </summary>
	private List<PropertyIndex> _propertyIndexs = new List<PropertyIndex>()
	{
		PropertyIndex.MaxHP,
		PropertyIndex.PhyAttack,
        PropertyIndex.MagAttack,
        PropertyIndex.PhyDefence,
        PropertyIndex.MagDefence
    };
    
    /// <summary>
    /// The slot being drawn on the right. _SetEquipRightInfo replaces it with a fresh object on
    /// every redraw. _SetEquipInfoBeforeUp snapshots it when a request is sent.
    /// </summary>
    private DominateEquipSoltInfo _curDominateEquipSlotInfo;
    /// <summary>
    /// These three hold the table row for the next level of the selected slot, filled by the view
    /// methods. _curStar stays null until the star view has been drawn once, which is why
    /// _SetEquipInfoBeforeUp checks it for null.
    /// </summary>
    private DominateEquipRankUp _curRankUp;
    private DominateEquipStrength _curStrength;
    private DominateEquipStar _curStar;
	/// <summary>
	/// Written by _SetCost during a redraw and read by the click handlers before any request is
	/// sent. Both start true and are reset to true on a tab change, so a click is not blocked by a
	/// flag left over from another mode.
	/// </summary>
	private bool _upHaveEnoughRes = true;
	private bool _upFiveHaveEnoughRes = true;
    /// <summary>
    /// Has one entry per material widget, addressed by the widget's position in _materialItems.
    /// _SetMaterial writes it; the click handlers skip entries whose widget is hidden.
    /// </summary>
    private List<bool> _materialEnoughInfos = new List<bool>()
    {
        false,
        false
    };
    /// <summary>
    /// True when the selected slot has no next row in the current mode's table. With it set, the
    /// view methods draw only the current state and hide every action widget.
    /// </summary>
    private bool _curUpMax;
    
    /// <summary>
    /// Cached by _GongMingCanActive each time the set panel is drawn. The activate button reads
    /// this value instead of rechecking the slots.
    /// </summary>
    private bool _curGongMingCanActive;
    
    /// <summary>
    /// Order in which _ChooseMasterEquipItem scans slots for one that can be improved now; entry 0
    /// is the fallback selection.
    /// </summary>
    private List<EquipPartType> _equipChooseOrder = new List<EquipPartType>()
    {
        EquipPartType.Type_MainArm,
        EquipPartType.Type_AssiArm,
        EquipPartType.Type_Ring,
        EquipPartType.Type_Necklace,
        EquipPartType.Type_Head,
        EquipPartType.Type_Body,
        EquipPartType.Type_Pants,
        EquipPartType.Type_Shoes
    };
    /// <summary>
    /// Collects the lock sprites of slots whose unlock effect is playing. _Unlock hides them
    /// together. The list is created on first use and emptied in OnDisable.
    /// </summary>
    private List<GameObject> _equipItemLocks;
    
    //0.equipPartType 1.equipUpType 2.strengthLevel 3.strengthBreak 4.starLevel 5.rankLevel 6.rankExp 7.StrengthBreak(next) 8.starFailType 9.starBottom
    private List<int> _infoBeforeUp = new List<int>();
    
    /// <summary>
    /// Backing fields for the lazy getters below. After RemoveReference destroys their objects,
    /// Unity's overloaded == makes them compare equal to null, so the getters load them again.
    /// </summary>
    private UIAtlas greyAtlas;
    private UIAtlas normalAtlas;
    private UIAtlas greyAtlasCommon;
    private UIAtlas normalAtlasCommon;
    
    /// <summary>
    /// Returns the live snapshot list itself, so outside readers see every later Clear and Add made
    /// by _SetEquipInfoBeforeUp.
    /// </summary>
    public List<int> InfoBeforeUp
    {
        get
        {
            return _infoBeforeUp;
        }
    }
    
    /// <summary>
    /// Lazy-loaded atlases are instantiated on first use and destroyed in RemoveReference, so each
    /// getter reloads after a close and reopen.
    /// </summary>
    private UIAtlas _greyAtlas
    {
        get
        {
            if (greyAtlas == null)
            {
                greyAtlas = ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlas;
        }
    }
    private UIAtlas _normalAtlas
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
    private UIAtlas _greyAtlasCommon
    {
        get
        {
            if (greyAtlasCommon == null)
            {
                greyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlasCommon;
        }
    }
    private UIAtlas _normalAtlasCommon
    {
        get
        {
            if (normalAtlasCommon == null)
            {
                normalAtlasCommon = ResourceMoudle.LoadGameObject("UICommonAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return normalAtlasCommon;
        }
    }
    
    /// <summary>
    /// Each handle links one player-data list to its handler. AddReference attaches them and
    /// RemoveReference ends them.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _resValueListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _itemListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _dominateEquipSoltInfoListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _dominateCommonPropertyCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	
	/// <summary>
	/// The _once block wires lists, labels, click handlers and server callbacks only once. OnEnable
	/// clears _once, so reopening skips this block and keeps the existing handlers instead of
	/// attaching them twice.
	/// </summary>
	public override void AddReference() {
        if (this._once)
        {
            // The order of these children is what maps an item to its EquipPartType through
            // IndexOf. It must therefore follow the enum order used by the data tables.
            this._equipItems = UnityAssisstant.GetChildren(equipLeft, "Item");
            // A tab's index doubles as its EquipUpType value and as its bit in
            // _SetTabbedBtnsState. From the star check below, index 2 is the star tab.
            this._equipTabbedBtns = UnityAssisstant.GetChildren(equipTabbedBtn, "Btn");
            // The material code reads positions 0 and 1 of this list directly and sizes
            // _materialEnoughInfos at two, so it expects at least two material children.
            this._materialItems = UnityAssisstant.GetChildren(equipRight, "MaterialItem");
            for (int i = 0; i < this._equipTabbedBtns.Count; i++)
            {
                UILabel normal = this._equipTabbedBtns[i].transform.Find("Background/Label").GetComponent<UILabel>();
                UILabel selected = this._equipTabbedBtns[i].transform.Find("Checkmark/Label").GetComponent<UILabel>();
                
                // Each tab gets its own consecutive text id, and the same text goes on both the
                // normal and the checked label so the caption does not change when the tab is
                // selected.
                normal.text = UICommon.GetTextName(77054 + i);
                selected.text = UICommon.GetTextName(77054 + i);
                
                // Index 2 is the star tab. It is only greyed here; the click is refused in
                // _EquipTabbedBtnOnClick.
                if (i == 2 && !ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MasterEquipStarUp, false))
                {
                    normal.color = UICommon.Grey;
                    selected.color = UICommon.Grey;
                }
            }
            this._equipStars = UnityAssisstant.GetChildren(equipStars, "Star");
            this._equipAttributes = UnityAssisstant.GetChildren(equipRight, "Attribute");
            attributePanel.transform.Find("Title/LabelTitle").GetComponent<UILabel>().text = UICommon.GetTextName(77136);
            attributePanel.transform.Find("Tip").GetComponent<UILabel>().text = UICommon.DeepBrownStr + UICommon.GetTextName(77134) + "[-]";
            equipCheckBox.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(77089);
            this.equipQualityUpInfo.text = UICommon.GetTextName(77111);
            this.qualityUpBtn.transform.Find("Btn/Label").GetComponent<UILabel>().text = UICommon.GetTextName(77090);
            this.qualityUpBtn.transform.Find("FiveBtn/Label").GetComponent<UILabel>().text = UICommon.GetTextName(77091);

            string key = Player.LocalShowPlayerID().ToString() + "MasterEquipCheckBox";
            // The star option always starts unticked when the window is wired, whatever
            // PlayerPrefs holds under the same key.
            equipCheckBox.GetComponent<UIToggle>().value = false;
            for (int i = 0; i < this._equipItems.Count; i++)
            {
                // All eight items share one handler, which finds the slot by the item's position
                // in _equipItems.
                UIEventListener.Get(this._equipItems[i]).onClick = this._MasterEquipItemOnClick;
            }
            for (int i = 0; i < this._equipTabbedBtns.Count; i++)
            {
                UIEventListener.Get(this._equipTabbedBtns[i]).onClick = this._EquipTabbedBtnOnClick;
            }
            // Both the back button and the shaded background close the set-bonus panel through the
            // same handler.
            UIEventListener.Get(this.gongMingPanel.transform.Find("BackBtn").gameObject).onClick = this._HideGongMingPanel;
            UIEventListener.Get(this.gongMingPanel.transform.Find("Shader").gameObject).onClick = this._HideGongMingPanel;

            UIEventListener.Get(this.gongMingActiveBtn).onClick = this._GongMingActiveBtnOnClick;
            
            UIEventListener.Get(this.attributeBtn).onClick = this._AttributeBtnOnClick;
            UIEventListener.Get(this.attributePanel.transform.Find("Shader").gameObject).onClick = this._HideAttributePanel;
            // The strength/star single button and the quality single button share one handler,
            // which branches on _curEquipUpType. The two five-level buttons below are wired the
            // same way.
            UIEventListener.Get(this.upBtn).onClick = this._UpBtnOnClick;
            UIEventListener.Get(this.qualityUpBtn.transform.Find("Btn").gameObject).onClick = this._UpBtnOnClick;
            UIEventListener.Get(this.upFiveBtn).onClick = this._UpFiveBtnOnClick;
            UIEventListener.Get(this.qualityUpBtn.transform.Find("FiveBtn").gameObject).onClick = this._UpFiveBtnOnClick;
            UIEventListener.Get(this.equipCheckBox).onClick = this._CheckBoxOnClick;

            // These four subscriptions drive every live refresh. Gold and item changes redraw
            // slots and the right panel; slot-info changes also recompute set levels;
            // common-property changes are handled as set activations.
            Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(this._resValueListCallBack, this._OnResValueListCallBack);
            Player.LocalPlayer.Property.ItemList.CallbackList.Attach(this._itemListCallBack, this._OnItemListCallBack);
            Player.LocalPlayer.Property.DominateEquipSoltInfoList.CallbackList.Attach(this._dominateEquipSoltInfoListCallBack, this._OnDominateEquipSoltInfoListCallBack);
            Player.LocalPlayer.Property.DominateCommonProperty.CallbackList.Attach(this._dominateCommonPropertyCallBack, this._OnDominateCommonPropertyCallBack);
        }
        base.enabled = true;
	}

	/// <summary>
	/// Ends the four data callbacks so that no updates reach this component after close, then frees
	/// the atlases loaded by the lazy getters.
	/// </summary>
	public override void RemoveReference() {
        // Ending the handles stops callbacks before the atlases are destroyed. The handlers would
        // otherwise keep redrawing while the window is closed.
        this._resValueListCallBack.End();
        this._itemListCallBack.End();
        this._dominateEquipSoltInfoListCallBack.End();
        this._dominateCommonPropertyCallBack.End();
        
        if (normalAtlas != null)
        {
            Destroy(normalAtlas.gameObject);
        }
        if (greyAtlas != null)
        {
            Destroy(greyAtlas.gameObject);
        }
        if (normalAtlasCommon != null)
        {
            Destroy(normalAtlasCommon.gameObject);
        }
        if (greyAtlasCommon != null)
        {
            Destroy(greyAtlasCommon.gameObject);
        }
	}
	
	public override void Init(object data) {
        // Child panel depths are stored relative to this window and shifted by its depth here.
        // Because += adds each time, Init must run only once per instance or the offsets build up.
        this.gongMingPanel.GetComponent<UIPanel>().depth += SelfPanel.depth;
        this.gongMingPanel.transform.Find("QualityUp").GetComponent<UIPanel>().depth += SelfPanel.depth;
        this.attributePanel.GetComponent<UIPanel>().depth += SelfPanel.depth;
        // Effects must render against this window's panel, or they sort wrongly against the popups
        // raised above.
        this._SetRenderQueuePanel(this.equipQualityUpSlider.transform.Find("Effect_UI_StarUp"));
        this._SetRenderQueuePanel(this.upBtn.transform.Find("Effect_Anniu"));
        this._SetRenderQueuePanel(this.upFiveBtn.transform.Find("Effect_Anniu"));
        this._SetRenderQueuePanel(this.qualityUpBtn.transform.Find("Btn/Effect_Anniu"));
        this._SetRenderQueuePanel(this.qualityUpBtn.transform.Find("FiveBtn/Effect_Anniu"));
        
		// The set-bonus levels must be read first, because _SetEquipMasterInfo indexes tables with
		// them.
		this._CalculateTotalAttrs();
        // The order matters. _SetMasterItems draws the icons and may request unlocks.
        // _SetEquipMasterInfo sets up the set button for the current mode. _ChooseMasterEquipItem
        // then selects a slot, and that selection draws the right panel through
        // _MasterEquipItemOnClick.
        this._SetMasterItems();
        this._SetEquipMasterInfo();
        this._ChooseMasterEquipItem();
	}
	
	/// <summary>
	/// Points every UIRenderQueue under the effect at this window's panel, so the effect's render
	/// order follows that panel's depth.
	/// </summary>
	private void _SetRenderQueuePanel(Transform effect)
	{
	    UIRenderQueue[] childenRenderQueues = effect.GetComponentsInChildren<UIRenderQueue>();
        for (int i = 0; i < childenRenderQueues.Length; i++)
        {
            childenRenderQueues[i].RenderRoot = this.SelfPanel;
        }
	}
	
    /// <summary>
    /// External entry point. Out-of-range values (type outside 0..2, part outside 0..7) are ignored
    /// silently. The toggle is set directly with a bitmask, because clicking through the tab
    /// handler alone would not update NGUI's toggle group.
    /// </summary>
    public void SetByEquipUpTypeAndEquipPartType(int equipUpType, int equipPartType)
    {
        if (equipUpType < 0 || equipUpType > 2)
        {
            return;
        }
        if (equipPartType < 0 || equipPartType > 7)
        {
            return;
        }
        
        // A single bit selects one tab in the toggle group. For example, equipUpType 2 gives mask
        // 4, which checks tab 2 and unchecks tabs 0 and 1.
        this._SetTabbedBtnsState(1 << equipUpType);
        // The tab click may itself pick a slot through _ChooseMasterEquipItem. The explicit slot
        // click after it overrides that pick. If the requested tab is already current, the tab
        // click returns at once and only the slot changes.
        this._EquipTabbedBtnOnClick(this._equipTabbedBtns[equipUpType]);
        this._MasterEquipItemOnClick(this._equipItems[equipPartType]);
    }
    
    /// <summary>
    /// Returns 0 for any part outside 0..7.
    /// </summary>
    public int GetEquipStrengthInfo(int equipPartType)
    {
        // Accepts only parts 0 to 7, and reads slot id part plus 1. For example, part 3 returns
        // the strength level of slot id 4.
        for (int i = 0; i < 8; i++)
        {
            if (equipPartType == i)
            {
                return UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(i + 1).StrengthLevel;
            }
        }
        return 0;
    }
    
	public override void ReSetData(object data) {
	}
	/// <summary>
	/// Gold or other resource values changed. Only affordability can differ, so the slot icons and
	/// right panel are redrawn but the set levels are not recomputed.
	/// </summary>
	private void _OnResValueListCallBack(uint eventID, 
                                   ViReceiveDataNode node, 
                                   object oldObject) {
        // Updates that arrive while the window is hidden are dropped; OnEnable refreshes the view
        // when it is shown again.
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        this._SetMasterItems();
        this._SetEquipUpByType();
        CornerMaskManager.Instance.SetTargetActive();
    }
    /// <summary>
    /// An item count changed, which can change material counts and the greyed state of material
    /// icons. The same partial redraw as for resources follows.
    /// </summary>
    private void _OnItemListCallBack(uint eventID,
                                    ViReceiveDataNode node,
                                    object oldObject) {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        this._SetMasterItems();
        this._SetEquipUpByType();
        CornerMaskManager.Instance.SetTargetActive();
    }
    private void _OnDominateEquipSoltInfoListCallBack(uint eventID,
                                                     ViReceiveDataNode node,
                                                     object oldObject) {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        // Full redraw: totals and set levels first, because _SetEquipMasterInfo indexes master
        // tables with the set levels.
        this._CalculateTotalAttrs();
        this._SetMasterItems();
        this._SetEquipMasterInfo();
        this._SetEquipUpByType();
        CornerMaskManager.Instance.SetTargetActive();
        
        // An empty snapshot means no request has been sent from this screen, so only the redraw is
        // needed.
        if (this._infoBeforeUp.Count == 0)
        {
            return;
        }
        // Reads the slot recorded in the snapshot, which is not necessarily the slot now selected
        // on screen.
        DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(this._infoBeforeUp[0] + 1);
        //PlayEffect
        if (this._infoBeforeUp[1] != 0 && soltInfo.StrengthLevel == 0 && soltInfo.StarLevel == 0)
        {
            return;
        }
        // A strength request can raise several levels at once. The toast reports the count and the
        // summed gold for each level gained. Example: from +3 to +5 it sums the GoldCost of levels
        // 4 and 5.
        if (this._infoBeforeUp[1] == 1 && soltInfo.StrengthLevel > this._infoBeforeUp[2])
        {
            int totalCost = 0;
            // Row numbers are 1-based levels. The loop starts one past the old level, so only
            // newly gained levels are charged.
            for (int i = this._infoBeforeUp[2] + 1; i <= soltInfo.StrengthLevel; i++)
            {
                totalCost += UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[i].GoldCost;
            }
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            // The message is given the number of levels gained, the summed gold, and the new
            // level, in that order.
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(77116), soltInfo.StrengthLevel - this._infoBeforeUp[2], totalCost, soltInfo.StrengthLevel));
            // The fight effect is delayed half a second so it follows the toast.
            this.Invoke("_ShowDominateFightEffect", 0.5f);
            if (AllWndInstance.Instance.GuideControll.GuideComp != null)
            {
                AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideBySeverMessage();
            }
        }
        else if (this._infoBeforeUp[1] == 0 && soltInfo.RankUpExp > this._infoBeforeUp[6])
        {
            GameObject effect = this.equipQualityUpSlider.transform.Find("Effect_UI_StarUp").gameObject;
            effect.SetActive(false);
            effect.SetActive(true);
        }
        else
        {
            // Every other outcome lands here. This includes break and star results, strength
            // requests that gained no level, and quality requests whose exp did not rise, for
            // example when the rank went up and exp was reset. The snapshot is not cleared, so a
            // later slot-list update is compared with it again.
            if (this._infoBeforeUp[1] == 1 && AllWndInstance.Instance.GuideControll.GuideComp != null)
            {
                AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideBySeverMessage();
            }
            this.UpSuccess();
        }
    }
    /// <summary>
    /// Every change to the common property is treated as a set activation response: it redraws the
    /// set data, closes the panel, and opens the success window.
    /// </summary>
    private void _OnDominateCommonPropertyCallBack(uint eventID,
                                                  ViReceiveDataNode node,
                                                  object oldObject) {
        if (!this.gameObject.activeInHierarchy)
        {
            return;
        }
        this._CalculateTotalAttrs();
        this._SetEquipMasterInfo();
        // An activation response closes the set-bonus panel and shows the level just reached for
        // the active set type.
        this._HideGongMingPanel(null);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CommonSuccess);
        // Read after _CalculateTotalAttrs has refreshed the cached levels, so this is the level
        // just reached.
        int finalLevel = 0;
        switch (this._curGongMingType)
        {
            case GongMingType.Type_Strength:
                finalLevel = this._strengthAchieveLevel;
                break;
            case GongMingType.Type_Star:
                finalLevel = this._starAchieveLevel;
                break;
            case GongMingType.Type_Quality:
                finalLevel = this._rankAchieveLevel;
                break;
        }
        AllWndInstance.Instance.CommonSuccessInstance.Comp.SetGongMingData(finalLevel, this._curGongMingType);
        CornerMaskManager.Instance.SetTargetActive();
    }
    
	/// <summary>
	/// Caches the three set-bonus levels and the whole-equipment stat totals in _propertyIndexs
	/// order; the attribute panel relies on that order.
	/// </summary>
	private void _CalculateTotalAttrs()
    {
	    // The set levels come from the player's common property, not from the slot list.
	    this._strengthAchieveLevel = Player.LocalPlayer.Property.DominateCommonProperty.StrengthActiveLevel.Value;
        this._starAchieveLevel = Player.LocalPlayer.Property.DominateCommonProperty.StarActiveLevel.Value;
        this._rankAchieveLevel = Player.LocalPlayer.Property.DominateCommonProperty.UpgradeActiveLevel.Value;
        
        this._curAttrs.Clear();
        for (int i = 0; i < this._propertyIndexs.Count; i++)
        {
            // Each total comes from the whole-equipment attribute set and is stored in the same
            // position as its PropertyIndex.
            this._curAttrs.Add(AttributeControler.Instance.DominateAllEquipAttr().Get(this._propertyIndexs[i]));
        }
    }
    /// <summary>
    /// Adds value to the entry for propertyIndex, creating the entry with value when absent. Two
    /// calls with 10 and then 5 leave 15 under that key.
    /// </summary>
    private void _FillAttributeValue(ref Dictionary<PropertyIndex, int> dic, 
	                                 PropertyIndex propertyIndex, 
	                                 int value)
    {
        if (!dic.ContainsKey(propertyIndex))
        {
            dic[propertyIndex] = value;
        }
        else
        {
            dic[propertyIndex] += value;
        }
    }
    
    /// <summary>
    /// Picks the first slot, in _equipChooseOrder, that can be improved with current resources. For
    /// quality, a slot that already has exp wins at once; otherwise the first affordable slot is
    /// kept as a fallback. With none found, entry 0 is chosen. Slots still locked by player level
    /// are skipped.
    /// </summary>
    private void _ChooseMasterEquipItem()
    {
        // Remembers the first affordable quality slot that has no exp yet. It is used only when no
        // slot with exp is found.
        EquipPartType equipPartType = EquipPartType.Type_Count;
        for (int i = 0; i < this._equipChooseOrder.Count; i++)
        {
            DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo((int)this._equipChooseOrder[i] + 1);
            int unlockLevel = UIDataMgr.Ins.UIMasterData.DominateEquipUnlockDatas[(int)this._equipChooseOrder[i] + 1].UnlockLevel;
            // A slot is skipped only while its state is still UnLock and the player's level is
            // below the unlock level. An UnLock slot whose level is already met is still
            // considered.
            if (soltInfo.State == (sbyte)DominateEquipSoltState.UnLock && unlockLevel > Player.LocalPlayer.Property.Level.Value)
            {
                continue;
            }
            // Each break below leaves only the switch, not the loop, so scanning moves on to the
            // next slot in _equipChooseOrder.
            switch (this._curEquipUpType)
            {
                case EquipUpType.Type_QualityUp:
                    // Rank tables are 1-based, so RankLevel equal to Count means the slot is at
                    // max.
                    if (soltInfo.RankLevel >= UIDataMgr.Ins.UIMasterData.DominateEquipRankUpDatas.Count)
                    {
                        break;
                    }
                    // The next rank's row holds the material cost and the required set-quality
                    // level.
                    DominateEquipRankUp rankUp = UIDataMgr.Ins.UIMasterData.DominateEquipRankUpDatas[soltInfo.RankLevel + 1];
                    // A slot whose next rank needs a higher set-quality level than the one
                    // activated is never picked, even if the material is enough.
                    if (rankUp.RankMasterLevel > Player.LocalPlayer.Property.DominateCommonProperty.UpgradeActiveLevel.Value)
                    {
                        break;
                    }
                    if (this._GetMaterialNum(rankUp.MaterialID) >= rankUp.MaterialNum)
                    {
                        // Exp above zero marks a slot already in progress, so it takes priority
                        // over any earlier fallback.
                        if (soltInfo.RankUpExp != 0)
                        {
                            this._MasterEquipItemOnClick(this._equipItems[(int)this._equipChooseOrder[i]]);
                            return;
                        }
                        if (equipPartType == EquipPartType.Type_Count)
                        {
                            equipPartType = this._equipChooseOrder[i];
                        }
                    }
                    break;
                case EquipUpType.Type_StrengthUp:
                    // Same 1-based end test as for rank: StrengthLevel equal to Count means no
                    // further row.
                    if (soltInfo.StrengthLevel >= UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas.Count)
                    {
                        break;
                    }
                    DominateEquipStrength strengthDatas = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[soltInfo.StrengthLevel + 1];
                    // The break requirement comes from the current level's row, not the next one.
                    // Level 0 has no row and means no break. When a break is pending, only the
                    // break cost is checked.
                    int strengthBreak = ((soltInfo.StrengthLevel == 0) ? 
                                         0 : 
                                         UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[soltInfo.StrengthLevel].StrengthBreak);
                    if (strengthBreak != 0 && soltInfo.StrengthBreak < strengthBreak)
                    {
                        DominateEquipBreak breakDatas = UIDataMgr.Ins.UIMasterData.DominateEquipBreakDatas[strengthBreak];
                        // A pending break is affordable only when both the break gold and the
                        // break material are held.
                        if (Player.LocalPlayer.JinBi >= breakDatas.GoldCost && 
                            this._GetMaterialNum(breakDatas.MaterialID) >= breakDatas.MaterialNum)
                        {
                            this._MasterEquipItemOnClick(this._equipItems[(int)this._equipChooseOrder[i]]);
                            return;
                        }
                    }
                    else
                    {
                        // Without a pending break, only the next level's gold is checked; strength
                        // levels use no materials.
                        if (Player.LocalPlayer.JinBi >= strengthDatas.GoldCost)
                        {
                            this._MasterEquipItemOnClick(this._equipItems[(int)this._equipChooseOrder[i]]);
                            return;
                        }
                    }
                    break;
                case EquipUpType.Type_StarUp:
                    if (soltInfo.StarLevel >= UIDataMgr.Ins.UIMasterData.DominateEquipStarDatas.Count)
                    {
                        break;
                    }
                    DominateEquipStar starDatas = UIDataMgr.Ins.UIMasterData.DominateEquipStarDatas[soltInfo.StarLevel + 1];
                    // The next star needs gold and both materials. If any one is short, the slot
                    // is passed over.
                    if (Player.LocalPlayer.JinBi >= starDatas.GoldCost && 
                        this._GetMaterialNum(starDatas.Material_1) >= starDatas.MaterialCost_1 &&
                        this._GetMaterialNum(starDatas.Material_2) >= starDatas.MaterialCost_2)
                    {
                        this._MasterEquipItemOnClick(this._equipItems[(int)this._equipChooseOrder[i]]);
                        return;
                    }
                    break;
            }
        }
        if (equipPartType != EquipPartType.Type_Count)
        {
            this._MasterEquipItemOnClick(this._equipItems[(int)equipPartType]);
            return;
        }
        // The default is the main arm. If that slot is level-locked, the click only shows the
        // unlock message and the previous selection stays.
        this._MasterEquipItemOnClick(this._equipItems[(int)this._equipChooseOrder[0]]);
    }
    /// <summary>
    /// The item index doubles as the EquipPartType. Clicking a level-locked slot shows the unlock
    /// level and keeps the current selection. Re-clicking the selected slot does nothing.
    /// </summary>
    private void _MasterEquipItemOnClick(GameObject go)
    {
        // The click sound also plays when a slot is selected from code, for example by
        // _ChooseMasterEquipItem.
        SoundManager.Instance.PlayButtonClickSound();
        EquipPartType temp = (EquipPartType)this._equipItems.IndexOf(go);
        DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo((int)temp + 1);
        int unlockLevel = UIDataMgr.Ins.UIMasterData.DominateEquipUnlockDatas[(int)temp + 1].UnlockLevel;
        if (soltInfo.State == (sbyte)DominateEquipSoltState.UnLock && unlockLevel > Player.LocalPlayer.Property.Level.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(77093), unlockLevel));
            return;
        }
        if (this._curEquipPartType == temp)
        {
            return;
        }
        this._curEquipPartType = temp;
        this._SetEquipUpByType();
        // The frame is moved in world space onto the clicked item, after the panel has been
        // redrawn.
        selectFrame.transform.position = go.transform.position;
    }
    
    private void _SetEquipMasterInfo()
    {
        int max = 0;
        int achieveLevel = 0;
        int number = 0;
        GameObject tip = this.upMasterBtn.transform.Find("Flag").gameObject;
        UISprite img = upMasterBtn.transform.Find("Sprite").GetComponent<UISprite>();
        CornerMaskComp comp = upMasterBtn.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
        // Each mode fills the set button from its own master table: current level, requirement for
        // the next level, and a click handler.
        switch (this._curEquipUpType)
        {
            case EquipUpType.Type_QualityUp:
                max = UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas.Count;
                // At max the current row is reused, so the "n/8" count stays valid instead of
                // indexing past the table.
                achieveLevel = UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas[this._rankAchieveLevel == max ? max : this._rankAchieveLevel + 1].RankRequire;
                for (int i = 0; i < 8; i++)
                {
                    DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(i + 1);
                    // Counts the slots that already meet the next level's rank requirement. For
                    // example, with a requirement of 3 and ranks 3,3,2,5,0,3,4,1, the count is 5.
                    if (soltInfo.RankLevel >= achieveLevel)
                    {
                        number++;
                    }
                }
                // Assigning with = replaces the handler from the previous mode, so the set button
                // always opens the panel for the current tab.
                UIEventListener.Get(this.upMasterBtn).onClick = this._QualityUpMasterBtnOnClick;
                this.upMasterBtn.transform.Find("Level").GetComponent<UILabel>().text = this._rankAchieveLevel.ToString();
                // Each mode shows its own sprite from masterAtlas and its own offset for that
                // sprite; the corner mark is given a mode-specific target type.
                img.atlas = this.masterAtlas;
                img.spriteName = "3";
                img.transform.localPosition = new Vector3(0.5f, 57, 0);
                comp.targetType = ECornerMark.eZhuZaiEquipQualityMaster;
                comp.transform.localPosition = new Vector3(30, 30, 0);
                tip.SetActive(false);
                break;
            case EquipUpType.Type_StrengthUp:
                max = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas.Count;
                achieveLevel = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas[this._strengthAchieveLevel == max ? max : this._strengthAchieveLevel + 1].RequireLevel;
                for (int i = 0; i < 8; i++)
                {
                    DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(i + 1);
                    if (soltInfo.StrengthLevel >= achieveLevel)
                    {
                        number++;
                    }
                }
                UIEventListener.Get(this.upMasterBtn).onClick = this._StrengthUpMasterBtnOnClick;
                this.upMasterBtn.transform.Find("Level").GetComponent<UILabel>().text = this._strengthAchieveLevel.ToString();
                img.atlas = this.masterAtlas;
                img.spriteName = "2";
                img.transform.localPosition = new Vector3(0, 40, 0);
                comp.targetType = ECornerMark.eZhuZaiEquipStengthMaster;
                comp.transform.localPosition = new Vector3(30, 30, 0);
                tip.SetActive(false);
                break;
            case EquipUpType.Type_StarUp:
                max = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas.Count;
                achieveLevel = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas[this._starAchieveLevel == max ? max : this._starAchieveLevel + 1].RequireLevel;
                for (int i = 0; i < 8; i++)
                {
                    DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(i + 1);
                    if (soltInfo.StarLevel >= achieveLevel)
                    {
                        number++;
                    }
                }
                UIEventListener.Get(this.upMasterBtn).onClick = this._StarUpMasterBtnOnClick;
                this.upMasterBtn.transform.Find("Level").GetComponent<UILabel>().text = this._starAchieveLevel.ToString();
                img.atlas = this.masterAtlas;
                img.spriteName = "1";
                img.transform.localPosition = new Vector3(2, 52, 0);
                comp.targetType = ECornerMark.eZhuZaiEquipStarMaster;
                comp.transform.localPosition = new Vector3(30, 30, 0);
                tip.SetActive(false);
                break;
        }
        // The Info label text is reused verbatim later by _SetGongMingPanel.
        upMasterBtn.transform.Find("Info").GetComponent<UILabel>().text = number.ToString() + "/8";
        // Resizes the sprite to its native size after the sprite name has changed.
        img.MakePixelPerfect();
    }
    /// <summary>
    /// Redraws all eight slot icons. The "Lock" child acts as a per-slot marker. A slot still
    /// marked UnLock whose level requirement is met gets a marker and is collected into one server
    /// unlock request. When the server reports the slot as Lock, the unlock effect plays once and
    /// the lock sprite hides after 1.5 s.
    /// </summary>
    private void _SetMasterItems()
    {
        // Slots that become unlockable in this pass are gathered here and sent in one request
        // after the loop.
        List<sbyte> unlockIds = new List<sbyte>();
        for (int i = 0; i < 8; i++)
        {
            DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(i + 1);
            // The equipment row is found by slot id and then by the slot's current rank used
            // directly. The per-slot table therefore has a row for rank 0, unlike the 1-based
            // rank-up table.
            DominateEquip equipData = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[i + 1][soltInfo.RankLevel];
            Transform theParent = this._equipItems[i].transform.Find("P_UIRoleItemIcon");
            // The icon already under the item, if any, is passed as the last argument, and the
            // returned transform takes its place for the rest of this iteration.
            theParent = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(equipData.Type, (int)ConsumeType.Master, 0, string.Empty), 
                        Vector3.one * 0.81f, Vector3.zero, this._equipItems[i].transform, equipData.EquipRank, soltInfo.StarLevel,
                        false, string.Empty, string.Empty, string.Empty, 
                        soltInfo.StrengthLevel != 0 ? "+" + soltInfo.StrengthLevel.ToString() : string.Empty, 
                        (theParent == null) ? null : theParent.gameObject).transform;
            
            // The icon's collider is turned off, so clicks go to the slot item and its handler
            // instead of the icon.
            theParent.GetComponent<BoxCollider>().enabled = false;
            UICommon.SetItemEvoToken(this._equipItems[i].transform.Find("Evo").gameObject, equipData.Color, equipData.EvoToken);
	        CornerMaskComp comp = _equipItems[i].transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
	        switch (_curEquipUpType)
	        {
		        case EquipUpType.Type_QualityUp:
			        comp.targetType = ECornerMark.eZhuZaiEquipQualityItem;
			        break;
		        case EquipUpType.Type_StrengthUp:
			        comp.targetType = ECornerMark.eZhuZaiEquipStengthItem;
			        break;
		        case EquipUpType.Type_StarUp:
			        comp.targetType = ECornerMark.eZhuZaiEquipStarItem;
			        break;
	        }
	        // The corner mark is keyed by the 1-based slot id, matching the data tables.
	        comp.ItemId = (i+1).ToString();
	        Transform lockEffect = this._equipItems[i].transform.Find("Lock");
            GameObject lockSp = this._equipItems[i].transform.Find("LockSp").gameObject;
            
            // No "Lock" child means no unlock has been requested yet for this slot in this
            // session.
            if (lockEffect == null)
            {
                int level = UIDataMgr.Ins.UIMasterData.DominateEquipUnlockDatas[i + 1].UnlockLevel;
                if (soltInfo.State == (sbyte)DominateEquipSoltState.UnLock)
                {
                    lockSp.SetActive(true);
                    lockSp.transform.Find("LockInfo").GetComponent<UILabel>().text = string.Format(UICommon.GetTextName(77093), level);
                    // For example, with unlock level 30 and player level 32, a marker named "Lock"
                    // is created and slot id i+1 is queued. On the next pass the marker exists, so
                    // the slot is not queued again.
                    if (level <= Player.LocalPlayer.Property.Level.Value)
                    {
                        // The marker copies the template's rotation and scale and sits at the
                        // item's origin; the name "Lock" is what later passes look for.
                        GameObject go = (GameObject)GameObject.Instantiate(this.equipItemLock);
                        go.transform.parent = this._equipItems[i].transform;
                        go.transform.localRotation = this.equipItemLock.transform.localRotation;
                        go.transform.localScale = this.equipItemLock.transform.localScale;
                        go.transform.localPosition = Vector3.zero;
                        go.name = "Lock";
                        go.SetActive(true);
                        unlockIds.Add((sbyte)(i + 1));
                    }
                }
                else
                {
                    lockSp.SetActive(false);
                }
            }
            else
            {
                // Once the server reports the slot as Lock, the marker's effect is started. Its
                // active state prevents a second start on later redraws.
                if (soltInfo.State == (sbyte)DominateEquipSoltState.Lock)
                {
                    GameObject effect = lockEffect.Find("Effect_ui_ZhuJi_UnlockSlot").gameObject;
                    if (!(effect.activeInHierarchy))
                    {
                        if (this._equipItemLocks == null)
                        {
                            this._equipItemLocks = new List<GameObject>();
                        }
                        this._equipItemLocks.Add(lockSp);
                        effect.SetActive(true);
                        // Cancelling first keeps several slots unlocking together to a single
                        // _Unlock call, which hides every collected sprite.
                        this.CancelInvoke("_Unlock");
                        this.Invoke("_Unlock", 1.5f);
                        // Runs with the same 1.5 s delay as the lock-sprite hiding, so both appear
                        // together.
                        this.Invoke("_ShowDominateFightEffect", 1.5f);
                    }
                }
            }
        }
        
        if (unlockIds.Count != 0)
        {
            // One request covers every slot collected in this pass.
            PlayerClientCellInvoker.DominateEquipUnlock(Player.LocalPlayer, unlockIds);
        }
    }
    
    /// <summary>
    /// The first enable follows Init, which has already drawn the view. Later enables redraw it
    /// because hidden-time callbacks were skipped.
    /// </summary>
    private void OnEnable()
    {
        // Hides the quality bar effect on every enable, so a replay from an earlier visit does not
        // show when the window reopens.
        this.equipQualityUpSlider.transform.Find("Effect_UI_StarUp").gameObject.SetActive(false);
        if (!this._once)
        {
            this._SetEquipUpByType();
        }
        this._once = false;
    }
    /// <summary>
    /// Unlock markers for already-unlocked slots are removed so they are not rebuilt on the next
    /// enable; pending ones stay.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < 8; i++)
        {
            DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(i + 1);
            Transform lockEffect = this._equipItems[i].transform.Find("Lock");
            // Markers whose slot is still UnLock are kept, so those slots are not queued for
            // unlock again when the window is shown next.
            if (lockEffect != null && soltInfo.State == (sbyte)DominateEquipSoltState.Lock)
            {
                Destroy(lockEffect.gameObject);
            }
        }
        if (this._equipItemLocks != null)
        {
            // Emptied here rather than in _Unlock, so sprites gathered while open are hidden
            // together once the delayed call runs.
            this._equipItemLocks.Clear();
        }
    }
    
    private void _Unlock()
    {
        // Hides every lock sprite gathered since the last disable, including ones that are already
        // hidden.
        for (int i = 0; i < this._equipItemLocks.Count; i++)
        {
            this._equipItemLocks[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows the quality exp bar, the next-rank preview and its single material. The rank-up row is
    /// that of the next rank, or the current one at max, so the bar reads full.
    /// </summary>
    private void _SetQualityUp()
    {
        this._SetEquipRightInfo();
        // Uses the next rank's row normally and the current rank's row at max, as the class
        // comment explains.
        this._curRankUp = UIDataMgr.Ins.UIMasterData.DominateEquipRankUpDatas[!this._curUpMax ? 
                                                                              this._curDominateEquipSlotInfo.RankLevel + 1 : 
                                                                              this._curDominateEquipSlotInfo.RankLevel];
        // Example: 30 exp toward a LevelUpExp of 120 gives 30 / 120 = 0.25. At max the bar is set
        // to 1.
        this.equipQualityUpSlider.GetComponent<UISlider>().value = this._curUpMax ? 
                                                                   1 : 
                                                                   (float)(this._curDominateEquipSlotInfo.RankUpExp) / (float)(this._curRankUp.LevelUpExp);
        // At max the label reads LevelUpExp over LevelUpExp, so it matches the full bar.
        this.equipQualityUpSlider.transform.Find("Front/Label").GetComponent<UILabel>().text = (this._curUpMax ? this._curRankUp.LevelUpExp : this._curDominateEquipSlotInfo.RankUpExp).ToString() + "/" + this._curRankUp.LevelUpExp.ToString();
        if (this._curUpMax)
        {
            // At max the preview is hidden, so the current item is moved to the horizontal centre.
            this.equipItem.transform.localPosition = new Vector3(0, this.equipItem.transform.localPosition.y, 0);
            return;
        }
        
        // The preview shows the equipment at the rank named by the next rank-up row, with star
        // level 0.
        DominateEquip equipData = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[(int)this._curEquipPartType + 1][this._curRankUp.EquipRank];
        Transform itemRoot = this.equipQualityUpItem.transform.Find("Item");
        Transform theParent = itemRoot.Find("P_UIRoleItemIcon");
        theParent = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(equipData.Type, (int)ConsumeType.Master, 0, string.Empty), 
                        Vector3.one * 0.9f, Vector3.zero, itemRoot, equipData.EquipRank, 0,
                        true, string.Empty, string.Empty, string.Empty, 
                        string.Empty, 
                        (theParent == null) ? null : theParent.gameObject).transform;
        
        theParent.GetComponent<BoxCollider>().enabled = false;
        UICommon.SetItemEvoToken(itemRoot.Find("Evo").gameObject, equipData.Color, equipData.EvoToken);
        
        // Quality uses one material: the first widget is moved to a fixed spot and the second is
        // hidden, so the click handlers only check the first.
        this._materialItems[0].transform.localPosition = new Vector3(-119, -117, 0);
        this._materialItems[1].SetActive(false);
        bool materialEnough = this._SetMaterial(this._materialItems[0], this._curRankUp.MaterialID, this._curRankUp.MaterialNum); 
        
        qualityUpBtn.transform.Find("Btn/Effect_Anniu").gameObject.SetActive(false);
        // Only the multi button glows, and only when the material is enough and the set-quality
        // level meets RankMasterLevel.
        qualityUpBtn.transform.Find("FiveBtn/Effect_Anniu").gameObject.SetActive(materialEnough && this._curRankUp.RankMasterLevel <= Player.LocalPlayer.Property.DominateCommonProperty.UpgradeActiveLevel.Value);
        
        // The tip colour steps through four tiers as exp passes StageExp_1, _2 and _3.
        string textColor = this._curDominateEquipSlotInfo.RankUpExp <= this._curRankUp.StageExp_1 ? "[00baff]" +
                           UICommon.GetTextName(77106) + "[-]" :
                           this._curDominateEquipSlotInfo.RankUpExp <= this._curRankUp.StageExp_2 ? "[e94bf3]" + 
                           UICommon.GetTextName(77107) + "[-]" :
                           this._curDominateEquipSlotInfo.RankUpExp <= this._curRankUp.StageExp_3 ? "[ffbf44]" + 
                           UICommon.GetTextName(77108) + "[-]" :
                           "[ff2424]" + UICommon.GetTextName(77109) + "[-]";
        this.equipTip.text = string.Format(UICommon.GetTextName(77110), textColor);
        this.equipTip.transform.localPosition = new Vector3(72, -117, 0);
        TweenScale flashScale = equipQualityUpInfo.GetComponent<TweenScale>();
        // Passes whether quality mode is shown and which slot is selected, so the flash on the
        // quality info label follows this view.
        UIDataMgr.Ins.UIMasterData.SetMasterEquipRankUpFlashState(flashScale, this._curEquipUpType == EquipUpType.Type_QualityUp, (int)this._curEquipPartType);
    }
    /// <summary>
    /// The strength view has two states. A pending break shows a single break button with material
    /// and gold. Otherwise it shows one-level and five-level buttons with gold only.
    /// </summary>
    private void _SetEquipStrengthUp()
    {
        this._SetEquipRightInfo();
        // At max the arrow and the target label are hidden and only the current level is shown,
        // centred.
        this.equipStrengthUpInfo.transform.Find("ToIcon").gameObject.SetActive(!this._curUpMax);
        UILabel from = this.equipStrengthUpInfo.transform.Find("From").GetComponent<UILabel>();
        UILabel to = this.equipStrengthUpInfo.transform.Find("To").GetComponent<UILabel>();
        to.gameObject.SetActive(!this._curUpMax);
        if (this._curUpMax)
        {
            from.text = UICommon.GreenStr + UICommon.GetTextName(77055) + "+" + this._curDominateEquipSlotInfo.StrengthLevel.ToString() + "[-]";
            from.transform.localPosition = new Vector3(0, from.transform.localPosition.y, 0);
            return;
        }
        
        this._curStrength = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[!this._curUpMax ? 
                                                                                   this._curDominateEquipSlotInfo.StrengthLevel + 1 : 
                                                                                   this._curDominateEquipSlotInfo.StrengthLevel];
        from.transform.localPosition = new Vector3(-to.transform.localPosition.x, from.transform.localPosition.y, 0);
        // The success-rate label takes the strength text and the ShowRate of the next level's row.
        this.equipSuccessRate.text = string.Format(UICommon.GetTextName(77132), UICommon.GetTextName(77055), this._curStrength.ShowRate);
        // Same pending-break test as in _ChooseMasterEquipItem. For example, if the level-10 row
        // has StrengthBreak 2 and the slot's break is 1, a break is pending before level 11.
        int nextStrengthBreak = this._curDominateEquipSlotInfo.StrengthLevel == 0 ? 0 : (UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[this._curDominateEquipSlotInfo.StrengthLevel].StrengthBreak);
        this._canStrengthBreak = nextStrengthBreak != 0 && this._curDominateEquipSlotInfo.StrengthBreak < nextStrengthBreak;
        if (this._canStrengthBreak)
        {
            from.text = UICommon.GreenStr + UICommon.GetTextName(77133) + "+" + this._curDominateEquipSlotInfo.StrengthLevel.ToString() + "[-]";
            // Finds the next row that needs a break, to show the level reached after this break.
            // If none exists, the index stops at Count, the last 1-based row.
            int breakIndex = this._curStrength.StrengthRank + 1;
            while (breakIndex < UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas.Count)
            {
                if (UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[breakIndex].StrengthBreak != 0)
                {
                    break;
                }
                breakIndex++;
            }
            to.text = UICommon.GreenStr + UICommon.GetTextName(77133) + "+" + UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[breakIndex].StrengthRank + "[-]";
            this.equipTip.gameObject.SetActive(false);
            
            // The single break material is moved to the horizontal centre, and the second material
            // is hidden.
            this._materialItems[0].transform.localPosition = new Vector3(0, this._materialItems[1].transform.localPosition.y, 0);
            this._materialItems[1].SetActive(false);
            DominateEquipBreak strengthBreakData = UIDataMgr.Ins.UIMasterData.DominateEquipBreakDatas[nextStrengthBreak];
            bool materialEnoughStrength = this._SetMaterial(this._materialItems[0], strengthBreakData.MaterialID, strengthBreakData.MaterialNum);
            upBtn.transform.localPosition = new Vector3(0, upBtn.transform.localPosition.y, 0);
            upBtn.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(77087);
            // Sets _upHaveEnoughRes from the break gold, so the single button checks the break
            // cost.
            bool jinBiEnoughStrength = this._SetCost(upBtn.transform.Find("Cost").gameObject, strengthBreakData.GoldCost, ResValueType.RES_VALUE_JINBI);
            
            upBtn.transform.Find("Effect_Anniu").gameObject.SetActive(materialEnoughStrength && jinBiEnoughStrength);
            
            // The five-level button is hidden during a break. _SetEquipRightInfo shows it again on
            // the next redraw once the break is no longer pending.
            this.upFiveBtn.SetActive(false);
            return;
        }
        from.text = UICommon.GreenStr + UICommon.GetTextName(77055) + "+" + this._curDominateEquipSlotInfo.StrengthLevel.ToString() + "[-]";
        to.text = UICommon.GreenStr + UICommon.GetTextName(77055) + "+" + (this._curDominateEquipSlotInfo.StrengthLevel + 1).ToString() + "[-]";
        this.equipTip.text = UICommon.BrownStr + UICommon.GetTextName(77131) + "[-]";
        this.equipTip.transform.localPosition = new Vector3(0, -120, 0);
        
        // Both materials are hidden, so the click handlers' material loop, which skips hidden
        // widgets, checks only gold in this state.
        this._materialItems[0].SetActive(false);
        this._materialItems[1].SetActive(false);
        // The single button is placed as the mirror of the five-level button, so the two buttons
        // sit on either side of the centre.
        upBtn.transform.localPosition = new Vector3(-this.upFiveBtn.transform.localPosition.x, upBtn.transform.localPosition.y, 0);
        upBtn.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(77085);
        this._SetCost(upBtn.transform.Find("Cost").gameObject, this._curStrength.GoldCost, ResValueType.RES_VALUE_JINBI);
        // The single strength button never glows; only the five-level button below can.
        upBtn.transform.Find("Effect_Anniu").gameObject.SetActive(false);
        
        this.upFiveBtn.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(77086);
        // The five-level cost sums up to five rows starting at StrengthRank, the next level. It
        // stops early at the table end. Example: next level 9 of 10 sums rows 9 and 10.
        int totalCost = 0;
        int i = this._curStrength.StrengthRank;
        while (i <= UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas.Count)
        {
            if (i - this._curStrength.StrengthRank == 5)
            {
                break;
            }
            totalCost += UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[i].GoldCost;
            i++;
        }
        // The true flag writes the result to _upFiveHaveEnoughRes instead of the single-button
        // flag.
        bool jinBiEnoughStrengthFive = this._SetCost(this.upFiveBtn.transform.Find("Cost").gameObject, totalCost, ResValueType.RES_VALUE_JINBI, true);
        this.upFiveBtn.transform.Find("Effect_Anniu").gameObject.SetActive(jinBiEnoughStrengthFive);
    }
    /// <summary>
    /// Writes the cost label and records whether it is affordable, in the single- or five-level
    /// flag that the click handlers check before sending. Only gold and yuanbao are checked; other
    /// types read as not enough.
    /// </summary>
    private bool _SetCost(GameObject cost, int costValue, ResValueType type, bool upFive = false)
    {
        UISprite icon = cost.transform.Find("Icon").GetComponent<UISprite>();
        icon.spriteName = UICommon.GetCostIcon(type);
        UILabel costLab = cost.transform.Find("Value").GetComponent<UILabel>();
        bool theEnough = false;
        switch (type)
        {
            case ResValueType.RES_VALUE_JINBI:
                theEnough = Player.LocalPlayer.JinBi >= costValue;
                // The label effect is chosen by currency, then replaced below according to whether
                // the cost is affordable.
                UICommon.SetLabEffectByType(costLab, LabType.JinBi);
                break;
            case ResValueType.RES_VALUE_YUANBAO:
                theEnough = Player.LocalPlayer.YuanBao >= costValue;
                UICommon.SetLabEffectByType(costLab, LabType.ZuanShi);
                break;
        }
	    // Only the flag of the button being drawn is changed; the other keeps its last value.
	    if (upFive)
	    {
		    this._upFiveHaveEnoughRes = theEnough;
	    }
	    else
	    {
		    this._upHaveEnoughRes = theEnough;
	    }
        if (theEnough)
        {
            costLab.text = costValue.ToString();
            UICommon.SetLabEffectByType(costLab, LabType.JinBi);
        }
        else
        {
            costLab.text = UICommon.RedStr + costValue.ToString() + "[-]";
            UICommon.SetLabEffectByType(costLab, LabType.None);
        }
        // Centres the icon and value pair around zero. For example, a label 40 wide puts the icon
        // at -25, and an icon 30 wide puts the label at 20.
        icon.transform.localPosition = new Vector3(-costLab.width/2 - 5, icon.transform.localPosition.y, 0);
        costLab.transform.localPosition = new Vector3(icon.width/2 + 5, costLab.transform.localPosition.y, 0);
        return theEnough;
    }
    /// <summary>
    /// Star view: filled stars up to StarLevel, then two materials plus gold.
    /// </summary>
    private void _SetEquipStarUp()
    {
        this._SetEquipRightInfo();
        // Star i is lit when i is below StarLevel. At level 3, stars 0 to 2 are lit and the rest
        // are grey.
        for (int i = 0; i < this._equipStars.Count; i++)
        {
            UISprite star = this._equipStars[i].GetComponent<UISprite>();
            if (i < this._curDominateEquipSlotInfo.StarLevel)
            {
                star.spriteName = "Xing-z";
            }
            else
            {
                star.spriteName = "Xing-zHui";
            }
        }
        
        // At max only the star row is updated, since _SetEquipRightInfo already hid the buttons,
        // materials and rate label.
        if (this._curUpMax)
        {
            return;
        }
        this._curStar = UIDataMgr.Ins.UIMasterData.DominateEquipStarDatas[!this._curUpMax ? 
                                                                          this._curDominateEquipSlotInfo.StarLevel + 1 : 
                                                                          this._curDominateEquipSlotInfo.StarLevel];
        this.equipSuccessRate.text = string.Format(UICommon.GetTextName(77132), UICommon.GetTextName(77056), this._curStar.ShowRate);
        this.equipTip.gameObject.SetActive(false);
        
        this._materialItems[0].SetActive(true);
        // Material 0 is placed as the mirror of material 1 around the centre.
        this._materialItems[0].transform.localPosition = new Vector3(-this._materialItems[1].transform.localPosition.x, this._materialItems[1].transform.localPosition.y, 0);
        this._materialItems[1].SetActive(true);
        // Starts true and is ANDed with each material's result, so a single shortage turns it
        // false.
        bool materialEnough = true;
        for (int i = 0; i < this._materialItems.Count; i++)
        {
            // Positions past 1 would keep id 0 and count 0; the star table supplies only two
            // materials.
            int itemId = 0;
            int itemNum = 0;
            if (i == 0)
            {
                itemId = this._curStar.Material_1;
                itemNum = this._curStar.MaterialCost_1;
            }
            else if (i == 1)
            {
                itemId = this._curStar.Material_2;
                itemNum = this._curStar.MaterialCost_2;
            }
            materialEnough &= this._SetMaterial(this._materialItems[i], itemId, itemNum);
        }
        upBtn.transform.localPosition = new Vector3(0, upBtn.transform.localPosition.y, 0);
        upBtn.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(77056);
        // Sets _upHaveEnoughRes from the star gold, and the button glow needs both materials and
        // gold.
        bool jinBiEnough = this._SetCost(upBtn.transform.Find("Cost").gameObject, this._curStar.GoldCost, ResValueType.RES_VALUE_JINBI);
        
        upBtn.transform.Find("Effect_Anniu").gameObject.SetActive(materialEnough && jinBiEnough);
    }
    /// <summary>
    /// Returns 0 when the item is not held.
    /// </summary>
    private int _GetMaterialNum(int materialId)
    {
        // An item that is not found counts as 0, so a missing material always reads as short.
        ItemProperty item;
        if (LocalPlayerControler.Instance.TryGetItemProperty(materialId, out item))
        {
            return item.StackCount;
        }
        return 0;
    }
    /// <summary>
    /// Draws a material icon with held/needed counts and greys it when short. The result is stored
    /// by the item's list position, so materialItem must be an entry of _materialItems.
    /// </summary>
    private bool _SetMaterial(GameObject materialItem, int materialId, int materialNum)
    {
        int itemNeedNum = materialNum;
        int haveNum = this._GetMaterialNum(materialId);
        // Example: with 3 held and 5 needed, the result is false and the label is a plain "3/5".
        // With 5 held, the held count is shown in green.
        bool materialEnough = haveNum >= itemNeedNum;
        Transform theParent = materialItem.transform.Find("P_UIRoleItemIcon");
        theParent = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(materialId, (int)ConsumeType.Item, 0, string.Empty), 
                        Vector3.one * 0.9f, Vector3.zero, materialItem.transform, 0, 0,
                        false, string.Empty, string.Empty, string.Empty, 
                        (materialEnough ? UICommon.GreenStr + haveNum + "[-]" : haveNum.ToString()) + "/" + itemNeedNum.ToString(), 
                        (theParent == null) ? null : theParent.gameObject).transform;
        // Clicking the icon opens the item-source window for this material.
        UIEventListener.Get(theParent.gameObject).onClick = this._MaterialBtnOnClick;
        UIItemTempleteData data = theParent.GetComponent<UIItemTempleteData>();
        // The needed count is stored on the icon, where _MaterialBtnOnClick reads it for the
        // source window.
        data.Amount = itemNeedNum;
        this._materialEnoughInfos[this._materialItems.IndexOf(materialItem)] = materialEnough;
        // The "Add" marker is shown only when the material is short.
        materialItem.transform.Find("Add").gameObject.SetActive(!materialEnough);
        if (!materialEnough)
        {
            // A short material has its icon switched to the grey atlas and its frame and
            // background greyed; the normal branch restores all three.
            UIItemTempleteFactory.GetIcon(theParent.gameObject).atlas = this._greyAtlas;
            UIItemTempleteFactory.SetFrameGrey(theParent.gameObject);
            UIItemTempleteFactory.SetDiGrey(theParent.gameObject);
        }
        else
        {
            UIItemTempleteFactory.GetIcon(theParent.gameObject).atlas = this._normalAtlas;
            UIItemTempleteFactory.ResetFrame(theParent.gameObject);
            UIItemTempleteFactory.ResetDi(theParent.gameObject);
        }
        
        return materialEnough;
    }
    private void _MaterialBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        int index = this._materialItems.IndexOf(go.transform.parent.gameObject);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        // The item entry is looked up by the icon's stored Id and handed to the source window
        // together with the needed amount.
        ItemStruct e = ViSealedDB<ItemStruct>.Data(data.Id);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(e, AllWndInstance.Instance.MasterWndInstance);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetNeedNum(data.Amount);
    }
    /// <summary>
    /// Shared right-panel layout. A slot missing from the data is shown as all zeros. _curUpMax is
    /// true once level+1 exceeds the table size.
    /// </summary>
    private void _SetEquipRightInfo()
    {
        // A new object is created on each redraw and filled by reference. The earlier object,
        // possibly held by a snapshot, is not changed.
        this._curDominateEquipSlotInfo = new DominateEquipSoltInfo();
        if (!UIDataMgr.Ins.UIMasterData.TryGetDominateEquipSlotInfo(ref this._curDominateEquipSlotInfo, (int)this._curEquipPartType + 1))
        {
            this._curDominateEquipSlotInfo.Type = (sbyte)((sbyte)this._curEquipPartType + 1);
            this._curDominateEquipSlotInfo.RankLevel = 0;
            this._curDominateEquipSlotInfo.StrengthLevel = 0;
            this._curDominateEquipSlotInfo.StarLevel = 0;
            this._curDominateEquipSlotInfo.StrengthBreak = 0;
        }
        switch (this._curEquipUpType)
        {
            case EquipUpType.Type_StrengthUp:
                // Example: with 50 strength rows, level 49 can still improve (50 is not greater
                // than 50), while level 50 gives 51 > 50, which means max.
                this._curUpMax = this._curDominateEquipSlotInfo.StrengthLevel + 1 > UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas.Count;
                this.equipMaxTip.text = UICommon.GetTextName(77100);
                break;
            case EquipUpType.Type_StarUp:
                this._curUpMax = this._curDominateEquipSlotInfo.StarLevel + 1 > UIDataMgr.Ins.UIMasterData.DominateEquipStarDatas.Count;
                this.equipMaxTip.text = UICommon.GetTextName(77099);
                break;
            case EquipUpType.Type_QualityUp:
                this._curUpMax = this._curDominateEquipSlotInfo.RankLevel + 1 > UIDataMgr.Ins.UIMasterData.DominateEquipRankUpDatas.Count;
                this.equipMaxTip.text = UICommon.GetTextName(77098);
                break;
        }
        
        // These lines set the base layout per mode: quality shows the bar, preview and quality
        // buttons; strength shows the from/to info and two buttons; star shows the stars and one
        // button. At max every action widget is hidden and the max tip is shown. The per-mode view
        // methods then adjust this layout.
        this.equipQualityUpSlider.SetActive(this._curEquipUpType == EquipUpType.Type_QualityUp);
        this.equipQualityUpInfo.gameObject.SetActive(!this._curUpMax);
        this.equipQualityUpItem.SetActive(this._curEquipUpType == EquipUpType.Type_QualityUp && !this._curUpMax);
        this.equipStrengthUpInfo.SetActive(this._curEquipUpType == EquipUpType.Type_StrengthUp);
        this.equipStars.SetActive(this._curEquipUpType == EquipUpType.Type_StarUp);
        this.upBtn.SetActive((this._curEquipUpType == EquipUpType.Type_StrengthUp || this._curEquipUpType == EquipUpType.Type_StarUp) && !this._curUpMax);
        this.upFiveBtn.SetActive(this._curEquipUpType == EquipUpType.Type_StrengthUp && !this._curUpMax);
        this.qualityUpBtn.SetActive(this._curEquipUpType == EquipUpType.Type_QualityUp && !this._curUpMax);
        this.equipSuccessRate.gameObject.SetActive((this._curEquipUpType == EquipUpType.Type_StrengthUp || this._curEquipUpType == EquipUpType.Type_StarUp) && !this._curUpMax);
        this.equipName.gameObject.SetActive(this._curEquipUpType == EquipUpType.Type_StrengthUp || this._curEquipUpType == EquipUpType.Type_StarUp);
        this._materialItems[0].SetActive(!this._curUpMax);
        this._materialItems[1].SetActive(!this._curUpMax);
        this.equipTip.gameObject.SetActive((this._curEquipUpType == EquipUpType.Type_StrengthUp || this._curEquipUpType == EquipUpType.Type_QualityUp) && !this._curUpMax);
        this.equipMaxTip.gameObject.SetActive(this._curUpMax);
        
        // Row for the slot's current rank; quality mode reads the next rank's row separately for
        // the preview values.
        DominateEquip equipData = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[(int)this._curEquipPartType + 1][this._curDominateEquipSlotInfo.RankLevel];
        if (this.equipName.gameObject.activeInHierarchy)
        {
            this.equipName.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(equipData.Color, SystemType.item), UICommon.GetTextName(equipData.Name));
            // The bracket sprites are placed just outside the name label's measured width.
            this.equipName.transform.Find("Left").localPosition = new Vector3(-this.equipName.width / 2 - 10, -2, 0);
            this.equipName.transform.Find("Right").localPosition = new Vector3(this.equipName.width / 2 + 10, -2, 0);
        }

        Transform theParent = this.equipItem.transform.Find("P_UIRoleItemIcon");
        theParent = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(equipData.Type, (int)ConsumeType.Master, 0, string.Empty), 
                        Vector3.one * 0.9f, Vector3.zero, this.equipItem.transform, equipData.EquipRank, 0,
                        (this._curEquipUpType == EquipUpType.Type_QualityUp) ? true : false, string.Empty, string.Empty, string.Empty, 
                        string.Empty, 
                        (theParent == null) ? null : theParent.gameObject).transform;
        
        theParent.GetComponent<BoxCollider>().enabled = false;
        UICommon.SetItemEvoToken(this.equipItem.transform.Find("Evo").gameObject, equipData.Color, equipData.EvoToken);
        
        if (this._curEquipUpType == EquipUpType.Type_QualityUp)
        {
            this.equipItem.transform.localPosition = new Vector3(-118, 185, 0);
        }
        else
        {
            this.equipItem.transform.localPosition = new Vector3(0, 152, 0);
        }
        // Only the first two attribute rows receive names, from BasicValueType_1 and _2; any
        // further rows keep their existing name text.
        for (int i = 0; i < this._equipAttributes.Count; i++)
        {
            UILabel name = this._equipAttributes[i].transform.Find("Name").GetComponent<UILabel>();
            UILabel from = this._equipAttributes[i].transform.Find("From").GetComponent<UILabel>();
            UILabel to = this._equipAttributes[i].transform.Find("To").GetComponent<UILabel>();
            GameObject toIcon = this._equipAttributes[i].transform.Find("ToIcon").gameObject;
            GameObject upIcon = this._equipAttributes[i].transform.Find("UpIcon").gameObject;

            if (i == 0)
            {
                name.text = UICommon.GetAttriNameByPropertyIndex(UICommon.GetPropertyIndexByAttriName(equipData.BasicValueType_1)) + "："; 
            }
            else if (i == 1)
            {
                name.text = UICommon.GetAttriNameByPropertyIndex(UICommon.GetPropertyIndexByAttriName(equipData.BasicValueType_2)) + "：";
            }
            
            int itemAttributeValue = 0;
            // Strength and quality show the computed stat; star shows a percentage, StarValueUp
            // times StarLevel. For example, 5 at star 3 shows "+15%".
            switch (this._curEquipUpType)
            {
                case EquipUpType.Type_StrengthUp:
                    itemAttributeValue = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(equipData, 
                                                                                                 i, 
                                                                                                 this._curDominateEquipSlotInfo.StrengthLevel, 
                                                                                                 this._curDominateEquipSlotInfo.StarLevel,
                                                                                                 this._curDominateEquipSlotInfo.StrengthBreak);
                    from.text = itemAttributeValue.ToString();
                    break;
                case EquipUpType.Type_StarUp:
                    from.text = UICommon.GreenStr + "+" + (((i == 0 ? equipData.StarValueUp_1 : equipData.StarValueUp_2) * this._curDominateEquipSlotInfo.StarLevel).ToString()) + "%[-]";
                    break;
                case EquipUpType.Type_QualityUp:
                    itemAttributeValue = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(equipData, 
                                                                                                 i, 
                                                                                                 this._curDominateEquipSlotInfo.StrengthLevel, 
                                                                                                 this._curDominateEquipSlotInfo.StarLevel,
                                                                                                 this._curDominateEquipSlotInfo.StrengthBreak);
                    from.text = itemAttributeValue.ToString();
                    break;
            }
            if (!this._curUpMax)
            {
                name.transform.localPosition = new Vector3(-212, 0, 0);
                to.gameObject.SetActive(true);
                toIcon.SetActive(true);
                upIcon.SetActive(true);
                
                // Strength previews level plus 1 on the same equipment row; quality previews the
                // next rank's row with unchanged levels. For example, a value going from 120 to
                // 135 shows "135 +15".
                int nextItemAttributeValue = 0;
                switch (this._curEquipUpType)
                {
                    case EquipUpType.Type_StrengthUp:
                        nextItemAttributeValue = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(equipData, 
                                                                                                 i, 
                                                                                                 this._curDominateEquipSlotInfo.StrengthLevel + 1, 
                                                                                                 this._curDominateEquipSlotInfo.StarLevel,
                                                                                                 this._curDominateEquipSlotInfo.StrengthBreak);
                        to.text = nextItemAttributeValue.ToString() + UICommon.GreenStr + " +" + (nextItemAttributeValue - itemAttributeValue).ToString() + "[-]";
                        break;
                    case EquipUpType.Type_StarUp:
                        to.text = UICommon.GreenStr + "+" + (((i == 0 ? equipData.StarValueUp_1 : equipData.StarValueUp_2) * (this._curDominateEquipSlotInfo.StarLevel + 1)).ToString()) + "%[-]";
                        break;
                    case EquipUpType.Type_QualityUp:
                        nextItemAttributeValue = UIDataMgr.Ins.UIMasterData.GetMasterEquipAttributeValue(
                                                    UIDataMgr.Ins.UIMasterData.DominateEquipDatas[(int)this._curEquipPartType + 1][this._curDominateEquipSlotInfo.RankLevel + 1], 
                                                    i, 
                                                    this._curDominateEquipSlotInfo.StrengthLevel, 
                                                    this._curDominateEquipSlotInfo.StarLevel,
                                                    this._curDominateEquipSlotInfo.StrengthBreak);
                        to.text = nextItemAttributeValue.ToString() + UICommon.GreenStr + " +" + (nextItemAttributeValue - itemAttributeValue).ToString() + "[-]";
                        break;
                }
                // The current value sits right after the name, using the name's measured width.
                from.transform.localPosition = name.transform.localPosition + new Vector3(name.width, 0, 0);
            }
            else
            {
                to.gameObject.SetActive(false);
                toIcon.SetActive(false);
                upIcon.SetActive(false);
                // At max the name and value are centred together as one pair.
                name.transform.localPosition = new Vector3(-(from.width / 2 + name.width /2), 0, 0);
                from.transform.localPosition = new Vector3(name.width / 2 - from.width / 2, 0, 0);
            }
            // In quality mode, before max, the rows sit 18 lower to make room for the bar; rows
            // are always 34 apart. For example, row 1 is at -27 instead of -9.
            if (this._curEquipUpType == EquipUpType.Type_QualityUp && !this._curUpMax)
            {
                this._equipAttributes[i].transform.localPosition = new Vector3(0, 7 - i * 34, 0); 
            }
            else
            {
                this._equipAttributes[i].transform.localPosition = new Vector3(0, 25 - i * 34, 0);
            }
        }
    }
    
    /// <summary>
    /// The tab index is used as the EquipUpType. A refused star tab restores the toggle of the
    /// current tab. Affordability flags reset, then the slot choice is redone for the new mode.
    /// </summary>
    private void _EquipTabbedBtnOnClick(GameObject go)
    {
        // The tab's list position is cast to the mode.
        EquipUpType temp = (EquipUpType)this._equipTabbedBtns.IndexOf(go);
        
        if (this._curEquipUpType == temp)
        {
            return;
        }

        if (temp == EquipUpType.Type_StarUp && !ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MasterEquipStarUp, true))
        {
            // Checks the current tab again, because the toggle group has already moved to the
            // refused tab.
            this._SetTabbedBtnsState(1 << (int)this._curEquipUpType);
            return;
        }
        
        this._upHaveEnoughRes = true;
	    this._upFiveHaveEnoughRes = true;
        this._curEquipUpType = temp;
        // The slot icons are redrawn first, so their corner marks take the new mode's target type
        // before the slot is chosen.
        this._SetMasterItems();
        this._SetEquipMasterInfo();
        this._ChooseMasterEquipItem();
        // Called explicitly because _MasterEquipItemOnClick returns early when the chosen slot is
        // the one already selected, and that would leave the old mode's panel on screen.
        this._SetEquipUpByType();
        CornerMaskManager.Instance.SetTargetActive();
    }

    private void _SetTabbedBtnsState(int state)
    {
        for (int i = 0; i < this._equipTabbedBtns.Count; i++)
        {
            // Tab i is checked when bit i is set. For example, a state of 2 checks only tab 1.
            int mask = 1 << i ;
            this._equipTabbedBtns[i].GetComponent<UIToggle>().Set((state & mask) == mask);
        }
    }
    
    /// <summary>
    /// Nothing is drawn until a slot is chosen; Type_Count means none yet.
    /// </summary>
    private void _SetEquipUpByType()
    {
        if (this._curEquipPartType == EquipPartType.Type_Count)
        {
            return;
        }
        switch (this._curEquipUpType)
        {
            case EquipUpType.Type_StrengthUp:
                this._SetEquipStrengthUp();
                break;
            case EquipUpType.Type_StarUp:
                this._SetEquipStarUp();
                break;
            case EquipUpType.Type_QualityUp:
                this._SetQualityUp();
                break;
        }
    }
    
    private void _QualityUpMasterBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The type is set before the panel is drawn, because _SetGongMingPanel and the later
        // activation request both read it.
        this._curGongMingType = GongMingType.Type_Quality;
        
        this._SetGongMingPanel();
    }
    private void _StrengthUpMasterBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        this._curGongMingType = GongMingType.Type_Strength;
        
        //1.强化
        this._SetGongMingPanel();
    }
    private void _StarUpMasterBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        this._curGongMingType = GongMingType.Type_Star;
        
        //1.星级
        this._SetGongMingPanel();
    }
    private void _HideGongMingPanel(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        this.gongMingPanel.SetActive(false);
    }
    /// <summary>
    /// The set-bonus panel. Strength and star show current and next stat items; quality lists every
    /// rank tier with a medal and scrolls to the highest one reached. Items are built on first use
    /// only and reused later.
    /// </summary>
    private void _SetGongMingPanel()
    {
        this.gongMingPanel.SetActive(true);
        GameObject itemAttributePanel = this.gongMingPanel.transform.Find("Attribute").gameObject;
        UILabel labelTitle = this.gongMingPanel.transform.Find("Title/LabelTitle").GetComponent<UILabel>();
        UILabel curLabel = this.gongMingPanel.transform.Find("Cur").GetComponent<UILabel>();
        UILabel nextLabel = this.gongMingPanel.transform.Find("Next").GetComponent<UILabel>();
        GameObject qualityUpPanel = this.gongMingPanel.transform.Find("QualityUp").gameObject;
        GameObject dragArrow = this.gongMingPanel.transform.Find("Drag").gameObject;
        UILabel maxInfo = this.gongMingPanel.transform.Find("Max").GetComponent<UILabel>();
        
        // Quality uses its own scrolling tier list; strength and star use the current and next
        // attribute columns.
        itemAttributePanel.SetActive(!(this._curGongMingType == GongMingType.Type_Quality));
        nextLabel.gameObject.SetActive(!(this._curGongMingType == GongMingType.Type_Quality));
        qualityUpPanel.SetActive(this._curGongMingType == GongMingType.Type_Quality);
        dragArrow.SetActive(this._curGongMingType == GongMingType.Type_Quality);
        
        int achieveLevel = 0;
        bool max = false;
        UISprite curBgAtlas = curLabel.transform.Find("Sprite").GetComponent<UISprite>();
        GameObject curBg = curLabel.transform.Find("Bg").gameObject;
        UILabel tip = curLabel.transform.Find("Label").GetComponent<UILabel>();
        tip.text = UICommon.GetTextName(77155);
        nextLabel.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(77155);
        if (this._curGongMingType != GongMingType.Type_Quality)
        {
            // Strength and star use a shorter background with the current-level header shown;
            // quality uses a taller one for the list.
            curBgAtlas.height = 171;
            curBg.SetActive(true);
            tip.gameObject.SetActive(true);
            List<int> curAttrs = new List<int>();
            List<int> nextAttrs = new List<int>();
            if (this._curGongMingType == GongMingType.Type_Strength)
            {
                labelTitle.text = UICommon.GetTextName(77145);
                achieveLevel = this._strengthAchieveLevel;
                // The next-level list is built from level plus 1, which _SetGongMingStrengthAttrs
                // clamps at the table end; at max it is hidden below anyway.
                this._SetGongMingStrengthAttrs(achieveLevel, ref curAttrs);
                this._SetGongMingStrengthAttrs(achieveLevel + 1, ref nextAttrs);
                max = achieveLevel == UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas.Count;
            }
            else if (this._curGongMingType == GongMingType.Type_Star)
            {
                labelTitle.text = UICommon.GetTextName(77144);
                achieveLevel = this._starAchieveLevel;
                this._SetGongMingStarAttrs(achieveLevel, ref curAttrs);
                this._SetGongMingStarAttrs(achieveLevel + 1, ref nextAttrs);
                max = achieveLevel == UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas.Count;
            }
            curLabel.text = string.Format(UICommon.GetTextName(77142), achieveLevel);
            // Current stats start at y 152, two per row with 29 between rows; items are built only
            // while the shared init flag is false.
            this._SetAttributeItems(itemAttributePanel, curAttrs, ref this._curGongMingAttributeItems, 152, 29, this._gongMingAttributeInit);
            if (max)
            {
                nextLabel.gameObject.SetActive(false);
                for (int i = 0; i < this._nextGongMingAttributeItems.Count; i++)
                {
                    this._nextGongMingAttributeItems[i].SetActive(false);
                }
            }
            else
            {
                nextLabel.gameObject.SetActive(true);
                for (int i = 0; i < this._nextGongMingAttributeItems.Count; i++)
                {
                    this._nextGongMingAttributeItems[i].SetActive(true);
                }
                nextLabel.text = string.Format(UICommon.GetTextName(77141), achieveLevel + 1);
                // The next-level items are copies of the first current item, so their look
                // matches. Their rows start at y -58.
                this._SetAttributeItems(itemAttributePanel, nextAttrs, ref this._nextGongMingAttributeItems, -58, 29, this._gongMingAttributeInit, false, this._curGongMingAttributeItems[0]);
            }
            
            this._gongMingAttributeInit = true;
        }
        else
        {
            curBgAtlas.height = 382;
            curBg.SetActive(false);
            tip.gameObject.SetActive(false);
            labelTitle.text = UICommon.GetTextName(77143);
            // The scroll view goes back to its rest position before the move or drag below, so the
            // offset is not added to an earlier scroll.
            qualityUpPanel.GetComponent<UIScrollView>().ResetPosition();
            achieveLevel = this._rankAchieveLevel;
            curLabel.text = string.Format(UICommon.GetTextName(77142), achieveLevel);
            // Rows start at y 122 and each next row is 120 lower. For example, row 2 sits at -118.
            float posY = 122;
            GameObject item = qualityUpPanel.transform.Find("Item").gameObject;
            UIScrollView _scrollComp = qualityUpPanel.GetComponent<UIScrollView>();
            int medalMaxIndex = 0;
            // Tier rows are created once. Reopening only refreshes their text and atlas, because
            // the row count follows the table.
            for (int i = 0; i < UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas.Count; i++)
            {
                DominateEquipRankMaster rankMasterData = UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas[i + 1];
                if (!this._gongMingQualityUpInit)
                {
                    if (i == 0)
                    {
                        // The first row reuses the scene's own Item object; the rest are copies of
                        // it under the same parent.
                        this._gongMingQualityUpItems.Add(item);
                    }
                    else
                    {
                        this._gongMingQualityUpItems.Add((GameObject)(GameObject.Instantiate(item)));
                    }
                    this._gongMingQualityUpItems[i].transform.parent = item.transform.parent;
                    this._gongMingQualityUpItems[i].transform.localRotation = item.transform.localRotation;
                    this._gongMingQualityUpItems[i].transform.localScale = item.transform.localScale;
                    this._gongMingQualityUpItems[i].transform.localPosition = new Vector3(item.transform.localPosition.x, posY, 0);

                    posY -= 120;
                }
                
                PropertyIndex index = UICommon.GetPropertyIndexByAttriName(rankMasterData.UnlockValueType);
                UISprite background = this._gongMingQualityUpItems[i].transform.Find("Back").GetComponent<UISprite>();
                UILabel nameLabel = this._gongMingQualityUpItems[i].transform.Find("Name").GetComponent<UILabel>();
                UILabel levelLabel = this._gongMingQualityUpItems[i].transform.Find("Level").GetComponent<UILabel>();
                UILabel infoLabel = this._gongMingQualityUpItems[i].transform.Find("Info").GetComponent<UILabel>();
                UISprite medalSprite = this._gongMingQualityUpItems[i].transform.Find("Sprite").GetComponent<UISprite>();
                medalSprite.spriteName = "HuiZhang_" + (i + 2).ToString();
                medalSprite.MakePixelPerfect();
                medalSprite.transform.localScale = Vector3.one * 0.86f;
                // A tier counts as reached when the activated level is at least its 1-based
                // number. At level 3, rows 0 to 2 use the normal atlases and medalMaxIndex ends at
                // 2.
                if (achieveLevel >= i + 1)
                {
                    background.atlas = this._normalAtlasCommon;
                    nameLabel.text = string.Format("{0}{1}[-]", UICommon.LightBrownStr, UICommon.GetTextName(rankMasterData.LicenceName));
                    levelLabel.text = string.Format(UICommon.GetTextName(77084), UICommon.LightBrownStr, UICommon.GreenStr, rankMasterData.ID);
                    infoLabel.text = string.Format("{0}{1}[-]", UICommon.SuperDeepBrownStr, string.Format(UICommon.GetTextName(77104), 
                                UICommon.GetAttriNameByPropertyIndex(index), string.Format(UICommon.GetAttriSuffixByPropertyIndex(index), (float)(rankMasterData.UnlockValueNum) / UICommon.GetAttriMultipleByPropertyIndex(index))));
                    infoLabel.effectStyle = UILabel.Effect.None;
                    medalSprite.atlas = this.masterRankMedalAtlas;
                    medalMaxIndex = i;
                }
                else
                {
                    background.atlas = this._greyAtlasCommon;
                    nameLabel.text = string.Format("{0}{1}[-]", UICommon.GreyStr, UICommon.GetTextName(rankMasterData.LicenceName));
                    levelLabel.text = string.Format(UICommon.GetTextName(77084), UICommon.GreyStr, UICommon.GreyStr, rankMasterData.ID);
                    infoLabel.text = string.Format("{0}{1}[-]", UICommon.GreyStr, string.Format(UICommon.GetTextName(77104), 
                                UICommon.GetAttriNameByPropertyIndex(index),string.Format(UICommon.GetAttriSuffixByPropertyIndex(index), (float)(rankMasterData.UnlockValueNum) / UICommon.GetAttriMultipleByPropertyIndex(index))));
                    infoLabel.effectStyle = UILabel.Effect.Outline8;
                    medalSprite.atlas = this.masterRankMedalGreyAtlas;
                }
            }
            // Near the list end the view is pinned to the bottom; otherwise it moves down one row
            // height (120) per tier reached.
            if (medalMaxIndex >= UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas.Count - 2)
            {
                _scrollComp.SetDragAmount(0, 1, false);
            }
            else
            {
                _scrollComp.MoveRelative(new Vector3(0, 120 * medalMaxIndex, 0));
            }
            this._gongMingQualityUpInit = true;
        }
        
        bool canActive = false;
        int nowLevel = 0;
        int maxLevel = 0;
        int requireLevel = 0;
        switch (this._curGongMingType)
        {
            case GongMingType.Type_Strength:
                nowLevel = this._strengthAchieveLevel;
                maxLevel = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas.Count;
                // This requirement row is the next level, or the last row at max, the same
                // selection as in _SetEquipMasterInfo.
                requireLevel = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas[this._strengthAchieveLevel == maxLevel ? maxLevel : this._strengthAchieveLevel + 1].RequireLevel;
                this.gongMingTip.text = string.Format(UICommon.GetTextName(77094), requireLevel);
                break;
            case GongMingType.Type_Star:
                nowLevel = this._starAchieveLevel;
                maxLevel = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas.Count;
                requireLevel = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas[this._starAchieveLevel == maxLevel ? maxLevel : this._starAchieveLevel + 1].RequireLevel;
                this.gongMingTip.text = string.Format(UICommon.GetTextName(77095), requireLevel);
                break;
            case GongMingType.Type_Quality:
                nowLevel = this._rankAchieveLevel;
                maxLevel = UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas.Count;
                DominateEquipRankMaster rankMasterData = UIDataMgr.Ins.UIMasterData.DominateEquipRankMasterDatas[this._rankAchieveLevel == maxLevel ? maxLevel : this._rankAchieveLevel + 1];
                requireLevel = rankMasterData.RankRequire;
                // The quality tip names the colour and rank of the next tier's row together with
                // its EvoToken.
                this.gongMingTip.text = string.Format(UICommon.GetTextName(77140), UICommon.GetNameColorByRank(rankMasterData.Color, SystemType.item), UICommon.GetRankNameByRank(rankMasterData.Color), rankMasterData.EvoToken);
                break;
        }
        // Reuses the "n/8" text drawn by _SetEquipMasterInfo. The set button's handler always
        // matches the current tab, so that count belongs to the same mode.
        this.gongMingInfo.text = string.Format(UICommon.GetTextName(77139), this.upMasterBtn.transform.Find("Info").GetComponent<UILabel>().text);
        // Activation is offered until the level equals the table size.
        canActive = nowLevel == maxLevel;
        if (!canActive)
        {
            this.gongMingActiveBtn.SetActive(true);
            UISprite btn = this.gongMingActiveBtn.transform.Find("Background").GetComponent<UISprite>();
            UILabel lab = this.gongMingActiveBtn.transform.Find("Label").GetComponent<UILabel>();
            GameObject effect = this.gongMingActiveBtn.transform.Find("Effect_Anniu").gameObject;
            this.gongMingTip.gameObject.SetActive(true);
            this.gongMingInfo.gameObject.SetActive(true);
            // Also caches whether activation is allowed, which the activate button reads later.
            if (this._GongMingCanActive(requireLevel))
            {
                btn.spriteName = "LingQuAnNiu";
                UICommon.SetLabEffectByType(lab, LabType.Button);
                effect.SetActive(true);
            }
            else
            {
                btn.spriteName = "AnNiuHui";
                UICommon.SetLabEffectByType(lab, LabType.GreyButton);
                effect.SetActive(false);
            }
            maxInfo.gameObject.SetActive(false);
        }
        else
        {
            this.gongMingActiveBtn.SetActive(false);
            this.gongMingTip.gameObject.SetActive(false);
            this.gongMingInfo.gameObject.SetActive(false);
            maxInfo.gameObject.SetActive(true);
            // The max notice sits lower for the taller quality layout.
            maxInfo.transform.localPosition = new Vector3(0, this._curGongMingType == GongMingType.Type_Quality ? -255 : -165, 0);
            maxInfo.text = UICommon.GetTextName(77137);
        }
    }
    private void _GongMingActiveBtnOnClick(GameObject go)
    {
        // Uses the cached result from the last panel draw; when it is false, the click only shows
        // a notice and no request is sent.
        if (!this._curGongMingCanActive)
        {
            SoundManager.Instance.PlayButtonClickSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(77113));
            return;
        }
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // The server's set type id is the GongMingType value plus 1.
        PlayerClientCellInvoker.DominateActive(Player.LocalPlayer, (sbyte)((sbyte)this._curGongMingType + 1));
    }
    /// <summary>
    /// True only when all eight slots meet requireLevel. The result is cached for the activate
    /// click.
    /// </summary>
    private bool _GongMingCanActive(int requireLevel)
    {
        // Example: with requireLevel 10, the first slot found at level 9 makes the result false
        // and stops the loop.
        this._curGongMingCanActive = true;
        int level = 0;
        for (int i = 0; i < 8; i++)
        {
            DominateEquipSoltInfo soltInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(i + 1);
            if (this._curGongMingType == GongMingType.Type_Strength)
            {
                level = soltInfo.StrengthLevel;
            }
            else if (this._curGongMingType == GongMingType.Type_Star)
            {
                level = soltInfo.StarLevel;
            }
            else  if (this._curGongMingType == GongMingType.Type_Quality)
            {
                level = soltInfo.RankLevel;
            }
            if (level < requireLevel)
            {
                this._curGongMingCanActive = false;
                break;
            }
        }
        return this._curGongMingCanActive;
    }
    /// <summary>
    /// Builds items on the first call, using the scene's "Item" or a given template, then only
    /// refreshes values. Outside the attribute panel, items form two columns 204 apart, and the row
    /// moves down after each odd index.
    /// </summary>
    private void _SetAttributeItems(GameObject templeteParent, List<int> attrs, ref List<GameObject> items, int posY, int deltaY, bool init, bool instantiateFirst = true, GameObject templete = null)
    {
        // When instantiateFirst is false, every item, including the first, is a copy of the given
        // template.
        GameObject firstTemp = null;
        if (!instantiateFirst)
        {
            firstTemp = templete;
        }
        for (int i = 0; i < attrs.Count; i++)
        {
            if (!init)
            {
                if (i == 0 && instantiateFirst)
                {
                    firstTemp = templeteParent.transform.Find("Item").gameObject;
                    items.Add(firstTemp);
                }
                else
                {
                    items.Add((GameObject)(GameObject.Instantiate(firstTemp)));
                }
                items[i].transform.parent = firstTemp.transform.parent;
                items[i].transform.localRotation = firstTemp.transform.localRotation;
                items[i].transform.localScale = firstTemp.transform.localScale;
                // For example, with posY 152 and deltaY 29, item 0 goes to (0,152), item 1 to
                // (204,152), and item 2 to (0,123). In the attribute panel each item takes its own
                // row, deltaY lower than the last.
                items[i].transform.localPosition = new Vector3( (i % 2 == 0 || templeteParent == this.attributePanel) ? 0 : 204, posY, 0);
                posY -= (i % 2 == 1 || templeteParent == this.attributePanel) ? deltaY : 0;
            }
            // Values are rewritten on every call, so after the first build attrs must have no more
            // entries than items.
            this._SetAttrItem(items[i], i, attrs[i]);
        }
    }
    private void _SetAttrItem(GameObject go, int index, int value)
    {
        // The name colour depends on the parent: brown inside the attribute panel, deeper brown
        // elsewhere.
        go.transform.Find("Name").GetComponent<UILabel>().text = ((go.transform.parent.gameObject == this.attributePanel) ? UICommon.BrownStr : UICommon.SuperDeepBrownStr) + UICommon.GetAttriNameByPropertyIndex(this._propertyIndexs[index]) + "[-]";
        go.transform.Find("Value").GetComponent<UILabel>().text = UICommon.GreenStr + "+" + value.ToString() + "[-]";
    }
    /// <summary>
    /// Level 0 yields all-zero stats; levels above the table clamp to the last row.
    /// </summary>
    private void _SetGongMingStrengthAttrs(int level, ref List<int> attrs)
    {
        // Example: with 10 rows, a request for level 11 reads row 10.
        if (level > UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas.Count)
        {
            level = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas.Count;
        }
        // Level 0 uses a new row object, whose default fields give zero for every stat.
        DominateEquipStrengthMaster data = (level == 0) ? new DominateEquipStrengthMaster() : UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterDatas[level];
        attrs.Add(data.Life);
        attrs.Add(data.PhysicalAttack);
        attrs.Add(data.MagicAttack);
        attrs.Add(data.PhysicalDefence);
        attrs.Add(data.MagicDefence);
    }
    private void _SetGongMingStarAttrs(int level, ref List<int> attrs)
    {
        if (level > UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas.Count)
        {
            level = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas.Count;
        }
        DominateEquipStarMaster data = (level == 0) ? new DominateEquipStarMaster() : UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterDatas[level];
        attrs.Add(data.Life);
        attrs.Add(data.PhysicalAttack);
        attrs.Add(data.MagicAttack);
        attrs.Add(data.PhysicalDefence);
        attrs.Add(data.MagicDefence);
    }
    private void _AttributeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        this._SetAttributePanel();
    }
    private void _HideAttributePanel(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        this.attributePanel.SetActive(false);
    }
    private void _SetAttributePanel()
    {
        this.attributePanel.SetActive(true);
        // Uses the totals cached by _CalculateTotalAttrs, one row per stat, 42 apart from y 78.
        this._SetAttributeItems(this.attributePanel, this._curAttrs, ref this._totalAttributeItems, 78, 42, this._totalAttributeInit);
        this._totalAttributeInit = true;
    }
    
    /// <summary>
    /// Checks run in order: gold first, which offers the bank; then each visible short material
    /// opens its source window. The snapshot is taken just before sending so the response can be
    /// compared.
    /// </summary>
    private void _UpBtnOnClick(GameObject go)
    {
        // Gold is checked first; if it is short, the player is offered the bank and no material
        // check runs.
        if (!this._upHaveEnoughRes)
        {
            UICommon.ShowMessageBox(UICommon.GetTextName(77130), delegate()
            {
                SoundManager.Instance.PlayBtnScrollOpenSound();
                AllWndInstance.Instance.MasterWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
            }, null, false, 2);
            return;
        }
        // The first visible material that is short opens its source window, and the request is
        // dropped.
        for (int i = 0; i < this._materialItems.Count; i++)
        {
            if (this._materialItems[i].activeInHierarchy && !this._materialEnoughInfos[i])
            {
                this._MaterialBtnOnClick(this._materialItems[i].transform.Find("P_UIRoleItemIcon").gameObject);
                return;
            }
        }
        // The snapshot is replaced here, before the mode branch, so the quality check below can
        // return after it without sending a request.
        this._SetEquipInfoBeforeUp();
        switch (this._curEquipUpType)
        {
            case EquipUpType.Type_StrengthUp:
                if (this._canStrengthBreak)
                {
                    // The break request reuses the star sound; a normal strength request sends a
                    // last argument of 1, while _UpFiveBtnOnClick sends 2.
                    SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
                    PlayerClientCellInvoker.DominateEquipStrengthBreak(Player.LocalPlayer, (sbyte)((sbyte)this._curEquipPartType + 1));
                }
                else
                {
                    SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[9], 150, 1f);
                    PlayerClientCellInvoker.DominateEquipStrength(Player.LocalPlayer, (sbyte)((sbyte)this._curEquipPartType + 1), 1);
                }
                break;
            case EquipUpType.Type_StarUp:
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
                // The star request also carries the checkbox state as 1 or 0.
                PlayerClientCellInvoker.DominateEquipStar(Player.LocalPlayer, (sbyte)((sbyte)this._curEquipPartType + 1), (sbyte)(this.equipCheckBox.GetComponent<UIToggle>().value ? 1 : 0));
                break;
            case EquipUpType.Type_QualityUp:
                // Quality up also needs the set-quality level to reach RankMasterLevel.
                if (Player.LocalPlayer.Property.DominateCommonProperty.UpgradeActiveLevel.Value < this._curRankUp.RankMasterLevel)
                {
                    SoundManager.Instance.PlayButtonClickSound();
                    // The row for the slot at rank RankMasterLevel supplies the colour and rank
                    // name shown in the refusal message.
                    DominateEquip dominateEquip = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[(int)this._curEquipPartType + 1][this._curRankUp.RankMasterLevel];
                    UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(77146), UICommon.GetNameColorByRank(dominateEquip.Color, SystemType.item), UICommon.GetRankNameByRank(dominateEquip.Color)), null, null, false, 1);
                    return;
                }
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[9], 150, 1f);
                PlayerClientCellInvoker.DominateEquipUpgrade(Player.LocalPlayer, (sbyte)((sbyte)this._curEquipPartType + 1), 1);
                break;
        }
    }
    /// <summary>
    /// Has cases only for strength and quality, the modes that show a five-level button. Its gold
    /// check reads the five-level flag.
    /// </summary>
    private void _UpFiveBtnOnClick(GameObject go)
    {
	    if (!this._upFiveHaveEnoughRes)
	    {
		    UICommon.ShowMessageBox(UICommon.GetTextName(77130), delegate()
		    {
			    SoundManager.Instance.PlayButtonClickSound();
			    AllWndInstance.Instance.MasterWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Bank);
		    }, null, false, 2);
		    return;
	    }
        for (int i = 0; i < this._materialItems.Count; i++)
        {
            if (this._materialItems[i].activeInHierarchy && !this._materialEnoughInfos[i])
            {
                this._MaterialBtnOnClick(this._materialItems[i].transform.Find("P_UIRoleItemIcon").gameObject);
                return;
            }
        }
        this._SetEquipInfoBeforeUp();
        switch (this._curEquipUpType)
        {
            case EquipUpType.Type_StrengthUp:
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[9], 150, 1f);
                PlayerClientCellInvoker.DominateEquipStrength(Player.LocalPlayer, (sbyte)((sbyte)this._curEquipPartType + 1), 2);
                break;
            case EquipUpType.Type_QualityUp:
                if (Player.LocalPlayer.Property.DominateCommonProperty.UpgradeActiveLevel.Value < this._curRankUp.RankMasterLevel)
                {
                    SoundManager.Instance.PlayButtonClickSound();
                    DominateEquip dominateEquip = UIDataMgr.Ins.UIMasterData.DominateEquipDatas[(int)this._curEquipPartType + 1][this._curRankUp.RankMasterLevel];
                    UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(77146), UICommon.GetNameColorByRank(dominateEquip.Color, SystemType.item), UICommon.GetRankNameByRank(dominateEquip.Color)), null, null, false, 1);
                    return;
                }
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[9], 150, 1f);
                PlayerClientCellInvoker.DominateEquipUpgrade(Player.LocalPlayer, (sbyte)((sbyte)this._curEquipPartType + 1), 2);
                break;
        }
    }
    
    private void _SetEquipInfoBeforeUp()
    {
        // The layout follows the index list in the field comment above _infoBeforeUp. The
        // strength, star and rank values come from the slot drawn at the time of the click.
        this._infoBeforeUp.Clear();
        this._infoBeforeUp.Add((int)this._curEquipPartType);
        this._infoBeforeUp.Add((int)this._curEquipUpType);
        this._infoBeforeUp.Add(this._curDominateEquipSlotInfo.StrengthLevel);
        this._infoBeforeUp.Add(this._curDominateEquipSlotInfo.StrengthBreak);
        this._infoBeforeUp.Add(this._curDominateEquipSlotInfo.StarLevel);
        this._infoBeforeUp.Add(this._curDominateEquipSlotInfo.RankLevel);
        this._infoBeforeUp.Add(this._curDominateEquipSlotInfo.RankUpExp);
        this._infoBeforeUp.Add(this._curDominateEquipSlotInfo.StrengthLevel == 0 ? 
                               0 : 
                               UIDataMgr.Ins.UIMasterData.DominateEquipStrengthDatas[this._curDominateEquipSlotInfo.StrengthLevel].StrengthBreak);
        // Star fail type is not known here and is always recorded as 0.
        this._infoBeforeUp.Add(0);
        // Bottom comes from the star row last drawn by _SetEquipStarUp, or 0 if no star view has
        // been drawn.
        this._infoBeforeUp.Add(this._curStar != null ? this._curStar.Bottom : 0);
    }
    /// <summary>
    /// The first check shows a confirmation once per session and only ticks the box if the player
    /// confirms.
    /// </summary>
    private void _CheckBoxOnClick(GameObject go)
    {
        UIToggle toggle = this.equipCheckBox.GetComponent<UIToggle>();
        bool value = toggle.value;
        string key = Player.LocalShowPlayerID().ToString() + "MasterEquipCheckBox";
        
        // The once flag lives in UIMasterData and is cleared at the first check. After that,
        // checking and unchecking save the preference directly.
        if (value && UIDataMgr.Ins.UIMasterData.StarUpCheckBoxOnce)
        {
            UIDataMgr.Ins.UIMasterData.StarUpCheckBoxOnce = false;
            toggle.value = false;
            // The message shows the current star row's Bottom; literal "\n" sequences in the text
            // are turned into real line breaks.
            UICommon.ShowMessageBox(string.Format(UICommon.GetTextName(77124), this._curStar.Bottom).Replace("\\n", "\n"), delegate()
            {
                toggle.value = true;
                // The preference is saved as 1 only after the player confirms; declining leaves
                // the box unticked and nothing saved.
                UnityEngine.PlayerPrefs.SetInt(key, 1);
            }, null, false, 2);
            return;
        }

        UnityEngine.PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
    
    public void UpSuccess()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CommonSuccess);
        // Passes the first six snapshot entries: part, mode, strength level, break, star level and
        // rank level before the request.
        AllWndInstance.Instance.CommonSuccessInstance.Comp.SetEquipUpData(this._infoBeforeUp[0], this._infoBeforeUp[1], this._infoBeforeUp[2], this._infoBeforeUp[3], this._infoBeforeUp[4], this._infoBeforeUp[5]);
    }
    public void StarUpFailure()
    {
        // Chooses the message from the fail type at index 8. The type-1 message includes the
        // Bottom stored at index 9, so a full snapshot must exist before this is called.
        if (this._infoBeforeUp[8] == 1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(77119), this._infoBeforeUp[9]).Replace("\\n", "\n"));
        }
        else if (this._infoBeforeUp[8] == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(77114), ConstValue.DominateStarUpFailedReturnMaterial.Value).Replace("\\n", "\n"));
        }
    }
    
    private void _ShowDominateFightEffect()
    {
        UICommon.ShowDominateFightEffect();
    }
}
