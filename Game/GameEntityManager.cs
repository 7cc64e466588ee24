/*
 * Keeps the battle entities of the current level in two groups: an all-level group holding
 * everything added, and an alive group that excludes buff monsters, battle beasts and guardian
 * entities. Each group is both a dictionary keyed by entity ID for lookup and a list for ordered
 * iteration, and Add, Remove, EraseGameEntity, ReviveEntity and UpdateEntity keep each pair in
 * step. Get and QueryAliveEntity each cache the last ID they resolved, so removal paths clear the
 * matching cache. UpdateEntity takes dead NPCs out of the alive group and, in challenge mode,
 * ticks entities, while two handler registries let other code subscribe to entity and
 * summon-master deaths.
 */
using System;
using HutongGames.PlayMaker;
using System.Collections.Generic;

/// <summary>
/// 管理战斗实体
/// </summary>
public static class GameEntityManager
{
    /// <summary>
    /// 战斗英雄实体数量(目前: 1-9n)
    /// </summary>
    public static int BattleHeroEntityCount = 0;


    /// <summary>
    /// 上一次查询的全等级战斗实体ID
    /// </summary>
    static UInt64 LastQueryBattleEntityID = 0;
    /// <summary>
    /// 上一次查询的全等级战斗实体
    /// </summary>
    static GameBattleEntity LastQueryBattleEntity = null;
    /// <summary>
    /// 上一次查询的存活组战斗实体ID
    /// </summary>
    static UInt64 LastQueryAliveGroupBattleEntityID = 0;
    /// <summary>
    /// 上一次查询的存活组战斗实体
    /// </summary>
    static GameBattleEntity LastQueryAliveGroupBattleEntity = null;

    /// <summary>
    /// 全等级实体
    /// </summary>
    static Dictionary<UInt64, GameBattleEntity> _AllLevelGameEntities = new Dictionary<UInt64, GameBattleEntity>(new UInt64Compare());
    /// <summary>
    /// Mirrors _AllLevelGameEntities in insertion order; only this class's methods keep it in step
    /// with the dictionary.
    /// </summary>
    public static List<GameBattleEntity> AllLevelEntitieList = new List<GameBattleEntity>();

    /// <summary>
    /// 全等级存活实体的专属监护骑士
    /// </summary>
    public static List<GameBattleEntity> AllLevelHeroBattleGuardianEntitieList = new List<GameBattleEntity>();

    /// <summary>
    /// 存活实体
    /// </summary>
    static Dictionary<UInt64, GameBattleEntity> _AliveGameEntities = new Dictionary<UInt64, GameBattleEntity>(new UInt64Compare());
    /// <summary>
    /// Mirrors _AliveGameEntities in insertion order; a dead NPC stays here until the next
    /// UpdateEntity removes it.
    /// </summary>
    public static List<GameBattleEntity> AliveEntitieList = new List<GameBattleEntity>();
   
    /// <summary>
    /// 待删除实体列表
    /// </summary>
    static List<UInt64> _DelayDeleteEntities = new List<UInt64>();

    /// <summary>
    /// 混沌池干扰物实体
    /// </summary>
    static List<GameBattleEntity> ChaosDummyEntityList = new List<GameBattleEntity>();
    /// <summary>
    /// Overwritten by CreateChaosDummyEntity with a random count from 3 to 9.
    /// </summary>
    static int ChaosDummyEntityCount = 3;

    /// <summary>
    /// 召唤师实体死亡事件
    /// </summary>
    public delegate void SummonMasterEntityDeadEvent(ulong EntityID, uint EntityTemplate, Faction EntityFaction, GameEntityeType EntityType);
    /// <summary>
    /// The list keeps registration order, while the filter dictionary serves as a fast duplicate
    /// check for registering and unregistering.
    /// </summary>
    static List<SummonMasterEntityDeadEvent> SummonMasterDeadEvents = new List<SummonMasterEntityDeadEvent>();
    static Dictionary<SummonMasterEntityDeadEvent, SummonMasterEntityDeadEvent> SummonMasterDeadEventsFilterDict = new Dictionary<SummonMasterEntityDeadEvent, SummonMasterEntityDeadEvent>();

