/*
 * Drives the expedition main panel: the level and experience bar, the reset count, and a map of
 * level points and reward boxes built from the expedition model's node list. AddReference
 * refreshes both views and hides the challenge, reward and mystery-box sub-panels.
 * AddEventListener wires the buttons and attaches callbacks on ExpeditionLevel, ResValueList and
 * ControlList, and RemoveEventListener ends those callbacks. Clicks either send requests through
 * PlayerClientCellInvoker or open sub-panels. The callbacks driven by incoming data refresh the
 * matching part of the panel only while it is active. A level change plays an effect and, 0.6 s
 * later, refreshes the bar and opens the pass-level reward list.
 */
using System;
using UnityEngine;

public class UIExpeditionComp : BaseSubPanelComp
{
    public GameObject BtnView;
    public GameObject TitleContainer;
    public UISprite CupIcon;
    public UILabel LblLevel;
    public UILabel LblPassNumPre;
    public UILabel LblPassNum;
    public UISlider ExpSlider;
    public UILabel LblExp;
    public GameObject UpLevelEffect;
    public UIButton BtnUpLevel;
    public UILabel LblBtnUpLevel;
    public GameObject BtnUpLevelEffect;
    public UILabel LblRemainNumPre;
    public UILabel LblRemainNum;
    public UIButton BtnExchangeShop;
    public UILabel LblBtnExchangeShop;
    public UIButton BtnReset;
    public UILabel LblBtnReset;
    public UIScrollView MapScrollView;
    public UISprite[] BoxIcons;
    public ExpeditionLevelPointTemplateView[] LevelPointViews;
    public UISprite MapArrowIcon;
    public TweenPosition MapArrowIconTwPos;
    public GameObject BoxEffect;
    public GameObject BoxEffectII;
    public UIPanel BoxEffectPanel;
    public ExpeditionChallengeComp ChallengeComp;
    public ExpeditionPassLevelRewardComp RewardComp;
    public ExpeditionMysteriousBoxComp MysteriousBoxComp;
    public UIPanel OtherPanel;
    public GameObject PassLevelEffectContainer;
    public GameObject PassLevelEffectMask;
    /// <summary>
    /// Stays null until PlayPassLevelEffect first loads it under PassLevelEffectContainer.
    /// </summary>
    [HideInInspector]
    public GameObject PassLevelEffect;//迁徙成功的特效，可以启动达成条件时播放，不用反复加载

    /// <summary>
    /// Set by RefreshMapView to the last BoxIcons index. RefreshBoxStateView treats that index and
    /// any beyond it as the mystery box.
    /// </summary>
    private int mEndBoxIndex;

    #region 添加资源引用
    public override void AddReference()
    {
        base.AddReference();
        // Cleared on open so that a flag left from before cannot make OnShowRewardCallback play
        // the all-pass effect.
        UIDataMgr.Ins.ExpeditionModel.mIsLastReward = false;
        GameObject TitleCon = UICommon.LoadTopTitleBySpecifyTrans(TitleContainer.transform, this.Controller, ETopType.E_Diamond_Gold_LingLu,
            "YuanZhengZi", OnBackBtnOnClick, null);
        UpLevelEffect.SetActive(false);
        RefreshOtherPanelView();
        RefreshMapView();
        ChallengeComp.Hide();
        RewardComp.Hide();
        MysteriousBoxComp.Hide();
        // This is also reset to -1 before each box reward request in OnBoxIconClick.
        MysteriousBoxComp.LastBoxID = -1;
        PassLevelEffectContainer.SetActive(false);
    }
    #endregion

