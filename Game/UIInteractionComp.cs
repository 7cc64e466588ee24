/*
 * Drives the interaction panel shown for another player or an NPC by making one of three sibling
 * layers (player, NPC, enemy) visible and hiding the other two. ShowPlayerData and ShowNPCData
 * both go through ShowBaseData, which fills the name and remark labels and spawns a 3D model under
 * the preview transform in place of the previous one. For NPCs, the runtime model type picks which
 * sub-layout is shown and which callbacks and parameters are stored in fields. The layout buttons
 * read those fields when clicked. PlayerData, stored by ShowPlayerData, is what the info, talk and
 * friend buttons act on.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInteractionComp : BaseSubPanelComp
{
    private string actionname = string.Empty;
    private GameObject btnClose;
    private Transform tf3dPerfab;
    private UITexture ttuHeadIcon;
    private UILabel lblName;
    private UILabel lblRemark;

    private GameObject goPlayerLayer;
    private GameObject goNPCLayer;
    private GameObject goEnemyLayer;

    //玩家操作层
    private UILabel lblNickName;
    private UILabel lblVIP;
    private UILabel lblLev;
    private UILabel lblFlower;
    private UILabel lblEgg;
    private GameObject goShowInfo;
    private GameObject goTalk;
    private GameObject goFriend;
    private GameObject goPK;

    //NPC层
    private Transform goNormal;
    private Transform goOneTips;
    private Transform goTwoTips;
    private Transform goBlood;
    private Transform goPVEPVP;
    /// <summary>
    /// Callback and argument run by the main button of the NPC layouts; they are read when the
    /// button is clicked, not when the handler is wired.
    /// </summary>
    private FunctionNPCModel.NPCButtonBack ClickBack=null;
    private object BackParm=null;
    /// <summary>
    /// Second callback pair, run only by the PVE/PVP skip button through UserFunction2Click.
    /// </summary>
    private FunctionNPCModel.NPCButtonBack ClickBack2=null;
    private object BackParm2=null;

    //玩家数据
    private OtherDetailProperty PlayerData;

    /// <summary>
    /// Model instance currently shown under tf3dPerfab; each Show3DPerfab call destroys it and
    /// loads a new one.
    /// </summary>
    private GameObject goRole;

    //----------------------------------OverWrite------------------------------------
    public override void Show()
    {
        base.Show();
    }

    //添加引用
    public override void AddReference()
    {
        base.AddReference();

        // The prefab must contain these children, because each lookup result is dereferenced
        // directly.
        goPlayerLayer = transform.Find("RoleOpreationArea").gameObject;
        goNPCLayer = transform.Find("NPCOpreationArea").gameObject;
        goEnemyLayer = transform.Find("EnemyOpreationArea").gameObject;

        btnClose = transform.Find("BtnClose").gameObject;
        tf3dPerfab = transform.Find("ShowInfoArea/3DPrafab");
        lblName = transform.Find("ShowInfoArea/lblName").GetComponent<UILabel>();
        lblRemark = transform.Find("ShowInfoArea/lblRemark").GetComponent<UILabel>();
        lblFlower = transform.Find("RoleOpreationArea/MingYu/Zhan/lblNickName").GetComponent<UILabel>();
        lblEgg = transform.Find("RoleOpreationArea/MingYu/Cai/lblNickName").GetComponent<UILabel>();

        //玩家窗口
        lblNickName = goPlayerLayer.transform.Find("lblNickName").GetComponent<UILabel>();
        lblVIP=goPlayerLayer.transform.Find("lblVipLev").GetComponent<UILabel>();
        lblLev=goPlayerLayer.transform.Find("lblLev").GetComponent<UILabel>();
        ttuHeadIcon = goPlayerLayer.transform.Find("Image").GetComponent<UITexture>();

        goShowInfo = goPlayerLayer.transform.Find("GDButtons/BtnShowInfo").gameObject;
        goTalk = goPlayerLayer.transform.Find("GDButtons/BtnTalkTo").gameObject;
        goFriend = goPlayerLayer.transform.Find("GDButtons/BtnAddFriend").gameObject;
        goPK = goPlayerLayer.transform.Find("GDButtons/BtnPK").gameObject;

        //NPC窗口
        goNormal = goNPCLayer.transform.Find("NormalOpreation");
        goOneTips = goNPCLayer.transform.Find("OneRowTipsOpreation");
        goTwoTips = goNPCLayer.transform.Find("TwoRowTipsOpreation");
        goBlood = goNPCLayer.transform.Find("BloodOpreation");
        goPVEPVP = goNPCLayer.transform.Find("PVEPVPOpreation");

    }

    //添加协助的监听
    public override void AddEventListener()
    {
        base.AddEventListener();

        // These handlers use objects found in AddReference, so that must run first. The close
        // button and the NPC layout buttons are wired later, on each show call.
        UIEventListener.Get(goShowInfo).onClick = OnShowInfo;
        UIEventListener.Get(goTalk).onClick = OnBeginTalk;
        UIEventListener.Get(goFriend).onClick = OnAddFriend;
        UIEventListener.Get(goPK).onClick = OnPK;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    //玩家操作层
    public void ShowPlayerData(long playerid, string playername, string remark, string waixingstr, int lev, int viplev, Vector3 postion, float angel, Vector3 scale, string animName,  OtherDetailProperty m_PlayerData)
    {
        // In player mode only the player layer is visible, and the close button always closes the
        // panel.
        goPlayerLayer.SetActive(true);
        goNPCLayer.SetActive(false);
        goEnemyLayer.SetActive(false);

        UIEventListener.Get(btnClose).onClick = _OnClose;
        ShowBaseData(playername, remark, waixingstr, postion, angel, scale, animName);

        lblNickName.text = playername;
        lblVIP.text = UICommon.ConvertVIPText("VIP")+viplev.ToString();
        lblLev.text = lev.ToString();
        // The head icon name comes from the hero record of the player's avatar: the second
        // '_'-separated segment of IconName with 'R_' in front, so 'H_1001' gives 'R_1001'.
        // IconName must contain at least one '_'.
        HeroStruct data = ViSealedDB<HeroStruct>.Data(m_PlayerData.Avartar);
        UICommon.GetTextureByName(ttuHeadIcon, "R_"+data.IconName.Split('_')[1], true, true);

        // Stored for the player-layer buttons (info, talk, add friend), which read it when
        // clicked.
        PlayerData = m_PlayerData;
    }

    //NPC层
    public void ShowNPCData(InteractionModel data)
    {
        goNPCLayer.SetActive(true);
        goPlayerLayer.SetActive(false);
        goEnemyLayer.SetActive(false);
        // The NPC layer is made active even when data is null; in that case the labels, model and
        // callbacks stay as they were.
        if (data==null)
            return;
        // Cleared first so a decorative NPC, whose branch sets no callback, leaves the main
        // callback null.
        ClickBack = null;
        BackParm = null;
        if (data is DecorateNPCModel)
        {
            DecorateNPCModel decdata = (DecorateNPCModel)data;
            ShowBaseData(decdata.RoleName, decdata.Remark, decdata.ModelUrl, decdata.ModelPostion, decdata.ModelAngle, decdata.ModelScale, decdata.UIModelAction);
            UIEventListener.Get(btnClose).onClick = _OnClose;
        }
        else if (data is PVEPVPNPCModel)
        {
            // For a forced interaction the close button gets no handler, so the panel can only be
            // left through the layout buttons.
            PVEPVPNPCModel pvepvpdata = (PVEPVPNPCModel)data;
            // For a forced interaction the close handler is cleared here, so the close button
            // does nothing.
            if (!pvepvpdata.IsForce)
                UIEventListener.Get(btnClose).onClick = _OnClose;
            else
                UIEventListener.Get(btnClose).onClick = null;
            ShowBaseData(pvepvpdata.RoleName, pvepvpdata.Remark, pvepvpdata.ModelUrl, pvepvpdata.ModelPostion, pvepvpdata.ModelAngle, pvepvpdata.ModelScale, pvepvpdata.UIModelAction);
            ShowPVEPVPNPCData(pvepvpdata);
            ClickBack = pvepvpdata.ButtonClickBack;
            BackParm = pvepvpdata.BackParm;
            ClickBack2 = pvepvpdata.PassButtonClickBack;
            BackParm2 = pvepvpdata.PassBackParm;
        }
        else if (data is MultiFunctionModel)
        {
            MultiFunctionModel mfdata = (MultiFunctionModel)data;
            // Same forced rule as the PVE/PVP branch: a forced interaction leaves the close button
            // without a handler.
            if (!mfdata.IsForce)
                UIEventListener.Get(btnClose).onClick = _OnClose;
            else
                UIEventListener.Get(btnClose).onClick = null;
            ShowBaseData(mfdata.RoleName, mfdata.Remark, mfdata.ModelUrl, mfdata.ModelPostion, mfdata.ModelAngle, mfdata.ModelScale, mfdata.UIModelAction);
            ShowMultiNPC(mfdata);
            ClickBack = mfdata.ButtonClickBack;
            BackParm = mfdata.BackParm;
        }
        else if (data is BossNPCModel)
        {
            // Boss interactions always keep a working close button.
            UIEventListener.Get(btnClose).onClick = _OnClose;
            BossNPCModel bossdata = (BossNPCModel)data;
            ShowBaseData(bossdata.RoleName, bossdata.Remark, bossdata.ModelUrl, bossdata.ModelPostion, bossdata.ModelAngle, bossdata.ModelScale, bossdata.UIModelAction);
            ShowBossNPCData(bossdata);
            ClickBack = bossdata.ButtonClickBack;
            BackParm = bossdata.BackParm;
        }
    }

    public void ShowEnemyData()
    {
        goEnemyLayer.SetActive(true);
        goPlayerLayer.SetActive(false);
        goNPCLayer.SetActive(false);
    }

    private void _OnClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Returns to the parent window, then resets the NPC's rotation.
        _GetController().GetParent().Back();
        InteractionManager.NPC.ResetRotation();
    }

    private void OnShowInfo(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // The preview model is hidden while the other player's info window is open.
        // OnCloseShowInfoBack, passed to SetData, shows it again.
        tf3dPerfab.gameObject.SetActive(false);
        // The hero list is filled from PlayerData before the child window opens, so that window
        // can read it.
        UIDataMgr.Ins.HeroDataMgr.SetOtherPlayerHeroList(PlayerData);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_OtherPlayerInfoMain);
        AllWndInstance.Instance.OtherPlayerInfoMainIns.Comp.SetData(OnCloseShowInfoBack);
    }

    private void OnCloseShowInfoBack()
    {
        tf3dPerfab.gameObject.SetActive(true);
    }

    private void OnBeginTalk(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // Opens the resident chat window, then sets it up for a private chat with the stored
        // player.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ChatMain);
        AllWndInstance.Instance.ChatMainWndIns.Comp.SetPrivateOtherData(PlayerData.PlayerID, PlayerData.Name);
    }

    private void OnAddFriend(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        Player player = Player.LocalPlayer;
        List<ulong> list = new List<ulong>();
        // FriendApply takes a list of ids; here it gets a single entry, the stored player's id
        // cast to ulong.
        list.Add((ulong)PlayerData.PlayerID);
        PlayerClientCellInvoker.FriendApply(player, list);
    }

    private void OnPK(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // PK only shows the message with id 74; no request is sent.
        UICommon.ShowMessage(74);
    }

    public void OnStarDuel()
    {
        _GetController().GetParent().Back();
    }
  
    private void ShowBaseData(string name, string remark, string npcmodelstr,Vector3 modelPostion, float modelAngle, Vector3 modelScale,string animName=null)
    {
        Show3DPerfab(npcmodelstr,modelPostion,modelAngle,modelScale,animName);
        lblName.text = name;
        // A null or empty remark falls back to the text with id 15416.
        lblRemark.text = string.IsNullOrEmpty(remark)?_GetTextName(15416):remark;
    }

    private void Show3DPerfab(string str, Vector3 modelPostion, float modelAngle, Vector3 modelScale, string animName =null)
    {
        // Each call loads a new model under tf3dPerfab after destroying the one from an
        // earlier show.
        if (goRole != null)
            Destroy(goRole);
        // If loading fails, goRole stays null and the method returns, so no model is shown and no
        // animation is queued.
        goRole = ResourceMoudle.LoadGameObject(str, ResType.T_NPC);
        if (goRole == null)
            return;
        // Moved onto the NGUI layer so the model is drawn together with the UI.
        NGUITools.SetLayer(goRole, LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI));
        goRole.SetActive(true);

        // Parenting under tf3dPerfab makes position, scale and the Y-axis angle local to the
        // preview area.
        goRole.transform.parent = tf3dPerfab;
        goRole.transform.localPosition = modelPostion;
        goRole.transform.localScale = modelScale;
        goRole.transform.localRotation = Quaternion.Euler(new Vector3(0, modelAngle, 0));

        actionname = animName;
        // A zero-delay Invoke runs PlayAction on a later frame, which then reads actionname and
        // goRole. A second Show3DPerfab before that frame replaces both.
        Invoke("PlayAction",0);
    }

    private void PlayAction()
    {
        // A null or empty animation name leaves the model in its default state.
        if( string.IsNullOrEmpty(actionname)) return;

        Animator animpla = goRole.GetComponent<Animator>();
        if(animpla != null)
        {
			// Layer 0 with normalized time 0 restarts the state from its beginning.
			animpla.Play(actionname, 0, 0);        
        }

    }

    private void ShowMultiNPC(MultiFunctionModel functiondata)
    {
        // Every sub-layout is hidden first, and each branch below turns exactly one back on.
        goNormal.gameObject.SetActive(false);
        goOneTips.gameObject.SetActive(false);
        goTwoTips.gameObject.SetActive(false);
        goBlood.gameObject.SetActive(false);
        goPVEPVP.gameObject.SetActive(false);
        // With both tips set, the two-row layout shows each tip in its own label. With exactly one
        // set, the one-row layout shows whichever is set; for example CountTips "x" with an empty
        // TimesTips shows "x". With neither set, the normal layout is used.
        if (!string.IsNullOrEmpty(functiondata.CountTips)&&!string.IsNullOrEmpty(functiondata.TimesTips))
        {
            goTwoTips.gameObject.SetActive(true);
            setOpreationInfo(goTwoTips, functiondata.Title, functiondata.ButtonTips);
            goTwoTips.Find("lblTips").GetComponent<UILabel>().text = functiondata.CountTips;
            goTwoTips.Find("lblOtherTips").GetComponent<UILabel>().text = functiondata.TimesTips;
        }
        else if (!string.IsNullOrEmpty(functiondata.CountTips) || !string.IsNullOrEmpty(functiondata.TimesTips))
        {
            goOneTips.gameObject.SetActive(true);
            setOpreationInfo(goOneTips, functiondata.Title, functiondata.ButtonTips);
            goOneTips.Find("lblTips").GetComponent<UILabel>().text = string.IsNullOrEmpty(functiondata.CountTips) ? functiondata.TimesTips : functiondata.CountTips;
        }
        else
        {
            goNormal.gameObject.SetActive(true);
            setOpreationInfo(goNormal,functiondata.Title, functiondata.ButtonTips);
        }
    }

    private void ShowBossNPCData(BossNPCModel boss)
    {
        goNormal.gameObject.SetActive(false);
        goOneTips.gameObject.SetActive(false);
        goTwoTips.gameObject.SetActive(false);
        goBlood.gameObject.SetActive(true);
        goPVEPVP.gameObject.SetActive(false);
        setOpreationInfo(goBlood , boss.Title, boss.ButtonTips);
        // The slider gets CurrentHP divided by TotalHP, and the label shows that ratio times 100,
        // cut to an int, with a percent sign.
        goBlood.Find("HPTemplate/HPBar").GetComponent<UISlider>().value = boss.CurrentHP / boss.TotalHP;
        goBlood.Find("HPTemplate/lblTitle").GetComponent<UILabel>().text = (int)(boss.CurrentHP / boss.TotalHP * 100) + "%";
    }


    private void ShowPVEPVPNPCData(PVEPVPNPCModel pvepvp)
    {
        goNormal.gameObject.SetActive(false);
        goOneTips.gameObject.SetActive(false);
        goTwoTips.gameObject.SetActive(false);
        goBlood.gameObject.SetActive(false);
        goPVEPVP.gameObject.SetActive(true);
        // The PVE/PVP layout has two buttons: a main button and a pass button, each with its own
        // title.
        setPVEPVPInfo(goPVEPVP, pvepvp.Title, pvepvp.ButtonTips, pvepvp.PassButtonTips);
    }
    
    private void setOpreationInfo(Transform tfparen, string title, string buttontitle)
    {
        tfparen.Find("GetTemplate/lblTitle").GetComponent<UILabel>().text = title;
        GameObject btngo = tfparen.Find("GetTemplate/btnGet").gameObject;
        btngo.transform.Find("Label").GetComponent<UILabel>().text = buttontitle;
        // The handler is reassigned on each show. Because it reads ClickBack at click time,
        // callbacks stored after this call in ShowNPCData still apply.
        UIEventListener.Get(btngo).onClick = UserFunctionClick;
    }

    private void setPVEPVPInfo(Transform tfparen, string title, string buttontitle,string passBtnTitle)
    {
        tfparen.Find("Title/lblTitle").GetComponent<UILabel>().text = title;
        GameObject btngo = tfparen.Find("GetTemplate/GoBtn").gameObject;
        btngo.transform.Find("Label").GetComponent<UILabel>().text = buttontitle;

        GameObject passgo = tfparen.Find("GetTemplate/PassBtn").gameObject;
        passgo.transform.Find("Label").GetComponent<UILabel>().text = passBtnTitle;
        var iLab = passgo.transform.Find("Cost/Value").GetComponent<UILabel>();
        // The pass cost shown is ConstValue.TreasureSkipBattle, styled as the ZuanShi type.
        iLab.text = ConstValue.TreasureSkipBattle.Value.ToString();
        UICommon.SetLabEffectByType(iLab, LabType.ZuanShi);

        UIEventListener.Get(btngo).onClick = UserFunctionClick;
        UIEventListener.Get(passgo).onClick = UserFunction2Click;
    }

    public void UserFunctionClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // The panel goes back to its parent before the callback runs, so the callback acts once
        // the window is no longer on top.
        _GetController().GetParent().Back();
        if (ClickBack != null)
        {
            ClickBack(BackParm);
        }
        InteractionManager.NPC.ResetRotation();
    }

    public void UserFunction2Click(GameObject go)
    {
        // Unlike the main button, the pass button leaves the panel open; any closing is up to
        // ClickBack2.
        if (ClickBack2 != null)
        {
            ClickBack2(BackParm2);
        }
    }

    public void CloseWnd()
    {
        // Does nothing when the interaction window is not open, so callers need no check of their
        // own.
        if (AllWndInstance.Instance.InteractionControll.IsOpen())
        {
            SoundManager.Instance.PlayBtnScrollOpenSound();
            _GetController().GetParent().Back();
            InteractionManager.NPC.ResetRotation();
        }
    }

    public Vector3 GetEnterButtonPostion
    {
        // World position of the normal layout's main button, looked up by path on every read.
        get { return transform.Find("NPCOpreationArea/NormalOpreation/GetTemplate/btnGet").position; }

    }
}
