/*
 * Holds one skill's configuration record, plus static tables and helpers that classify skill types
 * and choose skill targets. The instance part stores per-skill settings and loads the bound spell
 * data by template ID on first use. The static part converts raw integers to enums and tests a
 * candidate ID against a filter type. Through TargetFilter, it also turns a filter type into a
 * locked target ID plus self and multi-target flags. The Direct... pickers behind TargetFilter
 * gather candidates from cCharacterManager.BattleAll into three shared static lists, clearing the
 * lists they fill first. They then choose by planar distance, facing angle, ranged flag or a
 * random index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// 技能数据预设
/// </summary>
public class SkillControllerContextConfigData
{
    #region 通用配置
    /// <summary>
    /// Initial value of the instance field DeadActionMode, so every new config starts with it until
    /// a caller assigns another mode.
    /// </summary>
    public static readonly int DefaultDeadActionMode = 1;
    #endregion

    /// <summary>
    /// 战斗过程中使用到的配置
    /// </summary>
    #region 战斗配置
    static readonly public float EnemySkillAliveTimeDefault = 5f;
    /// <summary>
    /// Read-only value kept beside EnemySkillAliveTimeDefault; the instance field mSkillAliveTime
    /// is not clamped against it anywhere in this class.
    /// </summary>
    static readonly public float EnemySkillAliveTimeMaxLimit = 900f;

    static readonly public float BestAttackDistanceFactor = 0.75f;

    static readonly public float MinAttackDistanceLimit = 0f;
    /// <summary>
    /// Same value as the initial mMaxAttackDis below, so a freshly built config and this constant
    /// agree; changing one without the other lets them differ.
    /// </summary>
    static readonly public float DefaultMaxAttackDis = 2f;
    /// <summary>
    /// Evaluated once when the type initializes, as 1 plus SectionCell.SECTIONCELLLENGTHHALFDELTA;
    /// the instance field mBestAttackDis repeats the same expression instead of reading this
    /// constant.
    /// </summary>
    static readonly public float DefaultBestAttackDis = 1f + SectionCell.SECTIONCELLLENGTHHALFDELTA;

    static readonly public float DefaultBestAttackDisMaxLimit = 15f;

    /// <summary>
    /// Shared scratch list holding the full camp candidate set built by
    /// FilterLocalCampBattleEntitys. Because it is static, the next picker call clears and
    /// overwrites it, so picker calls must not interleave and nothing may keep a reference to it.
    /// </summary>
    private static List<iCharacterControllerBaseInterface> _targetAllFilterList = new List<iCharacterControllerBaseInterface>();
    /// <summary>
    /// Shared scratch list of candidates within the squared limit distance.
    /// DirectFilterRandomEntityDefinitionTypeTargetInRange also reuses it as its in-range list, so
    /// any picker call invalidates its earlier contents.
    /// </summary>
    private static List<iCharacterControllerBaseInterface> _targetInSkillDisFilterList = new List<iCharacterControllerBaseInterface>();
    /// <summary>
    /// Shared scratch list for the preferred subset. It holds in-range ranged candidates for the
    /// remote pickers, and the prefiltered candidates for the buff-group, summon and
    /// definition-type pickers.
    /// </summary>
    private static List<iCharacterControllerBaseInterface> _targetInSpecialFilterList = new List<iCharacterControllerBaseInterface>();

    #endregion

    #region 用于技能表现配置
    /// <summary>
    /// 技能释放时间
    /// </summary>
    static readonly public int DefaultSkillEffectTime_SkillAliveTime = -1;
    #endregion

    #region 本地预设
    /// <summary>
    /// 技能释放类型
    /// </summary>
    public enum SkillType
    {
        /// <summary>
        /// Fallback result of SkillTypeTran for unmapped integers, and the initial mSkillType. The
        /// type classifiers below all return false for it.
        /// </summary>
        SKILLTYPE_UNKOWNSKILL = -1,
        SKILLTYPE_NORMAL = 1, /// 通常技能
        SKILLTYPE_ENEMYHARMSKILL = 2, /// 技能类型-主动[敌方]伤害技能
        SKILLTYPE_FRIENDCURESKILL = 3, ///指向技能选取,技能类型-主动[友方]疗伤技能
        SKILLTYPE_FRIENDBUFFSKILL = 4, ///指向技能选取,技能类型-主动[友方]辅助技能

        SKILLTYPE_ENEMYDEBUFFSKILL = 5, /// 技能类型-主动[敌方]减益技能
        SKILLTYPE_FRIENDDISPELSKILL = 6, ///指向技能选取,技能类型-主动[友方]解益技能
        SKILLTYPE_ENEMYDISPELSKILL = 7, ///指向技能选取,技能类型-主动[敌方]解益技能

        SKILLTYPE_SCENEHALOSKILL = 8, /// 技能类型-被动[场景]光环技能

        SKILLTYPE_ENEMYEXPLOSION = 9, /// 技能类型-主动[敌方]引爆技能

        /// ## 以下类型技能暂不受技能冷却和技能衔接等控制机制的限制

        SKILLTYPE_BORNSKILL = 0, ///主动,强制释放技能[出生技能,系统调用]

        SKILLTYPE_SPRINTSKILL = 100, ///主动,仅机器人使用,玩家衔接技能[冲刺技能]

        SKILLTYPE_SHOWSKILL = 200, ///主动,强制释放技能[表演技能,系统调用]
        SKILLTYPE_MANUALSKILL = 300, ///主动,强制释放技能[手动技能,系统调用]

        /// > 状态触发技能
        SKILLTYPE_DEADSKILL = 400,    ///一般性死亡技能,系统调用
        SKILLTYPE_PASSIVESKILL = 900,  ///被动技能

        /// ### 奥义技能，不享受全局冷却,但享受本身技能冷却,和技能链任何配置
        SKILLTYPE_AOYISKILL = 1000,

        //主动
        SKILLTYPE_BEASTSKILL = 2000,

        //主动技能; the value is chosen here (SkillControllerContextManager tests it; SkillTypeTran never yields it)
        SKILLTYPE_INITIATIVE = 3000,
    }

    /// <summary>
    /// 技能释放失败类型
    /// </summary>
    public enum SkillExecFailType
    {
        UNKNOWN = 0,
        NOMATCHTARGET = 1,
        MINSKILLDISTANCEERROR = 2,
        MAXSKILLDISTANCEERROR = 3,
        SNEERSTATE = 4,
    }

    /// <summary>
    /// 技能输出类型
    /// </summary>
    public enum SkillExportTypeIndicator
    {
        /// <summary>
        /// SkillExportType_Max sits one past SkillExportType_3, and the hit values start at 100,
        /// apart from the numbered block.
        /// </summary>
        SkillExportType_Null = -1,
        SkillExportType_1 = 0,
        SkillExportType_2 = 1,
        SkillExportType_3 = 2,
        SkillExportType_Max = 3,
        SkillExportType_Hit = 100,
        SkillExportType_IDLE_HIT = 101,
        SkillExportType_HitDown = 102,
    }

    /// <summary>
    /// Returns true for the nine types valued 1 to 9, and for SPRINT, SHOW, MANUAL, DEAD and
    /// PASSIVE. BORNSKILL, AOYISKILL, BEASTSKILL, INITIATIVE and UNKOWNSKILL reach default and
    /// return false. For example, 1000 (AOYISKILL) gives false and 100 (SPRINTSKILL) gives true.
    /// </summary>
    public static bool IsExportTypeSkill(SkillType _type)
    {
        switch (_type)
        {   
            case SkillType.SKILLTYPE_NORMAL:
            case SkillType.SKILLTYPE_ENEMYHARMSKILL:
            case SkillType.SKILLTYPE_FRIENDCURESKILL:
            case SkillType.SKILLTYPE_FRIENDBUFFSKILL:
            case SkillType.SKILLTYPE_ENEMYDEBUFFSKILL:
            case SkillType.SKILLTYPE_FRIENDDISPELSKILL:
            case SkillType.SKILLTYPE_ENEMYDISPELSKILL:
            case SkillType.SKILLTYPE_SCENEHALOSKILL:
            case SkillType.SKILLTYPE_ENEMYEXPLOSION:

            case SkillType.SKILLTYPE_SPRINTSKILL:///主动,仅机器人使用,玩家衔接技能[冲刺技能]

            case SkillType.SKILLTYPE_SHOWSKILL:///主动,强制释放技能[表演技能,系统调用]
            case SkillType.SKILLTYPE_MANUALSKILL:///主动,强制释放技能[手动技能,系统调用]

            /// > 状态触发技能
            case SkillType.SKILLTYPE_DEADSKILL:    ///一般性死亡技能,系统调用
            case SkillType.SKILLTYPE_PASSIVESKILL: ///被动技能
                return true;
            default:
                return false;

        }
    }

    /// <summary>
    /// 技能目标选取行为
    /// </summary>
    public enum TargetFilterType
    {
        /// <summary>
        /// Also the fallback of TargetFilterTypeTran for undefined integers and the initial value
        /// of both priority filters. TargetFilter has no case for it, so all outputs stay cleared.
        /// </summary>
        FILTERTYPE_NOTARGET = 0, ///自然系统调用,[手动类型技能,起手技能,死亡技能,被动技能]
        FILTERTYPE_ENEMYNEAREST = 1,///最近敌方

        FILTERTYPE_SELF = 2,///自身[冲刺技能细化]

        FILTERTYPE_ALLENEMY = 3,///全体敌方
        FILTERTYPE_ALLFRIEND = 4,///全体友方

        FILTERTYPE_FRIENDLOSEHPMAXPERCENT = 5, ///最多缺失生命值百分比的友方
        FILTERTYPE_FRIENDLOSEHPMAXVALUE = 6, ///最多缺失生命值量的友方
        /// <summary>
        /// Numbered out of sequence. TargetFilterTypeTran relies on Enum.IsDefined, so gaps in the
        /// numbering, such as 24 to 29 or 44, fall back to NOTARGET.
        /// </summary>
        FILTERTYPE_FRIENDHPMINVALUE = 23,  //生命值数量最低的友方

        FILTERTYPE_ENEMYMAXHPVALUE = 7, ///血量最高的敌方
        FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE = 8, ///技能伤害值最高的敌方

        FILTERTYPE_ENEMYOWNBUFFTYPE = 9, //含有特定属性的敌方
        FILTERTYPE_FRIENDOWNBUFFTYPE = 10, //含有特定属性的友方
        FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF = 11, ///除去自身,最多缺失生命值百分比的友方
        FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF = 12, ///除去自身,最多缺失生命值量的友方
        FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF = 13, ///除去自身,含有特定属性的友方
        FILTERTYPE_SELFWITHDAMAGED = 14,///有伤害的自身[健康技能有伤害的时候生效]

        FILTERTYPE_ENEMYMINANGLEANDMINDISTANCE = 15,///最近,最合适的敌方(逻辑内部使用)
        FILTERTYPE_FRIENDMINANGLEANDMINDISTANCE = 16,///最近,最合适的友方(逻辑内部使用)

        FILTERTYPE_ENEMYRANDOMANDMINDISTANCE = 17,///随机,最靠近施法方位的敌方
        FILTERTYPE_FRIENDRANDOMANDMINDISTANCE = 18,///随机,最靠近施法方位的友方

        FILTERTYPE_ENEMYREMOTECAREERANDMINDISTANCE = 19, ///远程,最近,最合适的敌方(逻辑内部使用)
        FILTERTYPE_FRIENDREMOTECAREERANDMINDISTANCE = 20, ///远程,最近,最合适的友方(逻辑内部使用)
        FILTERTYPE_ENEMYRANDOMREMOTECAREERANDMINDISTANCE = 21, ///远程,最近,随机,最靠近施法方位的敌方(逻辑内部使用)
        FILTERTYPE_FRIENDRANDOMREMOTECAREERANDMINDISTANCE = 22, ///远程,最近,随机,最靠近施法方位的友方(逻辑内部使用)
        /// #### 锁定玩家,专门用于请求自动匹配,不可配置
        FILTERTYPE_CONDITIONMOCK = 30,

        /// <summary>
        /// The defense-entity filters 40 to 43 compare a candidate's DefinitionType with
        /// DEFINITION_TYPE_DEFENSE. Only 43 also requires the candidate to be within the skill
        /// distance in the strict check.
        /// </summary>
        FILTERTYPE_ENEMYMINDISTANCEDEFENSETYPEENTITY = 40, ///最近的建筑物
        FILTERTYPE_ENEMYMINANGLEDEFENSETYPEENTITY = 41, ///最近,最合适的建筑物(逻辑内部使用)
        FILTERTYPE_ENEMYRANDOMDEFENSETYPEENTITY = 42, ///随机建筑物
        FILTERTYPE_ENEMYRANDOMDEFENSETYPEENTITYINRANG = 43, ///随机建筑物
        FILTERTYPE_ENEMYMAXDISTANCEEXCLUDESUMMON = 45, ///最远,排除召唤物
        FILTERTYPE_ENEMYMINDISTANCEEXCLUDESUMMON = 46, ///最近,排除召唤物
        FILTERTYPE_ENEMYMAXDISTANCEINRANGE = 50, ///最远,在攻击距离内

        /// <summary>
        /// For 55 to 57 the affix value carries a buff group, and a candidate qualifies only when
        /// ContainBuffGroup reports that it does not hold that group.
        /// </summary>
        FILTERTYPE_ENEMYRANDOMEXCLUDEBUFFGROUP = 55, ///随机,过滤不含有指定BUFF组的随机目标
        FILTERTYPE_ENEMYMAXDISTANCEEXCLUDEBUFFGROUP = 56, ///最远,过滤不含有指定BUFF组的随机目标
        FILTERTYPE_ENEMYMINDISTANCEEXCLUDEBUFFGROUP = 57, ///最近,过滤不含有指定BUFF组的随机目标
    }

    /// <summary>
    /// 判断是否为技能目标
    /// </summary>
    /// <param name="_masterID"></param>
    /// <param name="_targetID"></param>
    /// <param name="_targetCondition"></param>
    /// <returns></returns>
    static public bool MatchSkillTargetConditionStrict(ulong _masterID,Vector3 _masterPos, ulong _targetID, TargetFilterType _targetCondition, int _TargetFilterAffix,float _maxSkillDis,bool _isEnemy)
    {
        // Tests one candidate against a filter type using live world data. _isEnemy selects which
        // switch applies, so an enemy type passed with false, or a friend type passed with true,
        // reaches default and returns false. The nearest, all-enemy and mock types accept any ID
        // here.
        if (_isEnemy)
        {
            switch (_targetCondition)
            {
                case TargetFilterType.FILTERTYPE_ENEMYNEAREST: 
                case TargetFilterType.FILTERTYPE_ALLENEMY:
                case TargetFilterType.FILTERTYPE_CONDITIONMOCK:
                    return true;
                // Unlike MatchSkillTargetCondition, the strict form defers to
                // GameWorld.IsHighestHP for this pair. The looser check returns true for this type
                // outright.
                case TargetFilterType.FILTERTYPE_ENEMYMAXHPVALUE:
                    return GameWorld.Instance.IsHighestHP(_masterID, _targetID);
                case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
                    return GameWorld.Instance.ContainBuff(_masterID, _targetID, _TargetFilterAffix);
                // Negated, so the candidate passes only when ContainBuffGroup reports false for
                // the affix group; a candidate holding the group is rejected.
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMEXCLUDEBUFFGROUP:
                case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEEXCLUDEBUFFGROUP:
                case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEEXCLUDEBUFFGROUP:
                    return !GameWorld.Instance.ContainBuffGroup(_masterID, _targetID, _TargetFilterAffix);
                case TargetFilterType.FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE:
                    return GameWorld.Instance.IsHighestMagicAttack(_masterID, _targetID);
                case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEINRANGE:
                case TargetFilterType.FILTERTYPE_ENEMYMINANGLEANDMINDISTANCE:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMANDMINDISTANCE:
                    // The master itself never qualifies for these distance-based enemy filters,
                    // even when it stands within range of its own position.
                    if (_targetID == _masterID)
                    {
                        return false;
                    }
                    // _masterPos is a Vector3 value parameter, so zeroing y changes only this
                    // local copy. Both points are flattened so height is ignored. Example: master
                    // (0,5,0) and target (3,0,4) give a planar distance of 5, which
                    // PositionDistanceIsLessEqual compares with _maxSkillDis.
                    _masterPos.y = 0;
                    iCharacterControllerBaseInterface _targetCharacter = cCharacterManager.GetCharacterInAllGroup(_targetID);
                    // An ID that GetCharacterInAllGroup does not resolve fails the test instead of
                    // being dereferenced.
                    if (_targetCharacter == null) 
                    { 
                        return false; 
                    }
                    Vector3 _characterPos = _targetCharacter.RootPosition;
                    _characterPos.y = 0;
                    return ArpgAUX.PositionDistanceIsLessEqual(_masterPos, _characterPos, _maxSkillDis);

                case TargetFilterType.FILTERTYPE_ENEMYREMOTECAREERANDMINDISTANCE:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMREMOTECAREERANDMINDISTANCE:
                    if (_targetID == _masterID)
                    {
                        return false;
                    }
                    _masterPos.y = 0;
                    iCharacterControllerBaseInterface _targetCharacter2 = cCharacterManager.GetCharacterInAllGroup(_targetID);
                    if (_targetCharacter2 == null) 
                    { 
                        return false; 
                    }
                    Vector3 _characterPos2 = _targetCharacter2.RootPosition;
                    _characterPos2.y = 0;

                    // A ranged candidate passes only when it is also in range. A ranged candidate
                    // out of range and an in-range melee candidate both fail.
                    if (ArpgAUX.PositionDistanceIsLessEqual(_masterPos, _characterPos2, _maxSkillDis))
                    {
                        return _targetCharacter2.IsRemoteCareer;
                    }
                    return false;

                case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEEXCLUDESUMMON:
                case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEEXCLUDESUMMON:
                    if (_targetID == _masterID)
                    {
                        return false;
                    }
                    _masterPos.y = 0;
                    iCharacterControllerBaseInterface _targetCharacter3 = cCharacterManager.GetCharacterInAllGroup(_targetID);
                    if (_targetCharacter3 == null)
                    {
                        return false;
                    }
                    // Summons are rejected before any position is read, so their distance never
                    // matters.
                    if (_targetCharacter3.IsSummon)
                    {
                        return false;
                    }
                    Vector3 _characterPos3 = _targetCharacter3.RootPosition;
                    _characterPos3.y = 0;

                    return ArpgAUX.PositionDistanceIsLessEqual(_masterPos, _characterPos3, _maxSkillDis);

                // These three defense types test only the definition type. There is no self
                // exclusion and no distance test, so a defense entity anywhere on the map passes.
                case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEDEFENSETYPEENTITY:
                case TargetFilterType.FILTERTYPE_ENEMYMINANGLEDEFENSETYPEENTITY:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMDEFENSETYPEENTITY:
                    iCharacterControllerBaseInterface _targetCharacter33 = cCharacterManager.GetCharacterInAllGroup(_targetID);
                    if (_targetCharacter33 == null)
                    {
                        return false;
                    }
                    return _targetCharacter33.DefinitionType == HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE;

                // Same definition-type result as above, but reached only after the planar distance
                // check passes; an out-of-range defense entity fails.
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMDEFENSETYPEENTITYINRANG:
                    iCharacterControllerBaseInterface _targetCharacter333 = cCharacterManager.GetCharacterInAllGroup(_targetID);
                    if (_targetCharacter333 == null)
                    {
                        return false;
                    }
                    _masterPos.y = 0;
                    Vector3 _characterPos333 = _targetCharacter333.RootPosition;
                    _characterPos333.y = 0;
                    if (ArpgAUX.PositionDistanceIsLessEqual(_masterPos, _characterPos333, _maxSkillDis))
                    {
                        return _targetCharacter333.DefinitionType == HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE;
                    }
                    return false;
                default:
                    return false;
            }
        }


        // Friend branch. ALLFRIEND has no case here, so it fails through default, as does every
        // enemy type passed with _isEnemy false.
        switch (_targetCondition)
        {
            case TargetFilterType.FILTERTYPE_SELF: 
                return _targetID == _masterID;
            // Passes only for the master itself, and only when BloodIsFull reports false for it;
            // any other ID fails.
            case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                if (_targetID == _masterID)
                {
                    return !GameWorld.Instance.BloodIsFull(_targetID);
                }
                return false;
            // These three accept any friend, the master included, whose BloodIsFull is false.
            // Which friend is most hurt is decided by TargetFilter, not by this test.
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT:
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE:
            case TargetFilterType.FILTERTYPE_FRIENDHPMINVALUE:
                return !GameWorld.Instance.BloodIsFull(_targetID);
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
                return GameWorld.Instance.ContainBuff(_masterID,_targetID,_TargetFilterAffix);


            // Same health test as the three cases above, but the master is excluded even when it
            // is hurt.
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF:
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF:
                if (_targetID != _masterID)
                {
                    return !GameWorld.Instance.BloodIsFull(_targetID);
                }
                return false;
            // Buff test as for FRIENDOWNBUFFTYPE, with the master excluded before GameWorld is
            // asked.
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
                if (_targetID != _masterID)
                {
                    return GameWorld.Instance.ContainBuff(_masterID, _targetID, _TargetFilterAffix);
                }
                return false;

            // Friend counterpart of the enemy distance filters. Self, unresolved IDs, and anything
            // beyond _maxSkillDis on the horizontal plane fail.
            case TargetFilterType.FILTERTYPE_FRIENDMINANGLEANDMINDISTANCE:
            case TargetFilterType.FILTERTYPE_FRIENDRANDOMANDMINDISTANCE:
                if (_targetID == _masterID)
                {
                    return false;
                }
                _masterPos.y = 0;
                iCharacterControllerBaseInterface _targetCharacter = cCharacterManager.GetCharacterInAllGroup(_targetID);
                if (_targetCharacter == null) 
                { 
                    return false; 
                }
                Vector3 _characterPos = _targetCharacter.RootPosition;
                _characterPos.y = 0;
                return ArpgAUX.PositionDistanceIsLessEqual(_masterPos, _characterPos, _maxSkillDis);

            // Friend ranged filters: the candidate must be someone other than the master,
            // resolvable, within planar range, and IsRemoteCareer must be true.
            case TargetFilterType.FILTERTYPE_FRIENDREMOTECAREERANDMINDISTANCE:
            case TargetFilterType.FILTERTYPE_FRIENDRANDOMREMOTECAREERANDMINDISTANCE:
                if (_targetID == _masterID)
                {
                    return false;
                }
                _masterPos.y = 0;
                iCharacterControllerBaseInterface _targetCharacter2 = cCharacterManager.GetCharacterInAllGroup(_targetID);
                if (_targetCharacter2 == null) 
                { 
                    return false; 
                }
                Vector3 _characterPos2 = _targetCharacter2.RootPosition;
                _characterPos2.y = 0;

                if (ArpgAUX.PositionDistanceIsLessEqual(_masterPos, _characterPos2, _maxSkillDis))
                {
                    return _targetCharacter2.IsRemoteCareer;
                }
                return false;

            default:
                return false;
        }
    }


    /// <summary>
    /// Looser form of MatchSkillTargetConditionStrict that takes no position. Every enemy type that
    /// depends on distance, HP ranking, magic ranking, summon state or definition type is accepted
    /// outright, leaving only the buff and buff-group tests to GameWorld. Range and ranking are
    /// checked only by the strict form.
    /// </summary>
    static public bool MatchSkillTargetCondition(ulong _masterID, ulong _targetID,TargetFilterType _targetCondition,int _TargetFilterAffix,bool _isEnemy)
    {
        if (_isEnemy)
        {
            switch (_targetCondition)
            {
                case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEDEFENSETYPEENTITY:
                case TargetFilterType.FILTERTYPE_ENEMYMINANGLEDEFENSETYPEENTITY:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMDEFENSETYPEENTITY:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMDEFENSETYPEENTITYINRANG:
                case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEEXCLUDESUMMON:
                case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEEXCLUDESUMMON:
                case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEINRANGE:
                case TargetFilterType.FILTERTYPE_ENEMYNEAREST:
                case TargetFilterType.FILTERTYPE_ALLENEMY:
                case TargetFilterType.FILTERTYPE_ENEMYMAXHPVALUE:
                case TargetFilterType.FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE:
                case TargetFilterType.FILTERTYPE_ENEMYMINANGLEANDMINDISTANCE:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMANDMINDISTANCE:
                case TargetFilterType.FILTERTYPE_ENEMYREMOTECAREERANDMINDISTANCE:
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMREMOTECAREERANDMINDISTANCE:
                case TargetFilterType.FILTERTYPE_CONDITIONMOCK:
                    return true;
                case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
                    return GameWorld.Instance.ContainBuff(_masterID,_targetID,_TargetFilterAffix);
                case TargetFilterType.FILTERTYPE_ENEMYRANDOMEXCLUDEBUFFGROUP:
                case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEEXCLUDEBUFFGROUP:
                case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEEXCLUDEBUFFGROUP:
                    // Same negated buff-group test as the strict form: candidates holding the
                    // affix group are rejected.
                    return !GameWorld.Instance.ContainBuffGroup(_masterID,_targetID,_TargetFilterAffix);
                default:
                    return false;
            }
        }


        // Friend branch of the loose check. The four angle, random and ranged friend filters only
        // require the candidate to differ from the master. The health and buff filters behave as
        // in the strict form.
        switch (_targetCondition)
        {
            case TargetFilterType.FILTERTYPE_SELF:
                return  _targetID == _masterID;

            case TargetFilterType.FILTERTYPE_FRIENDMINANGLEANDMINDISTANCE:
            case TargetFilterType.FILTERTYPE_FRIENDRANDOMANDMINDISTANCE:
            case TargetFilterType.FILTERTYPE_FRIENDREMOTECAREERANDMINDISTANCE:
            case TargetFilterType.FILTERTYPE_FRIENDRANDOMREMOTECAREERANDMINDISTANCE:
                return  _targetID != _masterID;

            case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                if (_targetID == _masterID)
                {
                    return !GameWorld.Instance.BloodIsFull(_targetID);
                }
                return false;
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT:
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE:
            case TargetFilterType.FILTERTYPE_FRIENDHPMINVALUE:
                return !GameWorld.Instance.BloodIsFull(_targetID);
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
                return GameWorld.Instance.ContainBuff(_masterID,_targetID,_TargetFilterAffix);

            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF:
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF:
                if (_targetID != _masterID)
                {
                    return !GameWorld.Instance.BloodIsFull(_targetID);
                }
                return false;
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
                if (_targetID != _masterID)
                {
                    return GameWorld.Instance.ContainBuff(_masterID, _targetID, _TargetFilterAffix);
                }
                return false;

            default:
                return false;
        }

    }    
    #endregion

    /// <summary>
    /// 技能选取Helper
    /// </summary>
    /// <returns></returns>
    #region 技能选取Helper

    static public bool SelfSkillExecIsValid(ulong _HostID, TargetFilterType _targetCondition)
    {
        // Only the two self filter types can pass; any other type returns false here.
        // SELFWITHDAMAGED additionally needs BloodIsFull to report false for the host.
        switch (_targetCondition)
        {
            case TargetFilterType.FILTERTYPE_SELF:
                return true;
            case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                return !GameWorld.Instance.BloodIsFull(_HostID);
            default:
                return false;
        }
    }
    /// <summary>
    /// True for self, all-enemy, all-friend, the three own-buff filter types and SELFWITHDAMAGED.
    /// Every distance, ranking, random, mock and defense filter returns false.
    /// </summary>
    static public bool IsLocalSkill(TargetFilterType _type) 
    {
        switch (_type)
        {
            case TargetFilterType.FILTERTYPE_SELF:
            case TargetFilterType.FILTERTYPE_ALLENEMY:
            case TargetFilterType.FILTERTYPE_ALLFRIEND:
            case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
            case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// The five whole-group filter types. These are exactly the cases where TargetFilter may set
    /// _validMultiSkill instead of a locked target.
    /// </summary>
    static public bool IsMultiSkill(TargetFilterType _type)
    {
        switch (_type)
        {
            case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:
            case TargetFilterType.FILTERTYPE_ALLENEMY:
            case TargetFilterType.FILTERTYPE_ALLFRIEND:
                return true;
            default:
                return false;
            
        }
    }

    /// <summary>
    /// Empties all three shared scratch lists. The Count checks only skip Clear on lists that are
    /// already empty.
    /// </summary>
    static private void CleanTempData()
    {
        if (_targetAllFilterList.Count > 0)
        {
            _targetAllFilterList.Clear();
        }
        if (_targetInSkillDisFilterList.Count > 0)
        {
            _targetInSkillDisFilterList.Clear();
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }
    }

    /// <summary>
    ///根据距离优先和角色偏移值，来选取最优的远程目标
    /// </summary>
    /// <param name="_Master"></param>
    /// <param name="_isEnemyTargetBaseCaller">以自身为中心区分阵营</param>
    /// <param name="_limitDistance"></param>
    /// <returns></returns>
    static public iCharacterControllerBaseInterface DirectFilterRandomRemoteCareerTarget(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller = true)
    {
        // A null master returns null before any shared list is touched. The underscore version
        // that follows dereferences the master without checking it.
        if (_Master == null)
        {
            return null;
        }
        iCharacterControllerBaseInterface _optionTarget = _DirectFilterRandomRemoteCareerTarget(_Master, _limitDistance, _isEnemyTargetBaseCaller);
        return _optionTarget;
    }
    /// <summary>
    /// Picks one candidate of the requested camp in three tiers. First, a random ranged candidate
    /// within _limitDistance. Otherwise, the in-range candidate nearest the master's facing.
    /// Otherwise, the nearest candidate overall. It clears and refills all three shared lists.
    /// </summary>
    static public iCharacterControllerBaseInterface _DirectFilterRandomRemoteCareerTarget(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller)
    {
        if (_targetAllFilterList.Count > 0)
        {
            _targetAllFilterList.Clear();
        }
        if (_targetInSkillDisFilterList.Count > 0)
        {
            _targetInSkillDisFilterList.Clear();
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        // FilterLocalCampBattleEntitys appends without clearing, which is why the lists are
        // emptied just above.
        FilterLocalCampBattleEntitys(_Master, _isEnemyTargetBaseCaller, ref _targetAllFilterList);
        if (_targetAllFilterList.Count == 0) { return null; }
        // A lone candidate is returned without any range or ranged-career test.
        if (_targetAllFilterList.Count == 1) { return _targetAllFilterList[0]; }

        // Positions are projected onto (x, z), so height differences play no part in the distance
        // tests below.
        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        iCharacterControllerBaseInterface _nearestCharacter = null;
        float _nearestDis = float.MaxValue;

        // The limit is squared before being compared with Distance2. A limit of 3 becomes 9, and
        // because the test is <=, a Distance2 value of exactly 9 still counts as in range.
        float _disLimit = (_limitDistance * _limitDistance);
        for (int i = 0; i < _targetAllFilterList.Count; i++)
        {
            _t_pos.x = _targetAllFilterList[i].RootPosition.x;
            _t_pos.y = _targetAllFilterList[i].RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            //有距离最近的
            if (_dis < _nearestDis)
            {
                // _nearestDis starts at float.MaxValue, so the first candidate always becomes the
                // nearest. Ties keep the earlier candidate because the comparison is strict.
                _nearestCharacter = _targetAllFilterList[i];
                _nearestDis = _dis;
            }

            if (_dis <= _disLimit)
            {
                // Only in-range candidates enter the in-range list, and only in-range ranged ones
                // enter the special list, so the special list is always a subset of it.
                _targetInSkillDisFilterList.Add(_targetAllFilterList[i]);

                if (_targetAllFilterList[i].IsRemoteCareer)
                {
                    _targetInSpecialFilterList.Add(_targetAllFilterList[i]);
                }
            }
        }

        //角度偏向性
        Vector3 _masterForward = _Master.Root.transform.forward;
        // The master's height is copied onto each target below so the angle is measured in the
        // horizontal plane. These values are unused when a ranged candidate is returned first.
        Vector3 _masterPosition = _Master.RootPosition;
        float _masterY = _masterPosition.y;

        //Remote优先
        if (_targetInSpecialFilterList.Count > 0)
        {
            //仅远程目标
            if (_targetInSpecialFilterList.Count == 1)
            {
                // A single ranged candidate in range is returned at once, before any random draw
                // or angle comparison.
                return _targetInSpecialFilterList[0];
            }

            // Random.Range with int bounds excludes the upper bound. With three ranged candidates
            // it returns index 0, 1 or 2.
            int _randomIndex = UnityEngine.Random.Range(0, _targetInSpecialFilterList.Count);
            return _targetInSpecialFilterList[_randomIndex];

        }


        //有距离DIS范围内的
        if (_targetInSkillDisFilterList.Count == 0)
        {
            // Nobody is in range, so the nearest candidate of the camp is returned even though it
            // lies beyond _limitDistance.
            return _nearestCharacter;
        }

        if (_targetInSkillDisFilterList.Count == 1)
        {
            return _targetInSkillDisFilterList[0];
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        // Vector3.Angle yields 0 to 180 degrees. With the start value 180 and a strict comparison,
        // a candidate exactly behind the master is never chosen; if all are, the nearest candidate
        // is returned below.
        float _angle = 180;
        //随机取出一个最靠近技能施法方向的角色
        for (int i = 0; i < _targetInSkillDisFilterList.Count; i++)
        {
            Vector3 _targetPosision = _targetInSkillDisFilterList[i].RootPosition;
            _targetPosision.y = _masterY;

            //获取朝向
            Vector3 _targetDirection = (_targetPosision - _masterPosition).normalized;

            // Example: with the master facing +z, targets at relative (1,0,1) and (0,0,2) give 45
            // and 0 degrees, so the second one is chosen regardless of distance.
            float _newAngle = Mathf.Abs(Vector3.Angle(_masterForward, _targetDirection));
            if (_newAngle < _angle)
            {
                _optionCharacter = _targetInSkillDisFilterList[i];
                _angle = _newAngle;
            }
        }
        if (_optionCharacter != null) { return _optionCharacter; }
        return _nearestCharacter;
    }
    /// <summary>
    /// Null-guarded wrapper around _DirectFilterRemoteCareerTarget. It targets the enemy camp
    /// unless false is passed.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterRemoteCareerTarget(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller = true)
    {
        if (_Master == null)
        {
            return null;
        }
        iCharacterControllerBaseInterface _optionTarget = _DirectFilterRemoteCareerTarget(_Master, _limitDistance, _isEnemyTargetBaseCaller);
        return _optionTarget;
    }
    /// <summary>
    /// Appends to _BattleCampEntitys every BattleAll character that GameWorld.CheckValidGameUnit
    /// accepts for the chosen camp. That camp is the master's enemy camp when
    /// _isEnemyTargetBaseCaller is true, otherwise its own camp. It never clears the list and
    /// dereferences _Master, so callers clear first and pass a non-null master.
    /// </summary>
    static public void FilterLocalCampBattleEntitys( iCharacterControllerBaseInterface _Master, bool _isEnemyTargetBaseCaller,ref  List<iCharacterControllerBaseInterface> _BattleCampEntitys)
    {
        List<iCharacterControllerBaseInterface> _battleAllInGame = cCharacterManager.BattleAll;
        for (int i = 0; i < _battleAllInGame.Count; i++)
        {
            iCharacterControllerBaseInterface _actor = _battleAllInGame[i];


            if (!GameWorld.CheckValidGameUnit(_Master.BattleCamp, _actor, _isEnemyTargetBaseCaller?GameWorld.GetEnemyBattleCamp(_Master.BattleCamp) : _Master.BattleCamp, true, true))
            {
                continue;
            }
            // Candidates keep BattleAll order, which decides ties in the strict comparisons of the
            // pickers.
            _BattleCampEntitys.Add(_actor);
        }
    }
    /// <summary>
    /// Deterministic counterpart of the random ranged picker. Among in-range ranged candidates it
    /// takes the smallest facing angle. Failing that, it takes the smallest angle among all
    /// in-range candidates, and finally the nearest candidate overall.
    /// </summary>
    static public iCharacterControllerBaseInterface _DirectFilterRemoteCareerTarget(iCharacterControllerBaseInterface _Master, float _limitDistance,bool _isEnemyTargetBaseCaller )
    {
        if (_targetAllFilterList.Count > 0)
        {
            _targetAllFilterList.Clear();
        }
        if (_targetInSkillDisFilterList.Count > 0)
        {
            _targetInSkillDisFilterList.Clear();
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        FilterLocalCampBattleEntitys(_Master, _isEnemyTargetBaseCaller, ref _targetAllFilterList);
        if (_targetAllFilterList.Count == 0) { return null; }
        // A lone camp candidate is returned without checking range or career.
        if (_targetAllFilterList.Count == 1) { return _targetAllFilterList[0]; }

        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        iCharacterControllerBaseInterface _nearestCharacter = null;
        float _nearestDis = float.MaxValue;

        float _disLimit = (_limitDistance * _limitDistance);

        for (int i = 0; i < _targetAllFilterList.Count; i++)
        {
            _t_pos.x = _targetAllFilterList[i].RootPosition.x;
            _t_pos.y = _targetAllFilterList[i].RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            //有距离最近的
            if (_dis < _nearestDis)
            {
                _nearestCharacter = _targetAllFilterList[i];
                _nearestDis = _dis;
            }

            if (_dis <= _disLimit)
            {
                _targetInSkillDisFilterList.Add(_targetAllFilterList[i]);

                if (_targetAllFilterList[i].IsRemoteCareer)
                {
                    _targetInSpecialFilterList.Add(_targetAllFilterList[i]);
                }
            }
        }

        //角度偏向性
        Vector3 _masterForward = _Master.Root.transform.forward;
        Vector3 _masterPosition = _Master.RootPosition;
        float _masterY = _masterPosition.y;

        //Remote优先
        if (_targetInSpecialFilterList.Count > 0)
        {
            //仅远程目标
            if (_targetInSpecialFilterList.Count == 1)
            {
                // A single in-range ranged candidate wins without an angle test.
                return _targetInSpecialFilterList[0];
            }

            iCharacterControllerBaseInterface _optionCharacter = null;
            float _angle = 180;
            //随机取出一个最靠近技能施法方向的角色
            for (int i = 0; i < _targetInSpecialFilterList.Count; i++)
            {
                Vector3 _targetPosision = _targetInSpecialFilterList[i].RootPosition;
                _targetPosision.y = _masterY;

                //获取朝向
                Vector3 _targetDirection = (_targetPosision - _masterPosition).normalized;

                float _newAngle = Mathf.Abs(Vector3.Angle(_masterForward, _targetDirection));
                if (_newAngle < _angle)
                {
                    _optionCharacter = _targetInSpecialFilterList[i];
                    _angle = _newAngle;
                }
            }
            // If no ranged candidate gave an angle under 180, for example all lie exactly behind,
            // selection continues with the wider in-range set.
            if (_optionCharacter != null) { return _optionCharacter; }
        }

        //有距离DIS范围内的
        if (_targetInSkillDisFilterList.Count == 0)
        {
            // Nobody in range, so the nearest candidate overall is returned even beyond the limit.
            return _nearestCharacter;
        }

        if (_targetInSkillDisFilterList.Count == 1)
        {
            return _targetInSkillDisFilterList[0];
        }

        // Second angle pass over every in-range candidate, ranged or not, using separate variables
        // so the ranged pass above does not bias it.
        iCharacterControllerBaseInterface _optionCharacter2 = null;
        float _angle2 = 180;
        //随机取出一个最靠近技能施法方向的角色
        for (int i = 0; i < _targetInSkillDisFilterList.Count; i++)
        {
            Vector3 _targetPosision = _targetInSkillDisFilterList[i].RootPosition;
            _targetPosision.y = _masterY;

            //获取朝向
            Vector3 _targetDirection = (_targetPosision - _masterPosition).normalized;

            float _newAngle = Mathf.Abs(Vector3.Angle(_masterForward, _targetDirection));
            if (_newAngle < _angle2)
            {
                _optionCharacter2 = _targetInSkillDisFilterList[i];
                _angle2 = _newAngle;
            }
        }
        if (_optionCharacter2 != null) { return _optionCharacter2; }
        return _nearestCharacter;
    }

    /// <summary>
    /// 根据距离优先选择目标,约定使用isEnemyTargetBaseCaller作为施法者的阵营做为目标的基础阵营
    /// </summary>
    /// <param name="_Master"></param>
    /// <param name="_limitDistance"></param>
    /// <returns></returns>
    static public iCharacterControllerBaseInterface DirectFilterRandomTarget(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller = true)
    {
        // A null master returns null; otherwise the call goes to _DirectFilterRandomTarget with
        // the enemy camp as the default.
        if (_Master == null)
        {
            return null;
        }
        iCharacterControllerBaseInterface _optionTarget = _DirectFilterRandomTarget(_Master, _limitDistance,_isEnemyTargetBaseCaller);
        return _optionTarget;
    }
    /// <summary>
    /// Random pick among candidates within _limitDistance, falling back to the nearest candidate
    /// overall when none is in range. Only the full and in-range lists are cleared, because this
    /// picker never reads the special list.
    /// </summary>
    static public iCharacterControllerBaseInterface _DirectFilterRandomTarget(iCharacterControllerBaseInterface _Master, float _limitDistance,bool _isEnemyTargetBaseCaller )
    {
        if (_targetAllFilterList.Count > 0)
        {
            _targetAllFilterList.Clear();
        }
        if (_targetInSkillDisFilterList.Count > 0)
        {
            _targetInSkillDisFilterList.Clear();
        }

        FilterLocalCampBattleEntitys(_Master, _isEnemyTargetBaseCaller, ref _targetAllFilterList);
        if (_targetAllFilterList.Count == 0) { return null; }
        // A lone candidate is returned without checking its distance.
        if (_targetAllFilterList.Count == 1) { return _targetAllFilterList[0]; }

        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        iCharacterControllerBaseInterface _nearestCharacter = null;
        float _nearestDis = float.MaxValue;

        float _disLimit = (_limitDistance * _limitDistance);
        for (int i = 0; i < _targetAllFilterList.Count; i++)
        {
            _t_pos.x = _targetAllFilterList[i].RootPosition.x;
            _t_pos.y = _targetAllFilterList[i].RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            //有距离最近的
            if (_dis < _nearestDis)
            {
                _nearestCharacter = _targetAllFilterList[i];
                _nearestDis = _dis;
            }

            // Every candidate within the squared limit joins the draw; distance has no weight
            // beyond this cut.
            if (_dis <= _disLimit)
            {
                _targetInSkillDisFilterList.Add(_targetAllFilterList[i]);
            }
        }

        //有距离DIS范围内的
        if (_targetInSkillDisFilterList.Count == 0)
        {
            // Out-of-range fallback: the nearest candidate is returned even though it lies beyond
            // _limitDistance.
            return _nearestCharacter;
        }

        if (_targetInSkillDisFilterList.Count == 1)
        {
            return  _targetInSkillDisFilterList[0];
        }

        //随机取出一个目标
        int _randomIndex = UnityEngine.Random.Range(0, _targetInSkillDisFilterList.Count);
        // The index comes from Random.Range with an exclusive upper bound, for example 0 to 3 for
        // four in-range candidates.
        return _targetInSkillDisFilterList[_randomIndex];
    }

    /// <summary>
    /// 根据距离优先和角色偏移值，来选取最优的目标
    /// </summary>
    /// <param name="_Master"></param>
    /// <param name="_isEnemyTargetBaseCaller">以自身为中心区分阵营</param>
    /// <param name="_limitDistance"></param>
    /// <returns></returns>
    static public iCharacterControllerBaseInterface DirectFilterTarget(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller = true)
    {
        // A null master returns null; the underscore version expects a non-null master and uses
        // the enemy camp by default.
        if (_Master == null)
        {
            return null;
        }
        iCharacterControllerBaseInterface _optionTarget = _DirectFilterTarget(_Master, _limitDistance, _isEnemyTargetBaseCaller);
        return _optionTarget;
    }
    /// <summary>
    /// 根据距离远近和角色偏移值，来选取最优的目标
    /// </summary>
    /// <param name="_Master"></param>
    /// <param name="_isEnemyTargetBaseCaller">以自身为中心区分阵营</param>
    /// <param name="_limitDistance"></param>
    /// <returns></returns>
    static public iCharacterControllerBaseInterface DirectFilterTargetMaxDistance(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller = true)
    {
        if (_Master == null)
        {
            return null;
        }
        // Returns whatever _DirectFilterTargetMaxDistance picks, which can be null even when
        // candidates exist.
        iCharacterControllerBaseInterface _optionTarget = _DirectFilterTargetMaxDistance(_Master, _limitDistance, _isEnemyTargetBaseCaller);
        return _optionTarget;
    }
    /// <summary>
    /// Picks the farthest candidate still within _limitDistance, or null if none is in range. There
    /// is no single-candidate shortcut and no out-of-range fallback, so a lone candidate beyond the
    /// limit yields null.
    /// </summary>
    static public iCharacterControllerBaseInterface _DirectFilterTargetMaxDistance(iCharacterControllerBaseInterface _Master, float _limitDistance,bool _isEnemyTargetBaseCaller)
    {
        if (_targetAllFilterList.Count > 0)
        {
            _targetAllFilterList.Clear();
        }
        if (_targetInSkillDisFilterList.Count > 0)
        {
            _targetInSkillDisFilterList.Clear();
        }

        FilterLocalCampBattleEntitys(_Master, _isEnemyTargetBaseCaller, ref _targetAllFilterList);
        if (_targetAllFilterList.Count == 0) { return null; }

        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        iCharacterControllerBaseInterface _nearestCharacter = null;
        // float.MinValue is the most negative float, so the first in-range candidate wins even at
        // distance 0. Example: limit 4 (squared 16) with Distance2 values 9, 20 and 12 picks the
        // 12 one, because 20 is out of range.
        float _nearestDis = float.MinValue;

        float _disLimit = (_limitDistance * _limitDistance);

        for (int i = 0; i < _targetAllFilterList.Count; i++)
        {
            _t_pos.x = _targetAllFilterList[i].RootPosition.x;
            _t_pos.y = _targetAllFilterList[i].RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            //有距离最远的
            if ((_dis <= _disLimit) && (_dis > _nearestDis))
            {
                _nearestCharacter = _targetAllFilterList[i];
                _nearestDis = _dis;
            }
        }
        // Null here means no camp candidate lay within the squared limit.
        return _nearestCharacter;
    }
    /// <summary>
    /// A null master returns null. Otherwise it defers to the summon-excluding farthest picker,
    /// with the enemy camp by default.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterTargetMaxDistanceExcludeSummon(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller = true)
    {
        if (_Master == null)
        {
            return null;
        }
        iCharacterControllerBaseInterface _optionTarget = _DirectFilterTargetMaxDistanceExcludeSummon(_Master, _limitDistance, _isEnemyTargetBaseCaller);
        return _optionTarget;
    }
    /// <summary>
    /// Same as the farthest picker, except that summons are skipped before distance is measured, so
    /// a summon never wins even when it is the farthest one in range.
    /// </summary>
    static public iCharacterControllerBaseInterface _DirectFilterTargetMaxDistanceExcludeSummon(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller)
    {
        if (_targetAllFilterList.Count > 0)
        {
            _targetAllFilterList.Clear();
        }
        if (_targetInSkillDisFilterList.Count > 0)
        {
            _targetInSkillDisFilterList.Clear();
        }

        FilterLocalCampBattleEntitys(_Master, _isEnemyTargetBaseCaller, ref _targetAllFilterList);
        if (_targetAllFilterList.Count == 0) { return null; }

        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        iCharacterControllerBaseInterface _nearestCharacter = null;
        float _nearestDis = float.MinValue;

        float _disLimit = (_limitDistance * _limitDistance);

        for (int i = 0; i < _targetAllFilterList.Count; i++)
        {
            // The summon test comes first, so summons take no part in either the range cut or the
            // farthest comparison.
            if (_targetAllFilterList[i].IsSummon)
            {
                continue;
            }
            _t_pos.x = _targetAllFilterList[i].RootPosition.x;
            _t_pos.y = _targetAllFilterList[i].RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            //有距离最远的
            if ((_dis <= _disLimit) && (_dis > _nearestDis))
            {
                _nearestCharacter = _targetAllFilterList[i];
                _nearestDis = _dis;
            }
        }
        return _nearestCharacter;
    }
    /// <summary>
    /// Nearest-with-facing picker. A lone candidate is returned outright. With no one in range, the
    /// nearest overall is returned; with one in range, that one. With several, the in-range
    /// candidate at the smallest angle from the master's forward vector wins, so facing outranks
    /// distance among in-range candidates.
    /// </summary>
    static public iCharacterControllerBaseInterface _DirectFilterTarget(iCharacterControllerBaseInterface _Master, float _limitDistance,bool _isEnemyTargetBaseCaller )
    {
        if (_targetAllFilterList.Count > 0)
        {
            _targetAllFilterList.Clear();
        }
        if (_targetInSkillDisFilterList.Count > 0)
        {
            _targetInSkillDisFilterList.Clear();
        }

        FilterLocalCampBattleEntitys(_Master,_isEnemyTargetBaseCaller, ref _targetAllFilterList);
        if (_targetAllFilterList.Count == 0) { return null; }
        // Single candidate returned without any range test, the same shortcut the other
        // nearest-based pickers use.
        if (_targetAllFilterList.Count == 1) { return _targetAllFilterList[0]; }

        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        iCharacterControllerBaseInterface _nearestCharacter = null;
        float _nearestDis = float.MaxValue;

        float _disLimit = (_limitDistance * _limitDistance);

        for (int i = 0; i < _targetAllFilterList.Count;i++ )
        {
            _t_pos.x = _targetAllFilterList[i].RootPosition.x;
            _t_pos.y = _targetAllFilterList[i].RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            //有距离最近的
            if (_dis < _nearestDis)
            {
                _nearestCharacter = _targetAllFilterList[i];
                _nearestDis = _dis;
            }

            if (_dis <= _disLimit)
            {
                _targetInSkillDisFilterList.Add(_targetAllFilterList[i]);
            }
        }

        //有距离DIS范围内的
        if (_targetInSkillDisFilterList.Count == 0)
        {
            // Fallback beyond the limit: the nearest candidate is returned, so callers can receive
            // an out-of-range target.
            return _nearestCharacter;
        }

        if (_targetInSkillDisFilterList.Count == 1)
        {
            return _targetInSkillDisFilterList[0];
        }



        iCharacterControllerBaseInterface _optionCharacter = null;
        float _angle = 180;
        //角度偏向性
        Vector3 _masterForward = _Master.Root.transform.forward;
        Vector3 _masterPosition =_Master.RootPosition;
        float _masterY = _masterPosition.y;

        //随机取出一个最靠近技能施法方向的角色
        for (int i = 0; i < _targetInSkillDisFilterList.Count; i++)
        {
            Vector3 _targetPosision = _targetInSkillDisFilterList[i].RootPosition;
            // The target's height is replaced by the master's, so only the horizontal direction
            // affects the angle.
            _targetPosision.y = _masterY;

            //获取朝向
            Vector3 _targetDirection = (_targetPosision - _masterPosition).normalized;

            float _newAngle = Mathf.Abs(Vector3.Angle(_masterForward, _targetDirection));
            if (_newAngle < _angle)
            {
                _optionCharacter = _targetInSkillDisFilterList[i];
                _angle = _newAngle;
            }
        }
        // The nearest candidate is returned only when every in-range candidate sat at exactly 180
        // degrees.
        if (_optionCharacter != null) { return _optionCharacter; }
        return _nearestCharacter;
    }


    /// <summary>
    /// Collects camp candidates lacking buff group _BuffGroup into the special list, then draws one
    /// at random. No distance limit applies, and the master is left out unless _IncludeSelf is
    /// true.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterRandomTargetExcludeBuffGroup(iCharacterControllerBaseInterface _Master, int _BuffGroup, bool _isEnemyTargetBaseCaller = true,bool _IncludeSelf = false)
    {
        if (_Master == null)
        {
            return null;
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        // The helper clears the list again itself and fills it in place through the ref parameter.
        _FilterTargetsByExcludeBuffGroup(_Master, _BuffGroup, _isEnemyTargetBaseCaller, _IncludeSelf, ref _targetInSpecialFilterList);
        if (_targetInSpecialFilterList.Count > 0)
        {
            _optionCharacter = _FilterRandomTarget(_Master, _targetInSpecialFilterList);
        }
        return _optionCharacter;
    }
    /// <summary>
    /// Same candidate set as the random buff-group picker, then the nearest on the horizontal
    /// plane. If the master is in the list, it is returned as soon as the loop reaches it.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterMinDistanceTargetExcludeBuffGroup(iCharacterControllerBaseInterface _Master, int _BuffGroup, bool _isEnemyTargetBaseCaller = true, bool _IncludeSelf = false)
    {
        if (_Master == null)
        {
            return null;
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        _FilterTargetsByExcludeBuffGroup(_Master, _BuffGroup, _isEnemyTargetBaseCaller, _IncludeSelf, ref _targetInSpecialFilterList);
        if (_targetInSpecialFilterList.Count > 0)
        {
            _optionCharacter = _FilterMinDistanceTarget(_Master, _targetInSpecialFilterList);
        }
        return _optionCharacter;
    }
    /// <summary>
    /// Same candidate set, then the farthest candidate with no distance limit; a lone candidate is
    /// returned directly.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterMaxDistanceTargetExcludeBuffGroup(iCharacterControllerBaseInterface _Master, int _BuffGroup, bool _isEnemyTargetBaseCaller = true, bool _IncludeSelf = false)
    {
        if (_Master == null)
        {
            return null;
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        _FilterTargetsByExcludeBuffGroup(_Master, _BuffGroup, _isEnemyTargetBaseCaller, _IncludeSelf, ref _targetInSpecialFilterList);
        if (_targetInSpecialFilterList.Count > 0)
        {
            _optionCharacter = _FilterMaxDistanceTarget(_Master, _targetInSpecialFilterList);
        }
        return _optionCharacter;
    }

    /// <summary>
    /// Candidates exclude summons. _FilterMinDistanceTargetByLimitDistance then returns the nearest
    /// within _limitDistance, or null, with no fallback to an out-of-range candidate.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterMinDistanceTargetExcludeSummon(iCharacterControllerBaseInterface _Master, float _limitDistance, bool _isEnemyTargetBaseCaller = true, bool _IncludeSelf = false)
    {
        if (_Master == null)
        {
            return null;
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        _FilterTargetsByExcludeSummon(_Master, _isEnemyTargetBaseCaller, _IncludeSelf, ref _targetInSpecialFilterList);
        if (_targetInSpecialFilterList.Count > 0)
        {
            _optionCharacter = _FilterMinDistanceTargetByLimitDistance(_Master, _limitDistance, _targetInSpecialFilterList);
        }
        return _optionCharacter;
    }

    /// <summary>
    /// Nearest candidate of the given DefinitionType in the chosen camp, with no range limit at
    /// all.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterMinDistanceEntityDefinitionTypeTarget(iCharacterControllerBaseInterface _Master, HeroStruct.DefinitionTypeEnum _EntityDefinitionType, bool _isEnemyTargetBaseCaller = true, bool _IncludeSelf = false)
    {
        if (_Master == null)
        {
            return null;
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        _FilterTargetsByEntityDefinitionType(_Master, _EntityDefinitionType, _isEnemyTargetBaseCaller, _IncludeSelf, ref _targetInSpecialFilterList);
        if (_targetInSpecialFilterList.Count > 0)
        {
            _optionCharacter = _FilterMinDistanceTarget(_Master, _targetInSpecialFilterList);
        }
        return _optionCharacter;
    }
    /// <summary>
    /// Candidate of the given DefinitionType closest to the master's facing, with no range limit.
    /// The master wins at once if included and reached.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterMinAngleEntityDefinitionTypeTarget(iCharacterControllerBaseInterface _Master, HeroStruct.DefinitionTypeEnum _EntityDefinitionType, bool _isEnemyTargetBaseCaller = true, bool _IncludeSelf = false)
    {
        if (_Master == null)
        {
            return null;
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        _FilterTargetsByEntityDefinitionType(_Master, _EntityDefinitionType, _isEnemyTargetBaseCaller, _IncludeSelf, ref _targetInSpecialFilterList);
        if (_targetInSpecialFilterList.Count > 0)
        {
            _optionCharacter = _FilterMinAngleTarget(_Master, _targetInSpecialFilterList);
        }
        return _optionCharacter;
    }
    /// <summary>
    /// Random candidate of the given DefinitionType in the chosen camp, regardless of distance.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterRandomEntityDefinitionTypeTarget(iCharacterControllerBaseInterface _Master, HeroStruct.DefinitionTypeEnum _EntityDefinitionType, bool _isEnemyTargetBaseCaller = true, bool _IncludeSelf = false)
    {
        if (_Master == null)
        {
            return null;
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        _FilterTargetsByEntityDefinitionType(_Master, _EntityDefinitionType, _isEnemyTargetBaseCaller, _IncludeSelf, ref _targetInSpecialFilterList);
        if (_targetInSpecialFilterList.Count > 0)
        {
            _optionCharacter = _FilterRandomTarget(_Master, _targetInSpecialFilterList);
        }
        return _optionCharacter;
    }
    /// <summary>
    /// Definition-type candidates are narrowed to those within _limitDistance, then one is drawn at
    /// random. When included, the master is admitted without a distance check.
    /// </summary>
    static public iCharacterControllerBaseInterface DirectFilterRandomEntityDefinitionTypeTargetInRange(iCharacterControllerBaseInterface _Master, float _limitDistance, HeroStruct.DefinitionTypeEnum _EntityDefinitionType, bool _isEnemyTargetBaseCaller = true, bool _IncludeSelf = false)
    {
        if (_Master == null)
        {
            return null;
        }
        if (_targetInSkillDisFilterList.Count > 0)
        {
            _targetInSkillDisFilterList.Clear();
        }
        if (_targetInSpecialFilterList.Count > 0)
        {
            _targetInSpecialFilterList.Clear();
        }

        iCharacterControllerBaseInterface _optionCharacter = null;
        _FilterTargetsByEntityDefinitionType(_Master, _EntityDefinitionType, _isEnemyTargetBaseCaller, _IncludeSelf, ref _targetInSpecialFilterList);
        if (_targetInSpecialFilterList.Count > 0)
        {
            // Squared limit; for example, a limit of 5 gives 25 for comparison with Distance2.
            float _disLimit = (_limitDistance * _limitDistance);
            Vector2 _m_pos = Vector2.zero;
            _m_pos.x = _Master.RootPosition.x;
            _m_pos.y = _Master.RootPosition.z;

            for (int i = 0; i < _targetInSpecialFilterList.Count; i++)
            {
                iCharacterControllerBaseInterface _character = _targetInSpecialFilterList[i];
                // The master skips the distance test, so with _IncludeSelf true it is always in
                // the draw.
                if (_Master.ID == _character.ID)
                {
                    _targetInSkillDisFilterList.Add(_character);
                    continue;
                }

                Vector2 _t_pos = Vector2.zero;
                _t_pos.x = _character.RootPosition.x;
                _t_pos.y = _character.RootPosition.z;

                float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

                // Strict comparison: a candidate exactly at the limit is excluded here, while the
                // other pickers use <= and include it.
                if (_dis < _disLimit)
                {
                    _targetInSkillDisFilterList.Add(_character);
                }

            }
            if (_targetInSkillDisFilterList.Count > 0)
            {
                _optionCharacter = _FilterRandomTarget(_Master, _targetInSkillDisFilterList);
            }
        }
        return _optionCharacter;
    }

    /// <summary>
    /// Returns a random element of _OptionTargets. The result is null when the master or list is
    /// null or the list is empty, and the sole element for a one-item list. The master is only
    /// null-checked.
    /// </summary>
    static public iCharacterControllerBaseInterface _FilterRandomTarget(iCharacterControllerBaseInterface _Master,List<iCharacterControllerBaseInterface> _OptionTargets)
    {
        if ((_Master == null) || (_OptionTargets == null))
        {
            return null;
        }
        if (_OptionTargets.Count == 0)
        {
            return null;
        }
        if (_OptionTargets.Count == 1)
        {
            return _OptionTargets[0];
        }

        // Exclusive upper bound: two options give index 0 or 1 with no weighting by distance or
        // angle.
        int _randomIndex = UnityEngine.Random.Range(0, _OptionTargets.Count);
        return _OptionTargets[_randomIndex];
    }

    /// <summary>
    /// Smallest facing angle among _OptionTargets, measured in the horizontal plane. Null, empty
    /// and single-item lists are handled before any vector math.
    /// </summary>
    static public iCharacterControllerBaseInterface _FilterMinAngleTarget(iCharacterControllerBaseInterface _Master, List<iCharacterControllerBaseInterface> _OptionTargets)
    {
        if ((_Master == null) || (_OptionTargets == null))
        {
            return null;
        }
        if (_OptionTargets.Count == 0)
        {
            return null;
        }
        if (_OptionTargets.Count == 1)
        {
            return _OptionTargets[0];
        }
        iCharacterControllerBaseInterface _optionCharacter = null;
        float _angle = 180;
        //角度偏向性
        Vector3 _masterForward = _Master.Root.transform.forward;
        Vector3 _masterPosition = _Master.RootPosition; 
        float _masterY = _masterPosition.y;
        //随机取出一个最靠近技能施法方向的角色
        for (int i = 0; i < _OptionTargets.Count; i++)
        {
            // Returning when the master is met means the master beats any candidate with a smaller
            // angle earlier in the list, and later candidates are never examined.
            if (_Master.ID== _OptionTargets[i].ID)
            {
                return _Master;
            }
            Vector3 _targetPosision = _OptionTargets[i].RootPosition;
            _targetPosision.y = _masterY;

            //获取朝向
            Vector3 _targetDirection = (_targetPosision - _masterPosition).normalized;

            float _newAngle = Mathf.Abs(Vector3.Angle(_masterForward, _targetDirection)); 
            if (_newAngle < _angle)
            {
                _optionCharacter = _OptionTargets[i];
                _angle = _newAngle;
            }
        }
        // Can be null if every candidate sits at exactly 180 degrees, because the start value is
        // 180 and the test is strict.
        return _optionCharacter;
    }
    /// <summary>
    /// Nearest candidate within _limitDistance, or null. There is no single-element shortcut, so
    /// even a one-item list goes through the range test.
    /// </summary>
    static public iCharacterControllerBaseInterface _FilterMinDistanceTargetByLimitDistance(iCharacterControllerBaseInterface _Master, float _limitDistance, List<iCharacterControllerBaseInterface> _OptionTargets)
    {
        if ((_Master == null) || (_OptionTargets == null))
        {
            return null;
        }
        if (_OptionTargets.Count == 0)
        {
            return null;
        }
        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        iCharacterControllerBaseInterface _nearestCharacter = null;
        float _nearestDis = float.MaxValue;

        float _disLimit = (_limitDistance * _limitDistance);
        //取出一个最靠近自身的角色
        for (int i = 0; i < _OptionTargets.Count; i++)
        {
            _t_pos.x = _OptionTargets[i].RootPosition.x;
            _t_pos.y = _OptionTargets[i].RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            // Out-of-range candidates are skipped before the nearest test. Example: limit 2
            // (squared 4) with Distance2 values 5 and 3 picks the 3 one; with only 5 the result is
            // null.
            if (_dis > _disLimit)
            {
                continue;
            }
            //有距离最近的
            if (_dis < _nearestDis)
            {
                _nearestCharacter = _OptionTargets[i];
                _nearestDis = _dis;
            }
        }
        return _nearestCharacter;
    }
    /// <summary>
    /// Nearest candidate with no range limit. A single-item list returns its element, and the
    /// master returns as soon as the loop reaches it.
    /// </summary>
    static public iCharacterControllerBaseInterface _FilterMinDistanceTarget(iCharacterControllerBaseInterface _Master, List<iCharacterControllerBaseInterface> _OptionTargets)
    {
        if ((_Master == null) || (_OptionTargets == null))
        {
            return null;
        }
        if (_OptionTargets.Count == 0)
        {
            return null;
        }
        if (_OptionTargets.Count == 1)
        {
            return _OptionTargets[0];
        }
        iCharacterControllerBaseInterface _nearestCharacter = null;
        float _nearestDis = float.MaxValue;

        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        //取出一个最靠近自身的角色
        for (int i = 0; i < _OptionTargets.Count; i++)
        {
            iCharacterControllerBaseInterface _itorTarget = _OptionTargets[i];
            // The master wins on contact, ahead of any nearer candidate that follows and
            // regardless of earlier candidates.
            if (_Master.ID == _itorTarget.ID) 
            {
                return _Master;
            }
            _t_pos.x = _itorTarget.RootPosition.x;
            _t_pos.y = _itorTarget.RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            //有距离最近的
            if (_dis < _nearestDis)
            {
                _nearestCharacter = _itorTarget;
                _nearestDis = _dis;
            }
        }
        return _nearestCharacter;
    }

    /// <summary>
    /// Farthest candidate with no range limit, starting from float.MinValue so the first element
    /// always becomes the current best.
    /// </summary>
    static public iCharacterControllerBaseInterface _FilterMaxDistanceTarget(iCharacterControllerBaseInterface _Master, List<iCharacterControllerBaseInterface> _OptionTargets)
    {
        if ((_Master == null) || (_OptionTargets == null))
        {
            return null;
        }
        if (_OptionTargets.Count == 0)
        {
            return null;
        }
        if (_OptionTargets.Count == 1)
        {
            return _OptionTargets[0];
        }
        iCharacterControllerBaseInterface _nearestCharacter = null;
        // Any Distance2 result exceeds float.MinValue, so the result is null only for the null or
        // empty cases handled above.
        float _nearestDis = float.MinValue;

        Vector2 _m_pos = Vector2.zero;
        _m_pos.x = _Master.RootPosition.x;
        _m_pos.y = _Master.RootPosition.z;

        Vector2 _t_pos = Vector2.zero;
        //取出一个距离自身最远的角色
        for (int i = 0; i < _OptionTargets.Count; i++)
        {
            iCharacterControllerBaseInterface _itorTarget = _OptionTargets[i];
            _t_pos.x = _itorTarget.RootPosition.x;
            _t_pos.y = _itorTarget.RootPosition.z;

            float _dis = UnityAssisstant.Distance2(_m_pos, _t_pos);

            //有距离最远的
            if (_dis > _nearestDis)
            {
                _nearestCharacter = _itorTarget;
                _nearestDis = _dis;
            }
        }
        return _nearestCharacter;
    }

    /// <summary>
    /// Clears _FliterTargets and refills it, in BattleAll order, with characters of the given
    /// DefinitionType that pass the self rule and the camp check. A null list makes it return at
    /// once; _Master must be non-null.
    /// </summary>
    static public void _FilterTargetsByEntityDefinitionType(iCharacterControllerBaseInterface _Master,HeroStruct.DefinitionTypeEnum _EntityDefinitionType,bool _isEnemyTargetBaseCaller, bool _IncludeSelf,ref List<iCharacterControllerBaseInterface> _FliterTargets)
    {
        if (_FliterTargets == null) 
        {
            return;
        }
        if (_FliterTargets.Count > 0)
        {
            _FliterTargets.Clear();
        }

        List<iCharacterControllerBaseInterface> _battleAllInGame = cCharacterManager.BattleAll;
        for (int i = 0; i < _battleAllInGame.Count; i++)
        {
            iCharacterControllerBaseInterface _actor = _battleAllInGame[i];
            // The type test runs first, so GameWorld's camp check is reached only for matching
            // entities.
            if (_actor.DefinitionType != _EntityDefinitionType)
            {
                continue;
            }
            // The master is dropped unless _IncludeSelf is true, before the camp check runs.
            if (!_IncludeSelf && (_actor.ID == _Master.ID) )
            {
                continue;
            }

            if (!GameWorld.CheckValidGameUnit(_Master.BattleCamp, _actor,  _isEnemyTargetBaseCaller? GameWorld.GetEnemyBattleCamp(_Master.BattleCamp) :_Master.BattleCamp, true, true))
            {
                continue;
            }
            _FliterTargets.Add(_actor);
        }
    }

    /// <summary>
    /// Same structure as the definition-type filter. Actors for which BattleEntityContainBuffGroup
    /// reports the group are dropped first.
    /// </summary>
    static public void _FilterTargetsByExcludeBuffGroup(iCharacterControllerBaseInterface _Master, int _BuffGroup,bool _isEnemyTargetBaseCaller, bool _IncludeSelf,ref List<iCharacterControllerBaseInterface> _FliterTargets)
    {
        if (_FliterTargets == null)
        {
            return;
        }
        if (_FliterTargets.Count > 0)
        {
            _FliterTargets.Clear();
        }

        List<iCharacterControllerBaseInterface> _battleAllInGame = cCharacterManager.BattleAll;
        for (int i = 0; i < _battleAllInGame.Count; i++)
        {
            iCharacterControllerBaseInterface _actor = _battleAllInGame[i];
            if (_actor.BattleEntityContainBuffGroup( _BuffGroup))
            {
                continue;
            }
            if (!_IncludeSelf && (_actor.ID == _Master.ID))
            {
                continue;
            }

            if (!GameWorld.CheckValidGameUnit(_Master.BattleCamp, _actor, _isEnemyTargetBaseCaller?GameWorld.GetEnemyBattleCamp(_Master.BattleCamp) : _Master.BattleCamp, true, true))
            {
                continue;
            }
            _FliterTargets.Add(_actor);
        }
    }

    /// <summary>
    /// Same structure again, dropping summons first; no distance is considered, and that is left to
    /// the caller.
    /// </summary>
    static public void _FilterTargetsByExcludeSummon(iCharacterControllerBaseInterface _Master, bool _isEnemyTargetBaseCaller, bool _IncludeSelf, ref List<iCharacterControllerBaseInterface> _FliterTargets)
    {
        if (_FliterTargets == null)
        {
            return;
        }
        if (_FliterTargets.Count > 0)
        {
            _FliterTargets.Clear();
        }

        List<iCharacterControllerBaseInterface> _battleAllInGame = cCharacterManager.BattleAll;
        for (int i = 0; i < _battleAllInGame.Count; i++)
        {
            iCharacterControllerBaseInterface _actor = _battleAllInGame[i];
            if (_actor.IsSummon)
            {
                continue;
            }
            if (!_IncludeSelf && (_actor.ID == _Master.ID))
            {
                continue;
            }

            if (!GameWorld.CheckValidGameUnit(_Master.BattleCamp, _actor, _isEnemyTargetBaseCaller ? GameWorld.GetEnemyBattleCamp(_Master.BattleCamp) : _Master.BattleCamp, true, true))
            {
                continue;
            }
            _FliterTargets.Add(_actor);
        }
    }
    /// <summary>
    /// 最近目标选取
    /// </summary>
    /// <param name="AIContext"></param>
    /// <param name="_targetCondition"></param>
    /// <param name="_TargetFilterAffix"></param>
    /// <param name="_LockedTarget"></param>
    /// <param name="_selfSkill"></param> 是否自身行为
    static public void TargetFilter(AIDecisionRuntimeContext AIContext, TargetFilterType _targetCondition,int _TargetFilterAffix,float _skillMaxDis,ref ulong _LockedTarget,ref bool _selfSkill,ref bool _validMultiSkill)
    {
        // Outputs are reset before the null checks, so a null context or master still leaves the
        // caller with target 0 and both flags false.
        _LockedTarget = 0;
        _selfSkill = false;
        _validMultiSkill = false;

        if (AIContext == null) { return; }
        if (AIContext.Master == null) { return; }

        // The overload repeats the reset and its own guards, so this wrapper only adds the context
        // checks.
        TargetFilter(AIContext.Master, _targetCondition, _TargetFilterAffix, _skillMaxDis, ref _LockedTarget, ref _selfSkill, ref _validMultiSkill);
    }
    /// <summary>
    /// Resolves a filter type for _Master into one of two results. One is a single _LockedTarget
    /// ID, with 0 meaning none, plus _selfSkill telling whether it is the master. The other is
    /// _validMultiSkill for whole-group types, which leave _LockedTarget at 0. _skillMaxDis matters
    /// only in the picker cases.
    /// </summary>
    static public void TargetFilter(iCharacterControllerBaseInterface _Master,TargetFilterType _targetCondition, int _TargetFilterAffix, float _skillMaxDis,ref ulong _LockedTarget,ref bool _selfSkill,ref bool _validMultiSkill)
    {
        _LockedTarget = 0;
        _selfSkill = false;
        _validMultiSkill = false;

        if (_Master == null) { return; }

        ulong masterID = _Master.ID;
        // An ID of 0 is treated as no master, matching the use of 0 for no target in every output
        // below.
        if (masterID == 0) { return; }

        GameWorld GameWorldInstanceGlobal = GameWorld.Instance;

        switch (_targetCondition)
        {
            case TargetFilterType.FILTERTYPE_SELF:///技能释放目标是自身
                {
                    _selfSkill = true;
                    _LockedTarget = masterID;
                }
                break;
            case TargetFilterType.FILTERTYPE_SELFWITHDAMAGED:///技能目标是自身,当且仅当失血时有效
                {
                    // When BloodIsFull reports true for the master, both outputs stay at their
                    // reset values, so the skill has no target.
                    if (!GameWorldInstanceGlobal.BloodIsFull(masterID))
                    {
                        _selfSkill = true;
                        _LockedTarget = masterID;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ALLFRIEND:///全体友方有效[多目标技能]
                { 
                    // ALLFRIEND sets the multi flag unconditionally, while the enemy group types
                    // first require EnemyIsAlive.
                    _validMultiSkill = true; 
                }
                break;
            case TargetFilterType.FILTERTYPE_ALLENEMY:///全体敌方有效[多目标技能]
                {
                    if (GameWorldInstanceGlobal.EnemyIsAlive(masterID, true))
                    {
                        _validMultiSkill = true;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYOWNBUFFTYPE:///全体特定属性敌方有效[多目标技能]
                {
                    if (GameWorldInstanceGlobal.EnemyIsAlive(masterID, true))
                    {
                        // Both conditions must hold: EnemyIsAlive for the master, then
                        // IsEnemyByBuff for the affix value.
                        if (GameWorldInstanceGlobal.IsEnemyByBuff(masterID, _TargetFilterAffix))
                        {
                            _validMultiSkill = true;
                        }
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE:///全体特定属性友方有效[多目标技能]
                {
                    if (GameWorldInstanceGlobal.IsFriendByBuff(masterID, _TargetFilterAffix))
                    {
                        _validMultiSkill = true;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYNEAREST:///技能目标是最近的敌方
                {
                    if (GameWorldInstanceGlobal.EnemyIsAlive(masterID, true))
                    {
                        // NearestEnemy is read only after EnemyIsAlive passes; otherwise the
                        // target stays 0 and _selfSkill false.
                        _LockedTarget = _Master.NearestEnemy;
                        _selfSkill = (_LockedTarget == masterID);
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_CONDITIONMOCK:///技能目标是Mock条件目标
                {
                    _LockedTarget = GameWorldInstanceGlobal.GetConditionMockID(masterID);
                    // A zero mock ID leaves _selfSkill false; a nonzero ID marks a self skill only
                    // when it equals the master.
                    _selfSkill = (_LockedTarget != 0) ? (_LockedTarget == masterID) : false;
                    break;
                }
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT:///技能目标是最需要治疗的友方目标[百分比失血]
                {
                    _LockedTarget = GameWorldInstanceGlobal.GetFriendByLostHPPercent(masterID);
                    // The GameWorld lookup may return the master itself, in which case the skill
                    // is flagged as self-targeted rather than rejected.
                    _selfSkill = (_LockedTarget == masterID) ? true : false;
                    break;
                }
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE:///技能目标是最需要治疗的友方目标[绝对值失血]
                {
                    _LockedTarget = GameWorldInstanceGlobal.GetFriendByLostHP(masterID);
                    _selfSkill = (_LockedTarget == masterID) ? true : false;
                    break;
                }
            case TargetFilterType.FILTERTYPE_FRIENDHPMINVALUE:///技能目标是最需要治疗的友方目标[实时生命值]
                {
                    _LockedTarget = GameWorldInstanceGlobal.GetFriendByHPMinValue(masterID);
                    _selfSkill = (_LockedTarget == masterID) ? true : false;
                    break;
                }
            case TargetFilterType.FILTERTYPE_ENEMYMAXHPVALUE:///技能目标是实时生命值最最大的敌方
                {
                    _LockedTarget = GameWorldInstanceGlobal.GetEnemyByHP(masterID);
                    _selfSkill = (_LockedTarget == masterID) ? true : false;
                    break;
                }
            case TargetFilterType.FILTERTYPE_ENEMYMAXMAGICSKILLEXPORTVALUE:///技能目标是实时技能伤害值最高的技能敌方
                {
                    _LockedTarget = GameWorldInstanceGlobal.GetMagicEnemyByMaxDamage(masterID);
                    _selfSkill = (_LockedTarget == masterID) ? true : false;
                    break;
                }
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF:///技能目标需要治疗的有失血数值或者百分比的目标,排除自身
                {
                    _LockedTarget = GameWorldInstanceGlobal.GetFriendByLostHPPercent2(masterID);
                    // Self is cleared to 0 rather than flagged. With master 7, a result of 7
                    // becomes 0, 9 stays 9, and 0 stays 0; _selfSkill stays false in both EXSELF
                    // cases.
                    _LockedTarget = (_LockedTarget != 0) ? ((_LockedTarget == masterID) ? 0 : _LockedTarget) : _LockedTarget;
                    break;
                }
            case TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF:
                {
                    _LockedTarget = GameWorldInstanceGlobal.GetFriendByLostHP2(masterID);
                    _LockedTarget = (_LockedTarget != 0) ? ((_LockedTarget == masterID) ? 0 : _LockedTarget) : _LockedTarget;
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPEEXSELF:///技能目标是有指定Buffer的友方,排除自身
                {
                    // Handled as a group skill: only the multi flag is set, never a locked target.
                    if (GameWorldInstanceGlobal.IsFriendByBuff2(masterID, _TargetFilterAffix))
                    {
                        _validMultiSkill = true;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMINANGLEANDMINDISTANCE:///技能目标是最近最合适的敌方
                {
                    // For the picker cases the chosen character's ID becomes the lock and a null
                    // pick leaves 0. The third argument selects the enemy or friend camp.
                    iCharacterControllerBaseInterface target = DirectFilterTarget(_Master, _skillMaxDis,true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                    break;
                }
            case TargetFilterType.FILTERTYPE_FRIENDMINANGLEANDMINDISTANCE:///技能目标是最近最合适的友方
                {
                    iCharacterControllerBaseInterface target = DirectFilterTarget(_Master, _skillMaxDis, false);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                    break;
                }
            case TargetFilterType.FILTERTYPE_ENEMYRANDOMANDMINDISTANCE:///技能目标是随机选取,但是最靠近施法方向的敌方
                {
                    iCharacterControllerBaseInterface target = DirectFilterRandomTarget(_Master, _skillMaxDis,true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                    break;
                }
            case TargetFilterType.FILTERTYPE_FRIENDRANDOMANDMINDISTANCE:///技能目标是随机选取,但是最靠近施法方向的友方
                {
                    iCharacterControllerBaseInterface target = DirectFilterRandomTarget(_Master, _skillMaxDis, false);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                    break;
                }
            case TargetFilterType.FILTERTYPE_ENEMYREMOTECAREERANDMINDISTANCE:///技能目标是最近最合适的敌方远程角色
                {
                    // Ranged picker tiers apply, so the lock can be a melee character or an
                    // out-of-range nearest one when no ranged candidate is in range.
                    iCharacterControllerBaseInterface target = DirectFilterRemoteCareerTarget(_Master, _skillMaxDis, true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDREMOTECAREERANDMINDISTANCE:///技能目标是最近最合适的友方远程角色
                {
                    iCharacterControllerBaseInterface target = DirectFilterRemoteCareerTarget(_Master, _skillMaxDis, false);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYRANDOMREMOTECAREERANDMINDISTANCE:///技能目标是从敌方远程角色中随机选取,但是最靠近施法方向的目标
                {
                    iCharacterControllerBaseInterface target = DirectFilterRandomRemoteCareerTarget(_Master, _skillMaxDis, true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_FRIENDRANDOMREMOTECAREERANDMINDISTANCE:///技能目标是从友方远程角色中随机选取,但是最靠近施法方向的目标
                {
                    iCharacterControllerBaseInterface target = DirectFilterRandomRemoteCareerTarget(_Master, _skillMaxDis, false);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEDEFENSETYPEENTITY:
                {
                    // Defense-entity nearest pick ignores _skillMaxDis; only the INRANG variant
                    // below passes the distance.
                    iCharacterControllerBaseInterface target = DirectFilterMinDistanceEntityDefinitionTypeTarget(_Master, HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE, true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMINANGLEDEFENSETYPEENTITY:
                {
                    iCharacterControllerBaseInterface target = DirectFilterMinAngleEntityDefinitionTypeTarget(_Master, HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE, true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYRANDOMDEFENSETYPEENTITY:
                {
                    iCharacterControllerBaseInterface target = DirectFilterRandomEntityDefinitionTypeTarget(_Master, HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE, true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYRANDOMDEFENSETYPEENTITYINRANG:
                {
                    iCharacterControllerBaseInterface target = DirectFilterRandomEntityDefinitionTypeTargetInRange(_Master, _skillMaxDis, HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE, true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEEXCLUDESUMMON:///技能目标是最远距离的敌方目标,且不为召唤物
                {
                    // The farthest pickers return null when nothing is in range, so the lock can
                    // stay 0 even with living enemies.
                    iCharacterControllerBaseInterface target = DirectFilterTargetMaxDistanceExcludeSummon(_Master, _skillMaxDis, true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEEXCLUDESUMMON:///技能目标是最近距离的敌方目标,且不为召唤物
                {
                    iCharacterControllerBaseInterface target = DirectFilterMinDistanceTargetExcludeSummon(_Master, _skillMaxDis,true);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEINRANGE:///技能目标是最远距离的敌方目标
                {
                    // The enemy camp comes from the picker's default argument.
                    iCharacterControllerBaseInterface target = DirectFilterTargetMaxDistance(_Master, _skillMaxDis);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYRANDOMEXCLUDEBUFFGROUP:
                {
                    // The buff-group pickers run with their defaults, meaning enemy camp, master
                    // excluded and no distance limit, so _skillMaxDis is ignored for these three
                    // types.
                    iCharacterControllerBaseInterface target = DirectFilterRandomTargetExcludeBuffGroup(_Master, _TargetFilterAffix);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMAXDISTANCEEXCLUDEBUFFGROUP:
                {
                    iCharacterControllerBaseInterface target = DirectFilterMaxDistanceTargetExcludeBuffGroup( _Master, _TargetFilterAffix);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;
            case TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEEXCLUDEBUFFGROUP:///技能目标是最近距离的敌方目标,且不含指定Buff组
                {
                    iCharacterControllerBaseInterface target = DirectFilterMinDistanceTargetExcludeBuffGroup(_Master, _TargetFilterAffix);
                    if (target != null)
                    {
                        _LockedTarget = target.ID;
                        _selfSkill = (_LockedTarget == masterID) ? true : false;
                    }
                }
                break;

            // NOTARGET and any value without a case leave all three outputs at their reset values.
            default:
                break;
        }
    }
    /// <summary>
    /// 技能目标是否为自身,用于对抗Mock
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    static public bool IsSelfSkill(TargetFilterType _type)
    {
        // True only for SELF and SELFWITHDAMAGED. Group friend types, and mock or ranking types
        // that may resolve to the master, return false.
        if (_type == TargetFilterType.FILTERTYPE_SELF || _type == TargetFilterType.FILTERTYPE_SELFWITHDAMAGED) 
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// 判断技能是否为Buff技能,用于对抗Mock
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    #region 
    static public bool IsFriendSkillType(SkillType _type)
    {
        // Only cure, buff and friend-dispel count. SCENEHALO and every enemy type return false.
        switch (_type)
        {
            case SkillType.SKILLTYPE_FRIENDCURESKILL:
            case SkillType.SKILLTYPE_FRIENDBUFFSKILL:
            case SkillType.SKILLTYPE_FRIENDDISPELSKILL:
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Maps each listed integer to the enum member of the same value; any other value, including
    /// -1, becomes SKILLTYPE_UNKOWNSKILL. Example: 9 gives ENEMYEXPLOSION and 10 gives UNKOWNSKILL.
    /// </summary>
    static public SkillType SkillTypeTran(int _typeIndicator)
    {
        switch (_typeIndicator)
        {
            case (int)SkillType.SKILLTYPE_NORMAL: return SkillType.SKILLTYPE_NORMAL;
            case (int)SkillType.SKILLTYPE_ENEMYHARMSKILL: return SkillType.SKILLTYPE_ENEMYHARMSKILL;
            case (int)SkillType.SKILLTYPE_FRIENDCURESKILL: return SkillType.SKILLTYPE_FRIENDCURESKILL;
            case (int)SkillType.SKILLTYPE_FRIENDBUFFSKILL: return SkillType.SKILLTYPE_FRIENDBUFFSKILL;
            case (int)SkillType.SKILLTYPE_ENEMYDEBUFFSKILL: return SkillType.SKILLTYPE_ENEMYDEBUFFSKILL;
            case (int)SkillType.SKILLTYPE_FRIENDDISPELSKILL: return SkillType.SKILLTYPE_FRIENDDISPELSKILL;
            case (int)SkillType.SKILLTYPE_ENEMYDISPELSKILL: return SkillType.SKILLTYPE_ENEMYDISPELSKILL;
            case (int)SkillType.SKILLTYPE_SCENEHALOSKILL: return SkillType.SKILLTYPE_SCENEHALOSKILL;
            case (int)SkillType.SKILLTYPE_BORNSKILL: return SkillType.SKILLTYPE_BORNSKILL;
            case (int)SkillType.SKILLTYPE_SPRINTSKILL: return SkillType.SKILLTYPE_SPRINTSKILL;
            case (int)SkillType.SKILLTYPE_SHOWSKILL: return SkillType.SKILLTYPE_SHOWSKILL;
            case (int)SkillType.SKILLTYPE_MANUALSKILL: return SkillType.SKILLTYPE_MANUALSKILL;
            case (int)SkillType.SKILLTYPE_ENEMYEXPLOSION: return SkillType.SKILLTYPE_ENEMYEXPLOSION;
            case (int)SkillType.SKILLTYPE_DEADSKILL: return SkillType.SKILLTYPE_DEADSKILL;
            case (int)SkillType.SKILLTYPE_PASSIVESKILL: return SkillType.SKILLTYPE_PASSIVESKILL;
            case (int)SkillType.SKILLTYPE_AOYISKILL: return SkillType.SKILLTYPE_AOYISKILL;
            case (int)SkillType.SKILLTYPE_BEASTSKILL: return SkillType.SKILLTYPE_BEASTSKILL;
            default:
                return SkillType.SKILLTYPE_UNKOWNSKILL;
        }
    }
    static public TargetFilterType TargetFilterTypeTran(int _typeIndicator)
    {
        // Enum.IsDefined accepts any declared value, so 23 maps to FRIENDHPMINVALUE, while 24, a
        // gap, maps to NOTARGET.
        if (Enum.IsDefined(typeof(TargetFilterType), _typeIndicator))
        {
            return (TargetFilterType)_typeIndicator;
        }
        return TargetFilterType.FILTERTYPE_NOTARGET;
    }
    #endregion

    #region 额外的自定义配置数据
    /// <summary>
    /// UserDefine
    /// </summary>
    private List<CustomConfigDataEntry> mUserCustomDefineData = new List<CustomConfigDataEntry>();
    /// <summary>
    /// Null entries are dropped; duplicates are kept and insertion order is preserved.
    /// </summary>
    public void AddUserCustomDefine(CustomConfigDataEntry _entry)
    {
        if (_entry == null) { return; }
        mUserCustomDefineData.Add(_entry);
    }
    /// <summary>
    /// Returns the live list, not a copy, so changes made by the caller alter this config's data.
    /// </summary>
    public List<CustomConfigDataEntry> GetUserDefineData()
    {
        return mUserCustomDefineData;
    }

    #endregion

    #region 构造和获取参数
    /// <summary>
    /// Field initializers run before this body, so the given name replaces the String.Empty default
    /// even when it is null.
    /// </summary>
    public SkillControllerContextConfigData(int skillTemplateID,string skillControllerName)
    {
        mSkillTemplateID = skillTemplateID;
        mSkillPrimaryControllerName = skillControllerName;
    }

    private int mSkillTemplateID;
    private  string mSkillPrimaryControllerName = String.Empty;

    public int SkillTemplateID { get { return mSkillTemplateID; } }

    public  string SkillPrimaryControllerName { get { return mSkillPrimaryControllerName; } }

    public int LinkSkill = SkillControllerContextManager.ErrorSkillTemplateID;
    /// <summary>
    /// LinkSkill starts at SkillControllerContextManager.ErrorSkillTemplateID, and any other value
    /// counts as a link.
    /// </summary>
    public bool HasLinkSkill { get { return (LinkSkill != SkillControllerContextManager.ErrorSkillTemplateID); } }
    public int DeadActionMode = SkillControllerContextConfigData.DefaultDeadActionMode;

    public string SkillName = "UnkownName";
    /// <summary>
    /// Starts as UNKOWNSKILL, for which every type-based property below returns false until a type
    /// is assigned.
    /// </summary>
    public SkillType mSkillType = SkillType.SKILLTYPE_UNKOWNSKILL; 

    public float mSkillChantTime = 0f; 
    public float mSkillLeadingTime = 0f; 
    /// <summary>
    /// Same initial value as EnemySkillAliveTimeDefault; the two attack distances below likewise
    /// repeat DefaultMaxAttackDis and DefaultBestAttackDis.
    /// </summary>
    public float mSkillAliveTime = 5f; 

    public float mMaxAttackDis = 2;
    public float mBestAttackDis = 1f + SectionCell.SECTIONCELLLENGTHHALFDELTA;
    public float mMinAttackDisLimit = 0; /// <最小施法距离

    public bool mSendChantEvent = false;
    public bool mSendLeadingEvent = false;

    private SpellStruct3 mBindSkillSpellData = null;
    /// <summary>
    /// Loads from ViSealedDB&lt;SpellStruct3&gt; by mSkillTemplateID on first read and caches the
    /// result. While the lookup gives null, each read tries again. Assigning null through the
    /// setter forces a reload on the next read; a non-null value replaces the loaded data.
    /// </summary>
    public SpellStruct3 BindSkillSpellData
    {
        get
        {
            if (mBindSkillSpellData == null)
            {
                mBindSkillSpellData = ViSealedDB<SpellStruct3>.GetData(mSkillTemplateID);
            }
            return mBindSkillSpellData;
        }
        set
        {
            mBindSkillSpellData = value;
        }
    }
    public bool AutoMove = true;
    public bool AutoRefreshSkillTargetPosition = false;
    public bool NeedControlSkiller = true;///是否需要强制控制攻击者的移动
    public bool mEnableAntiPushBack = true;///是否开启反击退

    public bool mHitOnceFilter = false;
    public bool mManualForceExec = false;
    /// <summary>
    /// Read-only views of mHitOnceFilter and mManualForceExec; the underlying public fields can
    /// still be written directly.
    /// </summary>
    public bool HitOnce { get { return mHitOnceFilter; } }
    public bool ManualForceExec { get { return mManualForceExec; } }
    
    public bool mLookAtTargetInChant = true; ///攻击前吟唱蓄力阶段有效转身朝向目标
    public bool mAutoAim = true; ///Action行为是否自动朝向目标攻击
    public bool mAntiConditionMock = true;///技能是否打断自动匹配

    public bool mExecHitLookAtAction = true;///受击时自动朝向与否
    public bool mLookAtTargetInSkillExport = true;///技能输出时自动朝向与否
    
    public float SkillPar_EffectPar1 = 0f;
    public float SkillPar_EffectPar2 = 0f;
    public float SkillPar_EffectPar3 = 0f;

    public float SkillPar_DmgTime = 0f;
    public float SkillPar_LifeTime = 0f;

    public uint SummonMonsterTemplateID;//技能召唤出来的小怪ID
    public int SummonMonsterAmount;//召唤小怪的个数
    public float SummonMonsterLifeTime = 0f;//召唤的小怪的生存时间，大于0只有才有效

    /// <summary>
    /// Both priority filters start at NOTARGET; IsDirectSelfSkill inspects exactly these two
    /// fields.
    /// </summary>
    public TargetFilterType TopPriorityTarget = TargetFilterType.FILTERTYPE_NOTARGET;
    public TargetFilterType SubPriorityTarget = TargetFilterType.FILTERTYPE_NOTARGET;
    public int TargetFilterAffixValue = (int)(-1);
    public bool ExecReleaseActionInSkillStop = false; ///是否强制执行SkillRelease行为

    public int[] BindBuffs;
    
    public bool ForceNewTarget = false; ///是上一次目标无效情况下强制重新获取目标
    public int SkillWeight = 100;

    public float CoolDownTime = 0f; 
    public float SkillChainCoolDownTime = 0f; 
    public float SkillChainResetTimeLenght = 0f;

    public enum SkillConditionType
    {
        ConditionType_NoCondition = 0,
        ConditionType_HPPercentLess = 1,///小于
        ConditionType_HPPercentGreater = 2,
    }
    /// <summary>
    /// Integers outside 0 to 2 map to NoCondition, so for example 3 or -1 disables the condition
    /// rather than failing.
    /// </summary>
    static public SkillConditionType SkillConditionTypeTran(int _typeIndicator){
        switch (_typeIndicator)
        {
            case (int)SkillConditionType.ConditionType_NoCondition: return SkillConditionType.ConditionType_NoCondition;
            case (int)SkillConditionType.ConditionType_HPPercentLess: return SkillConditionType.ConditionType_HPPercentLess;
            case (int)SkillConditionType.ConditionType_HPPercentGreater: return SkillConditionType.ConditionType_HPPercentGreater;
            default:
                return SkillConditionType.ConditionType_NoCondition;
        }
    }
    public SkillConditionType ConditionType = SkillConditionType.ConditionType_NoCondition;
    public int ConditionValue = 0;

    public enum SkillCostType
    {
        CostType_NoCost = 0,
        CostType_HPAbsValue = 1,
        CostType_HPPercentValue = 2,
    }
    /// <summary>
    /// Integers outside 0 to 2 map to NoCost, so for example 5 gives a skill with no cost.
    /// </summary>
    static public SkillCostType SkillCostTypeTran(int _typeIndicator)
    {
        switch (_typeIndicator)
        {
            case (int)SkillCostType.CostType_NoCost: return SkillCostType.CostType_NoCost;
            case (int)SkillCostType.CostType_HPAbsValue: return SkillCostType.CostType_HPAbsValue;
            case (int)SkillCostType.CostType_HPPercentValue: return SkillCostType.CostType_HPPercentValue;
            default:
                return SkillCostType.CostType_NoCost;
        }
    }

    public SkillCostType CostType = SkillCostType.CostType_NoCost;
    public int CostValue = 0;

    public bool IsSelf = false;
    public bool IsFriendSkill = false;
    public HitEffectPar[] HitEffects;

    public bool IsBornSkill
    {
        get
        {
            return (this.mSkillType == SkillType.SKILLTYPE_BORNSKILL);
        }
    }
    public bool IsSprintSkill
    {
        get
        {
            return (this.mSkillType == SkillType.SKILLTYPE_SPRINTSKILL);
        }
    }
    public bool IsNormalSkill
    {
        get
        {
            return this.mSkillType == SkillType.SKILLTYPE_NORMAL;
        }
    }

    public bool IsDeadSkill
    {
        get
        {
            return this.mSkillType == SkillType.SKILLTYPE_DEADSKILL;
        }
    }
    public bool IsPassiveSkill
    {
        get
        {
            return this.mSkillType == SkillType.SKILLTYPE_PASSIVESKILL;
        }
    }
    public bool IsAoYiSkill
    {
        get
        {
            return this.mSkillType == SkillType.SKILLTYPE_AOYISKILL;
        }
    }
    public bool IsBeastSkill
    {
        get
        {
            return this.mSkillType == SkillType.SKILLTYPE_BEASTSKILL;
        }
    }
    /// <summary>
    /// True for PASSIVESKILL and for any type IsInitiactiveSpellType accepts, meaning NORMAL plus
    /// the IsBigSpellType set. BORN, SHOW, MANUAL, DEAD and SCENEHALO give false.
    /// </summary>
    public bool PublishExecuteEvent
    {
        get
        {
            return (this.IsPassiveSkill || IsInitiactiveSpellType(mSkillType));
        }
    }
    /// <summary>
    /// True for the IsAIHeroStandardSkill types, which are 1 to 9 and SPRINT, and for PASSIVESKILL;
    /// AOYI, BEAST, MANUAL and DEAD give false.
    /// </summary>
    public bool IsCanForceBrokeControlAIHeroSkill
    {
        get
        {
            return this.IsAIHeroStandardSkill || this.IsPassiveSkill;
        }
    }
    /// <summary>
    /// Compares the raw integer without SkillTypeTran, so only exactly 2000 gives true.
    /// </summary>
    static public bool IsBeastSpellType(int _skillType)
    {
        return _skillType == (int)SkillType.SKILLTYPE_BEASTSKILL;
    }
    /// <summary>
    /// Converts through SkillTypeTran first, so unknown integers become UNKOWNSKILL and give false.
    /// </summary>
    static public bool IsNormalSpellType(int _indicator)
    {
        return IsNormalSpellType(SkillTypeTran(_indicator));
    }
    static public bool IsNormalSpellType(SkillType _indicator)
    {
        switch (_indicator)
        {
            case SkillType.SKILLTYPE_NORMAL:
                return true;
            default:
                return false;
        }
    }
    static public bool IsBigSpellType(int _indicator)
    {
        return IsBigSpellType(SkillTypeTran(_indicator));
    }
    /// <summary>
    /// Big types are 2 to 7 and 9 plus SPRINT, AOYI and BEAST. NORMAL and SCENEHALO are excluded,
    /// so the two together with the normal test cover all initiative types.
    /// </summary>
    static public bool IsBigSpellType(SkillType _indicator)
    {
        switch (_indicator)
        {
            case SkillType.SKILLTYPE_ENEMYHARMSKILL:
            case SkillType.SKILLTYPE_FRIENDCURESKILL:
            case SkillType.SKILLTYPE_FRIENDBUFFSKILL:
            case SkillType.SKILLTYPE_ENEMYDEBUFFSKILL:
            case SkillType.SKILLTYPE_FRIENDDISPELSKILL:
            case SkillType.SKILLTYPE_ENEMYDISPELSKILL:
            case SkillType.SKILLTYPE_ENEMYEXPLOSION:
            case SkillType.SKILLTYPE_SPRINTSKILL:
            case SkillType.SKILLTYPE_AOYISKILL:
            case SkillType.SKILLTYPE_BEASTSKILL:
                return true;
            default:
                return false;
        }
    }
    static public bool IsAoyiSpellType(SkillType _indicator)
    {
        switch (_indicator)
        {
            case SkillType.SKILLTYPE_AOYISKILL:
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Raw integer comparison with no conversion, so the result depends only on equality with 900.
    /// </summary>
    static public bool IsPassiveSpellType(int _indicator)
    {
        return _indicator == (int)SkillType.SKILLTYPE_PASSIVESKILL;
    }
    static public bool IsDeadSpellType(int _indicator)
    {
        return _indicator == (int)SkillType.SKILLTYPE_DEADSKILL;
    }
    static public bool IsPassiveSpellType(SkillType _indicator)
    {
        switch (_indicator)
        {
            case SkillType.SKILLTYPE_PASSIVESKILL:
                return true;
            default:
                return false;
        }
    }
    static public bool IsInitiactiveSpellType(int _indicator)
    {
        return IsInitiactiveSpellType(SkillTypeTran(_indicator));
    }
    /// <summary>
    /// Union of the normal and big sets. Example: AOYISKILL gives true, while SCENEHALOSKILL and
    /// PASSIVESKILL give false.
    /// </summary>
    static public bool IsInitiactiveSpellType(SkillType _indicator)
    {
        return IsNormalSpellType(_indicator) || IsBigSpellType(_indicator);
    }
    public bool IsInitiactiveSkill
    {
        get
        {
            return SkillControllerContextConfigData.IsInitiactiveSpellType(mSkillType);
        }
    }

    /// <summary>
    /// Enemy-directed subset: NORMAL, ENEMYHARM, ENEMYDEBUFF, ENEMYDISPEL, ENEMYEXPLOSION and AOYI.
    /// Unlike IsInitiactiveSkill, it leaves out SPRINT, BEAST and the friend types.
    /// </summary>
    public bool IsInitiactiveEnemySkill
    {
        get
        {
            switch (this.mSkillType)
            {
                case SkillType.SKILLTYPE_NORMAL:

                case SkillType.SKILLTYPE_ENEMYHARMSKILL:

                case SkillType.SKILLTYPE_ENEMYDEBUFFSKILL:

                case SkillType.SKILLTYPE_ENEMYDISPELSKILL:

                case SkillType.SKILLTYPE_ENEMYEXPLOSION:

                case SkillType.SKILLTYPE_AOYISKILL:
                    return true;
                default:
                    return false;
            }
        }
    }
    /// <summary>
    /// True for every type from 1 to 9 plus SPRINT, MANUAL, PASSIVE and AOYI. BORN, SHOW, DEAD,
    /// BEAST and UNKOWNSKILL give false.
    /// </summary>
    public bool IsRemoteSyncSkill
    {
        get
        {
            switch (this.mSkillType)
            {
                case SkillType.SKILLTYPE_NORMAL:

                case SkillType.SKILLTYPE_ENEMYHARMSKILL:

                case SkillType.SKILLTYPE_FRIENDCURESKILL:

                case SkillType.SKILLTYPE_FRIENDBUFFSKILL:

                case SkillType.SKILLTYPE_ENEMYDEBUFFSKILL:

                case SkillType.SKILLTYPE_FRIENDDISPELSKILL:

                case SkillType.SKILLTYPE_ENEMYDISPELSKILL:

                case SkillType.SKILLTYPE_SCENEHALOSKILL:

                case SkillType.SKILLTYPE_ENEMYEXPLOSION:

                case SkillType.SKILLTYPE_SPRINTSKILL:

                case SkillType.SKILLTYPE_MANUALSKILL:

                case SkillType.SKILLTYPE_PASSIVESKILL:

                case SkillType.SKILLTYPE_AOYISKILL:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// > 角色技能释放体系[仅供misc群体控制使用]
    public bool IsAIHeroStandardSkill
    {
        // Types 1 to 9 and SPRINT only. AOYI, BEAST, PASSIVE, MANUAL and the system-called types
        // are not part of this set.
        get
        {
            switch (this.mSkillType)
            {
                case SkillType.SKILLTYPE_NORMAL:
                case SkillType.SKILLTYPE_ENEMYHARMSKILL:
                case SkillType.SKILLTYPE_FRIENDCURESKILL:
                case SkillType.SKILLTYPE_FRIENDBUFFSKILL:
                case SkillType.SKILLTYPE_ENEMYDEBUFFSKILL:
                case SkillType.SKILLTYPE_FRIENDDISPELSKILL:
                case SkillType.SKILLTYPE_ENEMYDISPELSKILL:
                case SkillType.SKILLTYPE_SCENEHALOSKILL:
                case SkillType.SKILLTYPE_ENEMYEXPLOSION:
                case SkillType.SKILLTYPE_SPRINTSKILL:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// 判断是否为指定目标技能
    /// </summary>
    public bool IsDirectSelfSkill
    {
        // True when either priority filter is SELF, SELFWITHDAMAGED, ALLFRIEND, one of the three
        // friend-health filters, or FRIENDOWNBUFFTYPE. The EXSELF variants and the friend angle,
        // random and ranged filters are not counted.
        get
        {
            return  (this.TopPriorityTarget == TargetFilterType.FILTERTYPE_SELF) ||
                    (this.SubPriorityTarget == TargetFilterType.FILTERTYPE_SELF) ||
                    (this.TopPriorityTarget == TargetFilterType.FILTERTYPE_ALLFRIEND) ||
                    (this.SubPriorityTarget == TargetFilterType.FILTERTYPE_ALLFRIEND) ||
                    
                    (this.TopPriorityTarget == TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT) ||
                    (this.SubPriorityTarget == TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENT) ||
                    (this.TopPriorityTarget == TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE) ||
                    (this.SubPriorityTarget == TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUE) ||
                    (this.TopPriorityTarget == TargetFilterType.FILTERTYPE_FRIENDHPMINVALUE) ||
                    (this.SubPriorityTarget == TargetFilterType.FILTERTYPE_FRIENDHPMINVALUE) ||
                    
                    (this.TopPriorityTarget == TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE) ||
                    (this.SubPriorityTarget == TargetFilterType.FILTERTYPE_FRIENDOWNBUFFTYPE) ||
                    (this.TopPriorityTarget == TargetFilterType.FILTERTYPE_SELFWITHDAMAGED) ||
                    (this.SubPriorityTarget == TargetFilterType.FILTERTYPE_SELFWITHDAMAGED);
        }
    }
    #endregion
}
