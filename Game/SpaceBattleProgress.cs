/*
 * Provides one lifecycle handler per kind of space. The base class keeps NPC properties by ID and
 * offers virtual hooks; each subclass overrides only the phases its space needs. Callers queue
 * participants (NPCs, enemies, synced monsters, other heroes) before entry, and EnterSpace then
 * spawns some of them and starts battle. The synced spaces continue through
 * LevelIsReadyEventToServer, ServerAllClientReadyCommand and ServerStartBattleCommand, in that
 * order, and ExitSpace tears down the battle entities. Several subclasses clear their enemy
 * dictionary at the end of EnterSpace, so those enemies have to be added again before every entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

/// <summary>
/// Holds what is needed to create one monster later. GVsBossBattleSpace stores one per
/// AddSyncBattleMonster call and creates the characters from them in LevelIsReadyEventToServer,
/// where Index is also used to find the character and bind a boss camera.
/// </summary>
public class SyncMonsterUnit
{
    public ulong Index;
    public int TemplateID;
    public int MonsterLevel;
    public LocalEntityControlMode EntityControlMode;
    public LocalEntityCommandSyncMode EntityCommandSyncMode;
    public SyncMonsterUnit()
    {
    }
}

/// <summary>
/// Spawn data for one NPC. MainCitySpace.CreateDynamicNPC fills MaxHP from the monster template,
/// and LocalDirect is passed through as the facing when the character is created.
/// </summary>
public class SpaceNpcProperty
{
    public byte BattleArea;
    public ulong ID;
    public uint TemplateID;
    public ViVector3 Pos;
    public uint MaxHP;
    public int MonsterLevel;
    public short Type;
    public float LocalDirect;//本地方向
    public int Param;
    public SpaceNpcProperty()
    {
    }
}
/// <summary>
/// Base handler whose virtual hooks do nothing beyond shared resets, so a subclass only overrides
/// the phases it uses. The NPC maps and TrigerID live here and are shared by every subclass.
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class SpaceBattleProgress
{
    protected int mTrigerID = 0;//用来判断是不是该做什么逻辑的参数

    /// <summary>
    /// Both maps keep the first property added for an ID, and later adds with the same ID are
    /// ignored rather than overwriting it.
    /// </summary>
    protected Dictionary<ulong, SpaceNpcProperty> _ListSpaceNPC = new Dictionary<ulong, SpaceNpcProperty>();
    protected Dictionary<ulong, SpaceNpcProperty> _CreatedSpaceNPC = new Dictionary<ulong, SpaceNpcProperty>();

    public SpaceBattleProgress()
    {
    }

    public void AddNpc(SpaceNpcProperty kPropertty)
    {
        if (!_ListSpaceNPC.ContainsKey(kPropertty.ID))
        {
            _ListSpaceNPC.Add(kPropertty.ID, kPropertty);
        }
    }

     public void AddCreatedNpc(SpaceNpcProperty kPropertty)
     {
        if (!_CreatedSpaceNPC.ContainsKey(kPropertty.ID))
         {
             _CreatedSpaceNPC.Add(kPropertty.ID, kPropertty);
         }
     }
    
    public virtual void AddEnemy(HeroProperty kPropertty)
    {
    }

    public virtual void AddSyncBattleMonster(BattleMonster kMonster, int kMonsterLevel, LocalEntityControlMode kEntityControlMode, LocalEntityCommandSyncMode kEntityCommandSyncMode)
    {
    }

    public virtual void AddLocalOtherHero(HeroProperty kPropertty)
    {
    }

    /// <summary>
    /// Every override shown calls this first, so GuideBusiness.HPRestoreAbsValue is reset to 0 on
    /// each entry into any space.
    /// </summary>
    public virtual void EnterSpace()
    {
        GuideBusiness.HPRestoreAbsValue = 0; 
    }

    public virtual void LevelIsReadyEventToServer()  // 发送做了准备的通知到服务器
    {

    }

    public virtual void ServerAllClientReadyCommand()
    {
    }

    public virtual void ServerStartBattleCommand()
    {
    }

    /// <summary>
    /// Clears the level battle entities, unloads the level controller and clears skill HP state, in
    /// that order. The overrides shown call this and add nothing more.
    /// </summary>
    public virtual void ExitSpace()
    {
        GameEntityManager.ClearAllLevelBattleEntity();
        LevelMainLogicModule.UnloadLevelController();
        SkillHPOpreation.Clear();
    }

    /// <summary>
    /// Never returns null. An unknown ID yields a new property with ID 0, so callers should check
    /// ID rather than null.
    /// </summary>
    public SpaceNpcProperty GetNpsByID(ulong index)
    {
        if (_ListSpaceNPC.ContainsKey(index))
        {
            return _ListSpaceNPC[index];
        }
        SpaceNpcProperty monster = new SpaceNpcProperty();
        monster.ID = 0;
        return monster;
    }

    /// <summary>
    /// Spaces that keep no enemies return default(HeroProperty). The arena-style subclasses
    /// override this to look in their own enemy map.
    /// </summary>
    public virtual HeroProperty GetEnemyProperty(ulong heroID)
    {
        return default(HeroProperty);
    }

    public virtual bool IsEnemy(ulong heroID)
    {
        return false;
    }

    public int TrigerID { get { return mTrigerID; } set { mTrigerID = value; } }
}

public class BattleSpace: SpaceBattleProgress
{
    public BattleSpace()
    {
    }

    /// <summary>
    /// Starts battle straight after the base reset, with no queued participants to spawn.
    /// </summary>
    public override void EnterSpace()
    {
		base.EnterSpace ();
        LocalPlayerControler.Instance.BattleStart();
    }

    public override void ExitSpace()
    {
        base.ExitSpace();
    }

}

public class MainCitySpace : SpaceBattleProgress
{
    public MainCitySpace()
    {
    }

    /// <summary>
    /// Recreates the dynamic NPCs, then registers the treasure, master-show and current-task
    /// triggers. The task trigger is added only when a current task exists, and its ID is Param1
    /// converted with Convert.ToInt32.
    /// </summary>
    public override void EnterSpace()
    {
		base.EnterSpace ();
        //进入mainCity或活动mainCity
        CreateDynamicNPC();
        AddLingZangXunBaoTrigger();
        AddLingZhenTrigger();
        AddMasterShowTrigger();
        if (UIDataMgr.Ins.TaskBusinessData.CurrentTask!=null)
        {
            TriggerMnanager.Instance.AddTaskTrigger(Convert.ToInt32(UIDataMgr.Ins.TaskBusinessData.CurrentTask.Param1));
        }
    }

    /// <summary>
    /// For each dynamic NPC, this fills MaxHP from its monster template, registers the NPC with the
    /// scene, spawns its character, and then finds that character by ID for type-specific setup.
    /// </summary>
    void CreateDynamicNPC()
    {
        foreach (var item in NPCManagerByInteraction.Instance.DynamicNPCManager.GetDynamicNPC())
        {
            SpaceNpcProperty p = item.Value;
            MonsterBasic monster = ViSealedDB<MonsterBasic>.Data(p.TemplateID);
            // A missing template ends the method with return, not continue, so NPCs enumerated
            // after it are not created in this pass.
            if (monster == null)
                return;
            p.MaxHP = (uint)monster.MaxHP;
            GameWorld.Instance.Scene.AddNpc(p);
            LocalPlayerControler.Instance.CreateNPC(p, true, true, p.LocalDirect, true);
            iCharacterControllerBaseInterface i = cCharacterManager.GetCharacterInAllGroup(p.ID);
            // Treasure-type NPCs are shown as a still object: an idle animation state is played,
            // the model controller is deactivated, root motion is turned off, and the head bar
            // gets a fixed name from text 15397. The other two types get no extra setup.
            if (p.Type == DynamicNPCTypeEnum.LING_ZANG_TYPE)
            {
                //停止动画
                i.PlayAction(MecanimaControlParameter.MecanimaState_Name[6]);
                //禁用模型层                 
                i.MainController.SetActive(false);
                Animator animator = i.mCharacterRootGameObjectRef.GetComponent<Animator>();
                animator.applyRootMotion = false;

                string headBarName = UICommon.GetTextName(15397);
                i.RoleHeadbar.InitName(HeadNameColorType.LingZangPVEOrBox, headBarName);
            }
            else if (p.Type == DynamicNPCTypeEnum.LI_WU_TYPE)
            {

            }
            else if (p.Type == DynamicNPCTypeEnum.LING_ZHEN_TYPE)
            {

            }
        }
    }

  
    /// <summary>
    /// Adds one treasure trigger that matches LingZangMgr's current trigger type. Publisher uses
    /// the publisher NPC's trigger ID with 0, EliteMonster uses the elite show trigger with the
    /// elite ID, and any other type except None uses the current treasure's trigger ID. None adds
    /// nothing.
    /// </summary>
    void AddLingZangXunBaoTrigger()
    {
        if (LingZangMgr.Instance.CurTriggerType != DigTreasureTriggerItem.DigTreasureTriggerType.None)
        {
            if (LingZangMgr.Instance.CurTriggerType == DigTreasureTriggerItem.DigTreasureTriggerType.Publisher)
            {
                IntercationNPCModel model = NPCManagerByInteraction.Instance.IntercationNPCManager.GetNPCByType(IntercationType.TREASURE_Publisher);
                TriggerMnanager.Instance.AddTreasureTrigger(model.TriggerID, LingZangMgr.Instance.CurTriggerType, 0);
            }
            else if (LingZangMgr.Instance.CurTriggerType == DigTreasureTriggerItem.DigTreasureTriggerType.EliteMonster)
            {
                TriggerMnanager.Instance.AddTreasureTrigger(LingZangMgr.Instance.EliteShowTriggerID, LingZangMgr.Instance.CurTriggerType, LingZangMgr.Instance.EliteID);
            }
            else
            {
                TreasureProperty treasureProterty = UIDataMgr.Ins.LingZang.CurTreasureProterty;
                TriggerMnanager.Instance.AddTreasureTrigger(treasureProterty.TriggerID, LingZangMgr.Instance.CurTriggerType, 0);
            }      
        }
    }

    void AddLingZhenTrigger()
    {    
    }

    /// <summary>
    /// Adds the master-show trigger only while MasterShowMgr.WayGuideIng is set.
    /// </summary>
    void AddMasterShowTrigger()
    {
        if(MasterShowMgr.WayGuideIng)
        {
            TriggerMnanager.Instance.AddMasterShowTrigger(MasterShowMgr.MasterShowTriggerId);
        }
    }
}

public class ArenaSpace : SpaceBattleProgress
{
    /// <summary>
    /// Enemies keyed by hero ID. AddEnemy overwrites any earlier entry with the same ID instead of
    /// skipping it.
    /// </summary>
    Dictionary<ulong, HeroProperty> _kEnemies = new Dictionary<ulong, HeroProperty>();
    public ArenaSpace()
    {

    }

    public override void AddEnemy(HeroProperty kPropertty)
    {
        _kEnemies[(ulong)kPropertty.ID] = kPropertty;
    }


    /// <summary>
    /// Spawns every stored enemy in the enemy camp, starts battle, shows the scene title and then
    /// clears the map. After entry, GetEnemyProperty returns the default and IsHero returns false
    /// until enemies are added again.
    /// </summary>
    public override void EnterSpace()
    {
		base.EnterSpace ();
        foreach (KeyValuePair<ulong, HeroProperty> current in _kEnemies)
        {
            LocalPlayerControler.Instance.CreateLocalEnemyCampHeros(current.Value);
        }

        LocalPlayerControler.Instance.BattleStart();
        UIBattleDAL.Instance.ShowScenceTitle();
        _kEnemies.Clear();
    }

    public override HeroProperty GetEnemyProperty(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return _kEnemies[heroID];
        }
        return default(HeroProperty);
    }

    public bool IsHero(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return true;
        }
        return false;
    }
}



/// <summary>
/// Follows the same enemy flow as ArenaSpace: enemies are stored by ID, spawned and cleared on
/// EnterSpace, and looked up only until then.
/// </summary>
public class LingZhenSpace : SpaceBattleProgress
{
    Dictionary<ulong, HeroProperty> _kEnemies = new Dictionary<ulong, HeroProperty>();
    public LingZhenSpace()
    {
    }

    public override void AddEnemy(HeroProperty kPropertty)
    {
        _kEnemies[(ulong)kPropertty.ID] = kPropertty;
    }


    public override void EnterSpace()
    {
		base.EnterSpace ();
        foreach (KeyValuePair<ulong, HeroProperty> current in _kEnemies)
        {
            LocalPlayerControler.Instance.CreateLocalEnemyCampHeros(current.Value);
        }

        LocalPlayerControler.Instance.BattleStart();
        UIBattleDAL.Instance.ShowScenceTitle();
        _kEnemies.Clear();
    }

    public override HeroProperty GetEnemyProperty(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return _kEnemies[heroID];
        }
        return default(HeroProperty);
    }

    public bool IsHero(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Synced space with queued monsters and allied heroes. The heroes are created in EnterSpace, and
/// the monsters are created later in LevelIsReadyEventToServer, just before the ready notice goes
/// to the server.
/// </summary>
public class GVsBossBattleSpace : SpaceBattleProgress
{
    /// <summary>
    /// Both lists only grow through the Add methods; neither is cleared anywhere in this class.
    /// </summary>
    List<SyncMonsterUnit> mDynamicSyncMonsterUnit = new List<SyncMonsterUnit>();
    List<HeroProperty> mLocalRemoteHeros = new List<HeroProperty>();

    public GVsBossBattleSpace()
    {
    }

    public override void AddSyncBattleMonster(BattleMonster kMonster, int kMonsterLevel, LocalEntityControlMode kEntityControlMode, LocalEntityCommandSyncMode kEntityCommandSyncMode)
    {
        SyncMonsterUnit _Unit = new SyncMonsterUnit();
        _Unit.Index = kMonster.Index;
        _Unit.TemplateID = kMonster.TemplateID;
        _Unit.MonsterLevel = kMonsterLevel;
        _Unit.EntityControlMode = kEntityControlMode;
        _Unit.EntityCommandSyncMode = kEntityCommandSyncMode;
        mDynamicSyncMonsterUnit.Add(_Unit);
    }


    public override void AddLocalOtherHero(HeroProperty kPropertty)
    {
        mLocalRemoteHeros.Add(kPropertty);
    }

    /// <summary>
    /// Battle starts before the queued heroes are created in the local hero camp.
    /// </summary>
    public override void EnterSpace()
    {
		base.EnterSpace ();
        LocalPlayerControler.Instance.BattleStart();

        if (mLocalRemoteHeros.Count > 0)
        {
            foreach (HeroProperty _kProperty in mLocalRemoteHeros)
            {
                LocalPlayerControler.Instance.CreateLocalHeroCampOtherHeros(_kProperty);
            }
        }
    }

    public override void LevelIsReadyEventToServer()
    {
        /*动态创建本地怪物*/
        if (mDynamicSyncMonsterUnit.Count > 0)
        {
            foreach (SyncMonsterUnit syncUnit in mDynamicSyncMonsterUnit)
            {
                // The facing for every monster is the boss data's Rot.Y divided by 100, so a
                // stored 9000 becomes 90.0.
                LocalPlayerControler.Instance.CreateSyncBattleMonster(syncUnit, GameWorld.Instance.Info.OnlineWorldBossData.Data.Rot.Y / 100.0f);
            }
            /*将动态创建的怪物放入摄像机的关注列表内*/
            foreach (SyncMonsterUnit syncUnit in mDynamicSyncMonsterUnit)
            {
                iCharacterControllerBaseInterface iccontroller = cCharacterManager.GetCharacterInBattleAllGroup(syncUnit.Index);
                if(iccontroller != null)
                {
                    // Only boss characters get a camera binding. The world's OnlineBossCamera
                    // overrides the configured default unless it is empty, "0" or "null", and when
                    // both are empty the boss is skipped.
                    if (iccontroller.Boss)
                    {
                        string bossCamera = ConstValue.OnlineGVSBossBattleLevelBossCamera.Value;
                        if (!string.IsNullOrEmpty(GameWorld.Instance.Info.OnlineBossCamera) && GameWorld.Instance.Info.OnlineBossCamera != "0" && GameWorld.Instance.Info.OnlineBossCamera != "null") // HardCodeString
                        {
                            bossCamera = GameWorld.Instance.Info.OnlineBossCamera;
                        }
                        if (string.IsNullOrEmpty(bossCamera))
                        {
                            continue;
                        }
                        CameraControlParameterContainer.BindBossCamera(syncUnit.Index, bossCamera);
                    }
                }
            }
        }

        // Monsters exist and cameras are bound before the base hook runs and the load-finished
        // notice is sent. The notice goes over the room connection when it is up, otherwise over
        // the cell connection.
        base.LevelIsReadyEventToServer();

        if (GameApplication.Instance.IsRoomConnect() == true)
        {
            PlayerClientRoomInvoker.SpaceLoadFinish(Player.LocalPlayer);
        }
        else
        {
            PlayerClientCellInvoker.SpaceLoadFinish(Player.LocalPlayer);
        }

        // Manual input stays off from here until ServerStartBattleCommand turns it back on. The
        // main camera is activated without smooth movement.
        InputSystemManager.DisableManualInput = true;
        CameraProxyController.EnableSmoothCameraMoveFlag = false;
        cMainCameraManager.Instance.ActiveMainCamera();

        // Boss position projected onto the ground plane, x and z, for a flat distance check.
        Vector2 srcPos = Vector2.zero;
        srcPos.x = GameWorld.GetWorldOnlineBossPosition().x;
        srcPos.y = GameWorld.GetWorldOnlineBossPosition().z;
        List<iCharacterControllerBaseInterface> list = cCharacterManager.BattleAll;
        if (list.Count > 0)
        {
            for (int m = 0; m < list.Count; ++m)
            {
                iCharacterControllerBaseInterface controller = list[m];
                // Only characters in the local hero camp are turned to face the boss, and only
                // when PositionDistanceIsGreater reports them beyond 0.1 on that plane. Nearer
                // characters keep their current facing.
                if (!controller.LocalHeroCamp)
                {
                    continue;
                }
                Vector2 dstPos = Vector2.zero;
                dstPos.x = controller.RootPosition.x;
                dstPos.y = controller.RootPosition.z;
                if (ArpgAUX.PositionDistanceIsGreater(dstPos, srcPos, 0.1f))
                {
                    controller.Root.transform.LookAt(GameWorld.GetWorldOnlineBossPosition(), Vector3.up); 
                }
            }
        }

        // Starts the cover screen's flow-out once the setup above is done.
        AllWndInstance.Instance.CoverInstance.StartFlowOut(1, 0);

        // OnlineNavData is split on ':'. When it contains "SPACE_", all space layers are
        // deactivated and each non-empty token containing "SPACE_" is activated again. For
        // example, "SPACE_A::SPACE_B" activates SPACE_A and SPACE_B and skips the empty token
        // between them.
        if (!string.IsNullOrEmpty(GameWorld.Instance.Info.OnlineNavData))
        {
            string navData = GameWorld.Instance.Info.OnlineNavData;
            if (navData.Contains("SPACE_")) // HardCodeString
            {
                string[] navDataSplitCommand = navData.Split(new char[1] { ':' });
                NavigationDataDefine.DeactiveAllSpaceLayer();
                for (int i = 0; i < navDataSplitCommand.Length; ++i)
                {
                    if (string.IsNullOrEmpty(navDataSplitCommand[i]))
                    {
                        continue;
                    }
                    if (navDataSplitCommand[i].Contains("SPACE_"))// HardCodeString
                    {
                        NavigationDataDefine.ActiveSpaceLayer(navDataSplitCommand[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs once every client is ready. It shows the battle UI, plays the start effect and the boss
    /// music, sets the remote distance factor to OnlineBossRangeFactor divided by 100 (120 becomes
    /// 1.2), and resets the lost-focus time to 0.
    /// </summary>
    public override void ServerAllClientReadyCommand()
    {
		base.ServerAllClientReadyCommand ();
        UIBattleDAL.Instance.ShowBattleUI();
        UIBattleDAL.Instance.PlayBattleStartEffect();
        SoundManager.Instance.PlayBG("bosszheng", 1.0f); // HardCodeString
        
        //在线王座危机战远程距离系数设置为和玩家的指配系数
        CharacterConfigDefine.SkillDistanceFactor_CareerRemote = GameWorld.Instance.Info.OnlineBossRangeFactor / 100.0f;

        cGameChiefDispatcher.ClientLostFocusTimeLenght = 0;
    }

    /// <summary>
    /// Begins accepting battle entity sync data, ends the input lock set in
    /// LevelIsReadyEventToServer, turns on global, hero and enemy AI, and records the level start
    /// time for passive skills.
    /// </summary>
    public override void ServerStartBattleCommand()
    {
		base.ServerStartBattleCommand ();
        GameWorld.ReadyReceiveBattleEntitySyncData = true;

        InputSystemManager.DisableManualInput = false;
        AIDecisionManager.EnemyForceIgnoreManualFieldLogic = true;
        
        AIDecisionManager.GlobalExecAI = true;
        AIDecisionManager.HeroExecAI = true;
        AIDecisionManager.EnemyExecAI = true;
        PassiveSkillHandlerManager.MarkLevelStartTime();
    }
}

/// <summary>
/// Enemies are spawned and cleared on entry as in ArenaSpace. With no GetEnemyProperty override,
/// lookups return the base default.
/// </summary>
public class RealTimePvPSpace : SpaceBattleProgress
{
    Dictionary<ulong, HeroProperty> _kEnemies = new Dictionary<ulong, HeroProperty>();
    public RealTimePvPSpace()
    {
    }

    public override void AddEnemy(HeroProperty kPropertty)
    {
        _kEnemies[(ulong)kPropertty.ID] = kPropertty;
    }


    public override void EnterSpace()
    {
		base.EnterSpace ();
        foreach (KeyValuePair<ulong, HeroProperty> current in _kEnemies)
        {
            LocalPlayerControler.Instance.CreateLocalEnemyCampHeros(current.Value);
        }

        LocalPlayerControler.Instance.BattleStart();
        _kEnemies.Clear();
    }

    /// <summary>
    /// Always reports load finished over the cell connection, whatever the room state. It then
    /// locks input and turns every battle character of any camp that is beyond 0.1 from the space
    /// center to face the center.
    /// </summary>
    public override void LevelIsReadyEventToServer()
    {
        base.LevelIsReadyEventToServer();
        PlayerClientCellInvoker.SpaceLoadFinish(Player.LocalPlayer);

        InputSystemManager.DisableManualInput = true;
        CameraProxyController.EnableSmoothCameraMoveFlag = false;
        cMainCameraManager.Instance.ActiveMainCamera();

        Vector2 srcPos = Vector2.zero;
        srcPos.x = GameWorld.GetWorldSpaceCenter().x;
        srcPos.y = GameWorld.GetWorldSpaceCenter().z;
        List<iCharacterControllerBaseInterface> list = cCharacterManager.BattleAll;
        if (list.Count > 0)
        {
            for (int m = 0; m < list.Count; ++m)
            {
                iCharacterControllerBaseInterface controller = list[m];
                Vector2 dstPos = Vector2.zero;
                dstPos.x = controller.RootPosition.x;
                dstPos.y = controller.RootPosition.z;
                if (ArpgAUX.PositionDistanceIsGreater(dstPos, srcPos, 0.1f))
                {
                    controller.Root.transform.LookAt(GameWorld.GetWorldSpaceCenter(), Vector3.up);
                }
            }
        }

        AllWndInstance.Instance.CoverInstance.StartFlowOut(1, 0);
    }

    public override void ServerAllClientReadyCommand()
    {
		base.ServerAllClientReadyCommand ();
        UIBattleDAL.Instance.ShowBattleUI();
        UIBattleDAL.Instance.PlayBattleStartEffect();
    }

    /// <summary>
    /// Same start sequence as the boss space, except that no passive skill start time is recorded.
    /// </summary>
    public override void ServerStartBattleCommand()
    {
		base.ServerStartBattleCommand ();
        GameWorld.ReadyReceiveBattleEntitySyncData = true;

        InputSystemManager.DisableManualInput = false;
        AIDecisionManager.EnemyForceIgnoreManualFieldLogic = true;

        AIDecisionManager.GlobalExecAI = true;
        AIDecisionManager.HeroExecAI = true;
        AIDecisionManager.EnemyExecAI = true;
    }
}

/// <summary>
/// Enemies are spawned and then cleared on EnterSpace, so GetEnemyProperty only finds enemies added
/// since the last entry.
/// </summary>
public class GrabSpace : SpaceBattleProgress
{

    Dictionary<ulong, HeroProperty> _kEnemies = new Dictionary<ulong, HeroProperty>();
    public GrabSpace()
    {
    }

    public override void AddEnemy(HeroProperty kPropertty)
    {
        _kEnemies[(ulong)kPropertty.ID] = kPropertty;
    }

    public override void EnterSpace()
    {
		base.EnterSpace ();
        foreach (KeyValuePair<ulong, HeroProperty> current in _kEnemies)
        {
            LocalPlayerControler.Instance.CreateLocalEnemyCampHeros(current.Value);
        }

        LocalPlayerControler.Instance.BattleStart();
        _kEnemies.Clear();
    }

    public override HeroProperty GetEnemyProperty(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return _kEnemies[heroID];
        }
        return default(HeroProperty);
    }
}

/// <summary>
/// Does only the base reset and battle start on entry; ExitSpace adds nothing to the base teardown.
/// </summary>
public class BattleActivitySpace : SpaceBattleProgress
{
    public BattleActivitySpace()
    {
    }

    public override void EnterSpace()
    {
        base.EnterSpace();
        LocalPlayerControler.Instance.BattleStart();
    }

    public override void ExitSpace()
    {
        base.ExitSpace();

    }
}

/// <summary>
/// Same as BattleActivitySpace: base reset plus battle start on entry, and base teardown on exit.
/// </summary>
public class BattleTowerSpace : SpaceBattleProgress
{
    public BattleTowerSpace()
    {
    }

    public override void EnterSpace()
    {
        base.EnterSpace();
        LocalPlayerControler.Instance.BattleStart();
    }

    public override void ExitSpace()
    {
        base.ExitSpace();

    }

}
