/*
 * Builds and animates the end-of-battle result panel. SetData stores the space id, space type,
 * star bits, reward bundle and hero records, then starts _SetData after one of three things: a
 * timeout bar, a send-hero progress panel, or a short delay. _SetData picks win or loss art from
 * whether _star is above zero. By space type, it schedules timed Invoke steps for stars,
 * experience bars, arena ranks, trial, element or ladder info, failure text and rewards. Tween end
 * callbacks chain into reward pop-ins and then _ShowBattleResultOver, which arms the back button;
 * _BackBtnOnClick then routes to the next page by space type and task state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIShowBattleResultComponent : BaseSubPanelComp
{
    public GameObject backBtn;

    public UITexture center;

    public UISprite leftDown;

    public UISprite rightDown;

    public UISprite leftUp;

    public UISprite rightUp;

    public UISprite leftUpSp;

    public UISprite rightUpSp;

    public UISprite backgroundSp;

    public UISprite title;

    public UISprite titleEff;

    public GameObject titleEffect;

    public UITexture titleBack;

    public GameObject titleFrame;

    public GameObject wings;

    public GameObject titleEffect1;

    public GameObject titleEffect2;

    public GameObject stars;

    public GameObject[] starSps;

    public GameObject[] starEffects;

    public UILabel contentLabel;

    public GameObject teamExp;

    public GameObject characters;

    public GameObject rewards;

    public GameObject rewardTemplete;

    public GameObject arena;

    public GameObject trial;

    public GameObject element;

    public GameObject ladder;

    public GameObject failure;

    public GameObject quit;

    public UISprite timeOut;

    public GameObject sendHero;

    public UISprite sendHeroBar;

    public UILabel sendHeroLab;

    public UIAtlas greyAtlas;

    public float starsTime;

    public float labelTime;

    public float teamExpAndCharactersTime;

    public float rewardsTime;

    public float arenaTime;

    public float trialTime;

    public float ladderTime;

    public float failureTime;

    public float quitTime;

    /// <summary>
    /// Holds a SpaceType enum value cast to int; every branch in this class compares it against
    /// casted enum members.
    /// </summary>
    private int _spaceId;

    private int _spaceType;

    /// <summary>
    /// Star result from the server. _SetStars reads bits 0, 1 and 2 separately. Any value above
    /// zero selects the success art, sound, title and routing branches, and zero or below selects
    /// the ShiBai art.
    /// </summary>
    private int _star;

    /// <summary>
    /// SetData replaces a null RewardList with an empty list, so the loops in _SetReward,
    /// _SetTeamExpAndCharactersExp and DealWithTowerRewardShow never see null.
    /// </summary>
    private RewardProperty _clearSpaceResult;

    private List<HeroBattleRecord> _heroBattleResult;

    private List<GameObject> _stars;

    private int _starCount = -1;

    private int _totalStar;

    private List<GameObject> _characters;

    /// <summary>
    /// One slot per pre-battle servant plus a final slot for the team. _SetTeamExpAndCharactersExp
    /// fills the level gains, and _TeamLevelUpEnd counts the team slot down as each level-up
    /// segment ends.
    /// </summary>
    private int[] _levelUpCount;

    /// <summary>
    /// Final bar fill fractions, laid out like _levelUpCount: servants first, team in the last
    /// slot.
    /// </summary>
    private float[] _exp;

    /// <summary>
    /// Reward entry objects in display order. _ShowRewardItem pops them in by index and _ScaleOver
    /// finds an entry's position with IndexOf, so the order must match the order of creation.
    /// </summary>
    private List<GameObject> _rewardList = new List<GameObject>();

    /// <summary>
    /// Index of the next reward entry to pop in. It only grows, and _ShowRewardItem stops
    /// rescheduling itself once it reaches _rewardList.Count.
    /// </summary>
    private int _rewardCount;

    private Material _titleEffect;

    /// <summary>
    /// Buffer reused by DealWithTowerRewardShow, which clears it before refilling so repeated calls
    /// do not accumulate items.
    /// </summary>
    private List<ConsumeItems> rewardItems = new List<ConsumeItems>();

    /// <summary>
    /// Seconds shown on the SkyMonster countdown. OnCountDownRoll decrements it once per tick
    /// starting from 3.
    /// </summary>
    private int count = 3;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Besides base setup, tells the guide data to close its in-battle guide as soon as
        // references are added.
        UIDataMgr.Ins.Guide.CloseGuideByInBattle();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// Back button handler. Checks run in a fixed order, and each early return skips the task and
    /// close logic further down: the send-hero panel, skip-battle mode, the GoldTower ladder,
    /// New_SkyMonster, then task tracking and the final close or reward claim.
    /// </summary>
    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        // Send-hero panel is still up: hide it and start the real result display rather than
        // leaving the screen.
        if (this.sendHero.activeSelf)
        {
            this.sendHero.SetActive(false);
            // The handler is detached so taps during the 0.5 second wait cannot run this again;
            // _ShowBattleResultOver assigns it back once the result is fully shown.
            UIEventListener.Get(this.backBtn).onClick = null;
            this.Invoke("_SetData", 0.5f);
            return;
        }

        // Skipped expedition battles close this window directly, bypassing every space-type route
        // below.
        if (UIDataMgr.Ins.ExpeditionModel.mIsSkipBattle)
        {
            this.CloseUI();
            return;
        }

        // GoldTower with LadderType 0: if buff choices exist, switch to the buy-buff child and
        // pass the choices with the current star; otherwise ask the server for the next floor.
        if (this._spaceType == (int)SpaceType.ST_GoldTower && AllWndInstance.Instance.ShowBattleResultWndInstance.LadderType == 0)
        {
            if (AllWndInstance.Instance.BuyBuffWndInstance.ChooseBuffType != null &&
                AllWndInstance.Instance.BuyBuffWndInstance.ChooseBuffType.Count != 0)
            {
                this._GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_BuyBuff);
                AllWndInstance.Instance.BuyBuffWndInstance.Comp.SetStarBuyBuff(AllWndInstance.Instance.BuyBuffWndInstance.ChooseBuffType, AllWndInstance.Instance.BuyBuffWndInstance.CurStar);
            }
            else
            {
                PlayerClientCellInvoker.TowerNextFloor(Player.LocalPlayer, 0);
            }

            return;
        }
        else if (this._spaceType == (int)SpaceType.ST_New_SkyMonster)
        {
            // Only a New_SkyMonster loss rebuilds the page stack (activity window, then SkyMonster
            // window) and claims the clear reward. A win is left to the countdown started by
            // _ShowBattleResultOver.
            if (this._star <= 0)
            {
                UIDataMgr.Ins.SkyMonsterModel.bIsOut = true;
                PageTurnMgr.CurPage.Clear();
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
                PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);

                LocalPlayerControler.Instance.OnClickClearSpaceRewardBt();
            }

            // Any open common tip window is destroyed before returning, whatever the star result
            // was.
            if (AllWndInstance.Instance.ComTipIns.IsOpen())
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP, true);
            }

            return;
        }

        // While a task check is active and not yet complete, the mission result follows the win
        // state and the next page becomes the task window. Otherwise both task flags are cleared
        // so they do not carry over to the next battle.
        if (UIDataMgr.Ins.Task.StartCheck && !UIDataMgr.Ins.Task.TaskComplete)
        {
            UIDataMgr.Ins.Task.CurMissionComplete = this._star > 0;
            PageTurnMgr.CurPage.Clear();
            PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_Task);
        }
        else
        {
            UIDataMgr.Ins.Task.StartCheck = false;
            UIDataMgr.Ins.Task.TaskComplete = false;
        }

        // Big spaces close on the client side. Elsewhere _star is zeroed and then the local player
        // controller's clear-reward handler runs.
        if (GameWorld.Instance.IsInBigSpace())
        {
            this._ClientClose();
        }
        else
        {
            this._star = 0;
            LocalPlayerControler.Instance.OnClickClearSpaceRewardBt();
        }
    }

    /// <summary>
    /// Destroys this panel's resident window through the window manager. The countdown and the
    /// skip-battle path both close the panel through this method.
    /// </summary>
    public void CloseUI()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ShowBattleResult, true);
    }

    private void _ShowResultDataBtnOnClick(GameObject go)
    {
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    /// <summary>
    /// Clicking a reward icon activates the item data window first, then fills it with the clicked
    /// template's data and transform.
    /// </summary>
    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }

    /// <summary>
    /// Main layout step, run by Invoke from SetData or _BackBtnOnClick. It swaps all decoration art
    /// between the success and failure sets, then schedules the sections for the space type. Most
    /// sections appear through Invoke, so their relative delays set the on-screen order.
    /// </summary>
    private void _SetData()
    {
        // SetData hid AnchorCenter, and it becomes visible only here, once the art has been
        // chosen.
        this.transform.Find("AnchorCenter").gameObject.SetActive(true);

        SoundManager.Instance.PlayUISound(this._star > 0 ? CommonResourceName.UISoundNameIndicator.UISound_UI_Result_Win : CommonResourceName.UISoundNameIndicator.UISound_UI_Result_NoWin);

        // Reads the first material of the title effect renderer; Unity's Renderer.materials
        // returns per-renderer instances.
        _titleEffect = titleEffect.GetComponent<MeshRenderer>().materials[0];
        center.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(this._star > 0 ? "TongYongZhiZhang" : "TongYongZhiZhang_ShiBai"), ResType.T_UIDynamicTexture);
        center.mbReleaseResWhenDestroyManualFlag = true;
        leftDown.spriteName = this._star > 0 ? "DiBuGanZi_ChengGong" : "DiBuGanZi_ShiBai";
        rightDown.spriteName = this._star > 0 ? "DiBuGanZi_ChengGong" : "DiBuGanZi_ShiBai";
        leftUp.spriteName = this._star > 0 ? "ShangBuGanZi_ChengGong" : "ShangBuGanZi_ShiBai";
        rightUp.spriteName = this._star > 0 ? "ShangBuGanZi_ChengGong" : "ShangBuGanZi_ShiBai";
        leftUpSp.spriteName = this._star > 0 ? "ShengLi_QiZi" : "ShiBai_QiZi";
        rightUpSp.spriteName = this._star > 0 ? "ShengLi_QiZi" : "ShiBai_QiZi";
        backgroundSp.spriteName = this._star > 0 ? "TongYongZhiZhang_AoCao" : "TongYongZhiZhang_ShiBaiAoCao";
        backgroundSp.gameObject.SetActive(true);

        titleBack.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(this._star > 0 ? "TongYongShengLiBiaoTou" : "TongYongShiBaiBiaoTou"),ResType.T_UIDynamicTexture);
        titleBack.mbReleaseResWhenDestroyManualFlag = true;

        // Title frame, both wings and both title effects show only when _star is above zero.
        titleFrame.SetActive(this._star > 0);
        wings.transform.Find("LeftWing").gameObject.SetActive(this._star > 0);
        wings.transform.Find("RightWing").gameObject.SetActive(this._star > 0);
        titleEffect1.SetActive(this._star > 0);
        titleEffect2.SetActive(this._star > 0);

        // Locals shared by several switch cases below, declared once because case blocks share one
        // scope.
        VIPData myData;
        VIPData limitData;
        int index = 0;
        VIPData vipData;
        int eliteNum = 0;

        // Pata, RelationBoss, GoldTower and WorldBossGeneral get a fixed layout whatever the star
        // result. All other types branch on _star first and then on type.
        switch (this._spaceType)
        {
            // Pata and RelationBoss: rewards are built hidden now, the trial panel appears at 0.7
            // s and the reward row at 0.9 s.
            case (int)SpaceType.ST_Pata:
                this._SetTitle("ZhanDouJieSuanZi");
                this.Invoke("_ShowDaLuoJinChi", 0.7f);
                this._SetReward();
                this.Invoke("_ShowReward", 0.9f);
                break;

            case (int)SpaceType.ST_RelationBoss:
                this._SetTitle("ZhanDouJieSuanZi");
                this.Invoke("_ShowLingShouGu", 0.7f);
                this._SetReward();
                this.Invoke("_ShowReward", 0.9f);
                break;

            // Title chosen by LadderType 0, 1 or 2. Any other value leaves the title sprite
            // unchanged.
            case (int)SpaceType.ST_GoldTower:
                switch (AllWndInstance.Instance.ShowBattleResultWndInstance.LadderType)
                {
                    case 0:
                        this._SetTitle("TiaoZhanChengGong");
                        break;

                    case 1:
                        this._SetTitle("ZaiJieZaiLi");
                        break;

                    case 2:
                        this._SetTitle("LiShiZuiGao");
                        break;
                }

                this.Invoke("_ShowLadderInfo", 0.7f);
                int count1 = AllWndInstance.Instance.ShowBattleResultWndInstance.Score;
                // LadderType 0 shows the score text plus the current star count taken from the
                // buy-buff window.
                if (AllWndInstance.Instance.ShowBattleResultWndInstance.LadderType == 0)
                {
                    this._SetLabel(string.Format(this._GetTextName(77017), count1) + " " + string.Format(this._GetTextName(77048),
                        AllWndInstance.Instance.BuyBuffWndInstance.CurStar));
                }
                else
                {
                    // limitData starts at list[0] and becomes the first VIP entry with a nonzero
                    // PataEarningsUp. For example, if VIP 0 to 2 have 0 and VIP 3 has 10, a VIP 1
                    // player gets the grey hint naming VIP 3 and 10%.
                    myData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
                    limitData = ViSealedXMLDB<VIPDatalist>.GetData(0).list[0];
                    for (index = 0; index < ViSealedXMLDB<VIPDatalist>.GetData(0).list.Count; index++)
                    {
                        vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).list[index];
                        if (vipData.PataEarningsUp != 0)
                        {
                            limitData = vipData;
                            break;
                        }
                    }

                    // If the player's own VIP level has a bonus, its level is shown in brown and
                    // the percentage in green. Otherwise the grey hint shows limitData's level and
                    // percentage.
                    if (myData.PataEarningsUp != 0)
                    {
                        this._SetLabel(
                            string.Format(this._GetTextName(77018), count1) + " "
                            + UICommon.BrownStr + string.Format(this._GetTextName(291), myData.VIPLevel) + this._GetTextName(77019)
                            + "[-]"
                            + UICommon.GreenStr + myData.PataEarningsUp + "%[-]");
                    }
                    else
                    {
                        this._SetLabel(
                            string.Format(this._GetTextName(77018), count1) + " "
                            + UICommon.GreyStr + string.Format(this._GetTextName(291), limitData.VIPLevel) + this._GetTextName(77019)
                            + (limitData.PataEarningsUp) + "%[-]");
                    }
                }

                // The label and reward row are shifted down to make room for the ladder info. The
                // label appears at 0.9 s and the rewards at 1.1 s, after the ladder info at 0.7 s.
                this.contentLabel.transform.localPosition = new Vector3(0, -32, 0);
                this.Invoke("_ShowLabel", 0.9f);
                this.rewards.transform.localPosition = new Vector3(0, -170, 0);
                this._SetReward();
                this.Invoke("_ShowReward", 1.1f);
                break;

            // WorldBossGeneral shows the element score panel at 0.7 s and the rewards at 0.9 s.
            case (int)SpaceType.ST_WorldBossGeneral:
                this._SetTitle("ZhanDouJieSuanZi");
                this.Invoke("_ShowElement", 0.7f);
                this._SetReward();
                this.Invoke("_ShowReward", 0.9f);
                break;

            default:

                if (this._star > 0)
                {
                    this._SetTitle("ZhanDouShengLi");

                    switch (this._spaceType)
                    {
                        // Only ST_Common shows stars, and it does so immediately. The reward row
                        // here is revealed by the experience tween callbacks, not by a timed
                        // _ShowReward.
                        case (int)SpaceType.ST_Common:
                            this.Invoke("_SetStars", 0);
                            this._SetReward();
                            this._SetCharacters();
                            this.Invoke("_SetTeamExpAndCharactersExp", 0.7f);
                            break;

                        // These types skip stars but otherwise follow the common flow: rewards and
                        // character icons are built now, and experience bars start at 0.7 s.
                        case (int)SpaceType.ST_GodTower:
                        case (int)SpaceType.ST_ArgeniaTower:
                        case (int)SpaceType.ST_SkyMonster:
                        case (int)SpaceType.ST_New_SkyMonster:
                        case (int)SpaceType.ST_ClimbTower:
                        case (int)SpaceType.ST_Dragon:
                        case (int)SpaceType.ST_WorldBoss:
                            this._SetReward();
                            this._SetCharacters();
                            this.Invoke("_SetTeamExpAndCharactersExp", 0.7f);
                            break;

                        // Remaining elite attempts are EliteNum minus UseCount, with a missing VIP
                        // row counting as 0. With EliteNum 3 and UseCount 3 the result is 0, so
                        // only the text label shows and the result ends at 0.9 s with no rewards
                        // or experience.
                        case (int)SpaceType.ST_Elite:
                            vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
                            eliteNum = vipData == null ? 0 : vipData.EliteNum;
                            if (eliteNum - Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TREASURE_ELITE).UseCount <= 0)
                            {
                                this._SetLabel(this._GetTextName(15340));
                                this.Invoke("_ShowLabel", 0.7f);
                                this.Invoke("_ShowBattleResultOver", 0.9f);
                            }
                            else
                            {
                                this._SetReward();
                                this._SetCharacters();
                                this.Invoke("_SetTeamExpAndCharactersExp", 0.7f);
                            }

                            break;

                        // Arena builds rewards now; _SetArena later schedules _ShowReward after
                        // its rank animation.
                        case (int)SpaceType.ST_Arena:
                            this._SetReward();
                            this.Invoke("_ShowArena", 0.7f);
                            break;

                        // Expedition shows character HP instead of experience: characters move
                        // down, HP appears at 0.7 s and the result ends at 1.7 s with no reward
                        // row.
                        case (int)SpaceType.ST_Expedition:
                            this.characters.transform.localPosition = new Vector3(0f, -58f, 0f);
                            this.Invoke("_SetExpeditionCharactersHp", 0.7f);
                            this.Invoke("_ShowBattleResultOver", 1.7f);
                            break;

                        // Treasure and any unlisted type finish at once, which arms the back
                        // button with nothing else shown.
                        case (int)SpaceType.ST_Treasure:
                            this.Invoke("_ShowBattleResultOver", 0f);
                            break;

                        default:
                            this.Invoke("_ShowBattleResultOver", 0.0f);
                            break;
                    }
                }
                else
                {
                    // Failure branch: the loss title, then per-type failure sections.
                    this._SetTitle("ZhanDouShiBaiZi");
                    switch (this._spaceType)
                    {
                        // Same attempt check as the success branch. With attempts left, the
                        // failure panel shows at 0.7 s and the result ends at 2.4 s.
                        case (int)SpaceType.ST_Elite:
                            vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
                            eliteNum = vipData == null ? 0 : vipData.EliteNum;
                            if (eliteNum - Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TREASURE_ELITE).UseCount <= 0)
                            {
                                this._SetLabel(this._GetTextName(15340));
                                this.Invoke("_ShowLabel", 0.7f);
                                this.Invoke("_ShowBattleResultOver", 0.9f);
                            }
                            else
                            {
                                this.Invoke("_ShowFailure", 0.7f);
                                this.Invoke("_ShowBattleResultOver", 2.4f);
                            }

                            break;

                        // Arena still builds rewards and shows the rank result on a loss.
                        case (int)SpaceType.ST_Arena:
                            this._SetReward();
                            this.Invoke("_ShowArena", 0.7f);
                            break;

                        // These types show only the failure panel at 0.7 s, with no rewards, and
                        // end at 2.4 s.
                        case (int)SpaceType.ST_SkyMonster:
                        case (int)SpaceType.ST_Common:
                        case (int)SpaceType.ST_GodTower:
                        case (int)SpaceType.ST_ArgeniaTower:
                        case (int)SpaceType.ST_Expedition:
                        case (int)SpaceType.ST_New_SkyMonster:
                        case (int)SpaceType.ST_ClimbTower:
                        case (int)SpaceType.ST_Dragon:
                        case (int)SpaceType.ST_WorldBoss:
                            this.Invoke("_ShowFailure", 0.7f);
                            this.Invoke("_ShowBattleResultOver", 2.4f);
                            break;

                        case (int)SpaceType.ST_Treasure:
                            this.Invoke("_ShowBattleResultOver", 0f);
                            break;

                        default:
                            this.Invoke("_ShowBattleResultOver", 0.0f);
                            break;
                    }
                }

                this.title.MakePixelPerfect();

                // ST_World hides the panel at once and shows it again 2.7 seconds later through
                // Invoke.
                if (this._spaceType == (int)SpaceType.ST_World)
                {
                    this.Hide();
                    this.Invoke("Show", 2.7f);
                }

                break;
        }
    }

    /// <summary>
    /// Title and its effect overlay always get the same sprite. NGUI's MakePixelPerfect resizes
    /// each widget to the sprite's native size so the two stay aligned.
    /// </summary>
    private void _SetTitle(string name)
    {
        this.title.spriteName = name;
        this.title.MakePixelPerfect();
        this.titleEff.spriteName = name;
        this.titleEff.MakePixelPerfect();
    }

    /// <summary>
    /// Entry point. It stores the result, then takes one of three paths, each of which ends in
    /// _SetData: a timeout bar, the send-hero panel, or a plain 0.5 s delay.
    /// </summary>
    public void SetData(uint SpaceID, int SpaceType, int uiStar, RewardProperty ClearSpaceResult, List<HeroBattleRecord> HeroBattleResult)
    {
        this._spaceId = (int)SpaceID;
        this._spaceType = SpaceType;
        this._star = uiStar;
        this._clearSpaceResult = ClearSpaceResult;

        if (this._clearSpaceResult.RewardList == null)
        {
            this._clearSpaceResult.RewardList = new List<ConsumeItems>();
        }

        this._heroBattleResult = HeroBattleResult;

        // Defeat conditions are looked up by the dispatcher's current map id, not by the SpaceID
        // argument.
        int mapID = cGameChiefDispatcher.MapID;
        SpaceData spaceData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(mapID);
        SpaceCheckData spaceCheckData = spaceData.CheckData.Data;

        // Content stays hidden until _SetData runs, so the timeout bar or send-hero panel is shown
        // alone.
        transform.Find("AnchorCenter").gameObject.SetActive(false);

        // Timed-out levels whose defeat condition 1 or 2 equals 1 fill the timeout bar over 0.5 s,
        // hide it at 1 s and run _SetData at 1.5 s.
        if ((spaceCheckData.DefeatCondition1 == 1 || spaceCheckData.DefeatCondition2 == 1) && LevelTimeModule.LevelIsTimeOut)
        {
            this._ShowTimeOver();
            this.Invoke("_HideTimeOver", 1);
            this.Invoke("_SetData", 1.5f);
        }
        else if (this._spaceType == (int)global::SpaceType.ST_Common && this._star > 0 && UIDataMgr.Ins.Task.IsInSendHero(this._spaceId) &&
                 UIDataMgr.Ins.Task.IsCurMissionUnfinished)
        {
            // A won ST_Common battle counted by an unfinished send-hero mission shows mission
            // progress first. Nothing else is scheduled: the back button hides the panel and
            // starts _SetData.
            this.sendHero.SetActive(true);
            int finished = UIDataMgr.Ins.Task.GetFinishedSendHeroMissionCount();
            // The mission total is the third element of the SendHongLing constant.
            int total = ConstValue.SendHongLing.Value[2];
            // With 2 of 5 finished the bar fills to 0.4 and the label reports 3 remaining. When
            // none remain, a separate text is shown instead.
            this.sendHeroBar.fillAmount = (float)finished / total;
            if (total - finished == 0)
            {
                this.sendHeroLab.text = this._GetTextName(90706130);
            }
            else
            {
                this.sendHeroLab.text = string.Format(this._GetTextName(90706120), total - finished);
            }

            UIEventListener.Get(this.backBtn).onClick = this._BackBtnOnClick;
        }
        else
        {
            // Plain case: lay out the result after half a second.
            this.Invoke("_SetData", 0.5f);
        }
    }

    /// <summary>
    /// Shows the timeout sprite and drives its fill from 0 to 1 over 0.5 s. iTween calls
    /// _SetFillAmount by name on this object each update, and because ignoretimescale is false the
    /// fill follows Time.timeScale.
    /// </summary>
    private void _ShowTimeOver()
    {
        this.timeOut.gameObject.SetActive(true);

        iTween.ValueTo(this.gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear,
            "onupdatetarget", this.gameObject,
            "onupdate", "_SetFillAmount",
            "ignoretimescale", false));
    }

    private void _SetFillAmount(float value)
    {
        this.timeOut.fillAmount = value;
    }

    /// <summary>
    /// Runs 1 s after _ShowTimeOver, through Invoke from SetData.
    /// </summary>
    private void _HideTimeOver()
    {
        this.timeOut.gameObject.SetActive(false);
    }

    private void _ShowLabel()
    {
        this.contentLabel.gameObject.SetActive(true);
    }

    private void _SetLabel(string str)
    {
        this.contentLabel.text = str;
    }

    /// <summary>
    /// Each set bit lights the next free star slot, so stars fill from the left whatever the bits
    /// are. For example, _star 6 (bits 1 and 2) lights starSps[0] and starSps[1].
    /// </summary>
    private void _SetStars()
    {
        int index = 0;
        for (int i = 0; i < 3; i++)
        {
            int star = 0;
            if (i == 0)
            {
                star = this._star & 1;
            }
            else if (i == 1)
            {
                star = this._star & 2;
            }
            else if (i == 2)
            {
                star = this._star & 4;
            }

            // star is either 0 or exactly 2^i, so comparing it with the float power is true only
            // when bit i is set.
            if (star == (Mathf.Pow(2, i)))
            {
                this.starSps[index].SetActive(true);
                this.starEffects[index].SetActive(true);
                index++;
            }
        }

        this.stars.SetActive(true);
        // The star sounds run as a coroutine so they can be spaced over time.
        this.StartCoroutine(_PlayerStarsSound());
    }

    /// <summary>
    /// First sound plays after 0.97 s, then each following one 0.18 s apart. A deeper sound plays
    /// only when all lower bits are set: _star 7 gives sounds at 0.97, 1.15 and 1.33 s, _star 3
    /// gives two, and any value without bit 0 gives none.
    /// </summary>
    private System.Collections.IEnumerator _PlayerStarsSound()
    {
        if ((this._star & 1) == (Mathf.Pow(2, 0)))
        {
            yield return new WaitForSeconds(0.97f);

            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Map_Star);
            if ((this._star & 2) == (Mathf.Pow(2, 1)))
            {
                yield return new WaitForSeconds(0.18f);

                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Map_Star);
                if ((this._star & 4) == (Mathf.Pow(2, 2)))
                {
                    yield return new WaitForSeconds(0.18f);

                    SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Map_Star);
                }
            }
        }
    }

    /// <summary>
    /// Places one hero icon under each Character child, one per pre-battle servant in list order.
    /// The characters object therefore needs at least as many Character children as there are
    /// servants.
    /// </summary>
    private void _SetCharacters()
    {
        this._characters = UnityAssisstant.GetChildren(this.characters, "Character");
        var count = LocalPlayerControler.Instance.servantsInfoBeforeBattle.Count;
        for (int i = 0; i < count; i++)
        {
            LocalPlayerControler.ServantInfoBeforeBattle servantInfoBeforeBattle = LocalPlayerControler.Instance.servantsInfoBeforeBattle[i];
            // Template and rank come from the hero's current data, while the level label uses the
            // pre-battle snapshot so the later level-up animation can count upward from it.
            HeroProperty serventProperty = (HeroProperty)LocalPlayerControler.Instance.LocalPlayer.GetHero(servantInfoBeforeBattle.servantId);
            ReHero tempHero;
            HeroStruct tempCharacter = ViSealedDB<HeroStruct>.Data(serventProperty.TemplateId);
            UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(tempCharacter, out tempHero);
            GameObject icon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(
                serventProperty.TemplateId,
                ConsumableObjectType.COT_CHARACTERTEMPLATE),
                Vector3.one * 0.8f,
                Vector3.zero,
                this._characters[i].transform,
                tempHero.StarUpData.Rank,
                0,
                false,
                string.Empty,
                string.Empty,
                string.Format(UICommon.GetTextName(94), servantInfoBeforeBattle.servantLevel.ToString()));
            // The collider is disabled so these icons do not react to clicks.
            icon.GetComponent<BoxCollider>().enabled = false;
            UIItemTempleteData iconData = icon.GetComponent<UIItemTempleteData>();
            // Stored level is the base that _CharacterLevelUpEnd increments on each crossed level.
            iconData.Level = servantInfoBeforeBattle.servantLevel;
        }
    }

    /// <summary>
    /// Configures the team bar and each servant bar for animation. Each gets a start fraction from
    /// pre-battle experience, a count of levels gained and an end fraction. The AutoTweenValue
    /// callbacks then advance the labels, reveal rewards and finish the result.
    /// </summary>
    private void _SetTeamExpAndCharactersExp()
    {
        UILabel teamExpLabel = this.teamExp.transform.Find("Label").GetComponent<UILabel>();
        teamExpLabel.text = this._GetTextName(76034);

        teamExpLabel = this.teamExp.transform.Find("Level").GetComponent<UILabel>();
        teamExpLabel.text = string.Format(this._GetTextName(94), LocalPlayerControler.Instance.teamLevelBeforeBattle);

        // Team gain is the first EXP entry's count, or 0 if the reward list has none.
        int count = 0;
        for (int i = 0; i < this._clearSpaceResult.RewardList.Count; i++)
        {
            if (this._clearSpaceResult.RewardList[i].ItemType == ConsumableObjectType.EXP)
            {
                count = (int)this._clearSpaceResult.RewardList[i].ItemCount;
                break;
            }
        }

        this.teamExp.transform.Find("Value").GetComponent<UILabel>().text = "+" + count;

        var tempCount = LocalPlayerControler.Instance.servantsInfoBeforeBattle.Count;
        // One extra slot so the team data sits at index tempCount, after all servants.
        this._levelUpCount = new int[tempCount + 1];
        this._exp = new float[tempCount + 1];

        this._levelUpCount[tempCount] = Player.LocalPlayer.Property.Level.Value - LocalPlayerControler.Instance.teamLevelBeforeBattle;
        int curNeedExp = 0;
        int needExp = 0;
        float startProgress = 0.0f;

        // Start fraction is pre-battle experience over the old level's requirement, and end
        // fraction is current experience over the current level's requirement. For example, level
        // 10 needing 1000 with 300 gives 0.3; now level 11 needing 1200 with 240 gives 0.2 with
        // one level gained.
        curNeedExp = ViSealedDB<PlayerLevelStruct>.GetData(LocalPlayerControler.Instance.teamLevelBeforeBattle).m_iExp;
        needExp = ViSealedDB<PlayerLevelStruct>.GetData(Player.LocalPlayer.Property.Level.Value).m_iExp;

        startProgress = LocalPlayerControler.Instance.teamExpBeforeBattle / (float)curNeedExp;
        this._exp[tempCount] = Player.LocalPlayer.Exp / (float)needExp;

        this.teamExp.transform.Find("ExpSlider/Front").GetComponent<UISprite>().fillAmount = startProgress;

        // The tween receives the start fraction, level count, end fraction and target object.
        // _TeamLevelUpIng moves the bar while it runs and _TeamLevelUpEnd handles each segment
        // end.
        AutoTweenAlpha autoAlpha = this.teamExp.GetComponent<AutoTweenAlpha>();
        AutoTweenValue autoValue = this.teamExp.GetComponent<AutoTweenValue>();
        autoValue.pre = startProgress;
        autoValue.count = this._levelUpCount[tempCount];
        autoValue.cur = this._exp[tempCount];
        autoValue.go = this.teamExp;
        autoValue.OnIngCallBack = this._TeamLevelUpIng;
        autoValue.OnEndCallBack = this._TeamLevelUpEnd;

        this.teamExp.SetActive(true);
        this.characters.SetActive(true);

        // Warhorse experience is taken from the first AT_WARHORSEEXP entry and split among the
        // servants.
        count = 0;
        for (int i = 0; i < this._clearSpaceResult.RewardList.Count; i++)
        {
            if (this._clearSpaceResult.RewardList[i].ItemType == ConsumableObjectType.AT_WARHORSEEXP)
            {
                count = (int)this._clearSpaceResult.RewardList[i].ItemCount;
                break;
            }
        }

        for (int i = 0; i < tempCount; i++)
        {
            LocalPlayerControler.ServantInfoBeforeBattle servantInfoBeforeBattle = LocalPlayerControler.Instance.servantsInfoBeforeBattle[i];
            HeroProperty serventProperty = (HeroProperty)LocalPlayerControler.Instance.LocalPlayer.GetHero(servantInfoBeforeBattle.servantId);

            teamExpLabel = this._characters[i].transform.Find("Info").GetComponent<UILabel>();
            teamExpLabel.text = UICommon.GoldStr + UICommon.GetTextName(129) + "[-]";
            UICommon.SetLabEffectByType(teamExpLabel, LabType.Exp);
            UILabel right = this._characters[i].transform.Find("Label").GetComponent<UILabel>();
            // Integer split, so 100 across 3 servants shows +33 each. The loop never runs when
            // tempCount is 0, so this never divides by zero.
            right.text = "+" + (count / tempCount).ToString();
            // Offsets each label by half of the other's width so the pair sits centred on the
            // slot.
            teamExpLabel.transform.localPosition = new Vector3(-right.width / 2, teamExpLabel.transform.localPosition.y, 0);
            right.transform.localPosition = new Vector3(teamExpLabel.width / 2, right.transform.localPosition.y, 0);

            // Slots are 126 units apart and centred on zero: 2 servants go to -63 and 63, 3 go to
            // -126, 0 and 126.
            this._characters[i].transform.localPosition = new Vector3(-(tempCount - 1) * 126f / 2 + 126 * i, this._characters[i].transform.localPosition.y, 0);
            this._levelUpCount[i] = serventProperty.Level - servantInfoBeforeBattle.servantLevel;
            curNeedExp = ViSealedDB<HeroLevelStruct>.GetData(servantInfoBeforeBattle.servantLevel).m_iExp;
            needExp = ViSealedDB<HeroLevelStruct>.GetData(serventProperty.Level).m_iExp;

            startProgress = servantInfoBeforeBattle.servantExp / (float)curNeedExp;
            this._exp[i] = serventProperty.Exp / (float)needExp;

            UISprite volume = this._characters[i].transform.Find("Slider/Front").GetComponent<UISprite>();
            volume.spriteName = "XueTiao_0";
            volume.fillAmount = startProgress;

            autoAlpha = this._characters[i].GetComponent<AutoTweenAlpha>();
            autoValue = this._characters[i].GetComponent<AutoTweenValue>();
            autoValue.pre = startProgress;
            autoValue.count = this._levelUpCount[i];
            autoValue.cur = this._exp[i];
            autoValue.go = this._characters[i];
            autoValue.OnIngCallBack = this._CharacterLevelUpIng;
            autoValue.OnEndCallBack = this._CharacterLevelUpEnd;
        }
    }

    /// <summary>
    /// Per-update tween callback that only moves the team bar fill.
    /// </summary>
    private void _TeamLevelUpIng(GameObject go, float value)
    {
        go.transform.Find("ExpSlider/Front").GetComponent<UISprite>().fillAmount = value;
    }

    /// <summary>
    /// Called at each segment end of the team bar. It counts down remaining levels for the level
    /// label and, on the last segment, reveals rewards and makes sure every character slot is
    /// visible.
    /// </summary>
    private void _TeamLevelUpEnd(GameObject go, float value, bool last)
    {
        // A full bar means a level was crossed, so the bar restarts from empty.
        if (value == 1.0f)
        {
            value = 0.0f;
        }

        // The team slot is the last array entry. The label shows the current level minus the
        // levels still to come: at level 12 with 2 gained, the first segment end shows 11 and the
        // next shows 12. The clamp keeps the count at 0 or above.
        int count = this._levelUpCount.Length - 1;
        this._levelUpCount[count]--;
        if (this._levelUpCount[count] < 0)
        {
            this._levelUpCount[count] = 0;
        }

        go.transform.Find("Level").GetComponent<UILabel>().text = string.Format(this._GetTextName(94), Player.LocalPlayer.Property.Level.Value - this._levelUpCount[count]);

        // Fill never drops below 0.03, so a just-reset bar keeps a visible sliver.
        if (value < 0.03f)
        {
            value = 0.03f;
        }

        go.transform.Find("ExpSlider/Front").GetComponent<UISprite>().fillAmount = value;

        if (last)
        {
            // Characters are active at this point, so _ShowReward only reveals the reward panel;
            // the pop-in is started by the last character's callback.
            this._ShowReward();

            int servantCount = LocalPlayerControler.Instance.servantsInfoBeforeBattle.Count;
            for (int i = 0; i < servantCount; i++)
            {
                if (!this._characters[i].activeInHierarchy)
                {
                    this._characters[i].SetActive(true);
                }
            }
        }
    }

    private void _CharacterLevelUpIng(GameObject go, float value)
    {
        go.transform.Find("Slider/Front").GetComponent<UISprite>().fillAmount = value;
    }

    /// <summary>
    /// Called at each segment end of a servant's bar. A full bar rebuilds the icon with the next
    /// level and plays the LevelUp effect. The last segment of the last servant finishes the result
    /// or starts the reward pop-in.
    /// </summary>
    private void _CharacterLevelUpEnd(GameObject go, float value, bool last)
    {
        // The tween's target object identifies which servant slot this is.
        int index = this._characters.IndexOf(go);

        if (value == 1.0f)
        {
            value = 0.0f;

            LocalPlayerControler.ServantInfoBeforeBattle servantInfoBeforeBattle = LocalPlayerControler.Instance.servantsInfoBeforeBattle[index];
            ReceiveDataHeroProperty serventProperty = LocalPlayerControler.Instance.LocalPlayer.GetHero(servantInfoBeforeBattle.servantId);
            ReHero tempCharacter;
            HeroStruct character = ViSealedDB<HeroStruct>.Data((int)serventProperty.TemplateId);
            UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(character, out tempCharacter);

            // The existing icon is passed as the last argument to CreateItemTemplete. The label
            // uses the stored level plus one, and the stored level then increments, so each
            // crossed level shows the next number.
            Transform card = this._characters[index].transform.Find("P_UIRoleItemIcon");
            UIItemTempleteData data = card.GetComponent<UIItemTempleteData>();
            card = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(
                (int)serventProperty.TemplateId,
                ConsumableObjectType.COT_CHARACTERTEMPLATE),
                Vector3.one * 0.88f,
                Vector3.zero,
                this._characters[index].transform,
                tempCharacter.StarUpData.Rank,
                0,
                false,
                string.Empty,
                string.Empty,
                string.Format(UICommon.GetTextName(94), (data.Level + 1).ToString()),
                string.Empty,
                card == null ? null : card.gameObject).transform;
            data.Level = data.Level + 1;

            GameObject levelUp = this._characters[index].transform.Find("LevelUp").gameObject;
            levelUp.SetActive(true);

            // Both tweens reset before playing so the effect replays on every crossed level.
            TweenPosition tweenPosition = levelUp.GetComponent<TweenPosition>();
            tweenPosition.ResetToBeginning();
            tweenPosition.PlayForward();

            TweenAlpha tweenAlpha = levelUp.GetComponent<TweenAlpha>();
            tweenAlpha.ResetToBeginning();
            tweenAlpha.PlayForward();
        }

        go.transform.Find("Slider/Front").GetComponent<UISprite>().fillAmount = value;

        // When the last servant's last segment ends, an empty reward row ends the result directly;
        // otherwise the rewards pop in one by one.
        if (index == LocalPlayerControler.Instance.servantsInfoBeforeBattle.Count - 1 && last)
        {
            if (this._rewardList.Count == 0)
            {
                this._ShowBattleResultOver();
            }
            else
            {
                this._ShowRewardItem();
            }
        }
    }

    /// <summary>
    /// Shows remaining HP for each expedition servant instead of experience. Servant ids come from
    /// the space servant list for the expedition type, and ExpeditionHp is read by the same
    /// position, so both lists must share one order.
    /// </summary>
    private void _SetExpeditionCharactersHp()
    {
        List<int> tempList = new List<int>();

        // Space servant data is keyed by the expedition space type.
        ViStreamInt32 index = new ViStreamInt32((int)SpaceType.ST_Expedition);
        ReceiveDataSpaceServantProperty tempListData;
        LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(index, out tempListData);

        if (tempListData != null)
        {
            for (int i = 0; i < ReceiveDataServantList.Count; i++)
            {
                int id = tempListData.Servants[i].Value;
                // Empty slots have id 0 or below and are skipped, so icons pack into the leading
                // Character slots.
                if (id > 0)
                {
                    tempList.Add(id);
                }
            }
        }

        List<sbyte> ExpeditionHp = AllWndInstance.Instance.ShowBattleResultWndInstance.ExpeditionHp;

        this.characters.SetActive(true);
        this._characters = UnityAssisstant.GetChildren(this.characters, "Character");
        for (int j = 0; j < tempList.Count; j++)
        {
            HeroProperty serventProperty = (HeroProperty)LocalPlayerControler.Instance.LocalPlayer.GetHero(tempList[j]);
            ReHero tempCharacter;
            HeroStruct character = ViSealedDB<HeroStruct>.Data(serventProperty.TemplateId);
            UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(character, out tempCharacter);
            // The level label is shown only for servants with HP left.
            GameObject icon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(
                serventProperty.TemplateId,
                ConsumableObjectType.COT_CHARACTERTEMPLATE),
                Vector3.one * 0.88f,
                Vector3.zero,
                this._characters[j].transform,
                tempCharacter.StarUpData.Rank,
                0,
                false,
                string.Empty,
                string.Empty,
                ExpeditionHp[j] != 0 ? string.Format(UICommon.GetTextName(94), tempCharacter.CurLevel.ToString()) : string.Empty);
            icon.GetComponent<BoxCollider>().enabled = false;

            UILabel label = this._characters[j].transform.Find("Info").GetComponent<UILabel>();
            label.applyGradient = false;
            label.text = UICommon.GreenStr + UICommon.GetTextName(90021400) + "[-]";

            UILabel right = this._characters[j].transform.Find("Label").GetComponent<UILabel>();
            right.text = ExpeditionHp[j] + "%";
            label.transform.localPosition = new Vector3(-right.width / 2, label.transform.localPosition.y, 0);
            right.transform.localPosition = new Vector3(label.width / 2, right.transform.localPosition.y, 0);

            // Same 126-unit centred spacing as the experience layout, but the y position is forced
            // to 0.
            this._characters[j].transform.localPosition = new Vector3(-(tempList.Count - 1) * 126f / 2 + 126 * j, 0, 0);
            UISprite volume = this._characters[j].transform.Find("Slider/Front").GetComponent<UISprite>();
            volume.spriteName = "XueTiao_1";
            // HP is a percentage, so 45 fills the bar to 0.45.
            volume.fillAmount = ExpeditionHp[j] / 100f;

            // Zero HP greys the portrait shader, frame and corner atlases, shows the Death marker
            // and hides the HP label, value and bar.
            if (ExpeditionHp[j] == 0)
            {
                UIItemTempleteFactory.GetTexture(icon.transform).shader = Shader.Find("Unlit/Transparent Greyed");
                UIItemTempleteFactory.SetFrameGrey(icon);
                List<GameObject> corner = UIItemTempleteFactory.GetCorners(icon);
                for (int i = 0; i < corner.Count; i++)
                {
                    corner[i].GetComponent<UISprite>().atlas = this.greyAtlas;
                }

                this._characters[j].transform.Find("Death").gameObject.SetActive(true);
                label.gameObject.SetActive(false);
                this._characters[j].transform.Find("Label").gameObject.SetActive(false);
                this._characters[j].transform.Find("Slider").gameObject.SetActive(false);
            }

            AutoTweenAlpha autoAlpha = this._characters[j].GetComponent<AutoTweenAlpha>();
            AutoTweenValue autoValue = this._characters[j].GetComponent<AutoTweenValue>();
            // The experience tween is disabled so it does not animate over the HP bar.
            autoValue.enabled = false;

            if (!this._characters[j].activeInHierarchy)
            {
                this._characters[j].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Builds hidden reward entries by cloning AnchorCenter/Reward under the rewards row. Some
    /// types are skipped because other sections show them. The entries are then spread out and left
    /// inactive for _ShowRewardItem.
    /// </summary>
    private void _SetReward()
    {
        UILabel label = this.rewards.transform.Find("Title/Label").GetComponent<UILabel>();
        label.text = this._GetTextName(76033);
        UICommon.SetLabEffectByType(label, LabType.FirstTittle);

        GameObject rewardTemplete = this.transform.Find("AnchorCenter/Reward").gameObject;

        // GoldTower rewards are not sent to chat here; DealWithTowerRewardShow sends floor totals
        // instead for ladder types other than 0.
        if (this._spaceType != (int)SpaceType.ST_GoldTower)
        {
            UIDataMgr.Ins.ChatData.ReceiveRewardMsg(this._clearSpaceResult.RewardList);
        }

        int count = 0;
        for (int i = 0; i < this._clearSpaceResult.RewardList.Count; i++)
        {
            // Arena diamonds are stored as the new top-rank reward and flagged on the arena data,
            // not shown as an entry.
            if (this._spaceType == (int)SpaceType.ST_Arena && this._clearSpaceResult.RewardList[i].ItemType ==
                ConsumableObjectType.CASH_GAME)
            {
                UIDataMgr.Ins.ArenaDataNew.NewTopRewardNum = (int)this._clearSpaceResult.RewardList[i].ItemCount;
                UIDataMgr.Ins.ArenaDataNew.IsHadNewRank = true;
                continue;
            }

            // EXP appears on the team bar, so it becomes an entry only for GoldTower.
            if (this._spaceType != (int)SpaceType.ST_GoldTower && this._clearSpaceResult.RewardList[i].ItemType == ConsumableObjectType.EXP)
            {
                continue;
            }

            // Warhorse experience is always shown on the character slots instead.
            if (this._clearSpaceResult.RewardList[i].ItemType == ConsumableObjectType.AT_WARHORSEEXP)
            {
                continue;
            }

            GameObject go = UnityEngine.Object.Instantiate(rewardTemplete) as GameObject;
            // After reparenting, the clone's local transform is copied from the template so it
            // matches it under the new parent.
            go.transform.parent = this.rewards.transform;
            go.transform.localPosition = rewardTemplete.transform.localPosition;
            go.transform.localRotation = rewardTemplete.transform.localRotation;
            go.transform.localScale = rewardTemplete.transform.localScale;

            int reward = 0;
            if (this._spaceType == (int)SpaceType.ST_GoldTower)
            {
                // LadderType 0 shows this floor's table value for gold, diamonds or tower coins.
                // Any other item type keeps 0.
                if (AllWndInstance.Instance.ShowBattleResultWndInstance.LadderType == 0)
                {
                    int floor = AllWndInstance.Instance.ShowBattleResultWndInstance.Floor;
                    switch (this._clearSpaceResult.RewardList[i].ItemType)
                    {
                        case ConsumableObjectType.GOLD:
                            reward = UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[floor].GoldReward;
                            break;

                        case ConsumableObjectType.CASH_GAME:
                            reward = UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[floor].DiamondReward;
                            break;

                        case ConsumableObjectType.TOWER_COIN:
                            reward = UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[floor].CoinReward;
                            break;
                    }

                    // One IsLimit bit per displayed entry, in order. A clear bit zeroes the amount
                    // and shows the limit text. With IsLimit 5 (binary 101), entries 0 and 2 keep
                    // their amounts and entry 1 shows the limit text.
                    int limit1 = AllWndInstance.Instance.ShowBattleResultWndInstance.IsLimit;
                    int bit1 = 1 << count;
                    bool isGetReward1 = (limit1 & bit1) != bit1;
                    if (isGetReward1)
                    {
                        reward = 0;
                        label = go.transform.Find("RewardBtn/Label").GetComponent<UILabel>();
                        label.gameObject.SetActive(true);
                        label.text = UICommon.SuperDeepBrownStr + this._GetTextName(77022) + "[-]";
                    }
                }
                else
                {
                    // Other ladder types show the sum over floors 1 to rewardFloor[count], picked
                    // by display position: 0 is gold, 1 diamonds, 2 tower coins. For example,
                    // rewardFloor[0] = 3 totals the GoldReward of floors 1, 2 and 3. RewardFloor
                    // needs an entry for each displayed position.
                    List<int> rewardFloor = AllWndInstance.Instance.ShowBattleResultWndInstance.RewardFloor;
                    for (int j = 0; j < rewardFloor[count]; j++)
                    {
                        switch (count)
                        {
                            case 0:
                                reward += UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[j + 1].GoldReward;
                                break;

                            case 1:
                                reward += UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[j + 1].DiamondReward;
                                break;

                            case 2:
                                reward += UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[j + 1].CoinReward;
                                break;
                        }
                    }
                }
            }
            else
            {
                // Outside GoldTower the entry shows the server's count as is.
                reward = (int)this._clearSpaceResult.RewardList[i].ItemCount;
            }

            GameObject template = UIItemTempleteFactory.CreateItemTemplete(
                this._clearSpaceResult.RewardList[i],
                Vector3.one * 0.66f,
                Vector3.zero,
                go.transform.Find("RewardBtn"),
                0,
                0,
                false,
                string.Empty,
                string.Empty,
                string.Empty,
                reward.ToString());
            // Sets the template's RightDown label, which carries the amount text, to font size 26.
            template.transform.Find("RightDown").GetComponent<UILabel>().fontSize = 26;
            if (this._clearSpaceResult.RewardList[i].ItemType == ConsumableObjectType.AT_EQUIP)
            {
                UIEventListener.Get(template).onClick = this._EquipInfoOnClick;
            }
            else
            {
                UIEventListener.Get(template).onClick = this._ItemInfoOnClick;
            }

            this._rewardList.Add(go);

            // count tracks displayed entries, which is also the entry's bit position in IsLimit
            // and its index in RewardFloor.
            count++;
        }

        // Spacing is 81 units around zero: 3 entries sit at -81, 0 and 81.
        for (int i = 0; i < count; i++)
        {
            this._rewardList[i].SetActive(false);
            this._rewardList[i].transform.localPosition = new Vector3(-(count - 1) * 81f / 2 + 81 * i, 0, 0);
        }
    }

    /// <summary>
    /// Reveals the reward row. Without an active characters panel it also starts the pop-in (or
    /// finishes the result if the row is empty) after 0.2 s; with characters shown, their tween
    /// callbacks take over that part.
    /// </summary>
    private void _ShowReward()
    {
        this.rewards.SetActive(true);

        if (!(this.characters.activeInHierarchy))
        {
            if (this._rewardList.Count == 0)
            {
                this.Invoke("_ShowBattleResultOver", 0.2f);
            }
            else
            {
                this.Invoke("_ShowRewardItem", 0.2f);
            }

            // Non-zero ladder types send floor totals to chat here, since _SetReward skipped chat
            // for GoldTower.
            if (this._spaceType == (int)SpaceType.ST_GoldTower && AllWndInstance.Instance.ShowBattleResultWndInstance.LadderType != 0)
            {
                this.DealWithTowerRewardShow();
            }
        }
    }

    /// <summary>
    /// Rebuilds the GoldTower reward list with floor totals summed by reward position, using the
    /// same rule as _SetReward, and passes it to chat. Positions past 2 get 0, and RewardFloor
    /// needs an entry for each RewardList item.
    /// </summary>
    private void DealWithTowerRewardShow()
    {
        this.rewardItems.Clear();
        int count = 0;
        for (int i = 0; i < this._clearSpaceResult.RewardList.Count; i++)
        {
            ConsumeItems t;
            t = new ConsumeItems();
            t.ItemID = this._clearSpaceResult.RewardList[i].ItemID;
            t.ItemType = this._clearSpaceResult.RewardList[i].ItemType;

            List<int> rewardFloor = AllWndInstance.Instance.ShowBattleResultWndInstance.RewardFloor;
            int reward = 0;
            for (int j = 0; j < rewardFloor[count]; j++)
            {
                switch (count)
                {
                    case 0:
                        reward += UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[j + 1].GoldReward;
                        break;

                    case 1:
                        reward += UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[j + 1].DiamondReward;
                        break;

                    case 2:
                        reward += UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[j + 1].CoinReward;
                        break;
                }
            }

            t.ItemCount = (uint)reward;
            count++;
            this.rewardItems.Add(t);
        }

        UIDataMgr.Ins.ChatData.ReceiveRewardMsg(this.rewardItems);
    }

    /// <summary>
    /// Pops the next entry in: it scales from 2.5 to 1 with a 0.2 s spring and plays a coin sound.
    /// It reschedules itself every 0.2 s until every entry has popped, so callers must only call it
    /// with a non-empty list.
    /// </summary>
    private void _ShowRewardItem()
    {
        this._rewardList[this._rewardCount].SetActive(true);

        // Depth is raised by 100 per position while the entry scales, so entry 2 gains 200;
        // _ScaleOver takes the same amount back off.
        int deltaDepth = this._rewardCount * 100;
        UIWidget[] widget = this._rewardList[this._rewardCount].GetComponentsInChildren<UIWidget>();

        for (int i = 0; i < widget.Length; i++)
        {
            widget[i].depth += deltaDepth;
        }

        this._rewardList[this._rewardCount].transform.localScale = Vector3.one * 2.5f;
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_Pickup_Coins_06);

        iTween.ScaleTo(this._rewardList[this._rewardCount], iTween.Hash(
            "scale", Vector3.one,
            "time", 0.2f,
            "easetype", iTween.EaseType.spring,
            "oncomplete", "_ScaleOver",
            "oncompletetarget", this.gameObject,
            "oncompleteparams", this._rewardList[this._rewardCount]));

        this._rewardCount++;

        if (this._rewardCount != this._rewardList.Count)
        {
            this.Invoke("_ShowRewardItem", 0.2f);
        }
    }

    /// <summary>
    /// iTween end callback for one entry. The last entry schedules _ShowBattleResultOver after 0.2
    /// s. GoldTower entries whose ladder total has reached its limit show the limit text, and the
    /// depth boost is removed.
    /// </summary>
    private void _ScaleOver(object obj)
    {
        GameObject rewardObj = (GameObject)obj;

        int index = this._rewardList.IndexOf(rewardObj);
        if (index == this._rewardList.Count - 1)
        {
            this.Invoke("_ShowBattleResultOver", 0.2f);
        }

        if (this._spaceType == (int)SpaceType.ST_GoldTower)
        {
            bool show = false;
            // The entry's list position is used to read its item type from RewardList.
            switch (this._clearSpaceResult.RewardList[index].ItemType)
            {
                case ConsumableObjectType.GOLD:
                    if (UIDataMgr.Ins.UILadderDataMgr.GoldReward >= UIDataMgr.Ins.UILadderDataMgr.GoldLimit)
                    {
                        show = true;
                    }

                    break;

                case ConsumableObjectType.CASH_GAME:
                    if (UIDataMgr.Ins.UILadderDataMgr.DiamondReward >= UIDataMgr.Ins.UILadderDataMgr.DiamondLimit)
                    {
                        show = true;
                    }

                    break;

                case ConsumableObjectType.TOWER_COIN:
                    if (UIDataMgr.Ins.UILadderDataMgr.TowerCoinReward >= UIDataMgr.Ins.UILadderDataMgr.TowerCoinLimit)
                    {
                        show = true;
                    }

                    break;
            }

            if (show)
            {
                UILabel label = rewardObj.transform.Find("RewardBtn/Label").GetComponent<UILabel>();
                label.gameObject.SetActive(true);
                label.text = UICommon.SuperDeepBrownStr + this._GetTextName(77022) + "[-]";
            }
        }

        int deltaDepth = index * 100;
        UIWidget[] widget = this._rewardList[index].GetComponentsInChildren<UIWidget>();

        for (int i = 0; i < widget.Length; i++)
        {
            widget[i].depth -= deltaDepth;
        }
    }

    /// <summary>
    /// Passes the player's old and new arena ranks from the window's finish result to _SetArena.
    /// </summary>
    private void _ShowArena()
    {
        this._SetArena((int)AllWndInstance.Instance.ShowBattleResultWndInstance.finishResult.MyOldRank,
            (int)AllWndInstance.Instance.ShowBattleResultWndInstance.finishResult.MyNewRank);
    }

    /// <summary>
    /// A better rank, or a first rank after 0, shows both players with their rank changes and
    /// slides them apart. Any other result shows a single text line. Both paths then schedule
    /// _ShowReward.
    /// </summary>
    private void _SetArena(int lastRank, int curRank)
    {
        // Lower numbers are better. Old rank 120 and new rank 85 qualify, and old rank 0 qualifies
        // with any positive new rank.
        if ((curRank < lastRank) || (lastRank == 0 && curRank > lastRank))
        {
            GameObject left = this.arena.transform.Find("Left").gameObject;
            left.SetActive(true);
            UILabel numLabel = left.transform.Find("No").GetComponent<UILabel>();
            // The number shown is the size of the move: from 120 to 85 shows 35.
            numLabel.text = Mathf.Abs(curRank - lastRank).ToString();
            left.transform.Find("Name").GetComponent<UILabel>().text = Player.LocalPlayer.Name;
            UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(
                Player.LocalPlayer.Property.Avartar.Value,
                ConsumableObjectType.COT_CHARACTERTEMPLATE),
                Vector3.one * 0.88f,
                Vector3.zero,
                left.transform,
                RARITY_LEVEL.RARITY_LEGEND,
                0,
                false,
                string.Empty,
                string.Empty,
                string.Format(UICommon.GetTextName(94), Player.LocalPlayer.Property.Level.Value.ToString()));
            UILabel rankLabel = left.transform.Find("CurRank").GetComponent<UILabel>();
            rankLabel.text = this._GetTextName(522);
            UILabel rankValueLabel = left.transform.Find("CurRankValue").GetComponent<UILabel>();
            rankValueLabel.text = curRank.ToString();
            rankLabel.transform.localPosition = new Vector3(-rankValueLabel.width / 2, rankLabel.transform.localPosition.y, 0);
            rankValueLabel.transform.localPosition = new Vector3(rankLabel.width / 2, rankValueLabel.transform.localPosition.y, 0);

            GameObject right = this.arena.transform.Find("Right").gameObject;
            right.SetActive(true);
            numLabel = right.transform.Find("No").GetComponent<UILabel>();
            numLabel.text = Mathf.Abs(AllWndInstance.Instance.ShowBattleResultWndInstance.finishResult.TargetNewRank -
                                      AllWndInstance.Instance.ShowBattleResultWndInstance.finishResult.TargetOldRank).ToString();
            right.transform.Find("Name").GetComponent<UILabel>().text = UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer.Info.PlayerName;
            UIItemTempleteFactory.CreateItemTemplete(
                UICommon.GetConsumeItems(
                    UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer.Info.ShowID,
                    ConsumableObjectType.COT_CHARACTERTEMPLATE),
                Vector3.one * 0.88f,
                Vector3.zero,
                right.transform,
                RARITY_LEVEL.RARITY_LEGEND,
                0,
                false,
                string.Empty,
                string.Empty,
                string.Format(UICommon.GetTextName(94), UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer.Info.Level.ToString()));
            rankLabel = right.transform.Find("CurRank").GetComponent<UILabel>();
            rankLabel.text = this._GetTextName(522);
            rankValueLabel = right.transform.Find("CurRankValue").GetComponent<UILabel>();
            rankValueLabel.text = AllWndInstance.Instance.ShowBattleResultWndInstance.finishResult.TargetNewRank.ToString();
            rankLabel.transform.localPosition = new Vector3(-rankValueLabel.width / 2, rankLabel.transform.localPosition.y, 0);
            rankValueLabel.transform.localPosition = new Vector3(rankLabel.width / 2, rankValueLabel.transform.localPosition.y, 0);

            // iTween MoveTo takes a world position here, so the local offset of 28 up (left panel)
            // or 28 down (right panel) is converted through the parent first.
            iTween.MoveTo(left, iTween.Hash(
                "position", left.transform.parent.TransformPoint(left.transform.localPosition + new Vector3(0, 28, 0)),
                "time", 0.3f,
                "delay", 0.2f));

            iTween.MoveTo(right, iTween.Hash(
                "position", right.transform.parent.TransformPoint(right.transform.localPosition + new Vector3(0, -28, 0)),
                "time", 0.3f,
                "delay", 0.2f));

            this.Invoke("_ShowReward", 0.5f);
        }
        else
        {
            UILabel rankChange = this.arena.transform.Find("Label").GetComponent<UILabel>();
            rankChange.gameObject.SetActive(true);

            // A new rank of 0 and any other unimproved result use different texts, coloured by the
            // star result.
            if (curRank == 0)
            {
                rankChange.text = string.Format("{0}{1}[-]",
                    this._star > 0 ? UICommon.SuperDeepBrownStr : UICommon.BrownStr,
                    this._GetTextName(15043));
            }
            else
            {
                rankChange.text = string.Format("{0}{1}[-]",
                    this._star > 0 ? UICommon.SuperDeepBrownStr : UICommon.BrownStr,
                    this._GetTextName(521));
            }

            rankChange.effectStyle = UILabel.Effect.None;

            this.Invoke("_ShowReward", 0.2f);
        }

        this.arena.SetActive(true);
    }

    /// <summary>
    /// Fills the trial panel with the best and current values as plain numbers and sets every Icon
    /// child to the ZhanDouShiJian sprite.
    /// </summary>
    private void _ShowDaLuoJinChi()
    {
        this.trial.SetActive(true);

        UILabel label = this.trial.transform.Find("Top").GetComponent<UILabel>();
        label.text = this._GetTextName(682);

        label = this.trial.transform.Find("Cur").GetComponent<UILabel>();
        label.text = this._GetTextName(684);

        label = this.trial.transform.Find("TopValue").GetComponent<UILabel>();
        label.text = UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam.ToString();

        label = this.trial.transform.Find("CurValue").GetComponent<UILabel>();
        label.text = UIDataMgr.Ins.TrialDataNew.TrialPropertyData.CurrentParam.ToString();

        List<GameObject> spriteIcons = UnityAssisstant.GetChildren(this.trial, "Icon");
        for (int i = 0; i < spriteIcons.Count; i++)
        {
            UISprite sprite = spriteIcons[i].GetComponent<UISprite>();
            sprite.spriteName = "ZhanDouShiJian";
            sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Same trial panel with different texts, values formatted through text 15052, and the ShiJian
    /// icon sprite.
    /// </summary>
    private void _ShowLingShouGu()
    {
        this.trial.SetActive(true);

        UILabel label = this.trial.transform.Find("Top").GetComponent<UILabel>();
        label.text = this._GetTextName(685);

        label = this.trial.transform.Find("Cur").GetComponent<UILabel>();
        label.text = this._GetTextName(686);

        label = this.trial.transform.Find("TopValue").GetComponent<UILabel>();
        label.text = string.Format(this._GetTextName(15052), UIDataMgr.Ins.TrialDataNew.TrialPropertyData.TopParam);

        label = this.trial.transform.Find("CurValue").GetComponent<UILabel>();
        label.text = string.Format(this._GetTextName(15052), UIDataMgr.Ins.TrialDataNew.TrialPropertyData.CurrentParam);
        List<GameObject> spriteIcons = UnityAssisstant.GetChildren(this.trial, "Icon");
        for (int i = 0; i < spriteIcons.Count; i++)
        {
            UISprite sprite = spriteIcons[i].GetComponent<UISprite>();
            sprite.spriteName = "ShiJian";
            sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Shows the element score: the current value starts at Score minus AliveKillScore, a "+" popup
    /// rises and fades, and after 1 s the value counts up to Score over 1 s. With Score 500 and
    /// AliveKillScore 80 the label starts at 420, shows +80 and counts to 500.
    /// </summary>
    private void _ShowElement()
    {
        this.element.SetActive(true);

        UILabel topValue = this.element.transform.Find("TopValue").GetComponent<UILabel>();
        topValue.text = UIDataMgr.Ins.UIMasterData.ElementResult.MaxScore.ToString();

        UILabel curValue = this.element.transform.Find("CurValue").GetComponent<UILabel>();
        curValue.text = (UIDataMgr.Ins.UIMasterData.ElementResult.Score - LevelSettleDataMoudle.AliveKillScore).ToString();

        UILabel addValue = this.element.transform.Find("AddValue").GetComponent<UILabel>();
        addValue.text = "+" + LevelSettleDataMoudle.AliveKillScore;
        addValue.gameObject.SetActive(false);
        addValue.transform.localScale = Vector3.zero;

        // The popup tweens are configured while disabled, then reset and enabled together so they
        // start from their first frame.
        TweenScale tweenScale = addValue.GetComponent<TweenScale>();
        tweenScale.from = Vector3.zero;
        tweenScale.to = Vector3.one;
        tweenScale.duration = 0.4f;
        tweenScale.enabled = false;

        TweenAlpha tweenAlpha = addValue.GetComponent<TweenAlpha>();
        tweenAlpha.from = 1f;
        tweenAlpha.to = 0f;
        tweenAlpha.duration = 0.6f;
        tweenAlpha.delay = 0.4f;
        tweenScale.enabled = false;

        TweenPosition tweenPosition = addValue.GetComponent<TweenPosition>();
        tweenPosition.duration = 0.6f;
        tweenPosition.delay = 0.4f;
        tweenPosition.enabled = false;
        // When the rise finishes, OnFinished hides the popup.
        tweenPosition.AddOnFinished(new EventDelegate.Callback(this.OnFinished));

        addValue.gameObject.SetActive(true);
        tweenScale.ResetToBeginning();
        tweenScale.enabled = true;
        tweenAlpha.ResetToBeginning();
        tweenScale.enabled = true;
        // The popup starts 5 units right of the current value's right edge and rises 24 units.
        tweenPosition.from = new Vector3(curValue.transform.localPosition.x + curValue.width + 5, addValue.transform.localPosition.y, 0);
        tweenPosition.to = tweenPosition.from + new Vector3(0, 24, 0);
        tweenPosition.ResetToBeginning();
        tweenPosition.enabled = true;

        iTween.ValueTo(this.gameObject, iTween.Hash(
            "from", UIDataMgr.Ins.UIMasterData.ElementResult.Score - LevelSettleDataMoudle.AliveKillScore,
            "to", UIDataMgr.Ins.UIMasterData.ElementResult.Score,
            "delay", 1,
            "time", 1,
            "easetype", iTween.EaseType.linear,
            "onupdatetarget", this.gameObject,
            "onupdate", "_SetAddScoreIng",
            "oncompletetarget", this.gameObject,
            "oncomplete", "_SetAddScoreEnd",
            "ignoretimescale", false));
    }

    private void OnFinished()
    {
        this.element.transform.Find("AddValue").gameObject.SetActive(false);
    }

    /// <summary>
    /// The counting callback truncates iTween's float to a whole number for display.
    /// </summary>
    private void _SetAddScoreIng(float value)
    {
        this.element.transform.Find("CurValue").GetComponent<UILabel>().text = ((int)value).ToString();
    }

    /// <summary>
    /// The end callback writes the exact final Score.
    /// </summary>
    private void _SetAddScoreEnd()
    {
        this.element.transform.Find("CurValue").GetComponent<UILabel>().text =
            UIDataMgr.Ins.UIMasterData.ElementResult.Score.ToString();
    }

    /// <summary>
    /// Formats seconds as minutes and seconds, each padded to two digits. 125 gives "02:05";
    /// minutes are not capped at 59, so 3600 gives "60:00".
    /// </summary>
    private string _GetTimeBySecond(int second)
    {
        int ss = second % 60;
        int mm = (second - ss) / 60;

        string str = string.Empty;
        if (mm < 10)
        {
            str = str + "0" + mm;
        }
        else
        {
            str += mm;
        }

        if (ss < 10)
        {
            str = str + ":0" + ss;
        }
        else
        {
            str = str + ":" + ss;
        }

        return str;
    }

    /// <summary>
    /// Shows the floor reached. LadderType 0 hides the extra label; other types centre the two
    /// labels with a 24-unit gap.
    /// </summary>
    private void _ShowLadderInfo()
    {
        this.ladder.SetActive(true);

        UILabel label = this.ladder.transform.Find("Label").GetComponent<UILabel>();

        UILabel label1 = this.ladder.transform.Find("Info").GetComponent<UILabel>();
        label1.text = string.Format(this._GetTextName(77021), AllWndInstance.Instance.ShowBattleResultWndInstance.Floor);

        if (AllWndInstance.Instance.ShowBattleResultWndInstance.LadderType == 0)
        {
            label.gameObject.SetActive(false);
        }
        else
        {
            label.text = this._GetTextName(77020);
            // With widths 60 and 100, the first label sits at -62 and the second at 42.
            label.transform.localPosition = new Vector3(-(label1.width + 24) / 2f, 0f, 0f);
            label1.transform.localPosition = new Vector3((label.width + 24) / 2f, 0f, 0f);
        }
    }

    private void _ShowFailure()
    {
        this.failure.transform.Find("Title/Label").GetComponent<UILabel>().text = this._GetTextName(77280);
        this.failure.transform.Find("Tip").GetComponent<UILabel>().text = this._GetTextName(399);
        this.failure.SetActive(true);
    }

    /// <summary>
    /// Final step of every path: it assigns the back button handler and shows the quit hint. A
    /// New_SkyMonster win also starts a countdown that closes the panel by itself.
    /// </summary>
    private void _ShowBattleResultOver()
    {
        UIEventListener.Get(this.backBtn).onClick = this._BackBtnOnClick;
        this.quit.gameObject.SetActive(true);
        if (this._spaceType == (int)SpaceType.ST_New_SkyMonster && this._star > 0)
        {
            UILabel label = this.quit.GetComponent<UILabel>();
            label.text = string.Format(UICommon.GetTextName(90021410), 3);
            // The first tick runs after 1 s and then once every second.
            this.InvokeRepeating("OnCountDownRoll", 1, 1);
        }
    }

    private void _ShowLingZhen()
    {
    }

    private void _ShowConfirm()
    {
    }

    private void _ShowConfirmOver()
    {
    }

    private void _SetConfirmBtnUIEventListener()
    {
    }

    private void _SetTexture()
    {
    }

    /// <summary>
    /// Each tick lowers the count and updates the label, so it shows 2, 1, 0. At 0 the repeat is
    /// cancelled, the panel closes and the ReadyRoll request is sent.
    /// </summary>
    public void OnCountDownRoll()
    {
        UILabel label = this.quit.GetComponent<UILabel>();
        this.count--;
        label.text = string.Format(UICommon.GetTextName(90021410), this.count);

        if (this.count <= 0)
        {
            this.CancelInvoke("OnCountDownRoll");
            this.CloseUI();
            PlayerClientCellInvoker.ReadyRoll(Player.LocalPlayer);
        }
    }
}