    /// <summary>
    /// 实体死亡事件
    /// </summary>
    public delegate void EntityDeadEvent(ulong EntityID, uint EntityTemplate, Faction EntityFaction, GameEntityeType EntityType, bool IsSummon, ulong SummonMasterEntityID, uint SummonTemplate, bool IsSummonDestory);
    /// <summary>
    /// Same list-plus-filter pairing as the summon-master handlers.
    /// </summary>
    static List<EntityDeadEvent> DeadEvents = new List<EntityDeadEvent>();
    static Dictionary<EntityDeadEvent, EntityDeadEvent> DeadEventsFilterDict = new Dictionary<EntityDeadEvent, EntityDeadEvent>();

    /// <summary>
    /// 添加一个战斗对象
    /// </summary>
    /// <param name="kGameUnit"></param>
    public static void Add(GameBattleEntity kGameUnit)
    {
        if (kGameUnit == null)
        {
            return;
        }

        // Re-adding an existing ID first erases the old instance, calling CleanEntity on it and
        // dropping it from every list and cache, so the new instance replaces it rather than
        // sitting beside it.
        if (_AllLevelGameEntities.ContainsKey(kGameUnit.ID))
        {
            EraseGameEntity(kGameUnit.ID);
        }

        // Buff monsters, battle beasts and guardian entities never join the alive group, so
        // QueryAliveEntity and the death pass in UpdateEntity do not see them.
        if (kGameUnit.IsBuffMonster == false && kGameUnit.IsBattleBeast == false && kGameUnit.IsBattleGuardianEntity == false)
        {
            _AliveGameEntities[kGameUnit.ID] = kGameUnit;
        }

        _AllLevelGameEntities[kGameUnit.ID] = kGameUnit;

        if (kGameUnit.IsBuffMonster == false && kGameUnit.IsBattleBeast == false && kGameUnit.IsBattleGuardianEntity == false)
        {
            AliveEntitieList.Add(kGameUnit);
        }

        // Guardians get their own list so UpdateEntity can still tick them in challenge mode.
        if (kGameUnit.IsBattleGuardianEntity)
        {
            AllLevelHeroBattleGuardianEntitieList.Add(kGameUnit);
        }

        AllLevelEntitieList.Add(kGameUnit);
    }

    /// <summary>
    /// 更新一个战斗对象
    /// </summary>
    /// <param name="uiServantID"></param>
    /// <param name="kGameUnit"></param>
    public static GameBattleEntity Update(UInt64 uiServantID, GameBattleEntity kGameUnit)
    {
        // An existing instance is kept and refreshed through Reset, so callers must use the
        // returned object; the passed-in one is then not registered.
        GameBattleEntity kSrcUint = Get(uiServantID);
        if (kSrcUint == null)
        {
            Add(kGameUnit);
            return kGameUnit;
        }

        kSrcUint.Reset(kGameUnit);
        return kSrcUint;
    }

    /// <summary>
    /// 移除战斗对象，从存活分组
    /// </summary>
    /// <param name="uiGameUnitID"></param>
    public static void Remove(UInt64 uiGameUnitID)
    {
        // Only the alive group is touched: the entity stays in the all-level group, so Get still
        // finds it and ReviveEntity can restore it.
        if (uiGameUnitID == LastQueryAliveGroupBattleEntityID)
        {
            LastQueryAliveGroupBattleEntityID = 0;
            LastQueryAliveGroupBattleEntity = null;
        }
        _AliveGameEntities.Remove(uiGameUnitID);
        RemoveAt(uiGameUnitID);
    }

    static void RemoveAt(UInt64 uiID)
    {
        // Linear scan that removes the first list entry with this ID.
        for (int count = 0; count < AliveEntitieList.Count; count++)
        {
            if (AliveEntitieList[count].ID == uiID)
            {
                HayUtil.Debug.Log("---[Remove Alive Battle Entity Form Alive Group][RemoveAt]---" + "[UniqueID: " + uiID + " ]");
                // Removing a hero from the alive group is logged as an error.
                if (AliveEntitieList[count].IsHero)
                {
                    HayUtil.Debug.LogError("" + uiID + " ]");
                }
                AliveEntitieList.RemoveAt(count);
                break;
            }
        }
    }


