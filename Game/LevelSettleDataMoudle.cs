/*
 * Collects per-level battle statistics into static state and turns them into the settlement report
 * sent to the server. Registration calls such as RegisterLocalHero, RegisterCharacter,
 * RegisterBattleEntityTemplate and the beast and enemy-hero variants seed the dictionaries. Event
 * hooks such as BattleExport, BattleCureExport, DeadEvent and the skill reports then add up
 * damage, cure, kills and cast counts, and the death, damage and cure hooks stop counting once
 * cGameChiefDispatcher.IsSellte is set. ResetLevelSettleData has to run before a level: it creates
 * mTotalLocalHeroSettleData, which the damage and cure hooks write to, returns pooled
 * HeroSettleData objects and tears down any running sync object. BuildSettleData snapshots
 * everything into a CheckBattleResult, and StartSyncSettleData spawns a component whose coroutine
 * sends that snapshot to the cell every SyncSettleDataTimeDeltaLenght seconds until
 * StopSyncSettleData or the next reset destroys it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HayUtil;


///
/// 关卡通关数据结算模块.

///把战场的伤害统计和死亡数据集合起来. <br>
///
public class LevelSettleDataMoudle : MonoBehaviour
{
    /// 通知数据。
    static int LocalHeroSpiritBeastSkillEntity = 0;
    /// 通知数据。
    static int LocalEnemySpiritBeastSkillEntity = 0;

    /// 通知数据。
    static Dictionary<ulong, int> mLocalRemoteBattleEntityForceSyncSkillPositionCountDict = new Dictionary<ulong, int>(new ULongCompare());
    /// 通知数据。
    static Dictionary<ulong, float> mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict = new Dictionary<ulong, float>(new ULongCompare());
    /// 通知数据。
    static Dictionary<ulong, int> mLocalMasterBattleEntityAoyiSpellCountDict = new Dictionary<ulong, int>(new ULongCompare());
    /// 通知数据。
    static Dictionary<ulong, int> mLocalMasterBattleEntityNormalSpellCountDict = new Dictionary<ulong, int>(new ULongCompare());
    /// 通知数据。
    static Dictionary<ulong, int> mLocalMasterBattleEntityBigSpellCountDict = new Dictionary<ulong, int>(new ULongCompare());
    /// 通知数据。
    static Dictionary<ulong, int> mLocalBattleEntityTemplateDict = new Dictionary<ulong, int>(new ULongCompare());
    /// 通知数据。

    static Dictionary<ulong, ulong> mLocalEnemyHerosDict = new Dictionary<ulong, ulong>(new ULongCompare());
    /// 通知数据。

    static Dictionary<ulong, bool> mLocalHeroAliveStateDict = new Dictionary<ulong, bool>(new ULongCompare());
    /// <summary>
    /// Settle record for each local hero, keyed by hero ID. RegisterLocalHero fills it from the
    /// HeroSettleData pool, and ResetLevelSettleData hands every entry back with Discard.
    /// </summary>
    static Dictionary<ulong, HeroSettleData> mHeroSettleDataDict = new Dictionary<ulong, HeroSettleData>(new ULongCompare());
    /// <summary>
    /// IDs of local-side battle beasts. Their damage and cure go only into the team total, not into
    /// a record of their own.
    /// </summary>
    static Dictionary<ulong, bool> mLocalHeroBattleBeastDict = new Dictionary<ulong, bool>(new ULongCompare());


    /// <summary>
    /// Team-wide sum of local hero and battle beast damage and cure. ResetLevelSettleData creates
    /// it, and BattleExport, BattleCureExport and BuildSettleData dereference it, so they need a
    /// reset to have run first.
    /// </summary>
    static HeroSettleData mTotalLocalHeroSettleData = null;

    /// 敌人死亡统计表： 模板ID + 死亡数量.
    static Dictionary<uint, uint> mEnemyDeadStatisticsDict = new Dictionary<uint, uint>(new UIntCompare());

    /// 敌人死亡统计表.
    static List<ulong> mEnemyDeadStatisticsList = new List<ulong>();

    /// 敌人死亡总计积分.
    static EncInt32 mEnemyTotalKillScore = 0;

    /// 存活敌人总积分.
    static EncInt32 mAliveKillScore = 0;

    /// 敌人死亡总数量.
    static EncInt32 mEnemyDeadTotalCount = 0;

    /// 英雄总数量 .
    static uint mTotalLocalHeroCount = 0;

    /// 英雄死亡总数量 .
    static uint mLocalHeroDeadTotalCount = 0;

    /// <summary>
    /// Enemy settle records. There is at most one per enemy template, because RegisterCharacter
    /// only adds an entry the first time a template is seen.
    /// </summary>
    static Dictionary<ulong, HeroSettleData> mEnemySettleDataDict = new Dictionary<ulong, HeroSettleData>(new ULongCompare());

    /// <summary>
    /// Timeline of the records made by AoyiEvent. BuildSettleData hands this list to the result and
    /// sets the field to null, and AoyiRecordData recreates it on the next access.
    /// </summary>
    static List<AoyiRecord> mAoyiRecordDatas = new List<AoyiRecord>();
    /// <summary>
    /// Value of Time.realtimeSinceStartup at LevelStartEvent. Because this is real time, LevelTime
    /// keeps counting while Time.timeScale is zero.
    /// </summary>
    static float mLevelStartTime = 0.0f;

    /// <summary>
    /// 实体死亡事件.
    /// </summary>
    public static void DeadEvent(iCharacterControllerBaseInterface _host)
    {
        // Deaths after settlement has begun are ignored, so the final counts and score stop
        // changing.
        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        if (_host == null)
        {
            HayUtil.Debug.LogError("[LevelSettleDataMoudle严重错误][DEADEVENT接口HOST为NULL][LEVEL: " + GameWorld.Instance.SpaceID + " ]");
            return;
        }

        // Only deaths on the enemy camp are counted here; local hero deaths go through
        // LocalHeroDeadEvent instead.
        if (_host.Camp != LocalEntityCamp.Camp_LocalEnemy)
        {
            return;
        }

        // The template must have been registered through RegisterCharacter, which seeds its
        // counter with zero. Unregistered templates are logged and not counted, so the indexer
        // increment below never meets a missing key.
        if (mEnemyDeadStatisticsDict.ContainsKey(_host.BattleEntityTemplate) == false)
        {
            HayUtil.Debug.LogError("[LevelSettleDataMoudle严重错误][当前LEVEL不存在对应模板的ENEMY][ENEMY TEMPLATE：" + _host.BattleEntityTemplate + " ][LEVEL: " + GameWorld.Instance.SpaceID + " ][ID: " + _host.ID + " ]");
            return;
        }

        mEnemyDeadTotalCount = mEnemyDeadTotalCount + 1;
        // The score is added before the HUD update, so the displayed total already includes this
        // kill.
        mEnemyTotalKillScore += _host.EntityKillScore;

        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            // The HUD is only touched while the battle window is open; the counters below are
            // updated either way.
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetElementInfoText(mEnemyTotalKillScore, _host.EntityKillScore);

        }

        mEnemyDeadStatisticsDict[_host.BattleEntityTemplate]++;
        // One entry per death, in order, which BuildSettleData copies into KillNPCID. An ID
        // reported twice appears twice.
        mEnemyDeadStatisticsList.Add(_host.ID);
    }

    /// <summary>
    /// 注册接口。 
    /// </summary>
    public static void RegisterCharacter(System.UInt64 _ID, System.UInt32 _template, LocalEntityCamp _camp)
    {
        // A zero ID or zero template is not registered.
        if (_ID == 0)
        {
            return;
        }

        if (_template == 0)
        {
            return;
        }

        // Only enemy-camp registrations are recorded; every other camp falls through to the
        // default case.
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalEnemy:

                // Only the first entity of each template gets a death counter and a settle record.
                // Later entities with the same template share that counter and get no record of
                // their own.
                if (mEnemyDeadStatisticsDict.ContainsKey(_template) == false)
                {
                    mEnemyDeadStatisticsDict.Add(_template, 0);

                    var setData = HeroSettleData.GetInstance();
                    setData.HeroID = _ID;
                    setData.HeroTemplate = _template;

                    mEnemySettleDataDict.Add(_ID, setData);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 是否重复注册英雄。 
    /// </summary>
    public static bool VerifyRegisterLocalHero(ulong _ID)
    {
        // True when the ID already has a settle record, so callers can skip a second
        // RegisterLocalHero for the same hero.
        return mHeroSettleDataDict.ContainsKey(_ID);
    }

    /// <summary>
    /// 注册落地英雄接口。 
    /// </summary>
    public static void RegisterLocalHero(System.UInt64 _ID, System.UInt32 _template, LocalEntityCamp _camp)
    {
        if (_ID == 0)
        {
            return;
        }

        if (_template == 0)
        {
            return;
        }

        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalHero:

                // A repeated registration returns silently. This keeps mTotalLocalHeroCount equal
                // to the number of distinct heroes and keeps the alive-state Add below from
                // meeting a duplicate key.
                if (mHeroSettleDataDict.ContainsKey(_ID))
                {
                    return;
                }

                var setData = HeroSettleData.GetInstance();
                setData.HeroID = _ID;
                setData.HeroTemplate = _template;

                mHeroSettleDataDict.Add(_ID, setData);
                // For example, after registering heroes with IDs 11, 12 and 13 this is 3.
                mTotalLocalHeroCount = (uint)mHeroSettleDataDict.Count;

                // New heroes start alive. LocalHeroDeadEvent and ReviveLocalHero toggle this flag,
                // and BuildSettleData reports the heroes whose flag is still true.
                mLocalHeroAliveStateDict.Add(_ID, true);
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// 注册灵兽英雄接口。 
    /// </summary>
    public static void RegisterLocalHeroBattleBeast(System.UInt64 _ID, System.UInt32 _template, LocalEntityCamp _camp)
    {
        if (_ID == 0)
        {
            return;
        }

        if (_template == 0)
        {
            return;
        }

        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalHero:

                // Duplicate beast registrations are logged and ignored rather than passed to
                // Dictionary.Add, which throws on an existing key.
                if (mLocalHeroBattleBeastDict.ContainsKey(_ID))
                {
                    HayUtil.Debug.LogError("[LevelSettleDataMoudle严重错误][BattleBeast重复][ENEMY TEMPLATE：" + _template + " ][LEVEL: " + GameWorld.Instance.SpaceID + " ][ID: " + _ID + " ]");
                    return;
                }

                mLocalHeroBattleBeastDict.Add(_ID, true);
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// 英雄复活。 
    /// </summary>
    public static void ReviveLocalHero(System.UInt64 _ID)
    {
        if (_ID == 0)
        {
            return;
        }

        // Only heroes registered by RegisterLocalHero can be revived; unknown IDs are logged with
        // the level's SpaceID.
        if (mLocalHeroAliveStateDict.ContainsKey(_ID))
        {
            mLocalHeroAliveStateDict[_ID] = true;
        }
        else
        {
            HayUtil.Debug.LogError("[LevelSettleDataMoudle严重错误][REVEIVE LOCAL HERO不存在][LEVEL: " + GameWorld.Instance.SpaceID + " ][ID: " + _ID + " ]");
        }
    }

    /// <summary>
    /// 落地英雄死亡统计接口。 
    /// </summary>
    public static void LocalHeroDeadEvent(cHeroController _hero)
    {
        // Same settlement guard as in DeadEvent.
        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        if (_hero == null)
        {
            HayUtil.Debug.LogError("[LevelSettleDataMoudle严重错误][DEADEVENT接口HERO为NULL][LEVEL: " + GameWorld.Instance.SpaceID + " ]");
            return;
        }

        switch (_hero.Camp)
        {
            case LocalEntityCamp.Camp_LocalHero:
                // The count rises on every call, even for a hero that is not registered or is
                // already marked dead, so repeated death events for one hero count more than once.
                mLocalHeroDeadTotalCount++;

                // Unregistered heroes get no alive-state entry here, so BuildSettleData never
                // lists them.
                if (mLocalHeroAliveStateDict.ContainsKey(_hero.ID))
                {
                    mLocalHeroAliveStateDict[_hero.ID] = false;
                }

                break;
            default:
                break;

        }
    }

    #region 统计

    /// <summary>
    /// 战斗导出治疗数据统计。 
    /// </summary> 挂载到事件
    public static void BattleCureExport(ulong kCasterID, ulong kTargetID, int kValue)
    {

        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        HeroSettleData setData = null;

        // A local hero caster adds the absolute cure to its own record and to the team total; for
        // example, a kValue of -120 adds 120 to both.
        if (mHeroSettleDataDict.TryGetValue(kCasterID, out setData))
        {
            if (setData != null)
            {
                setData.TotalExportCure = setData.TotalExportCure + Mathf.Abs(kValue);

                mTotalLocalHeroSettleData.TotalExportCure = mTotalLocalHeroSettleData.TotalExportCure + Mathf.Abs(kValue);
            }
        }

        // A battle beast caster adds only to the team total. An ID present in both dictionaries
        // would add to the total twice.
        if (mLocalHeroBattleBeastDict.ContainsKey(kCasterID))
        {
            mTotalLocalHeroSettleData.TotalExportCure = mTotalLocalHeroSettleData.TotalExportCure + Mathf.Abs(kValue);
        }

        // Enemy casters update only their own record; kTargetID plays no part in the cure totals.
        if (mEnemySettleDataDict.TryGetValue(kCasterID, out setData))
        {
            if (setData != null)
            {
                setData.TotalExportCure = setData.TotalExportCure + Mathf.Abs(kValue);
            }
        }

    }

    /// <summary>
    /// 战斗导出伤害数据统计。 
    /// </summary> 挂载到事件
    public static void BattleExport(ulong kCasterID, ulong kTargetID, SkillExportDataSerializeModule.ExportType kExportType, int kValue, bool isDamaged, bool isCure, bool isCirtical)
    {

        if (cGameChiefDispatcher.IsSellte)
        {
            return;
        }

        HeroSettleData setData = null;

        // Only events with isDamaged set are counted; the export type and the cure and critical
        // flags do not change the sums.
        if (mHeroSettleDataDict.TryGetValue(kCasterID, out setData))
        {
            if (setData != null && isDamaged)
            {
                setData.TotalExportDamaged = setData.TotalExportDamaged + Mathf.Abs(kValue);

                // The team total drives the DPS text on the HUD, truncated to int when shown.
                mTotalLocalHeroSettleData.TotalExportDamaged = mTotalLocalHeroSettleData.TotalExportDamaged + Mathf.Abs(kValue);

                if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
                {
                    AllWndInstance.Instance.BattleWndInstance.HudComp.SetDpsInfoText((int)mTotalLocalHeroSettleData.TotalExportDamaged);
                }
            }
        }

        // Battle beast damage raises only the team total and refreshes the same DPS text.
        if (mLocalHeroBattleBeastDict.ContainsKey(kCasterID) && isDamaged)
        {
            mTotalLocalHeroSettleData.TotalExportDamaged = mTotalLocalHeroSettleData.TotalExportDamaged + Mathf.Abs(kValue);
            if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetDpsInfoText((int)mTotalLocalHeroSettleData.TotalExportDamaged);
            }
        }

        // Damage received by a local hero goes to its record and to the team's received total.
        // Damage received by battle beasts is not tracked.
        if (mHeroSettleDataDict.TryGetValue(kTargetID, out setData))
        {
            if (setData != null && isDamaged)
            {
                setData.TotalImportDamaged = setData.TotalImportDamaged + Mathf.Abs(kValue);

                mTotalLocalHeroSettleData.TotalImportDamaged = mTotalLocalHeroSettleData.TotalImportDamaged + Mathf.Abs(kValue);
            }
        }

        // Enemy records track both dealt and received damage, but only for the first entity
        // registered per template.
        if (mEnemySettleDataDict.TryGetValue(kCasterID, out setData))
        {
            if (setData != null && isDamaged)
            {
                setData.TotalExportDamaged = setData.TotalExportDamaged + Mathf.Abs(kValue);
            }
        }

        if (mEnemySettleDataDict.TryGetValue(kTargetID, out setData))
        {
            if (setData != null && isDamaged)
            {
                setData.TotalImportDamaged = setData.TotalImportDamaged + Mathf.Abs(kValue);
            }
        }
    }
    #endregion

    /// <summary>
    /// 灵兽施法技能通知接口。
    /// </summary>
    public static void ReportSpiritBeastSkillEvent(LocalEntityCamp _camp, ulong _SpiritBeast, int _SkillTemaplate)
    {
        // Only a count per camp is kept; the beast ID and skill template are not stored.
        switch (_camp)
        {
            case LocalEntityCamp.Camp_LocalHero:
                LocalHeroSpiritBeastSkillEntity++;
                break;
            case LocalEntityCamp.Camp_LocalEnemy:
                LocalEnemySpiritBeastSkillEntity++;
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 通过模板数据获取统计数据。
    public static HeroSettleData GetHeroSettleDataByTemplete(int heroTemplate)
    {
        // Linear scan that returns the first record whose template matches, in dictionary
        // enumeration order, or null when none does. With several heroes of one template, only one
        // is returned.
        foreach (var value in mHeroSettleDataDict)
        {
            if (value.Value.HeroTemplate == heroTemplate)
            {
                return value.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Same lookup over the enemy records, where each template has at most one entry.
    /// </summary>
    public static HeroSettleData GetEnemySettleDataByTemplete(int heroTemplate)
    {
        foreach (var value in mEnemySettleDataDict)
        {
            if (value.Value.HeroTemplate == heroTemplate)
            {
                return value.Value;
            }
        }

        return null;
    }

    public static void CleanLocalEnemyHeros()
    {
        // Must run between levels, because RegisterLocalEnemyHero uses Add, which throws
        // ArgumentException on a repeated ID.
        mLocalEnemyHerosDict.Clear();
    }

    public static void RegisterLocalEnemyHero(ulong _heroID)
    {
        mLocalEnemyHerosDict.Add(_heroID, _heroID);        
    }

    /// 注册战斗实体ID与模板对于表.
    public static void RegisterBattleEntityTemplate(ulong _EntityID, int _EntityTemplate)
    {
        // A later registration for the same entity overwrites the template, so the last one wins.
        // SendBattleStatisticsDatas looks up every reported entity here.
        if (mLocalBattleEntityTemplateDict.ContainsKey(_EntityID))
        {
            mLocalBattleEntityTemplateDict[_EntityID] = _EntityTemplate;
        }
        else
        {
            mLocalBattleEntityTemplateDict.Add(_EntityID, _EntityTemplate);
        }
    }


    /// <summary>
    /// 刷新结果总积分。
    /// </summary>
    public static void RefreshAliveEnemyEntityKillScore()
    {
        // mAliveKillScore is recomputed from scratch on each call, but the result is added onto
        // mEnemyTotalKillScore rather than replacing an earlier contribution.
        int value = 0;
        mAliveKillScore = 0;

        if (GameEntityManager.AliveEntitieList.Count > 0)
        {
            foreach (GameBattleEntity entity in GameEntityManager.AliveEntitieList)
            {
                if (entity.IsDead)
                {
                    continue;
                }

                if (entity.IsValid == false)
                {
                    continue;
                }

                // Only living, valid NPC entities of the local enemy faction contribute.
                if (entity.eType != GameEntityeType.NPC)
                {
                    continue;
                }

                if (entity.eFaction != Faction.LocalEnemy)
                {
                    continue;
                }

                // This holds the HP lost so far, clamped to 0..max so that overheal or a negative
                // HP cannot push the rate outside 0..1.
                int currentHP = entity.GetHPMax() - entity.HP;
                currentHP = Mathf.Clamp(currentHP, 0, entity.GetHPMax());

                // Fraction of max HP lost; for example, max 1000 and HP 250 give 750 lost and a
                // rate of 0.75.
                float fRate = ((float)currentHP / (float)entity.GetHPMax());

                // Partial score for the damage done, truncated per entity: a KillScore of 40 at
                // rate 0.75 adds 30.
                value += (int)(entity.KillScore * fRate);

                // Zeroing the entity's score means a second call credits this entity with nothing
                // more.
                entity.KillScore = 0;
            }
        }

        mAliveKillScore = value;
        // For example, 200 from kills plus 30 partial gives a total of 230, while AliveKillScore
        // reports only the 30.
        mEnemyTotalKillScore = mEnemyTotalKillScore + value;
    }

    public static List<AoyiRecord> AoyiRecordData
    {
        get
        {
            // Recreates the list lazily after BuildSettleData has set the field to null.
            if (mAoyiRecordDatas == null)
            {
                mAoyiRecordDatas = new List<AoyiRecord>();
            }

            return mAoyiRecordDatas;
        }
    }

    /// <summary>
    /// 关卡开始事件。
    /// </summary>
    public static void LevelStartEvent()
    {
        // Should be called when the level starts; before that, LevelTime measures from application
        // start.
        mLevelStartTime = Time.realtimeSinceStartup;
    }

    public static float LevelTime
    {
        get
        {
            // Seconds of real time since LevelStartEvent.
            return Time.realtimeSinceStartup - mLevelStartTime;
        }
    }

    public static int EnemyTotalKillScore
    {
        get
        {
            // The encrypted counter is converted to int on read.
            return mEnemyTotalKillScore;
        }
    }

    public static int AliveKillScore
    {
        get
        {
            return mAliveKillScore;
        }
    }

    public static void AoyiEvent(uint _HeroTemplate, int _skill)
    {
        AoyiRecord record = new AoyiRecord();
        {
            record.HeroTemplate = (int)_HeroTemplate;
            // Seconds since level start, clamped to 0..short.MaxValue and then truncated; for
            // example, 75.6 becomes 75. The skill argument is not recorded.
            record.Second = (short)Mathf.Clamp(LevelTime, 0.0f, short.MaxValue);
        }
        // Goes through the property so that a list nulled by BuildSettleData is recreated first.
        AoyiRecordData.Add(record);
    }

    /// <summary>
    /// 本地操作强制同步远程实体技能玩家位置事件。
    /// </summary>
    /// <param name="_EntityID">这是一个 <see cref="Uint64"/> 类型的参数，实体ID。</param>
    public static void ReportForceSyncSkillPositionEvent(ulong _EntityID, float _syncDistance)
    {
        // Forced-sync stats are only gathered while a room is connected, the same condition
        // SendBattleStatisticsDatas checks before sending.
        if (GameApplication.Instance.IsRoomConnect() == false)
        {
            return;
        }

        // Count and distance live in two parallel dictionaries with the same keys, which
        // SendBattleStatisticsDatas relies on when it divides one by the other.
        if (mLocalRemoteBattleEntityForceSyncSkillPositionCountDict.ContainsKey(_EntityID))
        {
            mLocalRemoteBattleEntityForceSyncSkillPositionCountDict[_EntityID] = mLocalRemoteBattleEntityForceSyncSkillPositionCountDict[_EntityID] + 1;
        }
        else
        {
            mLocalRemoteBattleEntityForceSyncSkillPositionCountDict.Add(_EntityID, 1);
        }

        // Each sync adds at least 0.1, so zero or negative distances still count; for example,
        // reports of 0 and 2.0 total 2.1.
        _syncDistance = Mathf.Clamp(_syncDistance, 0.1f, float.MaxValue);

        if (mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict.ContainsKey(_EntityID))
        {
            mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict[_EntityID] = mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict[_EntityID] + _syncDistance;
        }
        else
        {
            mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict.Add(_EntityID, _syncDistance);
        }
    }

    /// <summary>
    /// 本地己方主机战斗英雄给实体战斗技能事件。
    /// </summary>
    public static void ReportLocalMasterBattleHeroEntitySkillEvent(ulong _EntityID, SkillControllerContextConfigData.SkillType _SkillType)
    {
        // Cast counts are only gathered while a room is connected.
        if (GameApplication.Instance.IsRoomConnect() == false)
        {
            return;
        }

        // The three type checks are independent, so one cast increments every category whose
        // predicate accepts the skill type.
        if (SkillControllerContextConfigData.IsNormalSpellType(_SkillType))
        {
            if (mLocalMasterBattleEntityNormalSpellCountDict.ContainsKey(_EntityID))
            {
                mLocalMasterBattleEntityNormalSpellCountDict[_EntityID] = mLocalMasterBattleEntityNormalSpellCountDict[_EntityID] + 1;
            }
            else
            {
                mLocalMasterBattleEntityNormalSpellCountDict.Add(_EntityID, 1);
            }
        }

        if (SkillControllerContextConfigData.IsBigSpellType(_SkillType))
        {
            if (mLocalMasterBattleEntityBigSpellCountDict.ContainsKey(_EntityID))
            {
                mLocalMasterBattleEntityBigSpellCountDict[_EntityID] = mLocalMasterBattleEntityBigSpellCountDict[_EntityID] + 1;
            }
            else
            {
                mLocalMasterBattleEntityBigSpellCountDict.Add(_EntityID, 1);
            }
        }

        if (SkillControllerContextConfigData.IsAoyiSpellType(_SkillType))
        {
            if (mLocalMasterBattleEntityAoyiSpellCountDict.ContainsKey(_EntityID))
            {
                mLocalMasterBattleEntityAoyiSpellCountDict[_EntityID] = mLocalMasterBattleEntityAoyiSpellCountDict[_EntityID] + 1;
            }
            else
            {
                mLocalMasterBattleEntityAoyiSpellCountDict.Add(_EntityID, 1);
            }
        }
    }

    /// <summary>
    /// 发送战斗统计数据。
    /// </summary>
    public static void SendBattleStatisticsDatas()
    {
        if (GameApplication.Instance.IsRoomConnect() == false)
        {
            return;
        }

        // Merges the four per-entity counters into one record per entity ID, then converts the
        // records to the network type.
        Dictionary<ulong, RoomBattleResultData> mDataDict = new Dictionary<ulong, RoomBattleResultData>();

        if (mLocalRemoteBattleEntityForceSyncSkillPositionCountDict.Count > 0)
        {
            foreach (KeyValuePair<ulong, int> data in mLocalRemoteBattleEntityForceSyncSkillPositionCountDict)
            {
                if (mDataDict.ContainsKey(data.Key))
                {
                    RoomBattleResultData dict = mDataDict[data.Key];
                    dict.ForceMoveNum = dict.ForceMoveNum + data.Value;

                    if (dict.ForceMoveNum > 0)
                    {
                        // Average distance per forced sync, scaled by 100 and truncated; for
                        // example, 3 syncs totalling 4.5 give 4.5*100/3 = 150.
                        dict.ForceMoveDistance = (int)(mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict[data.Key] * 100 / dict.ForceMoveNum);
                    }
                }
                else
                {
                    RoomBattleResultData dict = new RoomBattleResultData();
                    {
                        dict.Index = data.Key;
                        // Every entity reported through the stats events must have been registered
                        // with RegisterBattleEntityTemplate, or this lookup throws
                        // KeyNotFoundException.
                        dict.TemplateID = mLocalBattleEntityTemplateDict[data.Key];

                        dict.ForceMoveNum = data.Value;

                        if (dict.ForceMoveNum > 0)
                        {
                            dict.ForceMoveDistance = (int)(mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict[data.Key] * 100 / dict.ForceMoveNum);
                        }
                    }
                    mDataDict.Add(dict.Index, dict);
                }
            }
        }

        if (mLocalMasterBattleEntityNormalSpellCountDict.Count > 0)
        {
            foreach (KeyValuePair<ulong, int> data in mLocalMasterBattleEntityNormalSpellCountDict)
            {
                if (mDataDict.ContainsKey(data.Key))
                {
                    RoomBattleResultData dict = mDataDict[data.Key];
                    // An entity already added by an earlier loop only gets this counter added; a
                    // new one gets a fresh record with its template.
                    dict.CommonAttackNum = dict.CommonAttackNum + data.Value;
                }
                else
                {
                    RoomBattleResultData dict = new RoomBattleResultData();
                    {
                        dict.Index = data.Key;
                        dict.TemplateID = mLocalBattleEntityTemplateDict[data.Key];

                        dict.CommonAttackNum = data.Value;
                    }
                    mDataDict.Add(dict.Index, dict);
                }
            }
        }

        if (mLocalMasterBattleEntityBigSpellCountDict.Count > 0)
        {
            foreach (KeyValuePair<ulong, int> data in mLocalMasterBattleEntityBigSpellCountDict)
            {
                if (mDataDict.ContainsKey(data.Key))
                {
                    RoomBattleResultData dict = mDataDict[data.Key];
                    dict.SkillNum = dict.SkillNum + data.Value;
                }
                else
                {
                    RoomBattleResultData dict = new RoomBattleResultData();
                    {
                        dict.Index = data.Key;
                        dict.TemplateID = mLocalBattleEntityTemplateDict[data.Key];

                        dict.SkillNum = data.Value;
                    }
                    mDataDict.Add(dict.Index, dict);
                }
            }
        }

        if (mLocalMasterBattleEntityAoyiSpellCountDict.Count > 0)
        {
            foreach (KeyValuePair<ulong, int> data in mLocalMasterBattleEntityAoyiSpellCountDict)
            {
                if (mDataDict.ContainsKey(data.Key))
                {
                    RoomBattleResultData dict = mDataDict[data.Key];
                    dict.AoyiNum = dict.AoyiNum + data.Value;
                }
                else
                {
                    RoomBattleResultData dict = new RoomBattleResultData();
                    {
                        dict.Index = data.Key;
                        dict.TemplateID = mLocalBattleEntityTemplateDict[data.Key];

                        dict.AoyiNum = data.Value;
                    }
                    mDataDict.Add(dict.Index, dict);
                }
            }
        }

        // Nothing is sent when no counters were recorded.
        if (mDataDict.Count > 0)
        {
            List<RoomBattleResult> DataList = new List<RoomBattleResult>();
            foreach (KeyValuePair<ulong, RoomBattleResultData> dict in mDataDict)
            {
                RoomBattleResult data = new RoomBattleResult();
                {
                    data.Index = dict.Value.Index;
                    data.TemplateID = dict.Value.TemplateID;
                    data.CommonAttackNum = dict.Value.CommonAttackNum;
                    data.SkillNum = dict.Value.SkillNum;
                    data.AoyiNum = dict.Value.AoyiNum;
                    data.ForceMoveNum = dict.Value.ForceMoveNum;
                    data.ForceMoveDistance = dict.Value.ForceMoveDistance;
                }
                DataList.Add(data);
            }
            // Sends one RoomBattleResult per entity on behalf of the local player.
            PlayerClientRoomInvoker.RoomBattleResultList(Player.LocalPlayer, DataList);
        }
    }

    /// <summary>
    /// 重置关卡统计数据。
    /// </summary>
    public static void ResetLevelSettleData()
    {
        // Besides clearing the counters, this recreates the team total object that the damage and
        // cure hooks write to, so it must run before each level.
        mEnemyDeadTotalCount = 0;
        mLocalHeroDeadTotalCount = 0;
        mTotalLocalHeroCount = 0;
        mEnemyTotalKillScore = 0;
        mAliveKillScore = 0;
        LocalHeroSpiritBeastSkillEntity = 0;
        LocalEnemySpiritBeastSkillEntity = 0;

        if (mLocalRemoteBattleEntityForceSyncSkillPositionCountDict.Count > 0)
        {
            mLocalRemoteBattleEntityForceSyncSkillPositionCountDict.Clear();
        }

        if (mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict.Count > 0)
        {
            mLocalRemoteBattleEntityForceSyncSkillPositionTotalDistanceDict.Clear();
        }

        if (mLocalMasterBattleEntityAoyiSpellCountDict.Count > 0)
        {
            mLocalMasterBattleEntityAoyiSpellCountDict.Clear();
        }

        if (mLocalMasterBattleEntityNormalSpellCountDict.Count > 0)
        {
            mLocalMasterBattleEntityNormalSpellCountDict.Clear();
        }

        if (mLocalMasterBattleEntityBigSpellCountDict.Count > 0)
        {
            mLocalMasterBattleEntityBigSpellCountDict.Clear();
        }

        if (mLocalBattleEntityTemplateDict.Count > 0)
        {
            mLocalBattleEntityTemplateDict.Clear();
        }

        if (mEnemyDeadStatisticsDict.Count > 0)
        {
            mEnemyDeadStatisticsDict.Clear();
        }

        if (mEnemyDeadStatisticsList.Count > 0)
        {
            mEnemyDeadStatisticsList.Clear();
        }

        if (mLocalHeroAliveStateDict.Count > 0)
        {
            mLocalHeroAliveStateDict.Clear();
        }

        if (mLocalHeroBattleBeastDict.Count > 0)
        {
            mLocalHeroBattleBeastDict.Clear();
        }

        // Pooled records are returned with Discard before clearing, so no dictionary keeps a
        // reference to a discarded object.
        if (mHeroSettleDataDict.Count > 0)
        {
            foreach (var v in mHeroSettleDataDict)
            {
                HeroSettleData.Discard(v.Value);
            }

            mHeroSettleDataDict.Clear();
        }

        foreach (var v in mEnemySettleDataDict)
        {
            HeroSettleData.Discard(v.Value);
        }

        mEnemySettleDataDict.Clear();

        // The previous total goes back to the pool before a fresh one is fetched below.
        if (mTotalLocalHeroSettleData != null)
        {
            HeroSettleData.Discard(mTotalLocalHeroSettleData);
            mTotalLocalHeroSettleData = null;
        }

        // The list is replaced instead of cleared, so any list obtained earlier through
        // AoyiRecordData keeps its contents.
        mAoyiRecordDatas = new List<AoyiRecord>();

        mTotalLocalHeroSettleData = HeroSettleData.GetInstance();


        // A reset also stops any running sync.
        if (SELF != null)
        {
            SELF.enabled = false;
            GameObject.Destroy(SELF.gameObject);
            SELF = null;
        }
    }

    /// <summary>
    /// Interval in seconds between repeated FinishBattle sends.
    /// </summary>
    public static readonly float SyncSettleDataTimeDeltaLenght = 3.0f;

    /// 自身.
    private static LevelSettleDataMoudle SELF = null;

    /// <summary>
    /// 开启同步结算数据。
    /// </summary>
    public static void StartSyncSettleData()
    {
        // Any earlier sync object is torn down first, so only one loop sends at a time. Disabling
        // it stops its coroutine at once, because Destroy only takes effect later in the frame.
        if (SELF != null)
        {
            SELF.enabled = false;
            GameObject.Destroy(SELF.gameObject);
            SELF = null;
        }

        // The host object is configured by ProcessLogicGameObjectSetting and parented under
        // MainRoot.
        GameObject mGame = new GameObject();
        {
            UnityLayerAndTags.ProcessLogicGameObjectSetting(mGame, "LevelSettleData");
        }
        mGame.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
        // Adding the component to an active object runs OnEnable, which starts the send loop.
        SELF = mGame.AddComponent<LevelSettleDataMoudle>();
        SELF.enabled = true;

        // If the new object is inactive, activating it runs OnEnable at that point.
        if (mGame.activeSelf == false)
        {
            mGame.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭同步结算数据。
    /// </summary>
    public static void StopSyncSettleData()
    {
        // Same teardown as the first step of StartSyncSettleData.
        if (SELF != null)
        {
            SELF.enabled = false;
            GameObject.Destroy(SELF.gameObject);
            SELF = null;
        }
    }

    void OnEnable()
    {
        // Each enable starts a new loop, and that loop builds a fresh snapshot.
        StartCoroutine(SyncSettleDataProcess());
    }

    void OnDisable()
    {
        // Stops the send loop when the component is disabled or destroyed.
        this.StopAllCoroutines();
    }

    /// <summary>
    /// 构建结算数据。
    /// </summary>
    /// <returns></returns>
    public static CheckBattleResult BuildSettleData()
    {
        CheckBattleResult data = new CheckBattleResult();

        // 1 for a victory, 0 otherwise.
        data.IsWin = LevelConditionManager.LevelIsVictory ? (sbyte)1 : (sbyte)0;

        // Star and LeftEnergy keep their default values when the battle window is closed.
        if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
        {
            data.Star = (sbyte)(AllWndInstance.Instance.BattleWndInstance.HudComp.GetEstimateStar());
            // Energy is scaled by 100 and truncated; for example, 0.375 becomes 37.
            data.LeftEnergy = (int)(AllWndInstance.Instance.BattleWndInstance.HudComp.Energy * 100);
        }

        // The level time cost is cast to short.
        data.CostTime = (short)LevelTimeModule.LevelTimeCost;

        data.AllHeroDamage = (int)mTotalLocalHeroSettleData.TotalExportDamaged;

        data.ReliveHeroID = new List<Int64Property>();
        // Lists the registered heroes whose alive flag is true, which includes heroes revived
        // after their last death.
        foreach (KeyValuePair<ulong, bool> data0 in mLocalHeroAliveStateDict)
        {
            if (data0.Value == false)
            {
                continue;
            }

            Int64Property acq;
            acq.Value = (long)(data0.Key);

            data.ReliveHeroID.Add(acq);
        }

        data.KillNPCID = new List<Int64Property>();

        // Element spaces always include the killed enemy IDs; other levels include them only when
        // the config flag is on.
        if (GameWorld.Instance.IsElementSpace())
        {
            {
                // In element spaces, LeftEnergy is then overwritten with the total kill score
                // XORed with the space's TransKey, replacing the HUD energy set above.
                foreach (ulong acq in mEnemyDeadStatisticsList)
                {
                    Int64Property item;
                    item.Value = (long)acq;

                    data.KillNPCID.Add(item);
                }
            }

            // 校验第一个数据包，对此不敏感.
            data.LeftEnergy = EnemyTotalKillScore ^ LocalPlayerControler.Instance.BattleSpaceInfo.TransKey;
        }
        else if (ConstValue.LevelSettleDataIncludeEntityInstanceID.Value == true)
        {
            {
                foreach (ulong acq in mEnemyDeadStatisticsList)
                {
                    Int64Property item;
                    item.Value = (long)acq;

                    data.KillNPCID.Add(item); 
                }
            }
        }

        data.HeroHPList = new List<HeroHP>();
        data.HeroAttrList = new List<HeroAttrInfo>();

        // Every hero entity in the level list is reported, whatever its state; non-hero entities
        // are skipped.
        List<GameBattleEntity> entitys = GameEntityManager.AllLevelEntitieList;

        if (entitys.Count > 0)
        {
            foreach (GameBattleEntity entity in entitys)
            {
                if (entity.IsHero == false)
                {
                    continue;
                }

                // 剩余血量.
                HeroHP data0 = new HeroHP();

                data0.HeroIndex = (long)(entity.ID);
                // Current HP as the entity reports it when the snapshot is built.
                data0.LeftHP = entity.HP;

                data.HeroHPList.Add(data0);

                // 英雄属性变更.
                HeroAttrInfo dat1a = new HeroAttrInfo();

                // The hero ID goes into the field named NONE.
                dat1a.NONE = (long)(entity.ID);
                dat1a.List = new List<BattleAttr>();

                // Seven attributes are sent per hero, each as a pair of type index and value read
                // from the entity's current stats.
                BattleAttr dat1a_a = new BattleAttr();

                dat1a_a.Type = (int)PropertyIndex.MaxHP;
                dat1a_a.Value = entity.GetHPMax();

                dat1a.List.Add(dat1a_a);

                dat1a_a = new BattleAttr();

                dat1a_a.Type = (int)PropertyIndex.PhyAttack;
                dat1a_a.Value = entity.GetPhyAttack();

                dat1a.List.Add(dat1a_a);

                dat1a_a = new BattleAttr();

                dat1a_a.Type = (int)PropertyIndex.MagAttack;
                dat1a_a.Value = entity.GetMagicAttack();

                dat1a.List.Add(dat1a_a);

                dat1a_a = new BattleAttr();

                dat1a_a.Type = (int)PropertyIndex.PhyDefence;
                dat1a_a.Value = entity.GetPhyDefence();

                dat1a.List.Add(dat1a_a);

                dat1a_a = new BattleAttr();

                dat1a_a.Type = (int)PropertyIndex.MagDefence;
                dat1a_a.Value = entity.GetMagicDefence();

                dat1a.List.Add(dat1a_a);

                dat1a_a = new BattleAttr();

                dat1a_a.Type = (int)PropertyIndex.Dodge;
                dat1a_a.Value = entity.GetDodgePower();

                dat1a.List.Add(dat1a_a);

                dat1a_a = new BattleAttr();

                dat1a_a.Type = (int)PropertyIndex.DodgeRate;
                // The dodge rate is truncated to int.
                dat1a_a.Value = (int)entity.GetDodgeRate();

                dat1a.List.Add(dat1a_a);

                data.HeroAttrList.Add(dat1a);
            }
        }

        data.ProtectNpcHp = 0;
        // The result takes over the current record list and the field is cleared, so records made
        // after this call start a new list through AoyiRecordData.
        data.AoyiList = AoyiRecordData;
        mAoyiRecordDatas = null;
        // Spirit beast skill counts for each camp, as counted by ReportSpiritBeastSkillEvent.
        data.SelfLastMonsterSkill = LocalHeroSpiritBeastSkillEntity;
        data.TargetLastMonsterSkill = LocalEnemySpiritBeastSkillEntity;

        return data;
    }

    /// <summary>
    /// 同步关卡结算数据。
    /// </summary>
    /// <returns></returns>
    IEnumerator SyncSettleDataProcess()
    {
        // The snapshot is built once when the loop starts and the same data is resent each time,
        // so later changes are only included after the sync is restarted.
        var data = BuildSettleData();

        // 每隔一段时间与CELL通信一次.
        while (true)
        {
            // A failed send is logged and the loop keeps going, so one exception does not stop the
            // later sends.
            try
            {
                PlayerClientCellInvoker.FinishBattle(Player.LocalPlayer, data);
            }
            catch (Exception ex)
            {
                HayUtil.Debug.LogException(ex);
            }
            // Wait between sends.
            yield return new WaitForSeconds(SyncSettleDataTimeDeltaLenght);
        }
    }
}
