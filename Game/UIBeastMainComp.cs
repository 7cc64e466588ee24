/*
 * Drives a beast management panel: a scrolling list of every beast record, a 3D model of the
 * selected beast, three tab sub-panels (scriptLevUP, scriptSkill, scriptXunHua) and a row of side
 * buttons. Show loads the grey and item atlases once and calls Init, which resets every sub-panel,
 * picks basicData, starts the model coroutine, reads CurrentUiStatus and schedules delayed
 * coroutines that fill the list and open the PeiYang tab. Clicking a list row swaps basicData,
 * re-runs Init without the delayed tab and reopens the remembered tab itself. Callback handles
 * attached in AddEventListener rebuild the list and tab state when player beast, fight list, mount
 * or item data changes, and RemoveEventListener ends them. CurrentUiStatus 2 is the locked case,
 * which bars the PeiYang and XunHua tabs and greys their backgrounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIBeastMainComp : BaseSubPanelComp
{
	//引用操作
    public UILabel lblName;
    public UIBeastSkillSetting scriptSkillSetting;
    public UISelectBeast scriptSlectBeast;
    public UIBeastYaZhiGuiZe scriptYaZhiGuiZe;
    public UIBeastInfo scriptBeastInfo;
    public UIBeastUnlockInfo scriptBeastUnlockInfo;
    public UIBeastUnlockSuccess scriptBeastUnlockSuccess;
    public UIBeastLevUP scriptLevUP;
    public UIBeastSkill scriptSkill;
    public UIBeastXunHua scriptXunHua;
    public GameObject goPeiYang;  //培养标签
    public GameObject goJiNeng;  //技能标签
    public GameObject goXunHua;  //巡猎标签
    public GameObject goSelectTag;  //切换标签按钮
    public GameObject goZhaoHuan;
    public GameObject goGuiZe;
    public GameObject goQiCheng;  //骑乘
    public GameObject goSkillRank;  //技能等阶显示
    public UISprite spQiCheng;  //骑乘状态
    public GameObject goQiChengLock;  //骑乘锁
    public GameObject goQiChengLockEffect;  //骑乘解锁特效
    public GameObject goQiChengEffect;  //骑乘特效
    public UISprite spQiChengBackground;
    public GameObject goInfo;
    public GameObject unlockInfoBtn;  //解锁信息点击按钮
    public UILabel unlockInfo;  //解锁说明
    public UISprite unlockInfoBg;  //解锁说明背景框
    public UILabel lblRemark;
    public Transform tfBeast3DModel;  //3d模型
    public GameObject goModelClickArea;  //3D模型点击响应区
    public UIDragPanelOptimise Beastlist;
    public GameObject goRightArrow;
    public GameObject goLeftArrow;
    public GameObject bjEffect;  //暴击特效
    public UISprite ziZhi; //资质显示

    /// <summary>
    /// The two grey atlases and AtlasItem are loaded in Show and destroyed in OnBack; AtlasCommon
    /// is borrowed from goSelectTag's sprite, so OnBack leaves it alone. The four getters below
    /// hand these atlases to other code.
    /// </summary>
    private UIAtlas GreyAtlasCommon;  //常用加载置灰图集
    private UIAtlas AtlasCommon;
    private UIAtlas GreyAtlasItem;
    private UIAtlas AtlasItem;
    /// <summary>
    /// Each handle is attached to one player property list in AddEventListener and ended in
    /// RemoveEventListener; keeping them as fields lets End detach exactly what was attached.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> LevUPCallBackList = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> FightListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> QiChengCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private UILabel tabLableTemp;
    /// <summary>
    /// Set from GetBeastStatus in Init. The value 2 blocks OnPeiYang and OnXunHua, greys both tab
    /// backgrounds and sends ClickBeast and SelectBeast to the JiNeng tab.
    /// </summary>
    private int CurrentUiStatus;

    private DominateBeastBaseData basicData;
    /// <summary>
    /// Filled and sorted by StarID ascending in _SetUnlockInfo, then handed to
    /// scriptBeastUnlockInfo by OnUnlockInfo and OnLevUpCallBack.
    /// </summary>
    private List<DominateBeastStarUpDetailData> unlockBeastStarUpDetailDataList;
    /// <summary>
    /// The star level last seen for basicData; OnLevUpCallBack compares the new level against it to
    /// tell a star-up from a plain level-up.
    /// </summary>
    private int curStarID;

    /// <summary>
    /// The list row whose Chosen marker is on, so ClickBeast can switch that marker off before
    /// marking the new row.
    /// </summary>
    private GameObject _curBeastItem;
    /// <summary>
    /// Created in InitModel after a short delay and parented under tfBeast3DModel; OnClickPlay
    /// passes it to ClickUIPerfab.
    /// </summary>
    private GameObject _fsmGo;

    //移动模型
    public float fromvalue = 15;
    public float time = 0.1f;

    //裁剪
    private int _showItemsNum = 9;
    private List<GameObject> _showItemsList = new List<GameObject>();
    private bool _showChapters = false;  //章节是否已显示

    private ViAsynCallback<ViReceiveDataNode, object> _itemListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    private bool isFirst = false;  //是否为第一次创建
    /// <summary>
    /// Guards Show so the atlases load and Init runs once per opening; OnBack sets it back to
    /// false.
    /// </summary>
    private bool isOpen = false;  //是否已经打开界面

    /// <summary>
    /// The last opened tab, which ClickBeast reopens after another beast is chosen.
    /// </summary>
    private TabType _curTabType = TabType.Tab_PeiYang;

    private enum TabType
    {
        Tab_PeiYang, Tab_JiNeng, Tab_XunHua
    }

    public UIAtlas CommonGreyAtlas
    {
        get { return GreyAtlasCommon; }
    }

    public UIAtlas CommonAtlas
    {
        get { return AtlasCommon; }
    }

    public UIAtlas ItemGreyAtlas
    {
        get { return GreyAtlasItem; }
    }

    public UIAtlas ItemAtlas
    {
        get { return AtlasItem; }
    }

    //显示该面板时，但是基本设施还没加载出来
    public override void Show()
    {
        base.Show();
        if (isOpen)
            return;
        isOpen = true;

        // These three loaded objects are destroyed in OnBack; the next Show loads them again.
        GreyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
        AtlasCommon = goSelectTag.GetComponent<UISprite>().atlas;
        GreyAtlasItem = ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
        AtlasItem = ResourceMoudle.LoadGameObject("UIItemAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
        Init(UIDataMgr.Ins.BeastBusinessData.GetCurrentLevUpOrStarUpID());
    }

	//添加引用
    public override void AddReference()
    {
        base.AddReference();
        UIDataMgr.Ins.BeastBusinessData.FirstOpen = false;
        UICommon.LoadTopTitle(this.transform, ETopType.E_Diamond_Gold, "LingShou", this.OnBack);  //钻石，系统影藏或者显示
    }
	
	//添加监听事件
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(goPeiYang).onClick = OnPeiYang;
        UIEventListener.Get(goJiNeng).onClick = OnJiNeng;
        UIEventListener.Get(goXunHua).onClick = OnXunHua;
        UIEventListener.Get(goZhaoHuan).onClick = OnZhaoHuan;
        UIEventListener.Get(goGuiZe).onClick = OnGuiZe;
        UIEventListener.Get(goQiCheng).onClick = OnQiCheng;
        UIEventListener.Get(goInfo).onClick = OnInfo;
        UIEventListener.Get(unlockInfoBtn).onClick = OnUnlockInfo;
        // The model click area may be unassigned, so its click and drag handlers are wired only
        // when it exists.
        if (goModelClickArea != null)
        {
                UIEventListener.Get(goModelClickArea).onClick = OnClickPlay;
                UIEventListener.Get(goModelClickArea).onDrag = RoleBgBtnOnDrag;
        }
			
		//监听逻辑数据变化的事件
        Player.LocalPlayer.Property.DominateBeastList.CallbackList.Attach(LevUPCallBackList, OnLevUpCallBack);
        Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.CallbackList.Attach(FightListCallBack, OnFightListCallBack);
        Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.CallbackList.Attach(QiChengCallBack, OnQiChengCallBack);
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_itemListCallBack,_OnItemListCallBack);
    }
	
	//移除监听事件
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
		
        LevUPCallBackList.End();
        FightListCallBack.End();
        QiChengCallBack.End();
        _itemListCallBack.End();
        // Clear only drops the cache entries. The model GameObjects stay where they are, and the
        // next InitModel loads fresh copies.
        monsterModels.Clear();
    }

    /// <summary>
    /// An item list change refreshes whichever of the PeiYang or XunHua sub-panels is visible,
    /// passing false as OnLevUpCallBack does; opening a tab passes true.
    /// </summary>
    private void _OnItemListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (scriptLevUP.gameObject.activeSelf)
        {
            scriptLevUP.SetData(this.basicData, false);
        }

        if (scriptXunHua.gameObject.activeSelf)
        {
            scriptXunHua.SetData(this.basicData.ID, false);
        }
    }

    /// <summary>
    /// Starts the lock effect hidden on each enable. OnLevUpCallBack replays it by turning it off
    /// and then on.
    /// </summary>
    void OnEnable()
    {
        goQiChengLockEffect.SetActive(false);
    }
	
	//因为要把各种小标题都显示出来，所以场景生成后会等一帧 -list
    IEnumerator AsynInitList()
    {
        yield return new WaitForSeconds(0.04f);
        InitList(ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas);
    }

    /// <summary>
    /// Opens the PeiYang tab 0.24 seconds after Init, later than the 0.04 second list build, and
    /// only when Init is called with ClickPeiYang true.
    /// </summary>
    IEnumerator AsynPeiYang()
    {
        yield return new WaitForSeconds(0.24f);
        OnPeiYang(goPeiYang);
    }
	
	//暴击显示
    public void ShowBJ(int beishu)
    {
        bjEffect.SetActive(false);
        bjEffect.SetActive(true);
        bjEffect.transform.Find("Effect_Model_fp/LblBaoJiValue").GetComponent<UILabel>().text = "x" + beishu;
    }

    private void SetButtonBackGround(int index)
    {
        switch (index)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
            default:
        		break;
        }
    }
	
    #region 标签点击按钮响应
    //培养标签
    void OnPeiYang(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (CurrentUiStatus == 2)  //没有解除上一级的锁定状态
        {
            return;
        }
        scriptLevUP.gameObject.SetActive(true);
        scriptSkill.gameObject.SetActive(false);
        scriptXunHua.gameObject.SetActive(false);

        MoveTag(go);
        _curTabType = TabType.Tab_PeiYang;
        scriptLevUP.SetData(this.basicData, true);
    }

    //技能标签
    void OnJiNeng(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        scriptLevUP.gameObject.SetActive(false);
        scriptSkill.gameObject.SetActive(true);
        scriptXunHua.gameObject.SetActive(false);

        MoveTag(go);
        _curTabType = TabType.Tab_JiNeng;
        scriptSkill.SetData(this.basicData.ID, _GetController());
    }

    //巡猎
    void OnXunHua(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (CurrentUiStatus == 2)  //没有解除上一级的锁定状态
        {
            return;
        }
		
        //没有获得该灵兽
        ReceiveDataDominateBeastProperty beastData = UIDataMgr.Ins.BeastBusinessData.GetBeastData(this.basicData.ID);
        if (beastData == null)
        {
            return;
        }

        scriptLevUP.gameObject.SetActive(false);
        scriptSkill.gameObject.SetActive(false);
        scriptXunHua.gameObject.SetActive(true);

        MoveTag(go);
        _curTabType = TabType.Tab_XunHua;
        lblRemark.gameObject.SetActive(false);
        scriptXunHua.SetData(this.basicData.ID, true);
    }
	
	//解锁的灵兽升星
    private void _SetUnlockInfo(ReceiveDataDominateBeastProperty Property)
    {
        unlockBeastStarUpDetailDataList = UIDataMgr.Ins.BeastBusinessData.GetUnlockBeastStarUpDetailDataList(this.basicData.ID);
        // Subtracting the StarIDs gives an ascending order, and Sort reorders the returned list in
        // place.
        unlockBeastStarUpDetailDataList.Sort(delegate(DominateBeastStarUpDetailData t1, DominateBeastStarUpDetailData t2)
        {
            return (t1.StarID - t2.StarID);
        });

        bool isShow = false;
        unlockInfo.text = string.Empty;
        for (int i = 0; i < unlockBeastStarUpDetailDataList.Count; i++)
        {
            //第一个挡住进阶的加成属性
            if (Property.StarLevel.Value < unlockBeastStarUpDetailDataList[i].StarID)
            {
                isShow = true;
                DominateBeastStarUpData starUpData = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(unlockBeastStarUpDetailDataList[i].StarID);
                // Joins the Note of the matching star-up record with that entry's Decribe1 text
                // through two text-table format strings.
                unlockInfo.text = string.Format(UICommon.GetTextName(90096830), starUpData.Note, string.Format(UICommon.GetTextName(90096800), UICommon.GetTextName(unlockBeastStarUpDetailDataList[i].Decribe1)));
                break;
            }
        }

        // With a label width of 300 the collider becomes 420 by 70 with center x 110 (integer
        // division of 220 by 2), and the background width becomes 330.
        BoxCollider bc = unlockInfoBtn.GetComponent<BoxCollider>();
        bc.size = new Vector3(200 + unlockInfo.width - 80, 70f, 1f);
        bc.center = new Vector3((unlockInfo.width - 80) / 2, 0f, 0f);
        unlockInfoBg.width = 110 + unlockInfo.width - 80;
        unlockInfoBg.gameObject.SetActive(isShow);
    }
    #endregion
    #region 右侧按钮响应
    //召唤协助说明
    public void OnZhaoHuan(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        scriptSkillSetting.gameObject.SetActive(true);
        scriptSkillSetting.SetData();
    }

    //属性说明
    private void OnInfo(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        scriptBeastInfo.gameObject.SetActive(true);
        scriptBeastInfo.SetData(this.basicData);
    }

    //解锁信息
    private void OnUnlockInfo(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        ReceiveDataDominateBeastProperty beastData = UIDataMgr.Ins.BeastBusinessData.GetBeastData(this.basicData.ID);
        if (beastData == null)
        {
            return;
        }

        scriptBeastUnlockInfo.gameObject.SetActive(true);
        scriptBeastUnlockInfo.SetData(unlockBeastStarUpDetailDataList, beastData.StarLevel.Value, -1);
    }

    //骑乘
    private void OnQiCheng(GameObject go)
    {
        if (CanQiCheng())
        {
            SoundManager.Instance.PlayBtnScrollOpenSound();
            PlayerClientCellInvoker.DominateBeastMount(Player.LocalPlayer, this.basicData.ID, 0);
        }
        else
        {
            SoundManager.Instance.PlayButtonClickSound();
            DominateBeastStarUpData beastStarData = UIDataMgr.Ins.BeastBusinessData.GetBeastStarData(this.basicData.UnlockRide);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(UICommon.GetTextName(90095030), beastStarData.Note));
        }
    }

    //压制规则
    private void OnGuiZe(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        scriptYaZhiGuiZe.gameObject.SetActive(true);
        scriptYaZhiGuiZe.SetData();
    }

    //返回
    private void OnBack(GameObject go)
    {
		SoundManager.Instance.PlayBtnScrollCloseSound();
        isOpen = false;
        //销毁新创建的图集
        if (GreyAtlasCommon != null)
        {
            Destroy(GreyAtlasCommon.gameObject);
        }
        if (GreyAtlasItem != null)
        {
        	Destroy(GreyAtlasItem.gameObject);
        }
        if (AtlasItem != null)
        {
            Destroy(AtlasItem.gameObject);
        }
        _GetController().GetParent().Back();
    }
    #endregion

    private void OnClickPlay(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // _fsmGo is set only after InitModel's second wait, so a click made just after a beast
        // switch reaches ClickUIPerfab with the old or destroyed value.
        UICommon.ClickUIPerfab(_fsmGo);
	}
	
	//3d模型旋转
    private void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        if (delta.x < 0f)
        {
            goRole.transform.Rotate(new Vector3(0f, 6f, 0f));
        }
        else if (delta.x > 0f)
        {
            goRole.transform.Rotate(new Vector3(0f, -6f, 0f));
        }
    }

    #region -list相关
    /// <summary>
    /// Scratch fields reused for each row in OnRefreshBeastCallback.
    /// </summary>
    private Transform trans;
    private int status;
    /// <summary>
    /// Called by Beastlist for each row it fills, and rows can be reused for other data. It fills
    /// in the icon, the Chosen, mount and fight markers, the status label and the corner mark,
    /// records the row in BeastsData, and holds rows back for the first-show slide-in.
    /// </summary>
    void OnRefreshBeastCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        DominateBeastBaseData data = (DominateBeastBaseData)dataElement;
        lblZS = go.transform.Find("Status/lblStatus").GetComponent<UILabel>();
        spZhan = go.transform.Find("SpFight").GetComponent<UISprite>();
        spEquip = go.transform.Find("SpEquip").GetComponent<UISprite>();
        spLock = go.transform.Find("SpLock").GetComponent<UISprite>();

        trans = go.transform.Find("P_UIRoleItemIcon");
        // The existing icon child, if any, is handed to the factory so it can be rebuilt in place
        // at 0.7 scale.
        trans = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(data.MonsterID, 105, 0, string.Empty), Vector3.one * 0.7f, Vector3.zero, go.transform, 0, 0, true, string.Empty, string.Empty, string.Empty, string.Empty, trans == null ? null : trans.gameObject, false).transform;

        UIEventListener.Get(go).onClick = ClickBeast;
        // With no selection yet, the Chosen marker of a reused row is left as it was.
        if (basicData != null)
        {
            if (data == basicData)
            {
                _curBeastItem = go;
            }
            go.transform.Find("Chosen").gameObject.SetActive(data == basicData);
        }
        
        if (data.ID == Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value)
        {
            spEquip.gameObject.SetActive(true);
        }
        else
        {
            spEquip.gameObject.SetActive(false);
        }

        status = UIDataMgr.Ins.BeastBusinessData.GetBeastStatus(data.ID);
        SetFightIcon(data.ID, status, spZhan, data.ID == Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value, spEquip);
        SetBeastIconStatus(status, trans, spLock, lblZS);
        // Remove comes before Add because a reused row is already a key; Add alone would throw on
        // the duplicate key.
        BeastsData.Remove(go);
        BeastsData.Add(go, data);

        CornerMaskComp cornerComp = go.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
        cornerComp.ItemId = data.ID.ToString();

        // Before the slide-in, rows are hidden and collected while the list holds at most
        // _showItemsNum entries, so up to _showItemsNum + 1 rows can be added.
        if (_showItemsList.Count <= _showItemsNum && !_showItemsList.Contains(go) && !_showChapters)
        {
            go.SetActive(false);
            _showItemsList.Add(go);
        }

        // The trigger index is the smaller of count - 1 and 9. With 12 beasts it fires at row 9;
        // with 5 it fires at row 4, the last one. CancelInvoke keeps the call from being queued
        // twice.
        if (index >= Mathf.Min((_showItemsNum - 1), 9) && !_showChapters)  //只有一个章节的时候进行取值为_showItemsNum
        {
            _showChapters = true;
            CancelInvoke("_StartShowChapters");
            Invoke("_StartShowChapters", 0);
        }
    }

    /// <summary>
    /// Turns off Beastlist while rows move so dragging cannot fight the tweens. Row i of the
    /// collected rows starts 1000 units right of its slot at i * 102 and moves there over 0.5
    /// seconds after 0.1 * (i + 1) seconds. Row 2 starts at x 1204, ends at 204 and waits 0.3
    /// seconds.
    /// </summary>
    private void _StartShowChapters()
    {
        if (_showChapters)
        {

            Beastlist.enabled = false;
            for (int i = 0; i < _showItemsList.Count; i++)
            {
                _showItemsList[i].SetActive(true);
                _showItemsList[i].GetComponent<BoxCollider>().enabled = true;
                // Stops any tween still running on a reused row before it is placed again.
                iTween.Stop(_showItemsList[i]);
                if (i < _showItemsNum)
                {
                    _showItemsList[i].transform.localPosition = new Vector3(1000 + i * 102, 0f, 0f);
                    // The local target is turned into world space with the parent's TransformPoint
                    // before it is given to iTween as the position.
                    iTween.MoveTo(_showItemsList[i], iTween.Hash("position", _showItemsList[i].transform.parent.TransformPoint(_showItemsList[i].transform.localPosition + new Vector3(-1000, 0, 0)), "time", 0.5f, "delay", 0.1f * (i + 1)));
                }
                else
                {
                    // Rows past _showItemsNum (at most the one extra row) go straight to their
                    // slot with no tween.
                    _showItemsList[i].transform.localPosition = new Vector3(i * 102, 0f, 0f);
                }
            }

            //由于添加了tween滚屏，故避免造成拖动异常
            Invoke("_ResetChapterPanel", 1f + 0.1f * _showItemsList.Count);
            _showItemsList.Clear();

        }
    }

    private void _ResetChapterPanel()
    {
        Beastlist.enabled = true;
    }

    /// <summary>
    /// First restores the unlocked look, since a reused row may have been greyed. Status 0 and 1
    /// set the label text, 2 hides the label, shows the lock and greys the frame and texture, 3
    /// only hides the label, and any other value keeps the restored look.
    /// </summary>
    void SetBeastIconStatus(int status, Transform tfParent, UISprite spLock, UILabel lblZS)
    {
        spLock.gameObject.SetActive(false);
        lblZS.transform.parent.gameObject.SetActive(true);
        UICommon.SetTextureToGray(UIItemTempleteFactory.GetTexture(tfParent), false);
        UIItemTempleteFactory.ResetFrame(tfParent.gameObject);

        switch (status)
        {
            case 0:
                lblZS.text = UICommon.GetTextName(90095340);  //上阵
                break;
            case 1:
                lblZS.text = UICommon.GetTextName(90095330);  //出战
                break;
            case 2:
                lblZS.applyGradient = false;
                lblZS.transform.parent.gameObject.SetActive(false);
                spLock.gameObject.SetActive(true);
                UIItemTempleteFactory.SetFrameGrey(tfParent.gameObject);
                UICommon.SetTextureToGray(UIItemTempleteFactory.GetTexture(tfParent), true);
                break;
            case 3:
                lblZS.transform.parent.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 巡猎图标
    /// 1)由于骑乘和灵兽位置相符，骑乘覆盖灵兽，所以，如果灵兽上阵、骑乘，那么灵兽处于出战状态。
    /// 2)如果灵兽没有巡猎，灵兽处于可出战状态。
    /// 3)如果灵兽出战，骑乘。 那么出战出战图标显示在灵兽图标上。
    /// 4)其他状况，出战图标显示在灵兽图标上。
    /// </summary>
    /// <param name="BeastId"></param>
    /// <param name="status"></param>
    /// <param name="spZhan"></param>
    /// <param name="isQicheng"></param>
    /// <param name="qicheng"></param>
    void SetFightIcon(int BeastId, int status, UISprite spZhan, bool isQicheng, UISprite qicheng)
    {
        if (status == 2)
        {
            spZhan.gameObject.SetActive(false);
            return;
        }

        if (Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element0.Value == BeastId
            || Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element1.Value == BeastId
            || Player.LocalPlayer.Property.DominateCommonProperty.BeastFightList.Element2.Value == BeastId)
        {
            spZhan.gameObject.SetActive(true);
        }
        else
        {
            spZhan.gameObject.SetActive(false);
        }

        if (isQicheng)
        {
            if (spZhan.gameObject.activeSelf)
            {
                qicheng.transform.localPosition = new Vector3(-50f, 26f, qicheng.transform.localPosition.z);
            }
            else
            {
                qicheng.transform.localPosition = new Vector3(-42f, 38f, qicheng.transform.localPosition.z);
            }
        }
    }

    /// <summary>
    /// A click on the already selected beast does nothing. Init is called with ClickPeiYang false,
    /// so the tab reopens right away below instead of through the delayed coroutine. Status 2
    /// forces the JiNeng tab; any other status reopens _curTabType.
    /// </summary>
    void ClickBeast(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (basicData != null)
        {
            if (basicData == BeastsData[go])
            {
                return;
            }
        }

        if (_curBeastItem != null)
        {
            _curBeastItem.transform.Find("Chosen").gameObject.SetActive(false);
        }
        _curBeastItem = go;
        _curBeastItem.transform.Find("Chosen").gameObject.SetActive(true);

        basicData = BeastsData[go];
        Init(basicData.ID, false);

        if (CurrentUiStatus == 2)
        {
            OnJiNeng(goJiNeng);
        }
        else
        {
            switch (_curTabType)
            {
                case TabType.Tab_XunHua:
                    OnXunHua(goXunHua);
                    break;
                case TabType.Tab_PeiYang:
                    OnPeiYang(goPeiYang);
                    break;
                case TabType.Tab_JiNeng:
                    OnJiNeng(goJiNeng);
                    break;
                default:
                    OnPeiYang(goPeiYang);
                    break;
            }
        }
    }
    #endregion
    #region 监听收到的消息
    /// <summary>
    /// 收到升级or进阶消息的回调
    /// </summary>
	private void OnLevUpCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (scriptLevUP.gameObject.activeSelf)
        {
            scriptLevUP.SetData(this.basicData, false);
        }

        if (scriptXunHua.gameObject.activeSelf)
        {
            scriptXunHua.SetData(this.basicData.ID, false);
        }
        //如果骑乘锁处于选中状态，接下来就会解锁
        if (goQiChengLock.activeInHierarchy && CanQiCheng())
        {
            goQiChengLockEffect.SetActive(false);
            goQiChengLockEffect.SetActive(true);
            Invoke("_Unlock", 1.5f);
        }
        SetTabStatus();
        if (UIDataMgr.Ins.BeastBusinessData.GetBeastData(this.basicData.ID) == null)
        {
            CornerMaskManager.Instance.SetTargetActive();  //红色角标开关
            return;
        }
        // A null next-level record means the beast is at its top level, so the list is rebuilt.
        var nextLevel = UIDataMgr.Ins.BeastBusinessData.GetNextBeastLevelData(this.basicData.ID, (int)UIDataMgr.Ins.BeastBusinessData.GetBeastData(this.basicData.ID).Level);
        if (nextLevel == null)
        {
            //如果处于最高级别的消耗灵兽等级会进阶升星
            InitList(ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas);
        }
        CornerMaskManager.Instance.SetTargetActive();  //红色角标开关
        
        ReceiveDataDominateBeastProperty Property = UIDataMgr.Ins.BeastBusinessData.GetBeastData(this.basicData.ID);
        // With curStarID 2 and a new star level of 3, it reads the detail for star 3. A non-zero
        // Decribe1 opens the unlock panel with 3 as both star arguments and refreshes the unlock
        // text; a zero one plays the fight effect. curStarID then becomes 3, so later callbacks at
        // the same star take the else branch.
        if (curStarID < Property.StarLevel.Value)
        {
            DominateBeastStarUpDetailData data = UIDataMgr.Ins.BeastBusinessData.GetBeastStarUpDetailData(this.basicData.ID, Property.StarLevel.Value);
            if (data.Decribe1!=0)
            {
                scriptBeastUnlockInfo.gameObject.SetActive(true);
                scriptBeastUnlockInfo.SetData(unlockBeastStarUpDetailDataList, Property.StarLevel.Value, Property.StarLevel.Value);
                _SetUnlockInfo(Property);

                // The model effect is switched on once the star level reaches the star that
                // unlocks it, and the local player avatar is flagged for refresh.
                if (Property.StarLevel.Value >= basicData.UnlockEffect)
                {
                    UICommon.ShowModelEffect(monsterModel);
                    cCharacterManager.NeedRefreshLocalPlayerAvatar = true;
                }
                else
                {
                    UICommon.HideModelEffect(monsterModel);
                }
            }
            else
            {
                //1星但是没ency数据
                UICommon.ShowDominateFightEffect();
            }
            
            curStarID = Property.StarLevel.Value;
        }
        else
        {
            UICommon.ShowDominateFightEffect();
        }
    }

    /// <summary>
    /// Runs 1.5 seconds after the lock effect is replayed in OnLevUpCallBack.
    /// </summary>
    void _Unlock()
    {
        goQiChengLock.SetActive(false);
    }
    /// <summary>
    /// 收到战斗列表消息的回调
    /// </summary>
	void OnFightListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        var list = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas;
        if (scriptSkillSetting.gameObject.activeSelf)
        {
            scriptSkillSetting.OnClose(null);
        }
        InitList(list);
        SetTabStatus();
        CornerMaskManager.Instance.SetTargetActive();
    }

    /// <summary>
    /// 收到坐骑消息的回调
    /// </summary>
    void OnQiChengCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        InitList(ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas);
        SetTabStatus();
    }

    /// <summary>
    /// The arrows show only when there are more than 10 beasts. With 12, both arrows appear and
    /// _showItemsNum becomes 12. Beastlist.Begin gets 10 as its third argument and
    /// OnRefreshBeastCallback as its row callback.
    /// </summary>
    void InitList(List<DominateBeastBaseData> beastList)
    {
        int tempNum = 10; //灵兽的数量
        if (beastList.Count > tempNum)
        {
            goLeftArrow.SetActive(true);
            goRightArrow.SetActive(true);
        }
        else
        {
            goLeftArrow.SetActive(false);
            goRightArrow.SetActive(false);
        }

        //裁剪
        _showItemsNum = beastList.Count;
        Beastlist.Begin(beastList, OnRefreshBeastCallback, tempNum);
        Beastlist.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
    }
    #endregion
    #region 实例化
    /// <summary>
    /// BeastsData maps list row objects to their beast records; monsterModels caches loaded models
    /// by prefab name for InitModel.
    /// </summary>
    private Dictionary<GameObject, DominateBeastBaseData> BeastsData = new Dictionary<GameObject, DominateBeastBaseData>();
    private Dictionary<string, GameObject> monsterModels = new Dictionary<string, GameObject>();
    private DominateBeastBaseData Icondata;
    private UILabel lblZS;
    private UISprite spZhan;
    private UISprite spEquip;
    private UISprite spLock;

    //外部直接调用的接口
    public void SelectBeast(int id)
    {
        Init(id, false);
        InitList(ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas);
        
        switch (CurrentUiStatus)
        {
            case 0:
                OnXunHua(goXunHua);
                break;
            case 1:
                OnPeiYang(goPeiYang);
                break;
            case 2:
                OnJiNeng(goJiNeng);
                break;
            case 3:
                OnPeiYang(goPeiYang);
                break;
        }

        int index = ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas.FindIndex(delegate(DominateBeastBaseData obj)
        {
            return obj.ID == id;
        });
        Beastlist.ForceScroll(index > 10 ? 0 : index);
    }

    /// <summary>
    /// A beastID of -1 selects the beast whose TemplateID comes from GetLastBeastData. Every
    /// sub-panel, the remark label and the unlock button are hidden first, so only what this call
    /// and the later tab calls reopen stays visible.
    /// </summary>
    public void Init(int beastID = -1, bool ClickPeiYang = true)
    {
        scriptSkillSetting.gameObject.SetActive(false);
        scriptSlectBeast.gameObject.SetActive(false);
        scriptYaZhiGuiZe.gameObject.SetActive(false);
        scriptBeastInfo.gameObject.SetActive(false);
        scriptBeastUnlockInfo.gameObject.SetActive(false);
        scriptLevUP.gameObject.SetActive(false);
        scriptSkill.gameObject.SetActive(false);
        scriptXunHua.gameObject.SetActive(false);
        bjEffect.SetActive(false);
        lblRemark.gameObject.SetActive(false);
        unlockInfoBtn.SetActive(false);

        spQiCheng.spriteName = "QiChengZi";
        spQiCheng.MakePixelPerfect();
        if (beastID == -1)
        {
            basicData = UIDataMgr.Ins.BeastBusinessData.GetBeastBasicData((int)UIDataMgr.Ins.BeastBusinessData.GetLastBeastData().TemplateID);
        }
        else
        {
            basicData = UIDataMgr.Ins.BeastBusinessData.GetBeastBasicData(beastID);
        }
        MonsterBasic monsterBaseData = ViSealedDB<MonsterBasic>.GetData(basicData.MonsterID);
        // Cancels a model load still in progress and any pending AsynInitList or AsynPeiYang from
        // an earlier Init before new coroutines start.
        StopAllCoroutines();
        StartCoroutine(InitModel(monsterBaseData, basicData.Size, basicData.Yface, basicData.Xsite, basicData.Ysite));
        lblName.text = basicData.Note;

        CurrentUiStatus = UIDataMgr.Ins.BeastBusinessData.GetBeastStatus(basicData.ID);
        SetTabStatus();
        //红色角标
        CornerMaskComp cornerComp = goPeiYang.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
        cornerComp.ItemId = basicData.ID.ToString();
        cornerComp = goJiNeng.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
        cornerComp.ItemId = basicData.ID.ToString();
        cornerComp = goXunHua.transform.Find("UICornerMark").GetComponent<CornerMaskComp>();
        cornerComp.ItemId = basicData.ID.ToString();
        CornerMaskManager.Instance.SetTargetActive();

        StartCoroutine(AsynInitList());
        if (ClickPeiYang)
        {
            StartCoroutine(AsynPeiYang());
        }
        //资质
        ziZhi.spriteName = UICommon.GetHeroRankTextureName(basicData.RankText);

        // For a locked beast the remark names the previous beast's monster, and the early returns
        // leave the remark hidden when either record is missing. Otherwise curStarID is set here
        // as the starting point for star-up detection.
        if (CurrentUiStatus == 2)  //灵兽处于锁定状态
        {
            unlockInfoBtn.SetActive(false);
            DominateBeastBaseData preBeastbasicData = UIDataMgr.Ins.BeastBusinessData.GetPreBeastBasicData(basicData.ID);
            if (preBeastbasicData == null)
            {
                return;
            }
            MonsterBasic monsterBasic = ViSealedDB<MonsterBasic>.GetData(preBeastbasicData.MonsterID);
            if (monsterBasic == null)
            {
                return;
            }
            lblRemark.gameObject.SetActive(true);
            lblRemark.text = string.Format(UICommon.GetTextName(90095010), monsterBasic._Name);
            // The remark background is 50 units wider than the label: a 200-wide label gives 250.
            lblRemark.transform.Find("Sprite").GetComponent<UISprite>().width = 50 + lblRemark.width;
        }
        else
        {
            //获取该未解锁灵兽的解锁信息消息
            ReceiveDataDominateBeastProperty Property = UIDataMgr.Ins.BeastBusinessData.GetBeastData(basicData.ID);
            curStarID = Property.StarLevel.Value;
            unlockInfoBtn.SetActive(true);
            _SetUnlockInfo(Property);
        }
    }

    /// <summary>
    /// 设置标签按钮的状态
    /// </summary>
    void SetTabStatus()
    {
        UISprite xunhuaImage = goXunHua.transform.Find("BackGround").GetComponent<UISprite>();
        UISprite peiyangImage = goPeiYang.transform.Find("BackGround").GetComponent<UISprite>();
        UILabel xunhuaLabel = goXunHua.transform.Find("Label").GetComponent<UILabel>();
        UILabel peiyangLabel = goPeiYang.transform.Find("Label").GetComponent<UILabel>();
        ReceiveDataDominateBeastProperty beastData = UIDataMgr.Ins.BeastBusinessData.GetBeastData(this.basicData.ID);
        if (CurrentUiStatus == 2)  //锁定状态
        {
            xunhuaImage.atlas = GreyAtlasCommon;
            peiyangImage.atlas = GreyAtlasCommon;
        }
        else
        {
            if (beastData == null)  //没有获得该灵兽
            {
                xunhuaImage.atlas = GreyAtlasCommon;
                peiyangImage.atlas = AtlasCommon;
            }
            else
            {
                xunhuaImage.atlas = AtlasCommon;
                peiyangImage.atlas = AtlasCommon;
            }
        }
        //骑乘
        if (CanQiCheng())
        {
            spQiChengBackground.alpha = 1f;
            goQiChengLock.SetActive(false);
            var isChosen = Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value == basicData.ID;
            goQiChengEffect.SetActive(isChosen);
            if (isChosen)
            {
                spQiCheng.spriteName = "QiChengZhongZi";
                spQiCheng.MakePixelPerfect();
            }
            else
            {
                spQiCheng.spriteName = "QiChengZi";
                spQiCheng.MakePixelPerfect();
            }
        }
        else
        {
            spQiChengBackground.alpha = 0.7058824f;
            goQiChengLock.SetActive(true);
            goQiChengEffect.SetActive(false);
        }
    }
		
	//模型显示
	private GameObject monsterModel;
    private string modKey = "";
    private GameObject goRole;

    /// <summary>
    /// On a low-memory iPhone the last shown model and its fsm object are destroyed instead of
    /// kept. All existing children are then parked far away and deactivated. After a frame the
    /// model is taken from the cache or loaded and cached, and placed from the beast's configured
    /// scale, rotation and position at z -400. Its effect follows UnlockEffect, and the fsm object
    /// is loaded 0.01 seconds later.
    /// </summary>
    private IEnumerator InitModel(MonsterBasic monsterBasic, float scale, float rotationY, float postionx, float postiony)
    {
        if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.LOW && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (!string.IsNullOrEmpty(modKey) && monsterModels.ContainsKey(modKey))
            {
                Destroy(monsterModels[modKey]);
                monsterModels.Remove(modKey);
            }
            Destroy(_fsmGo);
        }
        // Parking covers every child, including cached models and the previous fsm object, so only
        // the model set up below is seen.
        for (int i = 0; i < tfBeast3DModel.childCount; i++)
        {
            tfBeast3DModel.GetChild(i).localPosition = new Vector3(100000, 100000, 100000);
            tfBeast3DModel.GetChild(i).gameObject.SetActive(false);
        }
        // A zero-second wait still gives up control until a later frame.
        yield return new WaitForSeconds(0);
        if (monsterModels.ContainsKey(monsterBasic.PrefabName))
        {
            goRole = monsterModels[monsterBasic.PrefabName];
        }
        else
        {
            goRole = ResourceMoudle.LoadGameObject(monsterBasic.PrefabName, UICommon.QueryUIShowModeResType(monsterBasic.PrefabName));
            monsterModels.Add(monsterBasic.PrefabName, goRole);
        }
        // Moved to the NGUI layer so the model draws with the UI.
        NGUITools.SetLayer(goRole, LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI));
        goRole.SetActive(true);
        goRole.transform.parent = tfBeast3DModel;
        goRole.transform.localPosition = new Vector3(postionx, postiony, -400f);
        goRole.transform.localRotation = Quaternion.Euler(new Vector3(0f, rotationY, 0f));
        goRole.transform.localScale = new Vector3(scale, scale, scale);
        modKey = monsterBasic.PrefabName;

        monsterModel = goRole;
        ReceiveDataDominateBeastProperty Property = UIDataMgr.Ins.BeastBusinessData.GetBeastData(basicData.ID);
        if (Property != null && Property.StarLevel.Value >= basicData.UnlockEffect)
        {
            UICommon.ShowModelEffect(monsterModel);
        }
        else
        {
            UICommon.HideModelEffect(monsterModel);
        }

        yield return new WaitForSeconds(0.01f);
        _fsmGo = UICommon.LoadFsm((uint)monsterBasic.ID, goRole);
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = tfBeast3DModel;
            _fsmGo.SetActive(true);
        }
	}

    /// <summary>
    /// 改变标签的动态简易实现
    /// </summary>
    void MoveTag(GameObject go)
    {
        goPeiYang.transform.Find("BackGround").GetComponent<UISprite>().spriteName = "WeiXuanZhongTai";
        goPeiYang.transform.Find("BackGround").GetComponent<UISprite>().height = 62;
        goJiNeng.transform.Find("BackGround").GetComponent<UISprite>().spriteName = "WeiXuanZhongTai";
        goJiNeng.transform.Find("BackGround").GetComponent<UISprite>().height = 62;
        goXunHua.transform.Find("BackGround").GetComponent<UISprite>().spriteName = "WeiXuanZhongTai";
        goXunHua.transform.Find("BackGround").GetComponent<UISprite>().height = 62;

        if (go == goPeiYang)
        {
            goPeiYang.transform.Find("BackGround").GetComponent<UISprite>().spriteName = "XuanZhongTai";
            goPeiYang.transform.Find("BackGround").GetComponent<UISprite>().height = 73;
        }
        else if (go == goJiNeng)
        {
            goJiNeng.transform.Find("BackGround").GetComponent<UISprite>().spriteName = "XuanZhongTai";
            goJiNeng.transform.Find("BackGround").GetComponent<UISprite>().height = 73;
        }
        else if (go == goXunHua)
        {
            goXunHua.transform.Find("BackGround").GetComponent<UISprite>().spriteName = "XuanZhongTai";
            goXunHua.transform.Find("BackGround").GetComponent<UISprite>().height = 73;
        }
        SetColor(goPeiYang.transform.Find("Label").GetComponent<UILabel>(), go == goPeiYang);
        SetColor(goJiNeng.transform.Find("Label").GetComponent<UILabel>(), go == goJiNeng);
        SetColor(goXunHua.transform.Find("Label").GetComponent<UILabel>(), go == goXunHua);
    }
	
	//设置页面标签高亮显示
        void SetColor(UILabel lbl, bool isChoose)
        {
            if (lbl == null)
            {
                return;
            }
            lbl.applyGradient = true;
            switch (isChoose)
            {
                case false:
                    lbl.gradientTop = new Color(1f, 1f, 1f);
                    lbl.gradientBottom = new Color(1f, 166f / 255, 101f / 255);
                    break;
                case true:
                    lbl.gradientTop = new Color(1f, 1f, 1f);
                    lbl.gradientBottom = new Color(1f, 221f / 255, 102f / 255);
                    break;
                default:
                    break;
            }
        }
    #endregion
    #region 外部调用函数
    //是否可以骑乘
    bool CanQiCheng()
    {
        ReceiveDataDominateBeastProperty beastData = UIDataMgr.Ins.BeastBusinessData.GetBeastData(this.basicData.ID);
        if (beastData == null)
        {
            return false;
        }

        if ((int)beastData.StarLevel < this.basicData.UnlockRide)
        {
            return false;
        }

        return true;
    }
    #endregion
}
