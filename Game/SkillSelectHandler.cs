/*
 * Decides which skill template a bound character may cast next, and keeps the chain, type and cell
 * state behind that choice. BindCharacter caches the master, its config and its battle entity,
 * builds per-stage slot/start-skill maps, and then BindSkillSection builds one type cell per skill
 * type; the public Bind...ToMaster methods fill the lookup tables that queries read.
 * GetUsebleSkill and GetDirectUsebleSkill read those tables together with the manual lock and the
 * manual-play restriction, and SkillIsExecuted feeds each cast back into the matching chain and
 * type cell. For bosses, every type query first re-checks the stage from HP percent or from the
 * time in the stage that Ticker adds up, and rebinds the section while carrying chain progress
 * across by start template. Handlers and all cells come from object pools, and UnbindCharacter and
 * Destory return the cells to those pools.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillSelectHandler : iSimpleManagedObjectInterface
{
    /// <summary>
    /// Form of a boss section's switch rule, mapped from the config's integer ActionType by
    /// TranSkillStageRefreshType; Unknown sections are skipped while stages are scanned.
    /// </summary>
    public enum SkillStageRefreshType
    {
        RefreshType_Unknown = 0,
        RefreshType_HPPercent = 1,
        RefreshType_TimeLenght = 2,
    };

    /// <summary>
    /// Manually locked skill. While it is set, _GetUsebleSkill serves only this skill. LockSkill
    /// sets it; SkillFail, a matching SkillIsExecuted, ResetBindSkills, CleanBindSkills and every
    /// direct-skill query clear it.
    /// </summary>
    SkillCell mManualLockedSkill;
    /// <summary>
    /// Sprint skill cooldown in seconds, read from the skill config in BindCharacter and compared
    /// by ValidRollSkill against the time since the last sprint.
    /// </summary>
    float mRollSkillCoolDown = 0;

    /// <summary>
    /// Index of the stage whose skills are currently bound. BindCharacter and UnbindCharacter reset
    /// it to STAGE_Ready. BindSkillSection returns without rebuilding when asked for the section
    /// that is already active.
    /// </summary>
    public SkillStage ActiveSkillSection = SkillStage.STAGE_Ready;
    uint BindCharacterTemplateID;
    ulong BindCharacterUniqueID;

    // 配置快捷索引
    CharacterConfigDefine mConfig;

    // 关联的角色
    iCharacterControllerBaseInterface mMaster;

    // 自动攻击相关数据
    float mNormalSkillAttackDistance = float.MinValue;

    /// <summary>
    /// Battle entity looked up by the master's unique ID in BindCharacter; the condition checks and
    /// the boss stage logic read HP and spell permissions through it.
    /// </summary>
    GameBattleEntity kEntity;

    // BOSS 战特殊功能
    bool mBossStageFreeMode = false;
    /// <summary>
    /// Index of the monster-action section last matched by MonsterBossSkillSection. Scans start
    /// here, so HP-based stages cannot move back to an earlier section.
    /// </summary>
    int mBossStageIndicator = 0;
    /// <summary>
    /// Seconds spent in the current boss section. Ticker adds to it, and BindSkillSection sets it
    /// back to zero on every call.
    /// </summary>
    float mStageTimeCost = 0.0f;
    /// <summary>
    /// When true, CanTimeTicker is false and Ticker stops adding time.
    /// </summary>
    bool mPauseTimeTicker = false;

    /// <summary>
    /// Map from any bound skill template to its cell. Add throws on a duplicate, so within one
    /// section a template may belong to only one cell.
    /// </summary>
    Dictionary<int, SkillCell> SkillTemplateBindSkillCellDict = new Dictionary<int, SkillCell>(new IntCompare());
    /// <summary>
    /// One type cell per skill type, created lazily by AddSkillToChain; this is what GetUsebleSkill
    /// and ContainSkillType look in.
    /// </summary>
    Dictionary<SkillControllerContextConfigData.SkillType, SkillTypeCell> BindSkillTypeCellsDict = new Dictionary<SkillControllerContextConfigData.SkillType, SkillTypeCell>();
    /// <summary>
    /// Map from a chain's start template to the chain. Only chains that hold skills are entered,
    /// and the first chain with a given start template wins.
    /// </summary>
    Dictionary<int, SkillChainCell> BindSkillChainCellsDict = new Dictionary<int, SkillChainCell>(new IntCompare());
    /// <summary>
    /// Per-stage map from slot index to chain start template, indexed by (int)SkillStage. An entry
    /// is null when that stage has no usable slot.
    /// </summary>
    Dictionary<int, int>[] BindSlotToChainStartSkillDicts = new Dictionary<int, int>[(int)SkillStage.STAGE_ENUM_COUNT];
    /// <summary>
    /// Reverse of the slot map: chain start template to slot index for each stage, built in the
    /// same pass so the two maps always agree.
    /// </summary>
    Dictionary<int, int>[] BindChainStartSkillToSlotDicts = new Dictionary<int, int>[(int)SkillStage.STAGE_ENUM_COUNT];
    /// <summary>
    /// Owning lists of pooled objects. CleanBindSkills passes every element to its pool's Discard,
    /// and ResetSkillCD and SkillCDEffect iterate the chain list.
    /// </summary>
    List<SkillCell> BindSkillCells = new List<SkillCell>();
    List<SkillChainCell> BindSkillChainCells = new List<SkillChainCell>();
    List<SkillTypeCell> BindSkillTypeCells = new List<SkillTypeCell>();
    /// <summary>
    /// float.MinValue means never fired: TimeMark minus this is enormous, so the first sprint is
    /// never blocked by the cooldown.
    /// </summary>
    float mRollSkillLastFiredTime = float.MinValue;

    public int GetDirectUsebleSkill(int _startSkillTemplate)
    {
        // Remote slaves never choose skills locally, so callers always get the error template for
        // them.
        if ( Master.IsRemoteSlave )
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }

        // Clears any manual lock as a side effect, even when the template is not recognised.
        int Skill = _GetDirectUsebleSkill( _startSkillTemplate );

        return Skill;
    }

	/// <summary>
	/// A direct request replaces any manual lock, so the lock is dropped before the lookup. AoYi
	/// templates are echoed back because AddSkillToChain never builds chains for that type, and any
	/// other template must be a chain's start template, which resolves to that chain's DirectSkill.
	/// </summary>
	int _GetDirectUsebleSkill( int _startSkillTemplate )
	{
		// 无锁定技能
        LockedSkill = null;

		// 奥义技能回执
		if( SkillControllerContextManager.IsAoYiSkill(_startSkillTemplate) )
			return _startSkillTemplate;
		

        if (BindSkillChainCellsDict.ContainsKey(_startSkillTemplate))
        {
            SkillChainCell chain = BindSkillChainCellsDict[_startSkillTemplate];
            return chain.DirectSkill;
        }

        return SkillControllerContextManager.ErrorSkillTemplateID;
    }

    public int GetUsebleSkill(SkillControllerContextConfigData.SkillType _skillType)
    {
        // As with direct requests, remote slaves always get the error template.
        if (Master.IsRemoteSlave)
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }

        int Skill = _GetUsebleSkill( _skillType );

        return Skill;
    }

    public bool SkillSlotIsValid(int _skillSlot)
    {
        // Out-of-range sections would index past the master's slot tables, so they report every
        // slot as invalid.
        if (ActiveSkillSectionIsValid)
        {
            if (Master == null)
            {
                return false;
            }

            return Master.SkillSlotIsValid(ActiveSkillSection, _skillSlot);
        }

        return false;
    }

    /// <summary>
    /// Bosses first re-check their stage, which can rebuild every cell and clear a lock. After that
    /// the order of precedence is the manual lock, then the manual-play restriction, then the plain
    /// type lookup. For example, with a lock on a non-normal skill, a request for SKILLTYPE_NORMAL
    /// returns the error template, so nothing else fires until the lock is resolved.
    /// </summary>
    int _GetUsebleSkill(SkillControllerContextConfigData.SkillType _skillType)
    {
        if (Entity.EntityIsBoss)
        {
            ReflushBossSkill();
        }

        // 有锁定技能
        if (HasLockedSkill)
        {
            if (LockedSkill.TypeMaster.SkillChainType == _skillType)
            {
                // A locked skill whose chain is not ready yields the error template instead of
                // falling back to the type cell, so the caller waits for it.
                if (LockedSkill.HostChain.SkillChainIsReadyExecute)
                {
                    return LockedSkill.SkillTemplate;
                }
                else
                {
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
            }
            else
            {
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }
        else if (RestrictNormalSkill)
        {
            // In manual play without auto-play, only normal attacks are served here; other skills
            // have to come through the lock or a direct request.
            if (_skillType == SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL)
            {
                if (ContainSkillType(_skillType))
                {
                    SkillTypeCell typeCell = BindSkillTypeCellsDict[_skillType];
                    return typeCell.Skill;
                }
                else
                {
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
            }
            else
            {
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }
        else
        {
            // 不受任何约束
            if (ContainSkillType(_skillType))
            {
                SkillTypeCell typeCell = BindSkillTypeCellsDict[_skillType];
                return typeCell.Skill;
            }
            else
            {
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }
    }

    public void SkillIsExecuted(int _skillTemplate)
    {
        // The born-skill check comes first, so a template that is both the born skill and the
        // sprint skill is ignored.
        if (Config.HasBornSkill &&
            Config.BornSkill == _skillTemplate)
        {
            // 不处理 "出生技能"
            return;
        }

        if (Config.HasSprintSkill &&
            Config.SprintSkill == _skillTemplate)
        {
            // 处理 "滚动技能"

            mRollSkillLastFiredTime = TimeMark;
            ReportEntitySkillExecuteTime(_skillTemplate, mRollSkillLastFiredTime);
            return;
		}

        // The locked skill advances its own chain through the locked-chain path, resets its type
        // cell and releases the lock.
        if (HasLockedSkill && LockedSkill.SkillTemplate == _skillTemplate)
        {
            // 锁定技能完毕
            LockedSkill.HostChain.LockedSkillChainIsExecuted(LockedSkill);
            LockedSkill.TypeMaster.ResetSkillTypeCell();
			// Non-normal casts also call Master.HitDamage with an amount of 0 and the skill's
			// spell data.
			if( !LockedSkill.SkillConfigData.IsNormalSkill )
			{
				Master.HitDamage(0, LockedSkill.SkillConfigData.BindSkillSpellData, FutterTextType.LEFT);
			}

			LockedSkill = null;
        }
        else if (SkillTemplateBindSkillCellDict.ContainsKey(_skillTemplate))
        {
            // A skill that is not locked advances both its host chain and its type cell; templates
            // that are not bound are ignored.
            SkillCell mSkillCell = SkillTemplateBindSkillCellDict[_skillTemplate];
            mSkillCell.HostChain.SkillChainIsExecuted(mSkillCell);
            mSkillCell.TypeMaster.SkillChainIsExecuted(mSkillCell);
            if( !mSkillCell.SkillConfigData.IsNormalSkill )
			{
				Master.HitDamage(0, mSkillCell.SkillConfigData.BindSkillSpellData, FutterTextType.LEFT);
			}
        }
    }

    public void ReportEntitySkillExecuteTime(int _SkillTemplate, float _TimeMark)
    {
        // Both report and query touch the entity only when Master.VerifyEntity is true.
        if ( Master.VerifyEntity )
        {
            Master.Entity.ReportEntitySkillExcuteTime(_SkillTemplate, _TimeMark);
        }
    }

    public float QueryEntitySkillExecuteTime(int _SkillTemplate)
    {
        if ( Master.VerifyEntity )
        {
            return Master.Entity.QueryEntitySkillExcuteTime(_SkillTemplate);
        }
        else
        {
            // Same never-fired sentinel used for the sprint skill's last fire time.
            return float.MinValue;
        }
    }

    //=====================================================
    // Condition checker

    public bool _CostEnough(SkillControllerContextConfigData.SkillCostType _costType, int _costValue)
    {
        // Cost types that are not listed fall through to false. Both HP comparisons include the
        // boundary: HP 100 against a cost of 100 passes.
        switch (_costType)
        {
            case SkillControllerContextConfigData.SkillCostType.CostType_NoCost:
                return true;
            case SkillControllerContextConfigData.SkillCostType.CostType_HPAbsValue:
                if (Entity.HP >= _costValue)
                {
                    return true;
                }
                break;
            case SkillControllerContextConfigData.SkillCostType.CostType_HPPercentValue:
                {
                    if (Entity.HPPercent >= _costValue)
                    {
                        return true;
                    }
                }
                break;
        }

        return false;
    }

    public bool _CanUse(SkillChainCell _chain)
    {
        // Normal-type chains are gated by the entity's normal-spell permission and all other
        // chains by its skill-spell permission.
        if (_chain.IsNormalSkillType)
        {
            if (Entity.CanUseNormalSpell())
            {
                return true;
            }
        }
        else
        {
            if (Entity.CanUseSkillSpell())
            {
                return true;
            }
        }

        return false;
    }

    public bool _ConditionMeet(SkillControllerContextConfigData.SkillConditionType _conditionType, int _conditionValue)
    {
        // The Less check is strict and the Greater check is inclusive: at HPPercent 50 with a
        // value of 50, Less fails and Greater passes. Condition types that are not listed fail.
        switch (_conditionType)
        {
            case SkillControllerContextConfigData.SkillConditionType.ConditionType_NoCondition:
                return true;
            case SkillControllerContextConfigData.SkillConditionType.ConditionType_HPPercentLess:
                if (Entity.HPPercent < _conditionValue)
                {
                    return true;
                }
                break;
            case SkillControllerContextConfigData.SkillConditionType.ConditionType_HPPercentGreater:
                if (Entity.HPPercent >= _conditionValue)
                {
                    return true;
                }
                break;
        }

        return false;
    }

    //=====================================================

    public void SkillChantIsEnd(int _skillTemplate)
    {

    }

    public void ReleaseAttacker(int _skillTemplateID)
    {

    }

    /// <summary>
    /// 重置 !!!_ALL_!!! 技能冷却时间
    /// 不重置奥义技能的冷却时间
    /// </summary>
    public void ResetSkillCD()
    {
        // Unlike case 0 of SkillCDEffect, this also reaches normal-type chains; only AoYi chains
        // are left untouched.
        if (BindSkillChainCells.Count > 0)
        {
            for (int SkillChainCellIteratorA = 0; SkillChainCellIteratorA < BindSkillChainCells.Count; SkillChainCellIteratorA++)
            {
                SkillChainCell chain = BindSkillChainCells[SkillChainCellIteratorA];

                if (chain.IsAoYiSkillType) // 奥义技能不要重置
                {
                    continue;
                }

                chain.ResetCoolDownTime(float.MaxValue, 1000000);
            }
        }
    }

    /// <summary>
    /// 技能CD免疫效果
    /// </summary>
    /// <param name="_cdEffectTarget"> 作用对象指示器 </param>
    /// <param name="_reduceTime"> 减少绝对时间 </param>
    /// <param name="_reducePercent"> 减少相对比例时间 </param>
    public void SkillCDEffect(int _SkillTemplate, int _cdEffectTarget, float _reduceTime, float _reducePercent)
    {
        // Nothing to apply when neither the absolute nor the relative reduction is positive.
        if (_reduceTime <= 0 && _reducePercent <= 0)
        {
            return;
        }

        bool boolSkillIsAoYi = SkillControllerContextManager.IsAoYiSkill(_SkillTemplate);

        // 特殊 ！！！ 数值指定
        if (_cdEffectTarget > 1000)
        {
            SkillCell skillCell = GetSkillCell(_cdEffectTarget);
            if (skillCell == null)
            {
                return;
            }
            skillCell.HostChain.ResetCoolDownTime(_reduceTime, _reducePercent);
            return;
        }

        switch (_cdEffectTarget)
        {
            // All 作用 : 全局作用
            // 奥义技能不能此效果演变
            case 0:
                {
                    // Target 0 covers every chain except normal and AoYi ones.
                    if (BindSkillChainCells.Count > 0)
                    {
                        for (int SkillChainCellIteratorA = 0; SkillChainCellIteratorA < BindSkillChainCells.Count; SkillChainCellIteratorA++)
                        {
                            SkillChainCell mChain = BindSkillChainCells[SkillChainCellIteratorA];
                            if (mChain.IsNormalSkillType) // 普通技能不受任何影响
                            {
                                continue;
                            }
                            if (mChain.IsAoYiSkillType) // 奥义技能不受任何影响
                            {
                                continue;
                            }

                            mChain.ResetCoolDownTime(_reduceTime, _reducePercent);
                        }
                    }
                }
                break;
            // Other 作用 : 全局作用技能为 _cdEffectTarget 过滤掉发动技能
            case 10:
                {
                    if (BindSkillChainCells.Count > 0)
                    {
                        // Target 10 from an AoYi trigger behaves like target 0, since AoYi chains
                        // are skipped anyway.
                        if (boolSkillIsAoYi) // 如果发动技能是 奥义技能
                        {
                            // 奥义技能作用于其余技能的 CD 时间，奥义技能除外

                            if (BindSkillChainCells.Count > 0)
                            {
                                for (int SkillChainCellIteratorA = 0; SkillChainCellIteratorA < BindSkillChainCells.Count; SkillChainCellIteratorA++)
                                {
                                    SkillChainCell mChain = BindSkillChainCells[SkillChainCellIteratorA];
                                    if (mChain.IsNormalSkillType) // 普通技能不受任何影响
                                    {
                                        continue;
                                    }
                                    if (mChain.IsAoYiSkillType) // 奥义技能不受任何影响
                                    {
                                        continue;
                                    }

                                    mChain.ResetCoolDownTime(_reduceTime, _reducePercent);
                                }
                            }
                        }
                        else
                        {
                            // 发动技能是其他技能

                            SkillChainCell mFind = GetSkillChainCellBySkill(_SkillTemplate);
                            if (mFind != null)
                            {
                                for (int SkillChainCellIteratorA = 0; SkillChainCellIteratorA < BindSkillChainCells.Count; SkillChainCellIteratorA++)
                                {
                                    SkillChainCell mChain = BindSkillChainCells[SkillChainCellIteratorA];
                                    if (mChain.IsNormalSkillType) // 普通技能不受任何影响
                                    {
                                        continue;
                                    }
                                    if (mChain.IsAoYiSkillType) // 奥义技能不受任何影响
                                    {
                                        continue;
                                    }
                                    if (mChain == mFind) // 过滤掉发动技能 
                                    {
                                        continue;
                                    }
                                    mChain.ResetCoolDownTime(_reduceTime, _reducePercent);
                                }
                            }
                        }
                    }
                }
                break;
            // Self  作用 : 局部作用
            case 1:// 指定发动技能
            case 2:// 指定发动技能
            case 3:// 指定发动技能
                {
                    // Targets 1 to 3 map to slot indices 0 to 2 of the active section; for
                    // example, 2 reaches slot 1. Targets not handled by any case change nothing.
                    int SlotIndicator = _cdEffectTarget - 1;
                    SkillChainCell chain = GetSkillChainCellBySlot(SlotIndicator);
                    if (chain != null)
                    {
                        chain.ResetCoolDownTime(_reduceTime, _reducePercent);
                    }
                }
                break;
        }
    }

    public static SkillStageRefreshType TranSkillStageRefreshType( int _indicator )
    {
        // Maps a monster-action ActionType integer to a refresh rule; any value other than 1 or 2
        // is Unknown, and MonsterBossSkillSection skips those sections.
        switch ( _indicator )
        {
            case 1:
                return SkillStageRefreshType.RefreshType_HPPercent;
            case 2:
                return SkillStageRefreshType.RefreshType_TimeLenght;
            default:
                return SkillStageRefreshType.RefreshType_Unknown;
        }
    }

    public static SkillStage TranSkillStage( int _indicator )
    {
        // 0 is the character's own section and n from 1 to 10 is MonsterAction(n-1);
        // MonsterBossSkillSection passes section index + 1, so section 0 maps to MonsterAction0
        // and an index of 10 or more yields STAGE_ERROR.
        switch ( _indicator )
        {
            case 0:
                return SkillStage.STAGE_SelfSection;
            case 1:
                return SkillStage.STAGE_MonsterAction0;
            case 2:
                return SkillStage.STAGE_MonsterAction1;
            case 3:
                return SkillStage.STAGE_MonsterAction2;
            case 4:
                return SkillStage.STAGE_MonsterAction3;
            case 5:
                return SkillStage.STAGE_MonsterAction4;
            case 6:
                return SkillStage.STAGE_MonsterAction5;
            case 7:
                return SkillStage.STAGE_MonsterAction6;
            case 8:
                return SkillStage.STAGE_MonsterAction7;
            case 9:
                return SkillStage.STAGE_MonsterAction8;
            case 10:
                return SkillStage.STAGE_MonsterAction9;
            default:
                return SkillStage.STAGE_ERROR;
        }
    }

    public bool ActiveSkillSectionIsValid
    {
        get
        {
            // Guards every (int)ActiveSkillSection index into the per-stage slot arrays.
            return ActiveSkillSection >= SkillStage.STAGE_SelfSection && ActiveSkillSection < SkillStage.STAGE_ENUM_COUNT;
        }
    }

    void ReflushBossSkill()
    {
        // Runs before each boss type query and rebinds only when the computed stage is real and
        // differs from the active one, with trace mode on.
        SkillStage StageRef = MonsterBossSkillSection();

        if (StageRef == SkillStage.STAGE_ERROR)
        {
            return;
        }

        if (StageRef == ActiveSkillSection)
        {
            return;
        }

        BindSkillSection(StageRef, true);
    }

    void CleanSkillSlotDict()
    {
        // Clears and nulls both per-stage arrays so a later InitSkillSlotDict starts from nothing.
        for (int SectionIterator = 0; SectionIterator < BindSlotToChainStartSkillDicts.Length; SectionIterator++)
        {
            Dictionary<int, int> Dict = BindSlotToChainStartSkillDicts[SectionIterator];
            if (Dict != null)
            {
                if (Dict.Count > 0)
                {
                    Dict.Clear();
                }
                BindSlotToChainStartSkillDicts[SectionIterator] = null;
            }
        }

        for (int SectionIterator = 0; SectionIterator < BindChainStartSkillToSlotDicts.Length; SectionIterator++)
        {
            Dictionary<int, int> Dict = BindChainStartSkillToSlotDicts[SectionIterator];
            if (Dict != null)
            {
                if (Dict.Count > 0)
                {
                    Dict.Clear();
                }
                BindChainStartSkillToSlotDicts[SectionIterator] = null;
            }
        }
    }

    /// <summary>
    /// EntityBindSkills is indexed as [stage][slot][position within the chain], and position 0 is
    /// the chain's start template. It must not have more stages than STAGE_ENUM_COUNT, because the
    /// per-stage arrays are that long.
    /// </summary>
    void InitSkillSlotDict()
    {
        if (Entity.EntityBindSkills == null)
        {
            return;
        }

        CleanSkillSlotDict();

        for (int SectionIterator = 0; SectionIterator < Entity.EntityBindSkills.Length; SectionIterator++)
        {
            Dictionary<int, int> SlotDict = new Dictionary<int, int>(new IntCompare());
            Dictionary<int, int> SkillDict = new Dictionary<int, int>(new IntCompare());

            int[][] SectionSkills = Entity.EntityBindSkills[SectionIterator];
            if (SectionSkills != null && SectionSkills.Length > 0)
            {
                for (int SlotIterator = 0; SlotIterator < SectionSkills.Length; SlotIterator++)
                {
                    // Empty slots are skipped but keep their position. For example, slots [null,
                    // [101,102], [201]] map slot 1 to 101 and slot 2 to 201.
                    if (SectionSkills[SlotIterator] == null)
                    {
                        continue;
                    }
                    if (SectionSkills[SlotIterator].Length == 0)
                    {
                        continue;
                    }

                    // The same start template in two slots of one stage makes Add throw.
                    SlotDict.Add(SlotIterator, SectionSkills[SlotIterator][0]);
                    SkillDict.Add(SectionSkills[SlotIterator][0], SlotIterator);
                }
            }

            // Stages with no usable slot stay null; the lookups treat null as no slot and return
            // -1 or the error template.
            if (SlotDict.Count > 0)
            {
                BindSlotToChainStartSkillDicts[SectionIterator] = SlotDict;
                BindChainStartSkillToSlotDicts[SectionIterator] = SkillDict;
            }
            else
            {
                BindSlotToChainStartSkillDicts[SectionIterator] = null;
                BindChainStartSkillToSlotDicts[SectionIterator] = null;
            }
        }
    }

    /// <summary>
    /// Rebuilds every cell for a stage while keeping chain progress across the switch. The stage
    /// clock is reset before any early return, and the early returns leave the old cells bound when
    /// the stage has no skill data or is already active.
    /// </summary>
    void BindSkillSection(SkillStage _section = SkillStage.STAGE_SelfSection, bool _traceMessageMode = false)
    {
        // 技能组切换重置计时状态
        mStageTimeCost = 0.0f;

        if (Entity.EntityBindSkills == null)
        {
            return;
        }

        if (Entity.EntityBindSkills[(int)_section] == null)
        {
            return;
        }

        if (Entity.EntityBindSkills[(int)_section].Length == 0)
        {
            return;
        }

        if (_section == ActiveSkillSection)
        {
            return;
        }

        // Captures each chain's progress and cooldown timing, keyed by start template, before
        // CleanBindSkills discards the chains. Two chains with the same start template would make
        // Add throw.
        Dictionary<int, SkillChainCellData> BackupLastDatas = new Dictionary<int, SkillChainCellData>();
        if (BindSkillChainCells != null && BindSkillChainCells.Count > 0)
        {
            for (var i = 0; i < BindSkillChainCells.Count; i++)
            {
                if (BindSkillChainCells[i].StartSkillTemplate != SkillControllerContextManager.ErrorSkillTemplateID)
                {
                    SkillChainCellData newData = SkillChainCellData.GetInstance();
                    newData.StartSkillTemplate = BindSkillChainCells[i].StartSkillTemplate;
                    newData.NextSkillIndicator = BindSkillChainCells[i].NextSkillIndicator;
                    newData.LastSkillFiredTime = BindSkillChainCells[i].LastSkillFiredTime;
                    newData.CoolDownTimeLenght = BindSkillChainCells[i].CoolDownTimeLenght;
                    newData.CoolDownTimeLenghtValue = BindSkillChainCells[i].CoolDownTimeLenghtValue;
                    newData.SkillChainCoolDownTimeLenght = BindSkillChainCells[i].SkillChainCoolDownTimeLenght;
                    newData.SkillChainResetTimeLenght = BindSkillChainCells[i].SkillChainResetTimeLenght;
                    BackupLastDatas.Add(newData.StartSkillTemplate, newData);
                }
            }
        }

        CleanBindSkills();

        if (Master.Entity != null && Master.Entity.IsNPC && Master.PassiveSkillHandler != null)
        {
            Master.PassiveSkillHandler.ResetBindPassiveSkill();
        }

        // The active section is updated before the new cells are built.
        ActiveSkillSection = _section;

        int[][] SectionSkillData = Entity.EntityBindSkills[(int)_section];
        List<int[]> cList = new List<int[]>();
        for (int i = 0; i < SectionSkillData.Length; i++)
        {
            cList.Add(SectionSkillData[i]);
        }

        if (cList.Count > 0)
        {
            for (int SlotIterator = 0; SlotIterator < cList.Count; SlotIterator++)
            {
                if (cList[SlotIterator] != null && cList[SlotIterator].Length > 0)
                {
                    // Each non-empty slot becomes one chain, and its slot index is passed on.
                    AddSkillToChain(cList[SlotIterator], SlotIterator, _traceMessageMode);
                }
            }
        }

        // A chain in the new section that shares a start template with one in the old section
        // takes over its state. A skill used in two boss stages, for example, stays on cooldown
        // across the switch.
        if (BindSkillChainCells.Count > 0 && BackupLastDatas.Count > 0)
        {
            for (var i = 0; i < BindSkillChainCells.Count; i++)
            {
                if (BackupLastDatas.ContainsKey(BindSkillChainCells[i].StartSkillTemplate))
                {
                    SkillChainCellData lastData = BackupLastDatas[BindSkillChainCells[i].StartSkillTemplate];
                    BindSkillChainCells[i].NextSkillIndicator = lastData.NextSkillIndicator;
                    BindSkillChainCells[i].LastSkillFiredTime = lastData.LastSkillFiredTime;
                    BindSkillChainCells[i].CoolDownTimeLenght = lastData.CoolDownTimeLenght;
                    BindSkillChainCells[i].CoolDownTimeLenghtValue = lastData.CoolDownTimeLenghtValue;
                    BindSkillChainCells[i].SkillChainCoolDownTimeLenght = lastData.SkillChainCoolDownTimeLenght;
                    BindSkillChainCells[i].SkillChainResetTimeLenght = lastData.SkillChainResetTimeLenght;
                }
            }
        }

        // Backup records come from a pool and are returned to it once they have been copied.
        if (BackupLastDatas.Count > 0)
        {
            foreach (var pair in BackupLastDatas)
            {
                SkillChainCellData.Discard(pair.Value);
            }
            BackupLastDatas.Clear();
        }
    }

    void AddSkillToChain( int[] _skills , int _skillSlot , bool _traceMessageMode )
    {
        // The chain's type comes from its first skill. AoYi chains and types that
        // IsExportTypeSkill rejects never get a type cell, so they cannot be reached through type
        // queries.
        SkillControllerContextConfigData.SkillType SkillChainType = SkillControllerContextManager.SkillType(_skills[0]);

        if( SkillChainType == SkillControllerContextConfigData.SkillType.SKILLTYPE_AOYISKILL )
        {
            return;
		}

		if( !SkillControllerContextConfigData.IsExportTypeSkill( SkillChainType ) )
		{
			return;
		}

        SkillTypeCell typeCell = null;
        // One type cell per type: it is created and registered on first sight, and later slots of
        // the same type join it.
        if (BindSkillTypeCellsDict.ContainsKey(SkillChainType))
        {
            typeCell = BindSkillTypeCellsDict[SkillChainType];
        }
        else
        {
            typeCell = SkillTypeCell.GetInstance();
            typeCell.Master = this;
            typeCell.SkillChainType = SkillChainType;
            BindSkillTypeCellToMaster(typeCell);
        }

        typeCell.AddSkillToChain(_skills ,  _skillSlot, _traceMessageMode);
    }

    void BindNormalSkillDistance(SkillCell _cell)
    {
        // Only normal-type cells widen the auto-attack reach.
        if (_cell.TypeMaster.SkillChainType != SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL)
        {
            return;
        }

        BindNormalSkillDistance(SkillControllerContextManager.GetSkillMaxAttackDistance(_cell.SkillTemplate));
    }

    void BindNormalSkillDistance(float _distance)
    {
        // Keeps the largest reach seen; starting from float.MinValue, the first value always wins.
        // Values 2.5 then 4 leave 4.
        mNormalSkillAttackDistance = Mathf.Max(mNormalSkillAttackDistance, _distance);
    }

    public float NormalSkillDistance
    {
        get
        {
            // No normal skill bound, or one with a non-positive reach, falls back to the config
            // default.
            if (mNormalSkillAttackDistance <= 0)
            {
                return SkillControllerContextConfigData.DefaultMaxAttackDis;
            }
            return mNormalSkillAttackDistance;
        }
    }

    /// <summary>
    /// Normal 技能的攻击范围
    /// </summary>
    /// <returns></returns>
    public float NormalSkillMaxAtkLength()
    { 
        return NormalSkillDistance;
    }

    public bool ContainSkillType(SkillControllerContextConfigData.SkillType _skillType)
    {
        return BindSkillTypeCellsDict.ContainsKey(_skillType);
    }

    public bool ContainSkill(int _skillTemplate)
    {
        return SkillTemplateBindSkillCellDict.ContainsKey(_skillTemplate);
    }

    public bool RollSkillCanVaild(int _skillTemplate)
    {
        // Only the configured sprint template can pass, and then only if ValidRollSkill allows it.
        if (!Config.HasSprintSkill)
        {
            return false;
        }

        if (Config.SprintSkill != _skillTemplate)
        {
            return false;
        }

        return ValidRollSkill;
    }

    public bool ValidRollSkill
    {
        get
        {
            if (!Entity.CanUseMoveSpell())
            {
                return false;
            }

            if (Config.HasSprintSkill)
            {
                // Strictly more than the cooldown must have passed. With a cooldown of 3 and a
                // last fire at 10, TimeMark 12.9 gives 2.9 and fails, while 13.1 passes.
                if (TimeMark - mRollSkillLastFiredTime > mRollSkillCoolDown)
                {
                    return true;
                }

                return false;
            }

            return false;
        }
    }

    public void LockSkill(int _skillTemplateID)
    {
        // Unbound templates are ignored. Every chain and type cell is reset first so the lock
        // starts from a clean state, and then the host chain is told to lock.
        if (SkillTemplateBindSkillCellDict.ContainsKey(_skillTemplateID))
        {
            ForceResetAllSkillChainCell();
            ForceResetAllSkillTypeCell();

            mManualLockedSkill = SkillTemplateBindSkillCellDict[_skillTemplateID];
            mManualLockedSkill.HostChain.LockSkill(mManualLockedSkill);
        }
    }

    public void SkillFail(int _skillTemplateID)
    {
        // With no lock there is nothing to release.
        if (mManualLockedSkill == null)
        {
            return;
        }

		if( mManualLockedSkill.SkillTemplate != _skillTemplateID )
		{
			// 注意，不要 Return ， 如果是这两个技能不同，锁定的技能可能不是 AOYI 技能
		}

		// AOYI 只触发一次，就可以重置，其他技能则 不管哪个技能调用该函数都可以
		mManualLockedSkill = null;
    }

    public void ResetBindSkills(bool _includeTypeMaster = true)
    {
        // Passing false keeps type-cell state while chains and the lock are cleared.
        ForceResetAllSkillChainCell();

        if (_includeTypeMaster)
        {
            ForceResetAllSkillTypeCell();
        }

        LockedSkill = null;
    }

    /// <summary>
    /// Resets every chain except the given one, compared by reference.
    /// </summary>
    void ForceResetAllSkillChainCellExcludeSpecialChain(SkillChainCell _chain)
    {
        if (BindSkillChainCells.Count > 0)
        {
            for (int SkillChainCellIteratorA = 0; SkillChainCellIteratorA < BindSkillChainCells.Count; SkillChainCellIteratorA++)
            {
                SkillChainCell mChain = BindSkillChainCells[SkillChainCellIteratorA];

                if (mChain != _chain)
                {
                    mChain.ResetSkillChain();
                }
            }
        }
    }

    void ForceResetAllSkillChainCell()
    {
        if (BindSkillChainCells.Count > 0)
        {
            for (int SkillChainCellIteratorA = 0; SkillChainCellIteratorA < BindSkillChainCells.Count; SkillChainCellIteratorA++)
            {
                BindSkillChainCells[SkillChainCellIteratorA].ResetSkillChain();
            }
        }
    }

    public void ResetSkillChains()
    {
        ForceResetAllSkillChainCell();
    }

    void ForceResetAllSkillTypeCellExcludeSpecialTypeCell(SkillTypeCell _cell)
    {
        if (BindSkillTypeCells.Count > 0)
        {
            for (int TypeCellIteratorA = 0; TypeCellIteratorA < BindSkillTypeCells.Count; TypeCellIteratorA++)
            {
                SkillTypeCell mTypeCell = BindSkillTypeCells[TypeCellIteratorA];

                if (mTypeCell != _cell)
                {
                    mTypeCell.ResetSkillTypeCell();
                }
            }
        }

        if (BindSkillTypeCells.Count > 0)
        {
            for (int TypeCellIteratorA = 0; TypeCellIteratorA < BindSkillTypeCells.Count; TypeCellIteratorA++)
            {
                BindSkillTypeCells[TypeCellIteratorA].ResetSkillTypeCell();
            }
        }
    }

    void ForceResetAllSkillTypeCell()
    {
        if (BindSkillTypeCells.Count > 0)
        {
            for (int TypeCellIteratorA = 0; TypeCellIteratorA < BindSkillTypeCells.Count; TypeCellIteratorA++)
            {
                BindSkillTypeCells[TypeCellIteratorA].ResetSkillTypeCell();
            }
        }
    }

    bool HasLockedSkill
    {
        get
        {
            return !(mManualLockedSkill == null);
        }
    }

    SkillCell LockedSkill
    {
        get
        {
            return mManualLockedSkill;
        }

        set
        {
            mManualLockedSkill = value;
        }
    }

    /// <summary>
    /// Same bookkeeping as the sprint branch of SkillIsExecuted, for callers that only know a
    /// sprint occurred.
    /// </summary>
    void RollSkillIsExecuted()
    {
        if (Config.HasSprintSkill)
        {
            mRollSkillLastFiredTime = TimeMark;
            ReportEntitySkillExecuteTime(Config.SprintSkill, mRollSkillLastFiredTime);
        }
    }

    /// <summary>
    /// Registers a cell: Add throws on a duplicate template. It also widens the normal-attack reach
    /// and informs the battle entity of the new skill.
    /// </summary>
    public void BindSkillCellToMaster(SkillCell _cell)
    {
        SkillTemplateBindSkillCellDict.Add(_cell.SkillTemplate, _cell);

        BindSkillCells.Add(_cell);

        BindNormalSkillDistance(_cell);

        Master.BattleEntityAddSkill(_cell.SkillTemplate);
    }

    /// <summary>
    /// Only chain start templates are keys, so a later skill in a chain gives -1 just as an unknown
    /// one does.
    /// </summary>
    int GetSlotBySkillTemplate(int _skillTemplate)
    {
        if (_skillTemplate == SkillControllerContextManager.ErrorSkillTemplateID)
        {
            return -1;
        }

        if (!ActiveSkillSectionIsValid)
        {
            return -1;
        }

        Dictionary<int, int> BindDict = BindChainStartSkillToSlotDicts[(int)ActiveSkillSection];

        if (BindDict == null)
        {
            return -1;
        }

        if (BindDict.ContainsKey(_skillTemplate))
        {
            return BindDict[_skillTemplate];
        }

        return -1;
    }

    /// <summary>
    /// Negative slots, an invalid section, a stage without slots and unknown slots all return the
    /// error template.
    /// </summary>
    int GetSkillTemplateBySlot(int _slotIndicator)
    {
        if (_slotIndicator < 0)
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }

        if (!ActiveSkillSectionIsValid)
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }

        Dictionary<int, int> BindDict = BindSlotToChainStartSkillDicts[(int)ActiveSkillSection];

        if (BindDict == null)
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }

        if (BindDict.ContainsKey(_slotIndicator))
        {
            return BindDict[_slotIndicator];
        }

        return SkillControllerContextManager.ErrorSkillTemplateID;
    }

    /// <summary>
    /// Slot, then start template, then chain. Null when any step misses, which SkillCDEffect treats
    /// as nothing to change.
    /// </summary>
    public SkillChainCell GetSkillChainCellBySlot(int _slotIndicator)
    {
        int Skill = GetSkillTemplateBySlot(_slotIndicator);

        if (Skill == SkillControllerContextManager.ErrorSkillTemplateID)
        {
            return null;
        }

        if (BindSkillChainCellsDict.ContainsKey(Skill))
        {
            return BindSkillChainCellsDict[Skill];
        }

        return null;
    }

    /// <summary>
    /// Works for any bound template, not only start templates, through the cell's host chain.
    /// </summary>
    public SkillChainCell GetSkillChainCellBySkill(int _skillTemplate)
    {
        SkillCell cell = GetSkillCell(_skillTemplate);

        if (cell == null)
        {
            return null;
        }

        return cell.HostChain;
    }

    public SkillCell GetSkillCell(int _skillTemplate)
    {
        if (_skillTemplate == SkillControllerContextManager.ErrorSkillTemplateID)
        {
            return null;
        }

        if (SkillTemplateBindSkillCellDict.ContainsKey(_skillTemplate))
        {
            return SkillTemplateBindSkillCellDict[_skillTemplate];
        }

        return null;
    }

    /// <summary>
    /// Every chain goes into the list, so resets and cooldown effects reach it, but only chains
    /// with skills become reachable by start template.
    /// </summary>
    public void BindSkillChainCellToMaster(SkillChainCell _cell)
    {
        BindSkillChainCells.Add(_cell);

        if (_cell.BindSkills == null)
        {
            return;
        }

        if (_cell.BindSkills.Count == 0)
        {
            return;
        }

        if (!BindSkillChainCellsDict.ContainsKey(_cell.StartSkillTemplate))
        {
            BindSkillChainCellsDict.Add(_cell.StartSkillTemplate, _cell);
        }
    }

    public void BindSkillTypeCellToMaster(SkillTypeCell _cell)
    {
        BindSkillTypeCells.Add(_cell);
        // Add throws if the type is already registered; AddSkillToChain checks for this first.
        BindSkillTypeCellsDict.Add(_cell.SkillChainType, _cell);
    }

    void CleanBindSkills()
    {
        // Lookup maps are cleared before their pooled objects are discarded, so no map keeps a
        // discarded cell.
        if (SkillTemplateBindSkillCellDict.Count > 0)
        {
            SkillTemplateBindSkillCellDict.Clear();
        }

        if (BindSkillTypeCellsDict.Count > 0)
        {
            BindSkillTypeCellsDict.Clear();
        }

        if (BindSkillChainCellsDict.Count > 0)
        {
            BindSkillChainCellsDict.Clear();
        }

        if (BindSkillCells.Count > 0)
        {
            for (int SkillCellsIteratorA = 0; SkillCellsIteratorA < BindSkillCells.Count; SkillCellsIteratorA++)
            {
                SkillCell.Discard(BindSkillCells[SkillCellsIteratorA]);
            }
            BindSkillCells.Clear();
        }

        if (BindSkillChainCells.Count > 0)
        {
            for (int SkillChainIteratorA = 0; SkillChainIteratorA < BindSkillChainCells.Count; SkillChainIteratorA++)
            {
                SkillChainCell.Discard(BindSkillChainCells[SkillChainIteratorA]);
            }
            BindSkillChainCells.Clear();
        }

        if (BindSkillTypeCells.Count > 0)
        {
            for (int SkillTypeIteratorA = 0; SkillTypeIteratorA < BindSkillTypeCells.Count; SkillTypeIteratorA++)
            {
                SkillTypeCell.Discard(BindSkillTypeCells[SkillTypeIteratorA]);
            }
            BindSkillTypeCells.Clear();
        }

        // Clean normal attack distance
        mNormalSkillAttackDistance = float.MinValue;
        mRollSkillLastFiredTime = float.MinValue;

        mManualLockedSkill = null;
    }

    SkillStage MonsterBossSkillSection()
    {
        if (!Entity.EntityHasBindMonsterAction)
        {
            return SkillStage.STAGE_ERROR;
        }

        if (Entity == null)
        {
            return SkillStage.STAGE_ERROR;
        }

        // The scan starts at the current section, or at 0 in free mode, and the first section
        // whose rule matches wins. ActionPar / 100 is integer division, so 8050 gives 80. The
        // Sections array must be non-empty, because it is indexed at the start index.
        int HpPercent = Entity.HPPercent;

        SkillStageRefreshType StageRefreshType = TranSkillStageRefreshType( Entity.EntityBindMonsterAction.Sections[BossStageStartIndicator].ActionType );
        int RefreshValue = Entity.EntityBindMonsterAction.Sections[BossStageStartIndicator].ActionPar / 100;

        for (int SectionIterator = BossStageStartIndicator; SectionIterator < Entity.EntityBindMonsterAction.Sections.Length; SectionIterator++)
        {
            StageRefreshType = TranSkillStageRefreshType( Entity.EntityBindMonsterAction.Sections[SectionIterator].ActionType);
            if (StageRefreshType == SkillStageRefreshType.RefreshType_Unknown)
            {
                continue;
            }
            RefreshValue = Entity.EntityBindMonsterAction.Sections[SectionIterator].ActionPar / 100;
            switch (StageRefreshType)
            {
                case SkillStageRefreshType.RefreshType_HPPercent:
                    // Matches while HP is at or above the section's value. With values 80 and 50,
                    // HP 90 selects section 0 (MonsterAction0), and HP 60 fails section 0 and
                    // selects section 1, which becomes the new start.
                    if (HpPercent >= RefreshValue)
                    {
                        mBossStageIndicator = SectionIterator;
                        return TranSkillStage(SectionIterator + 1);
                    }
                    break;
                case SkillStageRefreshType.RefreshType_TimeLenght:

                    // Only the current section uses real elapsed time. Earlier sections count as
                    // infinitely long and never match again, while later ones count as zero, so a
                    // later section with a non-negative value matches as soon as the current one
                    // runs over.
                    var StageTimeLenght = 0.0f;

                    if (SectionIterator == mBossStageIndicator)
                    {
                        StageTimeLenght = this.StageTimeCost;
                    }
                    else if (SectionIterator < mBossStageIndicator)
                    {
                        //已经通过过的阶段不再通过时间切换
                        StageTimeLenght = float.MaxValue;
                    }
                    else
                    {
                        //还没通过的阶段重置时间
                        StageTimeLenght = 0;
                    }

                    if (StageTimeLenght <= RefreshValue)
                    {
                        mBossStageIndicator = SectionIterator;
                        return TranSkillStage(SectionIterator + 1);
                    }
                    break;
            }
        }

        // No section matched; callers keep the current stage or fall back to the character's own
        // section.
        return SkillStage.STAGE_ERROR;
    }

    /// <summary>
    /// 英雄情況下，技能映射站位可能在 SKILLINDEX_[Begin - End) 範圍發生變化
    /// 雖然位置可能變化，但是映射關係恆定可認為是確定無異動的，所以不需要
    /// 該槽位的恆定映射可以省略一些過程，僅僅需要通知 Skill Chain 更改指示作用即可
    ///                 |------------------> 三槽位繼承技能的最終段生效位置 (Base on 1) [即自身綁定技能指定數量位置處開啟]
    /// SKILLINDEX_1 ---.---> SKILLINDEX_2 ---.---> SKILLINDEX_3 ---> SKILLINDEX_[DefaultSkill]
    /// </summary>
    public void ReBindSkills()
    {
        // Clears boss progress so the stage scan starts again from the first section. If the
        // resulting section is already active, BindSkillSection keeps the existing cells.
        mBossStageIndicator = 0;
        mStageTimeCost = 0.0f;

        if (Entity.EntityIsBoss)
        {
            if (Entity.EntityHasBindMonsterAction)
            {
                SkillStage Section = MonsterBossSkillSection();
                if (Section == SkillStage.STAGE_ERROR)
                {
                    BindSkillSection(SkillStage.STAGE_SelfSection, false);
                }
                else
                {
                    BindSkillSection(Section, false);
                }
            }
            else
            {
                BindSkillSection(SkillStage.STAGE_SelfSection, false);
            }
        }
        else
        {
            BindSkillSection(SkillStage.STAGE_SelfSection, false);
        }
    }

    public void BindCharacter(iCharacterControllerBaseInterface _master)
    {
        // Identity and config are cached before the entity lookup, so Master and Config are usable
        // even when the entity is missing.
        mMaster = _master;
        BindCharacterUniqueID = mMaster.ID;
        BindCharacterTemplateID = mMaster.TemplateID;

        mConfig = mMaster.BattleEntityConfig;

        ActiveSkillSection = SkillStage.STAGE_Ready;

        mNormalSkillAttackDistance = float.MinValue;

        // 允许使用 boss 切换
        mBossStageFreeMode = false;
        mBossStageIndicator = 0;

        mStageTimeCost = 0.0f;

        // 暂停计时状态重置
        mPauseTimeTicker = false;

        kEntity = GameEntityManager.Get(BindCharacterUniqueID);
        // Without an entity no slot maps or cells are built and the handler serves only error
        // templates.
        if (kEntity == null)
        {
            return;
        }

        // Init Slot Monitor Data
        InitSkillSlotDict();

        // 进入 BOSS 战斗情况
        if (Entity.EntityIsBoss)
        {
            // 根据特定的条件追踪更换 BOSS 技能逻辑 map
            if (Entity.EntityHasBindMonsterAction)
            {
                SkillStage Section = MonsterBossSkillSection();

                if (Section == SkillStage.STAGE_ERROR)
                {
                    BindSkillSection(SkillStage.STAGE_SelfSection, false);
                }
                else
                {
                    BindSkillSection(Section, false);
                }
            }
            else
            {
                BindSkillSection(SkillStage.STAGE_SelfSection, false);
            }
        }
        else // 普通环境战斗进入模式，绑定自身技能
        {
            BindSkillSection(SkillStage.STAGE_SelfSection, false);
        }

        // The sprint cooldown is read from the sprint skill's config, and the last fire time is
        // reset so the first sprint is not blocked.
        if (Config.HasSprintSkill)
        {
            float CD = 0.0f;
            float Dist = 0.0f;
            float Speed = 0.0f;
            int skillDistType = 100;
            SkillControllerContextConfigData SkillConfigData = null;

            if (SkillControllerContextManager.GetSkillConfigData(Config.SprintSkill, ref SkillConfigData, ref CD, ref Dist, ref Speed, ref skillDistType))
            {
                mRollSkillCoolDown = CD;
                mRollSkillLastFiredTime = float.MinValue;
            }
        }
    }

    /// <summary>
    /// Returns every pooled cell and drops all references so the pooled handler can be bound to
    /// another character.
    /// </summary>
    public void UnbindCharacter()
    {
        CleanBindSkills();
        CleanSkillSlotDict();

        BindCharacterUniqueID = 0;
        BindCharacterTemplateID = 0;
        mMaster = null;
        mConfig = null;

        ActiveSkillSection = SkillStage.STAGE_Ready;

        kEntity = null;
    }

    public override void InitObject()
    {
        base.InitObject();
    }

    public override void Destory()
    {
        base.Destory();
        // Pooled cells go back to their pools when the handler is destroyed.
        CleanBindSkills();
        CleanSkillSlotDict();
    }

    public CharacterConfigDefine Config
    {
        get
        {
            return mConfig;
        }
    }

    public ulong MasterID
    {
        get
        {
            return BindCharacterUniqueID;
        }
    }

    public iCharacterControllerBaseInterface Master
    {
        get
        {
            return mMaster;
        }
    }

    public float ATKSpeedScaleFactor
    {
        get
        {
            return mMaster.ATKSpeedScaleFactor;
        }
    }

    public float CDDecScaleFactor
    {
        get
        {
            return mMaster.CDDecFactor;
        }
    }

    public GameBattleEntity Entity
    {
        get
        {
            return kEntity;
        }
    }

    /// <summary>
    /// BOSS 战，技能段落指示器
    /// </summary>
    public bool BossStageFreeMode
    {
        get
        {
            return mBossStageFreeMode;
        }
    }

    /// <summary>
    /// 记录 BOSS 当前阶段段落指示器（警告：请以此计算，而不是 "mBossStageIndicator + 1"）
    /// </summary>
    public int BossStageIndicator
    {
        get
        {
            return mBossStageIndicator;
        }
    }

    /// <summary>
    /// Start of the boss stage scan: 0 in free mode, otherwise the section last matched.
    /// </summary>
    public int BossStageStartIndicator
    {
        get
        {
            return BossStageFreeMode ? 0 : mBossStageIndicator;
        }
    }

    /// <summary>
    /// True in manual play without auto-play, which limits type queries to normal attacks.
    /// </summary>
    public bool RestrictNormalSkill
    {
        get
        {
            // 手动战斗且未开启自动战斗，技能释放限制 (魔法)
            return Master.Manual && !ManualAutoPlayModuleManager.AutoPlay;
        }
    }

    public bool PauseTimeTicker
    {
        get
        {
            return mPauseTimeTicker;
        }

        set
        {
            mPauseTimeTicker = value;
        }
    }

    /// <summary>
    /// 使用时间来衡量情况下记录本段时间进度 
    /// </summary>
    public float StageTimeCost
    {
        get
        {
            return mStageTimeCost;
        }
    }

    /// <summary>
    /// Adds the frame's Time.deltaTime while ticking is allowed; time-based boss stages advance
    /// only through these calls.
    /// </summary>
    public void Ticker()
    {
        if (CanTimeTicker)
        {
            mStageTimeCost += Time.deltaTime;
        }
    }

    bool CanTimeTicker
    {
        // No master, or a pause, stops the clock. Otherwise the local hero follows the hero AI
        // flag and every other character the enemy flag, and the global AI flag must also be on.
        get
        {
            if (mMaster == null)
            {
                return false;
            }

            if (PauseTimeTicker)
            {
                return false;
            }
            return (mMaster.LocalControledHero ? AIDecisionManager.HeroExecAI : AIDecisionManager.EnemyExecAI) && AIDecisionManager.GlobalExecAI;
        }
    }

    public static SkillSelectHandler GetInstance()
    {

        // Handlers come from the shared pool and must be returned with Discard; a null argument to
        // Discard is ignored.
        return SimpleObjectPoolManager.Instance.GetObject<SkillSelectHandler>(16, 16, 0);
    }

    public static void Discard(SkillSelectHandler _handler)
    {
        if (_handler == null)
        {
            return;
        }

        SimpleObjectPoolManager.Instance.Discard<SkillSelectHandler>(_handler);
    }

    public static bool SkillStageValid(SkillStage _skillStage)
    {
        // Looser than ActiveSkillSectionIsValid: anything strictly above STAGE_ERROR and below the
        // count passes.
        return _skillStage > SkillStage.STAGE_ERROR && _skillStage < SkillStage.STAGE_ENUM_COUNT;
    }

    public static float TimeMark
    {
        get
        {
            // Seconds since the level loaded, so recorded fire times are only comparable within
            // one level.
            return Time.timeSinceLevelLoad;
        }
    }
}
