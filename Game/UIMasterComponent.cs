/*
 * Drives a tabbed panel with five tabs (equip, treasure, tone, nameplate, badget) plus a TianYou
 * level bar with an upgrade button and a fight-power label. AddReference collects the tab buttons
 * and loads the current tab's sub-panel. It also builds the top title and fills the TianYou and
 * fight labels. AddEventListener wires the tab clicks and attaches property callbacks that keep
 * the TianYou level and exp display current. A tab click or SetMasterType checks that the function
 * is unlocked, then updates _curMasterType, the button states and the visible sub-panel.
 * Sub-panels are loaded from prefabs on first use and kept under contentContainer after that.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIMasterComponent : BaseSubPanelComp
{
    // ----- Reference Begin -----

    public UITexture bg;

    public GameObject tabContainer;

    public GameObject tianYouGo;
    public TweenAlpha TianYouTwAlpha;
    public UISlider TianYouSlider;
    public GameObject BtnTianYou;
    public UILabel LblTianYouLevel;
    public UILabel LblZhuZaiFightNum;
    public UIPanel TianYouTopIconPanel;
    public GameObject TopIconContainer;
    public UIPanel TianYouEffectPanel;
    public GameObject TianYouFullEffect;

    public GameObject masterTabbedBtn;

    public GameObject contentContainer;
    public UIMasterEquipComponent equip;
    public UIMasterTreasureComp treasure;
    public MasterStoneWnd tone;
    public UINameplateCpt nameplate;
    public UIMasterBadgetComponent badget;
    public UIPanel SelfPanel;

    /// <summary>
    /// The position in this list is cast to MasterType, so Btn0..Btn4 must be added in enum order.
    /// mLock, mOpen and mClose are read with the same index.
    /// </summary>
    private List<GameObject> _masterTabbedBtns = new List<GameObject>();
    /// <summary>
    /// Starts at the enum's zero value unless CurrMasterType is set before AddReference.
    /// </summary>
    private MasterType _curMasterType;
    /// <summary>
    /// The sub-panel that _MasterInit activates and initialises. It changes only when
    /// _TryLoadFunction succeeds for the selected type.
    /// </summary>
    private ActivityBase _curMaster;

    private UITopTitleComp _title;

    // new lock,open,close button refer and init func
    public List<GameObject> mClose = new List<GameObject>();
    /// <summary>
    /// These lists run parallel to _masterTabbedBtns and are indexed by tab position, so each needs
    /// an entry for every tab.
    /// </summary>
    public List<GameObject> mLock = new List<GameObject>();
    public List<GameObject> mOpen = new List<GameObject>();

    /// <summary>
    /// Limits the slide-in animation and the stone list setup to the first AddReference on this
    /// instance.
    /// </summary>
    private bool _once = true;

    /// <summary>
    /// Write-only. It skips _CheckOpen and refreshes nothing, so it only takes effect when
    /// AddReference runs afterwards.
    /// </summary>
    public MasterType CurrMasterType
    {
        set { _curMasterType = value; }
    }

    // ----- Reference End -----

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    
    // ----- Methods Reference Begin -----

    public override void AddReference()
    {
        base.AddReference();

        _masterTabbedBtns.Clear();
        // Find returns null for a missing child, and reading .gameObject from it would throw.
        _masterTabbedBtns.Add(masterTabbedBtn.transform.Find("Btn0").gameObject);
        _masterTabbedBtns.Add(masterTabbedBtn.transform.Find("Btn1").gameObject);
        _masterTabbedBtns.Add(masterTabbedBtn.transform.Find("Btn2").gameObject);
        _masterTabbedBtns.Add(masterTabbedBtn.transform.Find("Btn3").gameObject);
        _masterTabbedBtns.Add(masterTabbedBtn.transform.Find("Btn4").gameObject);
        
        // Hides the other sub-panels, loads the current one if needed, and schedules its Init.
        _SetFunction();

        _title = UICommon.LoadTopTitle(transform, ETopType.E_Diamond_Gold, "ZhuZaiZi", _BackBtnOnClick, null).GetComponent<UITopTitleComp>();

        InitCurrentBtn();

        RefreshTianYouLevel();
        RefreshTianYouExp();

        RefreshFightNum();

        UIEventListener tianYouListener = UIEventListener.Get(BtnTianYou);
        tianYouListener.onClick = OnBtnTianYouClick;
        // Clicks on the TianYou button are given a 0.5 second onClickInterval.
        tianYouListener.onClickInterval = 0.5f;

        if (_once)
        {
            _once = false;
            _title.ShowTitleMove(0.5f, 0.1f);

            // Gives the UI width in UI units: camera aspect × root manual height, for example 16/9
            // × 720 = 1280.
            float uiWidth = UIFrameCheck.GetUICamera().GetComponent<Camera>().aspect * cWndManager.mUIRootAgentRef.manualHeight;

            var pos = tabContainer.transform.localPosition;
            // Each container is shifted one UI width off screen and then tweened back to its saved
            // spot. iTween MoveTo expects a world position by default, so the saved local position
            // is converted through the parent.
            tabContainer.transform.localPosition -= new Vector3(uiWidth, 0, 0);
            iTween.MoveTo(tabContainer, iTween.Hash("position", tabContainer.transform.parent.TransformPoint(pos), "time", 0.7f, "delay", 0.1f));

            pos = tianYouGo.transform.localPosition;
            tianYouGo.transform.localPosition -= new Vector3(uiWidth, 0, 0);
            iTween.MoveTo(tianYouGo, iTween.Hash("position", tianYouGo.transform.parent.TransformPoint(pos), "time", 0.7f, "delay", 0.1f));

            pos = contentContainer.transform.localPosition;
            // The content slides in from the right, while the tabs and TianYou bar come in from
            // the left.
            contentContainer.transform.localPosition += new Vector3(uiWidth, 0, 0);
            iTween.MoveTo(contentContainer, iTween.Hash("position", contentContainer.transform.parent.TransformPoint(pos), "time", 0.7f, "delay", 0.1f));

            UIDataMgr.Ins.StoneListManager.InitStoneList();
        }
    }
    
    public override void AddEventListener()
    {
        base.AddEventListener();

        for (int i = 0; i < _masterTabbedBtns.Count; ++i)
        {
            UIEventListener.Get(_masterTabbedBtns[i]).onClick = _MasterTabbedBtnOnClick;
        }
        // End is called before Attach so the callback object is reset first. RemoveEventListener
        // uses the same End calls to stop the updates.
        _TianYouLevelCallback.End();
        Player.LocalPlayer.Property.SkyBlessLevel.CallbackList.Attach(_TianYouLevelCallback, _OnTianYouLevelCallback);
        
        _TianYouExpCallback.End();
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_TianYouExpCallback, _OnTianYouExpCallback);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        

        _TianYouLevelCallback.End();
        _TianYouExpCallback.End();
    }

    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    public ViewController GetController()
    {
        return _GetController();
    }

    private void _MasterTabbedBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The tab's index in _masterTabbedBtns becomes its MasterType.
        MasterType type = (MasterType)_masterTabbedBtns.IndexOf(go);

        // Locked tabs are rejected here with CheckOpenFunctionState(…, true). CheckFuncOpen runs
        // the same checks with false.
        if (!_CheckOpen(type))
        {
            return;
        }

        
        // Clicking the tab that is already selected does not reload or re-initialise its panel.
        if (_curMasterType == type)
        {
            return;
        }

        _curMasterType = type;
        InitCurrentBtn();
        _SetFunction();
    }

    /// <summary>
    /// Same path as a tab click for callers holding an int type, but without the click sound.
    /// </summary>
    public void SetMasterType(int masterType)
    {
        MasterType type = (MasterType)masterType;
        if (!_CheckOpen(type))
        {
            return;
        }

        if (_curMasterType == type)
        {
            return;
        }

        _curMasterType = type;
        InitCurrentBtn();
        _SetFunction();
    }

    private bool _CheckOpen(MasterType type)
    {
        // Equip, and any value not listed below, counts as open.
        if (type == MasterType.Type_Treasure)
        {
            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingQi, true))
            {
                return false;
            }
        }
        else if (type == MasterType.Type_Tone)
        {
            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MasterStone, true))
            {
                return false;
            }
        }
        else if (type == MasterType.Type_Nameplate)
        {
            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MingWen, true))
            {
                return false;
            }
        }
        else if (type == MasterType.Type_Badget)
        {
            if (!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Badget, true))
            {
                return false;
            }
        }
        
        return true;
    }

    private void _SetFunction()
    {
        // Runs before loading, so an already loaded current panel is shown and all others are
        // hidden. A freshly loaded panel starts inactive and becomes active in _MasterInit.
        _SetFunctionActive();

        if (_curMasterType == MasterType.Type_Equip)
        {
            if (_TryLoadFunction(ref equip, "Equip"))
            {
                equip.SelfPanel = SelfPanel;
                _curMaster = equip;
            }
        }
        else if (_curMasterType == MasterType.Type_Treasure)
        {
            if (_TryLoadFunction(ref treasure, "Treasure"))
            {
                treasure.SelfPanel = SelfPanel;
                _curMaster = treasure;
            }
        }
        else if (_curMasterType == MasterType.Type_Tone)
        {
            if (_TryLoadFunction(ref tone, "GodTone"))
            {
                tone.SelfPanel = SelfPanel;
                _curMaster = tone;
            }
        }
        else if (_curMasterType == MasterType.Type_Nameplate)
        {
            if (_TryLoadFunction(ref nameplate, "NameplateRoot"))
            {
                nameplate.SelfPanel = SelfPanel;
                _curMaster = nameplate;
            }
        }
        else if (_curMasterType == MasterType.Type_Badget)
        {
            if (_TryLoadFunction(ref badget, "Badget"))
            {
                // Badget exposes its panel through the lowercase selfPanel member.
                badget.selfPanel = SelfPanel;
                _curMaster = badget;
            }
        }

        // Invoke by string name needs these method names to stay unchanged. Even with zero delay,
        // the call runs later rather than inline. The corner mask update follows 0.05 seconds
        // afterwards.
        Invoke("_MasterInit", 0.0f);
        Invoke("_CornerMaskSetTargetActive", 0.05f);
    }

    private void _MasterInit()
    {
        _curMaster.gameObject.SetActive(true);
        // The current sub-panel is initialised with a null argument each time it is selected.
        _curMaster.Init(null);
    }

    private void _CornerMaskSetTargetActive()
    {
        CornerMaskManager.Instance.SetTargetActive();
    }

    private void _SetFunctionActive()
    {
        if (equip != null)
        {
            equip.gameObject.SetActive(_curMasterType == equip.Type);
        }
        if (treasure != null)
        {
            treasure.gameObject.SetActive(_curMasterType == treasure.Type);
        }
        if (tone != null)
        {
            tone.gameObject.SetActive(_curMasterType == tone.Type);
        }
        if (nameplate != null)
        {
            nameplate.gameObject.SetActive(_curMasterType == nameplate.Type);
            // The nameplate's auto-open effect is cleared whenever another tab becomes current.
            if (_curMasterType != nameplate.Type)
            {
                nameplate.ClearAutoOpenEffect();
            }
        }
        if (badget != null)
        {
            badget.gameObject.SetActive(_curMasterType == badget.Type);
        }
    }

    /// <summary>
    /// If func is already set, returns true without loading anything. Otherwise loads the named UI
    /// prefab, parents it under contentContainer with zero position and unit scale, leaves it
    /// inactive, and stores its T component. Returns false only when the prefab load yields null.
    /// </summary>
    private bool _TryLoadFunction<T>(ref T func, string name)
    {
        if (func == null)
        {
            var go = ResourceMoudle.LoadGameObject(name, ResType.T_UIWnd);
            if (go != null)
            {
                go.SetActive(false);
                go.transform.parent = contentContainer.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                func = go.GetComponent<T>();
                return true;
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    //-------------------------------funtion btn--------------------------------------

    
    public void RefreshFightNum()
    {
        if (LblZhuZaiFightNum != null)
        {
            // Shows the dominate attribute's FightPower in the image-number style.
            LblZhuZaiFightNum.text = UICommon.GetFightValueStr(AttributeControler.Instance.DominateAttr().Get(PropertyIndex.FightPower), UICommon.ValType.Image);
            
        }
    }

    /// <summary>
    /// Skipped entirely when the level label is absent. Otherwise refreshes the label and opens the
    /// CommonSuccess window with the new level.
    /// </summary>
    private void _OnTianYouLevelCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (LblTianYouLevel == null)
        {
            return;
        }

        RefreshTianYouLevel();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CommonSuccess);
        AllWndInstance.Instance.CommonSuccessInstance.Comp.SetTianYouData(Player.LocalPlayer.Property.SkyBlessLevel.Value);
    }

    private void _OnTianYouExpCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        RefreshTianYouExp();
    }

    private void OnBtnTianYouClick(GameObject go)
    {
        int maxLevel = LocalPlayerHelper.GetTianYouMaxLevel();
        // At or above the max level, only the text 90004047 is shown.
        if (Player.LocalPlayer.Property.SkyBlessLevel.Value >= maxLevel)
        {
            UICommon.ShowMessage(UICommon.GetTextName(90004047));
        }
        else
        {
            // The entry for level + 1 holds the exp needed to reach the next level. With no entry,
            // the click does nothing.
            DominateSkyBlessingData data = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(Player.LocalPlayer.Property.SkyBlessLevel.Value + 1);
            if (data == null)
                return;
            if (Player.LocalPlayer.TianYouExp >= data.NeedNum)
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[15], 150, 1f);
                // The level label updates later through _OnTianYouLevelCallback, once
                // SkyBlessLevel changes.
                PlayerClientCellInvoker.SkyBlesslevelUp(Player.LocalPlayer);
            }
            else
            {
                SoundManager.Instance.PlayButtonClickSound();
                // When exp is short, the GodBlessInfo window opens with the current level instead.
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GodBlessInfo);
                AllWndInstance.Instance.GodBlessInfoIns.Comp.SetTianYouData(Player.LocalPlayer.Property.SkyBlessLevel.Value);
            }                
        }
    }

    private void RefreshTianYouLevel()
    {
        LblTianYouLevel.text = string.Format(UICommon.GetTextName(15643), Player.LocalPlayer.Property.SkyBlessLevel.Value.ToString());
    }

    private void RefreshTianYouExp()
    {
        float slider = 0;
        DominateSkyBlessingData data = ViSealedXMLHashDB<DominateSkyBlessingData, DominateSkyBlessingDataCollect>.GetData(Player.LocalPlayer.Property.SkyBlessLevel.Value + 1);
        if (data != null)
        {
            // The fill is exp / NeedNum capped at 1. For example, 30/120 gives 0.25 and 150/120
            // gives 1. When there is no next-level entry, slider stays 0 and the bar is hidden.
            slider = (Player.LocalPlayer.TianYouExp * 1.0f) / data.NeedNum;
            slider = Mathf.Min(slider, 1);
        }
        if (slider <= 0)
        {
            TianYouSlider.gameObject.SetActive(false);
            TianYouEffectPanel.gameObject.SetActive(false);
        }
        else
        {
            TianYouSlider.gameObject.SetActive(true);
            TianYouEffectPanel.gameObject.SetActive(true);

            MeshRenderer[] meshRenderers = TianYouEffectPanel.gameObject.transform.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < meshRenderers.Length; i++)
            {
                // These writes change sharedMaterial, so every renderer using the same material is
                // affected. _MaxY follows the fill ratio.
                meshRenderers[i].sharedMaterial.SetFloat("_CutOff", 1);
                meshRenderers[i].sharedMaterial.SetFloat("_MaxY", slider);
            }
        }
        TianYouSlider.value = slider;

        // The alpha tween object is always active, but its tween and the full effect run only at a
        // full bar.
        if(!TianYouTwAlpha.gameObject.activeSelf)
        {
            TianYouTwAlpha.gameObject.SetActive(true);
        }
        if (slider >= 1)
        {
            TianYouTwAlpha.enabled = true;
            TianYouFullEffect.SetActive(true);
        }
        else
        {
            TianYouTwAlpha.enabled = false;
            TianYouFullEffect.SetActive(false);
        }
    }

    private ViAsynCallback<ViReceiveDataNode, object> _TianYouLevelCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _TianYouExpCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// The y position LocationPostion moves the tab panel to, with clipOffset set to its negative.
    /// </summary>
    private float maxY = 94;

    private bool CheckFunctionLock(int openID)//此功能解锁对应的任务没有做，就报错！
    {
        // A taskID of -1 means no pending unlock task, so the function counts as unlocked.
        // Otherwise the task's chapter is reported through text 90100060 and false is returned.
        int taskID = UIDataMgr.Ins.OpenFunctionData.GetTaskID(openID);
        if (taskID != -1)
        {
            TaskTableData task = UIDataMgr.Ins.TaskBusinessData.GetTask(taskID);
            UICommon.ShowMessage(string.Format(_GetTextName(90100060), task.ChapterID));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Each tab gets exactly one state. A locked tab shows only its lock, whether or not it is
    /// current. Otherwise the current tab shows open and the rest show close.
    /// </summary>
    private void InitCurrentBtn()
    {
        for (int i = 0; i < _masterTabbedBtns.Count; i++)
        {
            var type = (MasterType)i;

            if (!CheckFuncOpen(type))
            {
                mLock[i].SetActive(true);
                mOpen[i].SetActive(false);
                mClose[i].SetActive(false);
                continue;
            }

            if (_curMasterType == type)
            {
                mLock[i].SetActive(false);
                mOpen[i].SetActive(true);
                mClose[i].SetActive(false);
            }
            else
            {
                mLock[i].SetActive(false);
                mOpen[i].SetActive(false);
                mClose[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Unlike _CheckOpen, a type not listed here counts as closed.
    /// </summary>
    private bool CheckFuncOpen(MasterType type)
    {
        //装备的状态限制
        if (type == MasterType.Type_Equip)
            return true;

        //晶核状态限制
        if (type == MasterType.Type_Tone)
        {
            return ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MasterStone, false);
        }
        //主宰状态限制
        if (type == MasterType.Type_Treasure)
        {
            return ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.LingQi, false);
        }
        //铭纹状态限制
        if (type == MasterType.Type_Nameplate)
        {
            return ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MingWen, false);
        }
        //徽纹状态限制
        if (type == MasterType.Type_Badget)
        {
            return ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Badget, false);
        }
        return false;
    }

    public void ResetListPostion(int index)
    {
        //主宰预摆放item位置计算
        StartCoroutine(LocationPostion(index));
    }

    /// <summary>
    /// Both branches wait 0.2 seconds before building the finish list. For index 3 and above, the
    /// tab panel is first scrolled by moving it to maxY and offsetting its clip by -maxY.
    /// </summary>
    IEnumerator LocationPostion(int index)
    {
        if (index < 3)
        {
            yield return new WaitForSeconds(0.2f);
            OpreationFactroy.Ins.CreateWinFinishExcuteList();
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
            var panel = masterTabbedBtn.GetComponent<UIPanel>();
            masterTabbedBtn.transform.localPosition = new Vector3(masterTabbedBtn.transform.localPosition.x, maxY, masterTabbedBtn.transform.localPosition.z);
            panel.clipOffset = new Vector2(panel.clipOffset.x, -maxY);
            OpreationFactroy.Ins.CreateWinFinishExcuteList();

        }
        yield return null;

    }
}