    /// <summary>
    /// 根据唯一ID查找未死亡的战斗对象
    /// </summary>
    /// <param name="uiID"></param>
    /// <returns></returns>
    public static GameBattleEntity Get(UInt64 uiID)
    {
        // Single-entry cache of the last successful lookup; ID 0 doubles as the empty marker, so
        // Get(0) returns null without reaching the dictionary.
        if (LastQueryBattleEntityID == uiID)
        {
            return LastQueryBattleEntity;
        }

        GameBattleEntity kEntity = null;
        // Misses are not cached, so an entity added later becomes visible at once.
        if (_AllLevelGameEntities.TryGetValue(uiID, out kEntity))
        {
            LastQueryBattleEntityID = uiID;
            LastQueryBattleEntity = kEntity;
            return LastQueryBattleEntity;
        }

        return null;
    }

    /// <summary>
    /// 查找存活的战斗实体
    /// </summary>
    /// <param name="uiID"></param>
    /// <returns></returns>
    public static GameBattleEntity QueryAliveEntity(UInt64 uiID)
    {
        // Same cache scheme as Get but backed by the alive dictionary, so entities that left the
        // alive group return null here while Get still finds them.
        if (LastQueryAliveGroupBattleEntityID == uiID)
        {
            return LastQueryAliveGroupBattleEntity;
        }

        GameBattleEntity kEntity = null;
        if (AliveEntities.TryGetValue(uiID, out kEntity))
        {
            LastQueryAliveGroupBattleEntityID = uiID;
            LastQueryAliveGroupBattleEntity = kEntity;
            return LastQueryAliveGroupBattleEntity;
        }

        return null;
    }

