/*
 * Runs one loaded map: LoadMap resets a workflow event so that it waits on the resource step. It
 * then builds a space-type-specific progress object (the Lua hook first, then a switch on the
 * type) and asks the dispatcher to enter the space, passing OnMapResLoadComplete as the callback.
 * That callback completes the resource step, and the workflow was reset with OnLoadComplete, which
 * runs EnterSpace. Most other public methods forward to the progress object. The trigger actions
 * either apply trigger objects at once or schedule them on timers whose ids are kept, so that
 * ExitSpace can discard any that have not fired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HayUtil;

public class GameSence
{
    //地图在游戏中的激活状态
    private bool _Active = false;
    private SpaceData _Info;

    private ViVector3 _MainCityPos = ViVector3.ZERO;

    // 异步加载地图的模块名
    string _LoadRes = "LoadRes";
    string _LoadNav = "LoadNav";
    /// <summary>
    /// Reset in InitWorkEvent with OnLoadComplete as its finish callback; the resource step is
    /// completed from OnMapResLoadComplete.
    /// </summary>
    private ViWorkFlowEvent _workFollowevent = new ViWorkFlowEvent();

    /// <summary>
    /// Null until LoadMap runs. The forwarding methods below dereference it without a check, while
    /// ExitSpace and SetTrigerID guard against null.
    /// </summary>
    private SpaceBattleProgress _kProgress;

    /// <summary>
    /// Optional hook consulted first by Create with the raw space type; a null hook or a null
    /// result falls back to the built-in switch.
    /// </summary>
    public static Func<int, SpaceBattleProgress> luaCreateSpaceProgress;

    /// <summary>
    /// Ids from TimeDispatcher.Timer for delayed trigger actions. Each handler removes the entry
    /// matching its event's UniqueID, and ExitSpace discards whatever is left.
    /// </summary>
    private List<uint> mUsedTimerIDList = new List<uint>();

    public GameSence()
    {
    }

    /// <summary>
    /// The workflow is reset before the dispatcher request so that it is already waiting when the
    /// load callback arrives. _kProgress is created before that request, so EnterSpace has an
    /// object to call once loading finishes.
    /// </summary>
    public void LoadMap(SpaceData spaceInfo)
    {
        InitWorkEvent();

        _Info = spaceInfo;

        _kProgress = Create(spaceInfo);

        // The first argument is true only for type 0, the same type that Create maps to
        // MainCitySpace.
        cGameChiefDispatcher.Instance.EnterSpace(
            0 == spaceInfo.Type,
            spaceInfo.ID,
            OnMapResLoadComplete);
    }

    static public SpaceType TranSpaceType(int _type)
    {
        // Values of 10000 or more become SPACE_UNKOWN even if defined; e.g. a defined 100 is cast
        // directly, while 10000 returns SPACE_UNKOWN.
        if (_type < 10000 && Enum.IsDefined(typeof(SpaceType), _type))
        {
            return (SpaceType)_type;
        }
        else
        {
            return SpaceType.SPACE_UNKOWN;
        }
    }
    static public string SpaceTypeName(SpaceType _type)
    {
        // Wraps the enum's string form in brackets, e.g. SPACE_UNKOWN gives "[SPACE_UNKOWN]".
        return string.Format("[{0}]", _type);
    }

    /// <summary>
    /// Picks the progress subclass from spaceInfo.Type. The Lua hook wins when it returns non-null;
    /// otherwise several type codes share one class, e.g. 100, 350 and 900 all give BattleSpace,
    /// and 200 and 250 give ArenaSpace.
    /// </summary>
    private SpaceBattleProgress Create(SpaceData spaceInfo)
    {
        SpaceBattleProgress progress = null;

        int spaceType = spaceInfo.Type;

        if (null != luaCreateSpaceProgress)
        {
            progress = luaCreateSpaceProgress(spaceType);
            if (null != progress)
            {
                return progress;
            }
        }

        switch (spaceType)
        {
            case 0:
                progress = new MainCitySpace();
                break;
            case 100:
            case 350:
            case 900:
                progress = new BattleSpace();
                break;
            case 200:
            case 250:
                progress = new ArenaSpace();
                break;
            case 300:
                progress = new GrabSpace();
                break;
            case 400:
                progress = new BattleActivitySpace();
                break;
            case 500:
                progress = new BattleTowerSpace();
                break;
            case 2000:
                progress = new RealTimePvPSpace();
                break;
            case 3200:
                progress = new GVsBossBattleSpace();
                break;
            case 800:
                progress = new LingZhenSpace();
                break;
            // Unlisted types log a warning but still get a base SpaceBattleProgress, so later
            // forwarding calls do not hit null.
            default:
                HayUtil.Debug.LogWarning("spacetype error:" + spaceInfo.Name + " type:" + spaceInfo.Type);
                progress = new SpaceBattleProgress();
                break;
        }

        return progress;
    }

    public bool Active
    {
        get { return _Active; }
        set { _Active = value; }
    }

    private void InitWorkEvent()
    {
        // 异步顺序工作事件的初始化
        _workFollowevent.Reset(OnLoadComplete);
        // Only the resource step is registered here, so completing _LoadRes alone is enough to
        // reach OnLoadComplete.
        _workFollowevent.Wait(_LoadRes);
    }

    // 完成了所有工作的响应
    private void OnLoadComplete()
    {
        EnterSpace();
    }

    // 加载场景完成的响应
    public void OnMapResLoadComplete(uint uiMapID)
    {
        // uiMapID is ignored; any call marks the resource step done.
        _workFollowevent.Complete(_LoadRes);
    }

    // 加载导航数据完成的响应
    private void OnNavMapLoadComplete(ViAsynExecer loader)
    {
        _workFollowevent.Complete(_LoadNav);
    }

    /// <summary>
    /// Throws NullReferenceException if called before LoadMap, as do the other unguarded forwarding
    /// methods.
    /// </summary>
    public void AddNpc(SpaceNpcProperty kProperty)
    {
        _kProgress.AddNpc(kProperty);
    }

    public void AddLocalOtherHero(HeroProperty kPropertty)
    {
        _kProgress.AddLocalOtherHero(kPropertty);
    }

    public void AddSyncBattleMonster(BattleMonster kMonster, int kMonsterLevel, LocalEntityControlMode _entityControlMode, LocalEntityCommandSyncMode _entityCommandSyncMode)
    {
        _kProgress.AddSyncBattleMonster(kMonster, kMonsterLevel, _entityControlMode, _entityCommandSyncMode);
    }

    public void AddLocalEnemyHero(HeroProperty kPropertty)
    {
        _kProgress.AddEnemy(kPropertty);
    }

    public HeroProperty GetEnemyPlayerProperty(ulong heroID)
    {
        return _kProgress.GetEnemyProperty(heroID);
    }

    public void LevelIsReadyEventToServer()
    {
        _kProgress.LevelIsReadyEventToServer();
    }

    public void ServerAllClientReadyCommand()
    {
        _kProgress.ServerAllClientReadyCommand();
    }

    public void ServerStartBattleCommand()
    {
        _kProgress.ServerStartBattleCommand();
    }

    public void KillGameBattleEntity(UInt64 uiID)
    {
        // Only removes the entity's entry from MonsterTipDAL; the progress object is not told.
        MonsterTipDAL.Instance.Remove(uiID);
    }

    public void EnterSpace()
    {
        _kProgress.EnterSpace();

        // The main UI is activated only after the progress has entered, and only in a big space.
        if (GameWorld.Instance.IsInBigSpace())
        {
            AllWndManagerDAL.Instance.ActiveMainUI();
        }
    }

    public void ExitSpace()
    {        
        // Pending timers are discarded before the progress exits, so no delayed trigger fires
        // against a space that has already been left.
        if (mUsedTimerIDList.Count > 0)
        {
            for (int i = 0; i < mUsedTimerIDList.Count; ++i)
            {
                TimeDispatcher.Discard(mUsedTimerIDList[i]);
            }
            mUsedTimerIDList.Clear();
        }

        if (null != _kProgress)
        {
            _kProgress.ExitSpace();
        }
    }

    public void SetTrigerID(int trigerID)
    {
        // Silently ignored before LoadMap.
        if (null != _kProgress)
        {
            _kProgress.TrigerID = trigerID;
        }
    }

    public void RunTriger(int trigerID)
    {
    }

    /// <summary>
    /// Handles the first non-null trigger object of type 2 or 21 in the group, then returns, so
    /// later matching objects are ignored. Stored values are in hundredths: a Pos.X of 1250 becomes
    /// 12.5f, a Rot.Y of 9000 becomes 90, and a Delay of 250 becomes a 2.5 timer interval.
    /// </summary>
    public void TriggerAction_ActiveNavTrigger(int triggerGroupFullID)
    {
        List<TriggerObjectStruct> tosList = LevelMainLogicModule.GetTriggerObjectListByFullGroupID(triggerGroupFullID);
        if (null == tosList)
        {
            return;
        }
        if (0 == tosList.Count)
        {
            return;
        }
        for (int triggerIndex = 0; triggerIndex < tosList.Count; triggerIndex++)
        {
            TriggerObjectStruct tosSearched = tosList[triggerIndex];
            if (null != tosSearched)
            {
                if (2 == tosSearched.Type ||
                    21 == tosSearched.Type)
                {
                    SetTrigerID(triggerGroupFullID);
                    // Zero or negative delays apply immediately, using the same steps as
                    // DelayActiveNavTriggerHandler.
                    if (0 >= tosSearched.Delay)
                    {
                        if (2 == tosSearched.Type)
                        {
                            // Type 2 sets a box area from position, scale and Y rotation, then
                            // sets the nav position with true; type 21 instead uses a radius and
                            // passes false.
                            EnemyAutoFlushAgent.SetBoxArea(new Vector3(tosSearched.Pos.X * 0.01f, tosSearched.Pos.Y * 0.01f, tosSearched.Pos.Z * 0.01f), new Vector3(tosSearched.Scale.X * 0.01f, tosSearched.Scale.Y * 0.01f, tosSearched.Scale.Z * 0.01f), tosSearched.Rot.Y / 100f, triggerGroupFullID, tosSearched.ID);
                            ManualAutoPlayModuleManager.SetNavPosition(new Vector3(tosSearched.Pos.X * 0.01f, tosSearched.Pos.Y * 0.01f, tosSearched.Pos.Z * 0.01f), true);
                        }
                        else if (21 == tosSearched.Type)
                        {
                            EnemyAutoFlushAgent.SetCircleArea(new Vector3(tosSearched.Pos.X * 0.01f, tosSearched.Pos.Y * 0.01f, tosSearched.Pos.Z * 0.01f), tosSearched.Radius * 0.01f, triggerGroupFullID, tosSearched.ID);
                            ManualAutoPlayModuleManager.SetNavPosition(new Vector3(tosSearched.Pos.X * 0.01f, tosSearched.Pos.Y * 0.01f, tosSearched.Pos.Z * 0.01f), false);
                        }
                    }
                    else
                    {
                        // Pooled object from TimerEventCreater. It carries the group id and
                        // trigger object to the handler, which returns it to the pool with
                        // Discard.
                        DelayLevelTriggerEventObject dtReceivedObj = TimerEventCreater.Timer<DelayLevelTriggerEventObject>();
                        dtReceivedObj.triggerID = triggerGroupFullID;
                        dtReceivedObj.tos = tosSearched;
                        mUsedTimerIDList.Add(TimeDispatcher.Timer(DelayActiveNavTriggerHandler, dtReceivedObj, tosSearched.Delay / 100f, false));
                    }
                    // Returns after the first type 2 or 21 object whether or not its action was
                    // delayed.
                    return;
                }
            }
        }
    }

    public void DelayActiveNavTriggerHandler(float time, TimerEventObject _delayTriggerEvent)
    {
        // The id is removed before the cast check, so the list loses the entry even when the event
        // is of an unexpected type.
        mUsedTimerIDList.Remove(_delayTriggerEvent.UniqueID);
        DelayLevelTriggerEventObject dtReceivedObj = _delayTriggerEvent as DelayLevelTriggerEventObject;
        if (null == dtReceivedObj)
        {
            return;
        }

        if (null != dtReceivedObj.tos)
        {
            if (2 == dtReceivedObj.tos.Type)
            {
                EnemyAutoFlushAgent.SetBoxArea(new Vector3(dtReceivedObj.tos.Pos.X * 0.01f, dtReceivedObj.tos.Pos.Y * 0.01f, dtReceivedObj.tos.Pos.Z * 0.01f), new Vector3(dtReceivedObj.tos.Scale.X * 0.01f, dtReceivedObj.tos.Scale.Y * 0.01f, dtReceivedObj.tos.Scale.Z * 0.01f), dtReceivedObj.tos.Rot.Y / 100f, dtReceivedObj.triggerID, dtReceivedObj.tos.ID);
                ManualAutoPlayModuleManager.SetNavPosition(new Vector3(dtReceivedObj.tos.Pos.X * 0.01f, dtReceivedObj.tos.Pos.Y * 0.01f, dtReceivedObj.tos.Pos.Z * 0.01f), true);                
            }
            else if (21 == dtReceivedObj.tos.Type)
            {
                EnemyAutoFlushAgent.SetCircleArea(new Vector3(dtReceivedObj.tos.Pos.X * 0.01f, dtReceivedObj.tos.Pos.Y * 0.01f, dtReceivedObj.tos.Pos.Z * 0.01f), dtReceivedObj.tos.Radius * 0.01f, dtReceivedObj.triggerID, dtReceivedObj.tos.ID);     
                ManualAutoPlayModuleManager.SetNavPosition(new Vector3(dtReceivedObj.tos.Pos.X * 0.01f, dtReceivedObj.tos.Pos.Y * 0.01f, dtReceivedObj.tos.Pos.Z * 0.01f), false);
            }   
        }
        // Returns the pooled event object once the area and nav position are set.
        TimerEventCreater.Discard<DelayLevelTriggerEventObject>(dtReceivedObj);
    }

    /// <summary>
    /// Delayed counterpart of the creation branch in TriggerAction_BornTriggerCharacter. It takes
    /// the HP bar and camp flags from the event object, passes true as the second CreateNPC
    /// argument, and does not set head bar names.
    /// </summary>
    public void DelayBornTriggerCharacterHandler(float time, TimerEventObject _delayTriggerEvent)
    {
        mUsedTimerIDList.Remove(_delayTriggerEvent.UniqueID);
        DelayLevelTriggerEventObject dtReceivedObj = _delayTriggerEvent as DelayLevelTriggerEventObject;
        if (null == dtReceivedObj)
        {
            return;
        }
        if (null != dtReceivedObj.tos)
        {
            SpaceNpcProperty npcProp = _kProgress.GetNpsByID((ulong)dtReceivedObj.tos.ID);
            // An ID of 0 or less means no NPC is known for this trigger object id, so nothing is
            // created.
            if (npcProp.ID > 0)
            {
                // Y and Z are swapped when building ViVector3: a trigger Pos of (100, 200, 300)
                // becomes (1, 3, 2).
                npcProp.Pos = new ViVector3(
                        dtReceivedObj.tos.Pos.X * 0.01f,
                        dtReceivedObj.tos.Pos.Z * 0.01f,
                        dtReceivedObj.tos.Pos.Y * 0.01f);
                LocalPlayerControler.Instance.CreateNPC(npcProp, true, dtReceivedObj.IsEnemyCamp, dtReceivedObj.tos.Rot.Y / 100f, dtReceivedObj.ShowBlood, true);
                _kProgress.AddCreatedNpc(npcProp);                                
            }
        }
        TimerEventCreater.Discard<DelayLevelTriggerEventObject>(dtReceivedObj);
    }

    /// <summary>
    /// Unlike the nav trigger, this does not stop at the first match: every non-null object of type
    /// 1 or 11 in the group is created at once or scheduled by its own Delay.
    /// </summary>
    public void TriggerAction_BornTriggerCharacter(int triggerGroupFullID, bool _isValid, bool _showHPBar, bool _isEnemyCamp)
    {
        List<TriggerObjectStruct> tosList = LevelMainLogicModule.GetTriggerObjectListByFullGroupID(triggerGroupFullID);
        if (null == tosList)
        {
            return;
        }
        if (0 == tosList.Count)
        {
            return;
        }
        for (int triggerIndex = 0; triggerIndex < tosList.Count; triggerIndex++)
        {
            TriggerObjectStruct tosSearched = tosList[triggerIndex];
            if (null != tosSearched)
            {
                if (1 == tosSearched.Type ||
                    11 == tosSearched.Type)
                {
                    SetTrigerID(triggerGroupFullID);
                    if (0 >= tosSearched.Delay)
                    {
                        SpaceNpcProperty npcProp = _kProgress.GetNpsByID((ulong)tosSearched.ID);
                        if (npcProp.ID > 0)
                        {
                            npcProp.Pos = new ViVector3(
                                    tosSearched.Pos.X * 0.01f,
                                    tosSearched.Pos.Z * 0.01f,
                                    tosSearched.Pos.Y * 0.01f);
                            LocalPlayerControler.Instance.CreateNPC(npcProp, _isValid, _isEnemyCamp, tosSearched.Rot.Y / 100f, _showHPBar, true);
                            _kProgress.AddCreatedNpc(npcProp);
                            // In a big space the head bar is filled from interactive NPC data
                            // keyed by the trigger object ID. If there is none, it uses monster UI
                            // data keyed by MonsterID, and if that is also missing it uses fixed
                            // placeholder text.
                            if (GameWorld.Instance.IsInBigSpace())
                            {
                                iCharacterControllerBaseInterface tmpChar = cCharacterManager.GetCharacterInAllGroup((ulong)tosSearched.ID);
                                if (null != tmpChar)
                                {
                                    InteractiveNPCData interactiveNPCData = ViSealedXMLDB<InteractiveNPCDataTableData>.GetData(0).GetData(tosSearched.ID);
                                    if(null == interactiveNPCData)
                                    {
                                        MonsterUIData monsterUIData = ViSealedXMLDB<MonsterUIDataData>.GetData(0).GetUIData(tosSearched.MonsterID);
                                        if (null == monsterUIData)
                                        {
                                            tmpChar.RoleHeadbar.InitTitleAndName(HeadNameColorType.NPC, "-----", "NPC");
                                        }
                                        else
                                        {
                                            tmpChar.RoleHeadbar.InitTitleAndName(HeadNameColorType.NPC, UICommon.GetTextName(monsterUIData.TitleID), UICommon.GetTextName(monsterUIData.NameID));
                                        }   
                                    }
                                    else
                                    {
                                        tmpChar.RoleHeadbar.InitTitleAndName(HeadNameColorType.NPC, UICommon.GetTextName(interactiveNPCData.TitleID), UICommon.GetTextName(interactiveNPCData.NameID));
                                    }
                                }
                            }
                        }                        
                    }
                    else
                    {                        
                        DelayLevelTriggerEventObject dtReceivedObj = TimerEventCreater.Timer<DelayLevelTriggerEventObject>();
                        dtReceivedObj.triggerID = triggerGroupFullID;
                        dtReceivedObj.tos = tosSearched;
                        dtReceivedObj.ShowBlood = _showHPBar;
                        dtReceivedObj.IsEnemyCamp = _isEnemyCamp;
                        // Delay / 100 is the interval, e.g. 150 gives 1.5. The returned id is kept
                        // so ExitSpace can discard the timer if it has not fired.
                        mUsedTimerIDList.Add(TimeDispatcher.Timer(DelayBornTriggerCharacterHandler, dtReceivedObj, tosSearched.Delay / 100f, false));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Null until LoadMap has run.
    /// </summary>
    public SpaceBattleProgress BattleProgress
    {
        get { return _kProgress; }
    }
}
