/*
 * Tracks the local player's treasure-dig flow and builds the dialog models for the treasure NPCs
 * and boxes, all through one lazily created shared instance. Digging, visiting the treasure
 * publisher and challenging an elite all route to a trigger. If the trigger's space (the trigger
 * ID divided by 10000) is the current space, the trigger is added at once. Otherwise the trigger
 * type is stored in the instance so it can be read after switching space, and way-guiding starts
 * either way. Dig events first show an info window for some types; closing it runs the end
 * handler. That handler spawns the local monster, opponent or box, opens its dialog, and finally
 * marks the dig as ended so a new one can begin.
 */
using System.Collections.Generic;
using UnityEngine;


public class LingZangMgr
{
    /// <summary>
    /// Template ID passed as the NPC UI data for every treasure box dialog, and written into the
    /// box trigger before the box NPC is spawned.
    /// </summary>
    public const int TreasureBox_MonsterID = 61;
    /// <summary>
    /// A new dig starts only from NONE or END_DIGGING. Starting a dig sets BEGIN_DIG, and the event
    /// end handler sets END_DIGGING; IN_DIGGING is never assigned here.
    /// </summary>
    public enum CurDigStateType
    {
        NONE,               //无灵藏
        BEGIN_DIG,          //开始挖掘状态
        IN_DIGGING,         //正在挖掘状态
        END_DIGGING,        //挖掘结束状态
    }

    /// <summary>
    /// Values are cast directly from the player's numeric TreasureSysStatus, so each member's
    /// position in this list must match the number it stands for.
    /// </summary>
    public enum LingZangStateType
    {
        STATUS_OPEN,		        //开始寻宝							
        STATUS_DOING,               //进行寻宝中
        STATUS_FINISH,		        //寻宝结束，未领取奖励
        STATUS_GET_REWARD_FINISH,  //已领取当日奖励
        STATUS_NOT_OPEN,	        //未到开启等级
    }

    CurDigStateType _curDigState = CurDigStateType.NONE;

    // 记录从空间切换到基地的状态，如果是空间切换到基地才播放界面特效
    bool m_IsDigTransSpace = false;

    /// <summary>
    /// Set to true by the button in the STATUS_OPEN dialog; other code reads or resets it through
    /// IsGetTreasureMap.
    /// </summary>
    bool _isGetTreasureMap = false;

    /// <summary>
    /// Trigger type remembered when the target trigger lies in another space, so it can be applied
    /// after the space switch; this class only writes it.
    /// </summary>
    DigTreasureTriggerItem.DigTreasureTriggerType _curTriggerType = DigTreasureTriggerItem.DigTreasureTriggerType.None;
    /// <summary>
    /// Elite data kept alongside the pending trigger type when an elite challenge targets another
    /// space.
    /// </summary>
    int _eliteID = 0;
    int _eliteShowTriggerID = 0;

    /// <summary>
    /// Treasure chosen when a dig starts. The space and PVP fight buttons read its TreasureID, and
    /// the space handler reads its TriggerID, so they rely on a dig having been started first.
    /// </summary>
    TreasureProperty m_CurTreasure;

    /// <summary>
    /// Opponent data stored by OnProcessTreasurePVP just before the PVP event is dispatched.
    /// </summary>
    PlayerBasePorperty m_TreasurePVPInfo;

    /// <summary>
    /// NPC info from the latest ProcessDigEvent. The box handler reads its TriggerID and NPCIndex;
    /// PVP dispatch overwrites it with a default value.
    /// </summary>
    NPCProperty m_NpcInfo;