    /// <summary>
    /// 检查场景中是否还有该英雄未死亡（未吃到复活道具）的实体
    /// </summary>
    /// <param name="Template"></param>
    /// <returns></returns>
    public static bool VerifyAliveBattleEntity(int Template)
    {
        if (Template <= 0)
        {
            return false;
        }
        if (AliveEntitieList.Count == 0)
        {
            return false;
        }
        for (int count = 0; count < AliveEntitieList.Count; ++count)
        {
            GameBattleEntity _entity = AliveEntitieList[count];
            // IsDead is checked as well because a dead NPC stays in the alive list until
            // UpdateEntity runs.
            if (_entity.TemplateID == Template && !_entity.IsDead)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 本地强控
    /// </summary>
    /// <param name="_entityID"></param>
    public static void EntitySwitchToLocalMaster(UInt64 _entityID)
    {
        // Has no effect outside online mode.
        if (!GameWorld.Instance.IsOnlineGameMode())
        {
            return;
        }
        GameBattleEntity targetEntity = GameEntityManager.Get(_entityID);
        if (targetEntity != null)
        {
            targetEntity.EntitySwitchToLocalMaster();
        }
        // The battle entity and the character controller with the same ID are switched
        // independently; either may be missing.
        iCharacterControllerBaseInterface xb = cCharacterManager.GetCharacterInBattleAllGroup(_entityID);
        if (xb != null)
        {
            xb.EntitySwitchToLocalMaster();
        }
    }

    /// <summary>
    /// 检查一个实体是否存在
    /// </summary>
    /// <param name="uiID"></param>
    /// <returns></returns>
    public static bool Contain(UInt64 uiID)
    {
        return _AllLevelGameEntities.ContainsKey(uiID);
    }

    /// <summary>
    /// 	复活一个死亡实体
    /// (支持服务器/客户端本地回合推战斗/客户端本地Mirror加速同步推战斗)
    /// </summary>
    /// <param name="uiID"></param>
    public static void ReviveEntity(UInt64 uiID)
    {
        if (!Contain(uiID))
        {
            return;
        }
            
        // Taking the ID off the pending-delete list keeps it from being ended and dropped from the
        // alive group by a later pass of UpdateEntity.
        if (_DelayDeleteEntities.Contains(uiID))
        {
            _DelayDeleteEntities.Remove(uiID);
        }

        GameBattleEntity kGameUnit = Get(uiID);

        // Both the dictionary and the list are checked before adding, so reviving an entity that
        // is still in the alive group does not duplicate it.
        if (!_AliveGameEntities.ContainsKey(uiID))
        {
            _AliveGameEntities.Add(uiID, kGameUnit);
        }

        if (!AliveEntitieList.Contains(kGameUnit))
        {
            AliveEntitieList.Add(kGameUnit);
        }

        // Revive runs only after the entity is back in the alive group.
        kGameUnit.Revive();
    }

    public static void ClearAllLevelBattleEntity()
    {
        // All death handlers, including the summon-master ones, are dropped as part of the clear.
        CleanEntityDeadEvent();

        // Caches are reset so neither lookup can return an instance cleaned below.
        LastQueryBattleEntityID = 0;
        LastQueryBattleEntity = null;
        LastQueryAliveGroupBattleEntityID = 0;
        LastQueryAliveGroupBattleEntity = null;

        // Cleaning goes through the all-level list, which also covers entities that are not in the
        // alive group.
        foreach (GameBattleEntity _battleEntity in AllLevelEntitieList)
        {
            _battleEntity.CleanEntity();
        }
        _AllLevelGameEntities.Clear();
        AllLevelEntitieList.Clear();
        _AliveGameEntities.Clear();
        AliveEntitieList.Clear();
        _DelayDeleteEntities.Clear();
        ChaosDummyEntityList.Clear();
        AllLevelHeroBattleGuardianEntitieList.Clear();
    }

    /// <summary>
    /// 更新战斗实体
    /// </summary>
    public static void UpdateEntity()
    {
        if (AliveEntitieList.Count > 0)
        {
            // Pass one: dead NPCs in the alive list are queued; other entity kinds are never
            // queued here, so a dead non-NPC stays in the alive group until Remove or
            // EraseGameEntity.
            for (int count = 0; count < AliveEntitieList.Count; count = count + 1)
            {
                GameBattleEntity kGameUnit = AliveEntitieList[count];
                //只处理NPC
                if(kGameUnit.IsNPC)
                {
                    if (kGameUnit.IsDead)
                    {
                        _DelayDeleteEntities.Add(kGameUnit.ID);
                    }
                }
            }
        }

        // Pass two: each queued ID is ended and removed from the alive group only, so it remains
        // in the all-level group.
        if (_DelayDeleteEntities.Count > 0)
        {
            for (int count = 0; count < _DelayDeleteEntities.Count; count = count + 1)
            {
                UInt64 uiID = _DelayDeleteEntities[count];

                if (uiID == LastQueryAliveGroupBattleEntityID)
                {
                    LastQueryAliveGroupBattleEntityID = 0;
                    LastQueryAliveGroupBattleEntity = null;
                }

                GameBattleEntity kGameUnit;
                // A failed TryGetValue leaves kGameUnit null, so IDs no longer in the alive
                // dictionary are skipped.
                if (_AliveGameEntities.TryGetValue(uiID, out kGameUnit))
                {
                    kGameUnit.End();
                }

                if (kGameUnit != null)
                {
                    _AliveGameEntities.Remove(uiID);
                    RemoveAt(uiID);
                }
            }
            // Clearing after the loop leaves the queue empty between calls.
            _DelayDeleteEntities.Clear();
        }

        // Entities are ticked only in challenge mode: first the alive group, then the guardians,
        // which are never in the alive group; chaos dummies are in neither list, so they are not
        // ticked.
        if (cGameChiefDispatcher.IsChallengeMode)
        {
            //混沌池干扰物暂时不执行Entity的AI
            for (int count = 0; count < AliveEntitieList.Count; ++count)
            {
                AliveEntitieList[count].ExecEntityTicker();
            }

            for (int count = 0; count < AllLevelHeroBattleGuardianEntitieList.Count; ++count)
            {
                AllLevelHeroBattleGuardianEntitieList[count].ExecEntityTicker();
            }
        }
    }

    /// <summary>
    /// 战斗实体类对象唯一的查询访问接口
    /// </summary>
    public static Dictionary<UInt64, GameBattleEntity> AllLevelEntities
    {
        // Returns the live dictionary, so changes made through it bypass the lists and the lookup
        // caches.
        get { return _AllLevelGameEntities; }
    }

    /// <summary>
    /// 存活的战斗实体类对象唯一的查询访问接口
    /// </summary>
    public static Dictionary<UInt64, GameBattleEntity> AliveEntities
    {
        get { return _AliveGameEntities; }
    }

    /// <summary>
    /// 从战斗实体管理器中移除指定的签到、存活Entity
    /// </summary>
    /// <param name="_EntityID"></param>
    public static void EraseGameEntity(UInt64 _EntityID)
    {
        // Each step checks membership first, so erasing an unknown ID changes nothing.
        _DelayDeleteEntities.Remove(_EntityID);

        if (_AllLevelGameEntities.ContainsKey(_EntityID))
        {
            GameBattleEntity _gameUnit = _AllLevelGameEntities[_EntityID];
            // CleanEntity is called only for entities of the all-level group; an ID found only in
            // the alive group is just dropped from it.
            _gameUnit.CleanEntity();
            AllLevelEntitieList.Remove(_gameUnit);
            _AllLevelGameEntities.Remove(_EntityID);
            if (AllLevelHeroBattleGuardianEntitieList.Contains(_gameUnit))
            {
                AllLevelHeroBattleGuardianEntitieList.Remove(_gameUnit);
            }
        }
        if (_AliveGameEntities.ContainsKey(_EntityID))
        {
            GameBattleEntity _gameUnit = _AliveGameEntities[_EntityID];
            AliveEntitieList.Remove(_gameUnit);
            _AliveGameEntities.Remove(_EntityID);
        }
        // Both caches are cleared so Get and QueryAliveEntity cannot return the erased instance.
        if (LastQueryBattleEntityID == _EntityID)
        {
            LastQueryBattleEntityID = 0;
            LastQueryBattleEntity = null;
        }
        if (LastQueryAliveGroupBattleEntityID == _EntityID)
        {
            LastQueryAliveGroupBattleEntityID = 0;
            LastQueryAliveGroupBattleEntity = null;
        }
    }

    /// <summary>
    /// 创建混沌池干扰物Entity
    /// </summary>
    public static void CreateChaosDummyEntity()
    {
        if (ChaosDummyEntityList.Count > 0)
        {
            ChaosDummyEntityList.Clear();
        }

        // Unity's integer Random.Range excludes the upper bound, so 3 to 9 dummies are made.
        ChaosDummyEntityCount = UnityEngine.Random.Range(3, 10);

        for (int count = 0; count < ChaosDummyEntityCount; ++count)
        {
            // Each dummy gets ID count * 10 plus a roll from 1 to 9, e.g. index 2 with roll 4
            // gives 24, so dummy IDs never collide with each other; the dummies are not added to
            // the lookup dictionaries.
            GameBattleEntity _BattleEntity = new GameBattleEntity((ulong)count * 10 + (ulong)UnityEngine.Random.Range((int)1, (int)10));

            GameEntityInfo _info = new GameEntityInfo();
            _BattleEntity.SetInfo(_info);
            ChaosDummyEntityList.Add(_BattleEntity);
        }
    }

    /// <summary>
    /// 分发召唤师实体死亡事件
    /// </summary>
    /// <param name="EntityID"></param>
    /// <param name="EntityTemplate"></param>
    /// <param name="EntityFaction"></param>
    /// <param name="EntityType"></param>
    public static void PublishSummonMasterEntityDeadEvent(ulong EntityID, uint EntityTemplate, Faction EntityFaction, GameEntityeType EntityType)
    {
        //剧情不需要分发
        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        if (SummonMasterDeadEvents.Count == 0)
        {
            return;
        }

        // Handlers run in registration order.
        for (int count = 0; count < SummonMasterDeadEvents.Count; ++count)
        {
            SummonMasterEntityDeadEvent _event = SummonMasterDeadEvents[count];
            // Null entries are skipped although registration never stores null.
            if (_event == null)
            {
                continue;
            }
            _event(EntityID, EntityTemplate, EntityFaction, EntityType);
        }
    }

    /// <summary>
    /// 注册召唤师实体死亡事件
    /// </summary>
    /// <param name="_event"></param>
    public static void RegisterSummonMasterEntityDeadEvent(SummonMasterEntityDeadEvent _event)
    {
        //剧情不需要注册
        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        if (_event == null)
        {
            return;
        }

        // A delegate that is already registered is rejected, so each handler runs at most once per
        // publish.
        if (SummonMasterDeadEventsFilterDict.ContainsKey(_event))
        {
            return;
        }

        SummonMasterDeadEvents.Add(_event);
        SummonMasterDeadEventsFilterDict.Add(_event, _event);
    }

    /// <summary>
    /// 注销召唤师实体死亡事件
    /// </summary>
    /// <param name="_event"></param>
    public static void UnregisterSummonMasterEntityDeadEvent(SummonMasterEntityDeadEvent _event)
    {
        // Unregistering is allowed in settle mode, unlike registering and publishing.
        if (_event == null)
        {
            return;
        }

        if (SummonMasterDeadEvents.Count == 0)
        {
            return;
        }

        if(!SummonMasterDeadEventsFilterDict.ContainsKey(_event))
        {
            return;
        }

        // List.Remove takes out the first equal delegate, which is the only one since duplicates
        // are rejected.
        SummonMasterDeadEvents.Remove(_event);
        SummonMasterDeadEventsFilterDict.Remove(_event);
    }

    /// <summary>
    /// 清理召唤师实体死亡事件
    /// </summary>
    public static void CleanSummonMasterEntityDeadEvent()
    {
        if (SummonMasterDeadEvents.Count > 0)
        {
            SummonMasterDeadEvents.Clear();
        }

        if (SummonMasterDeadEventsFilterDict.Count > 0)
        {
            SummonMasterDeadEventsFilterDict.Clear();
        }
    }

    /// <summary>
    /// 分发实体死亡事件
    /// </summary>
    /// <param name="EntityID"></param>
    /// <param name="EntityTemplate"></param>
    /// <param name="EntityFaction"></param>
    /// <param name="EntityType"></param>
    /// <param name="IsSummon"></param>
    /// <param name="SummonMasterEntityID"></param>
    /// <param name="IsSummonDestory"></param>
    public static void PublishEntityDeadEvent(ulong EntityID, uint EntityTemplate, Faction EntityFaction, GameEntityeType EntityType, bool IsSummon, ulong SummonMasterEntityID, uint SummonTemplate, bool IsSummonDestory)
    {
        //剧情不需要分发
        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        if (DeadEvents.Count == 0)
        {
            return;
        }

        for (int count = 0; count < DeadEvents.Count; ++count)
        {
            EntityDeadEvent _event = DeadEvents[count];
            if (_event == null)
            {
                continue;
            }
            _event(EntityID, EntityTemplate, EntityFaction, EntityType, IsSummon, SummonMasterEntityID, SummonTemplate, IsSummonDestory);
        }
    }

    /// <summary>
    /// 清理死亡事件
    /// </summary>
    public static void CleanEntityDeadEvent()
    {
        if (DeadEvents.Count > 0)
        {
            DeadEvents.Clear();
        }

        if (DeadEventsFilterDict.Count > 0)
        {
            DeadEventsFilterDict.Clear();
        }

        // Clearing entity death handlers also clears the summon-master handlers.
        CleanSummonMasterEntityDeadEvent();
    }

    /// <summary>
    /// 注册实体死亡事件
    /// </summary>
    /// <param name="_event"></param>
    public static void RegisterEntityDeadEvent(EntityDeadEvent _event)
    {
        //剧情不需要注册
        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        if (_event == null)
        {
            return;
        }

        if (DeadEventsFilterDict.ContainsKey(_event))
        {
            return;
        }

        DeadEvents.Add(_event);
        DeadEventsFilterDict.Add(_event, _event);
    }

    /// <summary>
    /// 注销实体死亡事件
    /// </summary>
    /// <param name="_event"></param>
    public static void UnregisterEntityDeadEvent(EntityDeadEvent _event)
    {
        if (_event == null)
        {
            return;
        }

        if (DeadEvents.Count == 0)
        {
            return;
        }

        if (!DeadEventsFilterDict.ContainsKey(_event))
        {
            return;
        }

        DeadEvents.Remove(_event);
        DeadEventsFilterDict.Remove(_event);
    }
}