    #region 添加事件监听
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(this.BtnView).onClick = OnBtnViewClick;
        UIEventListener.Get(BtnExchangeShop.gameObject).onClick = OnExchangeShopClick;
        UIEventListener.Get(BtnUpLevel.gameObject).onClick = OnBtnUpLevelClick;
        UIEventListener.Get(BtnReset.gameObject).onClick = OnBtnResetClick;
        UIEventListener.Get(CupIcon.gameObject).onClick = OnCupIconClick;
        UIEventListener.Get(PassLevelEffectMask).onClick = OnPassLevelEffectMaskClick;
        // End runs before each Attach, as it does in RemoveEventListener, so re-adding listeners
        // does not double the attachments.
        _ExpeditionLevelCallBack.End();
        Player.LocalPlayer.Property.ExpeditionLevel.CallbackList.Attach(_ExpeditionLevelCallBack, _OnExpeditionLevelCallBack);
        _ExpeditionExpCallback.End();
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_ExpeditionExpCallback, _OnExpeditionExpCallback);
        _ControlListCallback.End();
        // This list reports every control type. _OnControlListCallback ignores every type except
        // the expedition one.
        Player.LocalPlayer.Property.ControlList.UpdateArrayCallbackList.Attach(_ControlListCallback, _OnControlListCallback);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ExpeditionLevelCallBack.End();
        _ExpeditionExpCallback.End();
        _ControlListCallback.End();
    }

    private void OnPassLevelEffectMaskClick(GameObject go)
    {
        PassLevelEffectContainer.SetActive(false);
    }
    #endregion

    #region 刷新界面
    private void RefreshOtherPanelView()
    {
        RefreshExpeditionLevelAndExp();
        RefreshResetNum();
        LblBtnReset.text = UICommon.GetTextName(90021120);
        LblBtnUpLevel.text = UICommon.GetTextName(20006);
        LblBtnExchangeShop.text = UICommon.GetTextName(90021130);
    }

    private void RefreshExpeditionLevelAndExp()
    {
        int tLevel = Player.LocalPlayer.Property.ExpeditionLevel.Value;
        LblLevel.text = tLevel.ToString();//当前等级
        ExpeditionCompleteData tItem = UIDataMgr.Ins.ExpeditionModel.GetExpeditionCompleteData(tLevel);
        // If there is no data for the level, the experience bar and pass-count labels keep their
        // previous values.
        if (tItem != null)
        {
            int tCurExp = Player.LocalPlayer.ExpeditionExp;//当前总家族经验
            // Multiplying by 1f makes the division floating-point. For example, 150 exp against an
            // UpgradeExp of 100 gives 1.5, which is clamped to 1 so the slider stays full while
            // the label reads 150/100.
            float tScale = 1f * tCurExp / tItem.UpgradeExp;
            tScale = Math.Min(tScale, 1f);
            ExpSlider.value = tScale;
            LblExp.text = tCurExp.ToString() + "/" + tItem.UpgradeExp.ToString();
            LblPassNumPre.text = UICommon.GetTextName(90021100);
            LblPassNum.text = Player.LocalPlayer.Property.ExpeditionFinishCount.Value.ToString();
        }

        if (tLevel >= UIDataMgr.Ins.ExpeditionModel.GetMaxLevel())//达到最大等级后，不显示升级按钮
        {
            BtnUpLevel.gameObject.SetActive(false);
        }
        else
        {
            BtnUpLevel.gameObject.SetActive(true);
        }
        // The button effect follows the model's CheckUpLevel result on every refresh,
        // independently of the button's visibility.
        BtnUpLevelEffect.SetActive(UIDataMgr.Ins.ExpeditionModel.CheckUpLevel());
    }

    private void RefreshResetNum()
    {
        LblRemainNumPre.text = UICommon.GetTextName(90021110);
        int tRemainNum = UIDataMgr.Ins.ExpeditionModel.GetRemainNum();
        LblRemainNum.text = tRemainNum.ToString() + "/" + UIDataMgr.Ins.ExpeditionModel.UseNumMax.ToString();
    }

    public void RefreshMapView()
    {
        // With no node list, the map, its effects and its click bindings stay as they were.
        if (UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList == null)
        {
            return;
        }

        // Both box effects are hidden first. RefreshBoxStateView then shows them again only on
        // claimable boxes.
        BoxEffect.SetActive(false);
        if (BoxEffectII != null)
        {
            BoxEffectII.SetActive(false);
        }
        ExpeditionNodeClient tNode;
        ExpeditionLevelPointTemplateView tPointItem;
        UISprite NodeIcon;
        bool MapArrowIconShow = false;
        int MapArrowIconOffsetY1 = -1;
        int MapArrowIconOffsetY2 = -1;
        mEndBoxIndex = BoxIcons.Length - 1;

        // LevelPointViews and BoxIcons are indexed by node position, so neither array may be
        // shorter than the node list.
        for (int i = 0; i < UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList.Count; i++)
        {
            tNode = UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList[i];
            tPointItem = LevelPointViews[i];
            tPointItem.Icon.spriteName = UIDataMgr.Ins.ExpeditionModel.GetHuiZhangIconName(tNode.Info.EquipedBadget);
            if (string.IsNullOrEmpty(tNode.Info.PlayerName))
            {
                tPointItem.PlayerContainer.SetActive(false);
            }
            else
            {
                tPointItem.PlayerContainer.SetActive(true);
                tPointItem.LblPlayerName.text = tNode.Info.PlayerName;
                SetPointNamePosition(tPointItem);
            }
            tPointItem.LblLevelName.text = UIDataMgr.Ins.ExpeditionModel.GetLevelName(i + 1);

            // The node is bound to the collider and to the box icon, so the click handlers read it
            // back with UIBindData.GetData.
            UIBindData.AddData(tPointItem.BoxCollider, tNode);
            UIEventListener.Get(tPointItem.BoxCollider).onClick = OnBoxColliderClick;

            //刷新宝箱
            NodeIcon = BoxIcons[i];
            UIEventListener tNodeIconListener = UIEventListener.Get(NodeIcon.gameObject);
            tNodeIconListener.onClick = OnBoxIconClick;
            tNodeIconListener.onClickInterval = 1f;
            UIBindData.AddData(NodeIcon.gameObject, tNode);
            eExpeditionState NodeState = (eExpeditionState)tNode.Flag;
            // Only the first node that is claimable or not passed gets the arrow. A claimable box
            // hangs the arrow on the box's parent and records its index in OffsetY2. An unpassed
            // node hangs it on the level point and records its index in OffsetY1.
            if (NodeState == eExpeditionState.eCanGetReward)
            {
                if (MapArrowIconShow == false)
                {
                    MapArrowIconShow = true;
                    MapArrowIcon.gameObject.SetActive(true);
                    MapArrowIcon.transform.parent = NodeIcon.transform.parent;
                    MapArrowIconTwPos.from = new Vector3(0, 58, 0);
                    MapArrowIconTwPos.to = new Vector3(0, 44, 0);
                    MapArrowIconOffsetY2 = i;
                }
                tPointItem.LevelIcon.spriteName = "HuiSe_JianZhu";
            }
            else if (NodeState == eExpeditionState.eNoPass)
            {
                if (MapArrowIconShow == false)
                {
                    MapArrowIconShow = true;
                    MapArrowIcon.gameObject.SetActive(true);
                    MapArrowIcon.transform.parent = tPointItem.transform;
                    MapArrowIconTwPos.from = new Vector3(-7, 128.5f, 0);
                    MapArrowIconTwPos.to = new Vector3(-7, 114.5f, 0);
                    MapArrowIconOffsetY1 = i;
                }
                tPointItem.LevelIcon.spriteName = "JianZhu";
            }
            else if (NodeState == eExpeditionState.eCanChallenge)
            {
                tPointItem.LevelIcon.spriteName = "JianZhu";
            }
            else
            {
                tPointItem.LevelIcon.spriteName = "HuiSe_JianZhu";
            }
            RefreshBoxStateView(i, NodeState);
        }

        if (MapArrowIconShow == false)
        {
            MapArrowIcon.gameObject.SetActive(false);
        }
        else
        {
            // Example: an unpassed node at index 5, or a claimable box at index 4, moves the map
            // to the fixed clip offset and x position. Otherwise the scroll view keeps its current
            // placement, because nothing resets it.
            if (MapArrowIconOffsetY1 >= 5 || MapArrowIconOffsetY2 >= 4)//第5个箱子的y轴位置需要调整scrollView的位置
            {
                MapScrollView.panel.clipOffset = new Vector2(1133.5f, 0);
                MapScrollView.transform.localPosition = new Vector3(-1151.5f, MapScrollView.transform.localPosition.y, MapScrollView.transform.localPosition.z);
            }
        }
    }

    private void RefreshBoxStateView(int index, eExpeditionState state)
    {
        UISprite NodeIcon = BoxIcons[index];
        GameObject tEffect;
        bool IsMysteryBox;
        // Example: with 10 box icons mEndBoxIndex is 9, so only index 9 uses the mystery-box
        // sprites and the second effect.
        if (index >= mEndBoxIndex)
        {
            IsMysteryBox = true;
        }
        else
        {
            IsMysteryBox = false;
        }
        NodeIcon = BoxIcons[index];
        if (state == eExpeditionState.eCanGetReward)
        {
            if (IsMysteryBox)
            {
                NodeIcon.spriteName = "JinXiangZi";
                // The mystery-box effect is loaded only the first time that box is claimable.
                // After that it is reused and only moved and shown again.
                if (BoxEffectII == null)
                {
                    GameObject tTempObj = ResourceMoudle.LoadGameObject("Effect_ui_barichest_clip", ResType.T_DynamicUIPrefab);
                    tTempObj.transform.localScale = Vector3.one;
                    NGUITools.SetLayer(tTempObj, LayerMask.NameToLayer("NGUILayer"));
                    UICommon.SetPrefabEffectRenderQueue(tTempObj, BoxEffectPanel, 0);
                    BoxEffectII = tTempObj;
                }
                tEffect = BoxEffectII;
            }
            else
            {
                NodeIcon.spriteName = "BaoXiang3_3";
                tEffect = BoxEffect;
            }
            // A single effect object serves all ordinary boxes. If several are claimable, it ends
            // up under the last one that RefreshMapView processes.
            tEffect.transform.parent = NodeIcon.transform.parent;
            tEffect.transform.localPosition = Vector3.zero;
            tEffect.SetActive(true);
        }
        else if (state == eExpeditionState.eNoPass)
        {
            NodeIcon.spriteName = IsMysteryBox ? "JinXiangZi" : "BaoXiang";
        }
        else if (state == eExpeditionState.eCanChallenge)
        {
            NodeIcon.spriteName = IsMysteryBox ? "JinXiangZi" : "BaoXiang";
        }
        else
        {
            NodeIcon.spriteName = IsMysteryBox ? "JinXiangZiKai" : "BaoXiang3_2";
        }
        NodeIcon.MakePixelPerfect();
    }

    private void SetPointNamePosition(ExpeditionLevelPointTemplateView view)
    {
        // With no background sprites, only the table is repositioned. Otherwise the first two
        // backgrounds are widened to the label width plus 42; for example, a 100-wide name gives
        // 142.
        if (view.PlayerNameBg.Length == 0)
        {
            view.PlayerContainerTable.repositionNow = true;
            return;
        }
        int tWidth = (int)view.LblPlayerName.localSize.x + 42;
        UISprite tSprite = view.PlayerNameBg[0];
        if (tSprite != null)
        {
            tSprite.width = tWidth;
        }

        tSprite = view.PlayerNameBg[1];
        if (tSprite != null)
        {
            tSprite.width = tWidth;
        }
        if (view.PlayerContainerTable != null)
        {
            view.PlayerContainerTable.repositionNow = true;
        }
    }
    #endregion

    #region 事件响应
    private void OnBoxColliderClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        ExpeditionNodeClient tNode = (ExpeditionNodeClient)UIBindData.GetData(go);
        eExpeditionState tNodeState = (eExpeditionState)tNode.Flag;
        // Both challengeable and unpassed nodes open the challenge panel. The node is passed to it
        // through the model's mChallengeNode, which must be set before Show.
        if (tNodeState == eExpeditionState.eCanChallenge || tNodeState == eExpeditionState.eNoPass)//可挑战
        {
            UIDataMgr.Ins.ExpeditionModel.mChallengeNode = tNode;
            ChallengeComp.Show();
        }
        else
        {
            if (UIDataMgr.Ins.ExpeditionModel.IsFinishedAll())
            {
                UICommon.ShowMessage(UICommon.GetTextName(90021210));
            }
            else
            {
                UICommon.ShowMessage(UICommon.GetTextName(90021200));
            }
        }
    }

    private void OnBoxIconClick(GameObject go)
    {
        // 播放界面音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);

        ExpeditionNodeClient tNode = (ExpeditionNodeClient)UIBindData.GetData(go);
        eExpeditionState tNodeState = (eExpeditionState)tNode.Flag;

        // The bound node has to still be in the current node list. If it is not, the click is
        // logged and ignored.
        int index = UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList.IndexOf(tNode);
        if (index == -1)
        {
            HayUtil.Debug.LogError("UIExpeditionComp,OnBoxIconClick,index == -1");
            return;
        }
        // The all-finished check comes first, so its message takes precedence over the node's own
        // state.
        if (UIDataMgr.Ins.ExpeditionModel.IsFinishedAll())
        {
            UICommon.ShowMessage(UICommon.GetTextName(90021210));
        }
        else if (tNodeState == eExpeditionState.eCanChallenge || tNodeState == eExpeditionState.eNoPass)//可挑战
        {
            UICommon.ShowMessage(UICommon.GetTextName(90021250));
        }
        else if (tNodeState == eExpeditionState.eCanGetReward)//可领取
        {
            // The mystery-box marker is cleared and a waiting window of up to 30 s is opened
            // before the reward request is sent. The result comes back later through
            // OnShowRewardCallback.
            MysteriousBoxComp.LastBoxID = -1;
            UICommon.OpenWaitingWnd(30f, null, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty);
            PlayerClientCellInvoker.ReqExpeditionReward(Player.LocalPlayer, 0);
        }
        else//未开放
        {
            UICommon.ShowMessage(UICommon.GetTextName(90021240));
        }
    }

    public void OnShowRewardCallback()
    {
        // A pending mystery box takes priority over the last-reward flag. Each value is cleared
        // once acted on, so its action runs only once per reward.
        if (UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID > 0)
        {
            MysteriousBoxComp.Show();
            UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID = 0;
        }
        else if (UIDataMgr.Ins.ExpeditionModel.mIsLastReward)
        {
            UIDataMgr.Ins.ExpeditionModel.mIsLastReward = false;
            CheckPlayPassLevelEffect();
        }
    }

    /// <summary>
    /// 检测是否全部完成特效，如果全部完成了，播放全部完成特效
    /// </summary>
    public void CheckPlayPassLevelEffect()
    {
        // Only the ninth node, at index 8, is examined. With fewer than nine nodes the effect
        // never plays.
        if (UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList.Count >= 9)
        {
            eExpeditionState tNodeState = (eExpeditionState)UIDataMgr.Ins.ExpeditionModel.mExpeditionDetail.NodeList[8].Flag;
            if (tNodeState == eExpeditionState.eObtained)
            {
                PlayPassLevelEffect();
            }
        }
    }

    private void OnBtnUpLevelClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_level_up, 150, 1f);
        int tCurLevel = Player.LocalPlayer.Property.ExpeditionLevel.Value;
        // These checks run on the client before the level-up request. The request is sent only
        // below max level and only when the current experience reaches the current level's
        // UpgradeExp.
        if (tCurLevel >= UIDataMgr.Ins.ExpeditionModel.GetMaxLevel())//达到最大等级后，不显示升级按钮
        {
            UICommon.ShowMessage(UICommon.GetTextName(90021270));
            return;
        }
        ExpeditionCompleteData tItem = UIDataMgr.Ins.ExpeditionModel.GetExpeditionCompleteData(tCurLevel);//当前等级
        if (tItem != null)
        {
            if (Player.LocalPlayer.ExpeditionExp >= tItem.UpgradeExp)
            {
                PlayerClientCellInvoker.ExpeditionLevelUp(Player.LocalPlayer);
            }
            else
            {
                UICommon.ShowMessage(UICommon.GetTextName(90021280));
                return;
            }
        }
        else
        {
            HayUtil.Debug.LogError("UIExpeditionComp,OnBtnUpLevelClick,complete_item == null,level:" + tCurLevel);
        }
    }

    private void OnCupIconClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        RewardComp.Show();
    }

    private void OnBtnResetClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        int tUseCount = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_EXPEDITION).UseCount;
        // The remaining count is clamped at 0. For example, a maximum of 2 with 3 uses gives -1,
        // which becomes 0, so the used-up message is shown.
        int tRemainNum = UIDataMgr.Ins.ExpeditionModel.UseNumMax - tUseCount;
        tRemainNum = Math.Max(tRemainNum, 0);
        if (tRemainNum > 0)
        {
            // The reset request is sent only from the confirm callback. The later callback only
            // plays the close sound.
            UICommon.ShowMessageBox("[ffe8ca]" + UICommon.GetTextName(90021230) + "[-]", () => 
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
                PlayerClientCellInvoker.ResetExpedition(Player.LocalPlayer); 
            }, null, false, 2, false, null,
            () => { SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f); },
            null, true, CloseWndType.None, null);
        }
        else
        {
            UICommon.ShowMessage(UICommon.GetTextName(90021220));//今日重置次数已用完
        }
    }

    private void OnBtnViewClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        string str = "[ffe8ca][dfbe86]" + UICommon.GetTextName(90021060) + "[-]\n";//【全新玩法】
        str += UICommon.GetTextName(90021070) + "\n";//当玩家达到一定等级后，可以参与迁徙历练活动。通过迁徙历练，玩家可以获取丰富的经验、武魂、体力等奖励，以助力玩家的提升与成长。
        str += "[dfbe86]" + UICommon.GetTextName(90021080) + "[-]\n";//【玩法介绍】
        str += UICommon.GetTextName(90021090);//起始跳跃点开始迁徙，玩家可挑战当前所在的点，击败该点的NPC后进入下一个点，自动领取宝箱奖励，沿途共有10个宝箱，最终的宝箱为神秘宝箱，有惊喜奖励等待玩家领取！
        // This turns literal backslash-n sequences from the text table into real line breaks.
        str = str.Replace("\\n", "\n");
        UIRuleDescriptionWnd.OpenWnd(UICommon.GetTextName(90021050), str, this.Controller);//迁徙玩法
    }

    private void OnBackBtnOnClick(GameObject go)
    {
        // 放回上一级菜单
        _GetController().GetParent().Back();
    }

    //切换到点券商店界面
    private void OnExchangeShopClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1f);
        this._GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_Shop);
        // The tab is set on the shop window's component after the switch has been made.
        AllWndInstance.Instance.ShopWndInstance.Comp.SetCurTag(5);//灵路商店
    }
    #endregion

    #region 网络回调
    private bool CheckEnable()
    {
        return this != null && this.gameObject != null && this.gameObject.activeSelf == true;
    }

    /// <summary>
    /// Runs 0.6 s after a level-change callback, once the level-up effect has had time to play.
    /// </summary>
    private void OnUpLevelEffectComplete()
    {
        RefreshExpeditionLevelAndExp();
        RewardComp.Show();
    }

    private void PlayPassLevelEffect()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_z_shengli, 150, 1f);
        PassLevelEffectContainer.SetActive(true);
        if (PassLevelEffect != null)
        {
            // Turning the already-loaded effect off and on again restarts its enable-time
            // behaviour instead of loading it a second time.
            PassLevelEffect.SetActive(false);
            PassLevelEffect.SetActive(true);
        }
        else
        {
            // The first play loads the effect, places it under the container at a fixed offset and
            // sets its layer and render queue relative to OtherPanel. If loading fails, the
            // container is still shown but has no effect in it.
            PassLevelEffect = ResourceMoudle.LoadGameObject("Effect_UI_Expedition_AllWin", ResType.T_DynamicUIPrefab);
            if (PassLevelEffect != null)
            {
                PassLevelEffect.transform.parent = PassLevelEffectContainer.transform;
                PassLevelEffect.transform.localPosition = new Vector3(100f, -50f, 0f);
                PassLevelEffect.transform.localScale = Vector3.one;
                NGUITools.SetLayer(PassLevelEffect, LayerMask.NameToLayer("NGUILayer"));
                UICommon.SetPrefabEffectRenderQueue(PassLevelEffect, this.OtherPanel, 42);
                PassLevelEffect.SetActive(true);
            }
        }
    }

    private ViAsynCallback<ViReceiveDataNode, object> _ExpeditionLevelCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private void _OnExpeditionLevelCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (CheckEnable())
        {
            // Toggling the effect off and on lets it replay even when it is already active.
            UpLevelEffect.SetActive(false);
            UpLevelEffect.SetActive(true);
            RewardComp.CupCornerComp.SetTargetActive();
            this.CancelInvoke("OnUpLevelEffectComplete");//网络请求上来后，Invoke可能还没来得及执行
            // Because any pending call is cancelled first, several level changes within 0.6 s lead
            // to a single refresh and a single opening of the reward list.
            this.Invoke("OnUpLevelEffectComplete", 0.6f);
        }
    }

    private ViAsynCallback<ViReceiveDataNode, object> _ExpeditionExpCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private void _OnExpeditionExpCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (CheckEnable())
        {
            RefreshExpeditionLevelAndExp();
        }
    }

    private ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty> _ControlListCallback = new ViAsynCallback<ViStreamUInt16, ReceiveDataControlProperty>();
    private void _OnControlListCallback(uint eventID, ViStreamUInt16 param0, ReceiveDataControlProperty param1)
    {
        // The type filter runs before the active check, so updates for other control types return
        // at once.
        if (param0.Value != (int)ControlType.TYPE_EXPEDITION)
        {
            return;
        }
        if (CheckEnable())
        {
            RefreshResetNum();
            if (AllWndInstance.Instance.ActivityNew.Comp != null)
            {
                // The activity window's view is refreshed here too, but only when that window's
                // component exists.
                AllWndInstance.Instance.ActivityNew.Comp.RefreshTemplateView();
            }
        }
    }
    #endregion
}