    private static LingZangMgr _mInstance = null;
    /// <summary>
    /// Created on first access; every caller shares this one instance and its dig state.
    /// </summary>
    public static LingZangMgr Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new LingZangMgr();
            }
            return _mInstance;
        }
    }

    public CurDigStateType CurDigState
    {
        get
        {
            return _curDigState;
        }
        set
        {
            _curDigState = value;
        }
    }

    public bool IsDigTransSpace
    {
        get
        {
            return m_IsDigTransSpace;
        }
        set
        {
            m_IsDigTransSpace = value;
        }
    }

    public bool IsGetTreasureMap
    {
        get
        {
            return _isGetTreasureMap;
        }
        set
        {
            _isGetTreasureMap = value;
        }
    }

    public DigTreasureTriggerItem.DigTreasureTriggerType CurTriggerType
    {
        get
        {
            return _curTriggerType;
        }
        set
        {
            _curTriggerType = value;
        }
    }

    public int EliteID
    {
        get
        {
            return _eliteID;
        }
        set
        {
            _eliteID = value;
        }
    }

    public int EliteShowTriggerID
    {
        get
        {
            return _eliteShowTriggerID;
        }
        set
        {
            _eliteShowTriggerID = value;
        }
    }

    public LingZangStateType GetLingZangCurState()
    {
        return (LingZangStateType)(Player.LocalPlayer.Property.TreasureSysStatus.Value);                     //灵藏进度
    }

    /// <summary>
    /// 主宰罗盘寻宝状态
    /// </summary>
    /// <returns></returns>                                                    
    public InteractionModel GetLingZangNpcStatus()
    {
        // STATUS_NOT_OPEN and any value outside the enum fall to the default case and return null,
        // so callers get no dialog.
        LingZangStateType states = (LingZangStateType)Player.LocalPlayer.Property.TreasureSysStatus.Value;
        switch (states)
        {
            case LingZangStateType.STATUS_OPEN:
                MultiFunctionModel model = new MultiFunctionModel();
                InteractionManager.NPC.SetNPCUIData(model, 4);
                model.Remark = "来试试手气，开藏宝图吧!";

                model.Title = "主宰罗盘";
                model.ButtonTips = ViSealedDB<UITextStruct>.Data(458).Name;
                // The click only raises the flag; nothing here sends a request.
                model.ButtonClickBack = (object val) =>
                {
                    _isGetTreasureMap = true;
                };
                model.IsForce = false;
                return model;
            case LingZangStateType.STATUS_DOING:
                DecorateNPCModel decorateModel = new DecorateNPCModel();
                InteractionManager.NPC.SetNPCUIData(decorateModel, 4);
                decorateModel.Remark = "正在寻宝中!";
                return decorateModel;
            case LingZangStateType.STATUS_FINISH:
                MultiFunctionModel finishModel = new MultiFunctionModel();
                InteractionManager.NPC.SetNPCUIData(finishModel, 4);
                finishModel.Remark = "这是你应得的酬劳";
                finishModel.Title = "寻宝分脏";
                finishModel.ButtonTips = ViSealedDB<UITextStruct>.Data(458).Name;
                finishModel.ButtonClickBack = (object val) =>
                {

                };
                finishModel.IsForce = false;
                return finishModel;
            case LingZangStateType.STATUS_GET_REWARD_FINISH:
                DecorateNPCModel rewardFinish = new DecorateNPCModel();
                InteractionManager.NPC.SetNPCUIData(rewardFinish, 4);
                rewardFinish.Remark = "您已经领取过奖励啦，请明天再来吧！";
                return rewardFinish;

            default:
                return null;
        }
    }

    /// <summary>
    /// Refreshes the task panel's treasure info and effect only when the main window component
    /// exists; otherwise the call does nothing.
    /// </summary>
    public void GetTreasureMapEnd()
    {
        if (AllWndInstance.Instance.MainWndInstance.Comp != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.SwitchAndShowTreasureInfo();
            AllWndInstance.Instance.MainWndInstance.Comp.TaskScript.PlayEffect();
        }
    }

    public void GoToTreasurePublisher()
    {
        IntercationNPCModel intercationData = NPCManagerByInteraction.Instance.IntercationNPCManager.GetNPCByType(IntercationType.TREASURE_Publisher);
        // Integer division keeps the space part, e.g. trigger 1020035 gives 102, which is then
        // compared with the current space ID.
        int id = intercationData.TriggerID / 10000;
        if (id == GameWorld.Instance.SpaceID)
        {
            // In the same space the trigger can be placed right away with the Publisher type and
            // no elite ID.
            TriggerMnanager.Instance.AddTreasureTrigger(intercationData.TriggerID, DigTreasureTriggerItem.DigTreasureTriggerType.Publisher, 0);
        }
        else
        {
            // In another space only the type is remembered; the trigger has to be added after
            // arriving.
            _curTriggerType = DigTreasureTriggerItem.DigTreasureTriggerType.Publisher;
        }
        // Way-guiding starts in both cases, so the player is routed to the trigger even across
        // spaces.
        WayGuideManangerN.Instance.Start(intercationData.TriggerID);
    }

    public InteractionModel GetTreasureBoxStatus(int id)
    {
        bool isOpened = false;
        int boxLevel = 0;
        IntercationNPCModel intercationData = NPCManagerByInteraction.Instance.IntercationNPCManager.GetNPCByID(id);
        if (intercationData != null)
        {
            boxLevel = intercationData.Level;
        }

        // Linear scan of the player's opened boxes; a match on the box ID means this box was
        // already opened and only the plain dialog is shown.
        for (int i = 0; i < Player.LocalPlayer.Property.BoxList.Array.Count; ++i)
        {
            if (Player.LocalPlayer.Property.BoxList.Array[i].Property.Value == id)
            {
                isOpened = true;
                break;
            }
        }

        if (isOpened)
        {
            DecorateNPCModel model = new DecorateNPCModel();
            InteractionManager.NPC.SetNPCUIData(model, TreasureBox_MonsterID);
            model.Remark = UICommon.GetTextName(15393);
            model.RoleName = UICommon.GetTextName(15391);

            return model;
        }
        else
        {
            MultiFunctionModel model = new MultiFunctionModel();
            InteractionManager.NPC.SetNPCUIData(model, TreasureBox_MonsterID);
            model.RoleName = UICommon.GetTextName(15391);
            model.Remark = UICommon.GetTextName(15394);
            model.Title = UICommon.GetTextName(15395);
            model.ButtonTips = ViSealedDB<UITextStruct>.Data(458).Name;
            
            string colorHand = string.Empty;
            // The required level is tinted by comparison with the player's level, e.g. level 30
            // against NeedLevel 25 gives the green tag and level 20 gives the red one; "[-]"
            // closes the tag.
            if ((int)Player.LocalPlayer.Property.Level >= intercationData.NeedLevel)
            {
                colorHand = "[00FF00]";
            }
            else
            {
                colorHand = "[FF0000]";
            }
            model.TimesTips = UICommon.GetTextName(15389) + colorHand + intercationData.NeedLevel.ToString() + "[-]";
            model.ButtonClickBack = (object val) =>
            {
                // The button only sends the open request with the box ID; no local state changes
                // here.
                PlayerClientCellInvoker.OpenTreasureBox(Player.LocalPlayer, id);
            };
            model.IsForce = false;
            return model;
        }
    }

    public InteractionModel GetTreasureEliteStatus(int id)
    {
        return null;
    }

    // 打开寻宝组队界面
    void OpenAboutTeamWnd(int MonsterID)
    {

    }

    /// <summary>
    /// 手动寻宝
    /// </summary>
    public void ManualFineTreasure()
    {
        // With an empty treasure list no dig is started and the dig state stays as it was.
        if (UIDataMgr.Ins.LingZang.TreasureList.Count == 0)
        {
            return;
        }
        OnConfirmManualFindTreasure();
    }

    /// <summary>
    /// 确认寻宝
    /// </summary>
    void OnConfirmManualFindTreasure()
    {
        // Guards against restarting while a dig is under way: after BEGIN_DIG, further calls do
        // nothing until the end handler sets END_DIGGING.
        if (_curDigState == CurDigStateType.NONE || _curDigState == CurDigStateType.END_DIGGING)
        {
            // 开启挖宝流程
            _curDigState = CurDigStateType.BEGIN_DIG;

            //选择最新的任务
            m_CurTreasure = UIDataMgr.Ins.LingZang.CurTreasureProterty; 

            // The trigger comes from the treasure picked as current in the UI data rather than
            // from a caller.
            HayUtil.Debug.Log("ManualFineTreasure:" + m_CurTreasure.TriggerID);
            // Same space test as for the publisher: trigger ID / 10000 compared with the current
            // space ID.
            int id = m_CurTreasure.TriggerID / 10000;
            if (id == GameWorld.Instance.SpaceID)
            {
                TriggerMnanager.Instance.AddTreasureTrigger(m_CurTreasure.TriggerID, DigTreasureTriggerItem.DigTreasureTriggerType.Dig, 0);
            }
            else
            {
                _curTriggerType = DigTreasureTriggerItem.DigTreasureTriggerType.Dig;
            }
            WayGuideManangerN.Instance.Start(m_CurTreasure.TriggerID);
        }
    }

    /// <summary>
    /// Unlike a dig, no dig-state guard is applied, so this can run at any time; for another space
    /// both the elite ID and the trigger ID are stored for later display.
    /// </summary>
    public void ChallengeEliteMonByTriggerID(int triggerID, int eliteID)
    {
        int id = triggerID / 10000;
        if (id == GameWorld.Instance.SpaceID)
        {
            TriggerMnanager.Instance.AddTreasureTrigger(triggerID, DigTreasureTriggerItem.DigTreasureTriggerType.EliteMonster, eliteID);
        }
        else
        {
            _curTriggerType = DigTreasureTriggerItem.DigTreasureTriggerType.EliteMonster;
            _eliteID = eliteID;
            _eliteShowTriggerID = triggerID;
        }
        WayGuideManangerN.Instance.Start(triggerID);
    }

    /// <summary>
    /// Same empty-list check as ManualFineTreasure, but the caller supplies the trigger.
    /// </summary>
    public void DigTreasureByTriggerID(int triggerID)
    {
        if (UIDataMgr.Ins.LingZang.TreasureList.Count == 0)
        {
            return;
        }
        OnConfirmDigTreasureByTriggerID(triggerID);
    }

    void OnConfirmDigTreasureByTriggerID(int triggerID)
    {
        // Same guard and flow as OnConfirmManualFindTreasure. m_CurTreasure is still refreshed
        // from the UI data even though routing uses the given triggerID, so later handlers read
        // that treasure.
        if (_curDigState == CurDigStateType.NONE || _curDigState == CurDigStateType.END_DIGGING)
        {
            // 开启挖宝流程
            _curDigState = CurDigStateType.BEGIN_DIG;

            // 获取当前指定的灵藏进度
            m_CurTreasure = UIDataMgr.Ins.LingZang.CurTreasureProterty; 
            int id = triggerID / 10000;
            if (id == GameWorld.Instance.SpaceID)
            {
                TriggerMnanager.Instance.AddTreasureTrigger(triggerID, DigTreasureTriggerItem.DigTreasureTriggerType.Dig, 0);
            }
            else
            {
                _curTriggerType = DigTreasureTriggerItem.DigTreasureTriggerType.Dig;
            }
            WayGuideManangerN.Instance.Start(triggerID);
        }
    }

    // NPC事件响应，特效表现
    public void ProcessDigEvent(int eventType, int param, NPCProperty npcInfo, int param1 = 0)
    {
        HayUtil.Debug.LogWarning("ProcessDigEvent eventType:" + eventType + " param:" + param);
        // Stored before dispatch because the box handler may run later, when the info window
        // closes.
        m_NpcInfo = npcInfo;
        EventShowEffect((IntercationType)eventType, param);
    }
    void EventShowEffect(IntercationType type, int param)
    {
        switch (type)
        {
            // Reward events skip the info window and go straight to the end handler, which claims
            // the reward.
            case IntercationType.TREASURE_REWARD:
                {
                    // 走最后一段, 提交奖励
                    OnEventShowEffectEnd((int)type, param);
                }
                break;
            case IntercationType.TREASURE_SPACE:                                    //空间怪
            case IntercationType.TREASURE_PVP:                                      //pvp
            // The three types share the info window and differ only in its text; for a box, param
            // is formatted into the text.
            case IntercationType.TREASURE_BOX:
                {
                     string text = "";
                     
                    if(type == IntercationType.TREASURE_SPACE)
                    {
                        text = UICommon.GetTextName(700004);
                    }
                    else if(type == IntercationType.TREASURE_PVP)
                    {
                        text = UICommon.GetTextName(700005);
                    }
                    else if(type == IntercationType.TREASURE_BOX)
                    {
                        text = string.Format(UICommon.GetTextName(700006), param.ToString());
                    }

                    // The window must be active before its component gets data. The close callback
                    // set next carries the same type and param into OnEventShowEffectEnd.
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DigTreasureInfo);
                    AllWndInstance.Instance.DigTreasureInfoWndInstance.Comp.SetData(text, (int)type, param);
                    AllWndInstance.Instance.DigTreasureInfoWndInstance.Comp.OnCloseCallBack = this.OnEventShowEffectEnd;
                }
                break;
            case IntercationType.TREASURE_ELITE:
                {

                }
                break;
            case IntercationType.TREASURE_BOSS:
                {

                }
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Runs either directly for rewards or when the info window closes. Every path except the two
    /// early returns ends by setting END_DIGGING.
    /// </summary>
    void OnEventShowEffectEnd(int eventType, int param)
    {
        switch ((IntercationType)eventType)
        {
            case IntercationType.TREASURE_REWARD:
                {
                    // Claims the reward, passing the event type as a short.
                    PlayerClientCellInvoker.GainLastTreasureReward(Player.LocalPlayer, (short)eventType);
                }
                break;
            case IntercationType.TREASURE_SPACE:
                {
                    // For space monsters, param is the battle ID used to look up the monster,
                    // name, story and note text.
                    var treasureShowData = UIDataMgr.Ins.LingZang.GetTreasureBattleShowDataByBattleID(param);
                    var monsterStruct = ViSealedDB<MonsterBasic>.GetData(treasureShowData.MonsterID);
                    PVEPVPNPCModel model = new PVEPVPNPCModel();
                    InteractionManager.NPC.SetNPCUIData(model, treasureShowData.MonsterID);
                    model.RoleName = ViSealedDB<UITextStruct>.Data(treasureShowData.Name).Name;
                    model.Remark = ViSealedDB<UITextStruct>.Data(treasureShowData.Story).Name;
                    model.Title = ViSealedDB<UITextStruct>.Data(treasureShowData.Note).Name;
                    model.ButtonTips = ViSealedDB<UITextStruct>.Data(15009).Name;
                    model.PassButtonTips = ViSealedDB<UITextStruct>.Data(185).Name;
                    model.IsForce = true;
                    // The fight button fills formation data with the current treasure's ID, then
                    // opens the formation UI only if the main window is open.
                    model.ButtonClickBack = (object val) =>
                    {
                        FormationBaseData tempData = new FormationBaseData();
                        tempData.FormationType = IntercationType.TREASURE_SPACE;
                        tempData.LevelID = (uint)m_CurTreasure.TreasureID;
                        AllWndInstance.Instance.FormationWndInstance.SetTreasureLevelData(tempData);
                        if (AllWndInstance.Instance.MainWndInstance.IsOpen())
                        {
                            AllWndInstance.Instance.MainWndInstance.Comp.OpenUIFormation();
                        }
                    };
                    // The pass button skips the fight and claims the reward directly.
                    model.PassButtonClickBack = (object val) =>
                    {
                        PlayerClientCellInvoker.GainLastTreasureReward(Player.LocalPlayer, (short)eventType);
                    };
                    InteractionManager.NPC.OpenDilogWin(model);

                    TriggerObjectStruct triggerStruct = LevelMainLogicModule.Instance.GetTrigger(m_CurTreasure.TriggerID);
                    SpaceNpcProperty npcData = new SpaceNpcProperty();
                    // The spawned monster gets a random ID drawn from 0 to its template ID rather
                    // than a server ID.
                    npcData.ID = (ulong)ViRandom.Value(0, treasureShowData.MonsterID);
                    npcData.TemplateID = (uint)treasureShowData.MonsterID;
                    npcData.MaxHP = (uint)monsterStruct.MaxHP;

                    // Spawn distance is the player's radius plus the monster radius scaled by
                    // 1/100, e.g. player radius 0.5 and monster radius 50 place it 1.0 in front of
                    // the player.
                    float len = cCharacterManager.Player.CharacterRadius + monsterStruct.Radius / 100.0f;
                    Vector3 generatePos = cCharacterManager.Player.Root.transform.forward * len + cCharacterManager.Player.RootPosition;
                    npcData.Pos.x = generatePos.x;
                    npcData.Pos.z = generatePos.y;
                    npcData.Pos.y = generatePos.z;

                    // The NPC is registered in the scene, then its character is created, and only
                    // after that can it be fetched by ID.
                    GameWorld.Instance.Scene.AddNpc(npcData);
                    LocalPlayerControler.Instance.CreateNPC(npcData, true, true, 0f, true);
                    var chara = cCharacterManager.GetCharacterInAllGroup(npcData.ID);
                    // Disabling the main controller and the AI keeps the monster standing still;
                    // it is then turned to face the player.
                    chara.MainControllerState = false;

                    if (chara.AI != null)
                    {
                        chara.AI.AIDeactived();
                    }
                    chara.PlayAction(MecanimaControlParameter.MecanimaState_Name[141]); //站立
                    chara.Root.transform.LookAt(cCharacterManager.Player.RootPosition, Vector3.up);                    
                    // The spawned ID is recorded in the UI data so other code can find this
                    // character.
                    UIDataMgr.Ins.LingZang.PVEPVPNPCID = npcData.ID;

                    chara.RoleHeadbar.InitName(HeadNameColorType.LingZangPVEOrBox, ViSealedDB<UITextStruct>.Data(treasureShowData.Name).Name);
                }
                break;
            case IntercationType.TREASURE_PVP:
                {
                    // The opponent's appearance comes from the hero table by ShowID; if it is
                    // missing, the handler returns before END_DIGGING is set, so the dig state is
                    // left unchanged.
                    var dig = ViSealedDB<HeroStruct>.GetData(m_TreasurePVPInfo.ShowID);
                    if (dig == null)
                    {
                        HayUtil.Debug.LogError("cannot find treasurePVP hero:" + m_TreasurePVPInfo.ShowID);
                        return;
                    }
                    
                    float len = cCharacterManager.Player.CharacterRadius + dig.Radius / 100.0f;
                    Vector3 generatePos = cCharacterManager.Player.Root.transform.forward * len + cCharacterManager.Player.RootPosition;

                    // Table scale is in hundredths, e.g. 100 gives 1.0.
                    float scale = dig.Scale * 0.01f;
                    float dir = 0;
                    // The ID is a random number plus the opponent's player ID.
                    ulong id = (ulong)ViRandom.Value(0, 100000000) + (ulong)m_TreasurePVPInfo.PlayerID;


                    // Created as a local neutral character whose commands stay local only.
                    cCharacterManager.Instance.CreateLocalCharacter(id
                                   , (uint)m_TreasurePVPInfo.ShowID
                                   , generatePos
                                   , scale
                                   , dir
                                   , 0
                                   , LocalEntityCamp.Camp_LocalNeutral
                                   , true
                                   , true
                                   , LocalEntityControlMode.LECM_LOCALMASTER
                                   , LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL);
                    var chara = cCharacterManager.GetCharacterInAllGroup(id);
                    chara.Root.transform.LookAt(cCharacterManager.Player.RootPosition, Vector3.up);
                    UIDataMgr.Ins.LingZang.PVEPVPNPCID = id;

                    chara.RoleHeadbar.InitTitleAndName(HeadNameColorType.LingZangPVP, string.Empty, UICommon.GetTextName(dig.NameID));

                    PVEPVPNPCModel model = new PVEPVPNPCModel();
                    InteractionManager.NPC.SetNPCUIData(model, m_TreasurePVPInfo.ShowID);
                    model.Remark = UICommon.GetTextName(644001);
                    model.Title = m_TreasurePVPInfo.PlayerName;
                    model.RoleName = m_TreasurePVPInfo.PlayerName + "  LV" + m_TreasurePVPInfo.Level.ToString();
                    model.ButtonTips = ViSealedDB<UITextStruct>.Data(15009).Name;
                    model.PassButtonTips = ViSealedDB<UITextStruct>.Data(185).Name;
                    model.IsForce = true;
                    model.ButtonClickBack = (object val) =>
                    {
                        FormationBaseData tempData = new FormationBaseData();
                        tempData.FormationType = IntercationType.TREASURE_PVP;
                        tempData.LevelID = (uint)m_CurTreasure.TreasureID;
                        AllWndInstance.Instance.FormationWndInstance.SetTreasurePvpData(tempData);
                        if (AllWndInstance.Instance.MainWndInstance.IsOpen())
                        {
                            AllWndInstance.Instance.MainWndInstance.Comp.OpenUIFormation();
                        }
                    };
                    model.PassButtonClickBack = (object val) =>
                    {
                        PlayerClientCellInvoker.GainLastTreasureReward(Player.LocalPlayer, (short)eventType);
                    };
                    InteractionManager.NPC.OpenDilogWin(model);
                }
                break;
            case IntercationType.TREASURE_BOX:
                {
                    // The trigger's monster ID is overwritten with the box template before the NPC
                    // data is built from it.
                    TriggerObjectStruct triggerStruct = LevelMainLogicModule.Instance.GetTrigger(m_NpcInfo.TriggerID);
                    triggerStruct.MonsterID = TreasureBox_MonsterID;
                    SpaceNpcProperty npcData = new SpaceNpcProperty();
                    npcData.ID = (ulong)m_NpcInfo.NPCIndex;
                    npcData.TemplateID = (uint)triggerStruct.MonsterID;
                    var data = ViSealedDB<MonsterBasic>.Data(triggerStruct.MonsterID);
                    // With no template data the handler returns before END_DIGGING is set.
                    if (data == null)
                    {
                        return;
                    }
                    npcData.MaxHP = (uint)data.MaxHP;
					// Trigger coordinates are divided by 100 before use, with the trigger's Y
					// going to z and its Z to y.
					npcData.Pos.x = triggerStruct.Pos.X / 100;
					npcData.Pos.z = triggerStruct.Pos.Y / 100;
                    npcData.Pos.y = triggerStruct.Pos.Z / 100;
                    GameWorld.Instance.Scene.AddNpc(npcData);
                    LocalPlayerControler.Instance.CreateNPC(npcData, true, true, 0f, true);

                    var chara = cCharacterManager.GetCharacterInAllGroup(npcData.ID);      
                    // The box plays the action at index 6 and has its main controller turned off,
                    // so it stays in place.
                    chara.PlayAction(MecanimaControlParameter.MecanimaState_Name[6]);      //坐下
                    chara.MainController.SetActive(false);
                    string name = UICommon.GetTextName(15397);
                    chara.RoleHeadbar.InitName(HeadNameColorType.LingZangPVEOrBox, name);
                }
                break;
            case IntercationType.TREASURE_ELITE:
                {

                }
                break;
            case IntercationType.TREASURE_BOSS:
                {

                }
                break;
            default:
                break;
        }

        // Reached by every path that does not return early, allowing the next dig to start.
        _curDigState = CurDigStateType.END_DIGGING;
    }

    /// <summary>
    /// 灵藏pvp
    /// </summary>
    /// <param name="targetInfo"></param>
    public void OnProcessTreasurePVP(PlayerBasePorperty targetInfo)
    {
        // Must be set before dispatch because the PVP handler reads it; a default NPC info is
        // passed since the PVP path does not use it.
        m_TreasurePVPInfo = targetInfo;
        ProcessDigEvent((int)IntercationType.TREASURE_PVP, 0, default(NPCProperty));
    }

    /// <summary>
    /// 死亡或野外副本时关闭灵藏npc状态
    /// </summary>
    public void ShowLingZangNpc(bool bShow)
    {
        // Shows or hides the root of every interaction NPC's character; NPCs without a spawned
        // character are skipped.
        Dictionary<int, IntercationNPCModel> npcDic = NPCManagerByInteraction.Instance.IntercationNPCManager.GetNPC();

        foreach (IntercationNPCModel data in npcDic.Values)
        {
            iCharacterControllerBaseInterface controller = cCharacterManager.GetCharacterInAllGroup((ulong)data.ID);

            if (controller != null)
            {
                controller.Root.SetActive(bShow);
            }
        }
    }

    public void EliteShowIsEnd()
    {

    }

}
