/*
 * Manages a pooled, ordered chain of skills that fire one after another. AddSkillToChain builds a
 * SkillCell for each configured skill and binds it to the chain and to Master. DirectSkill rewinds
 * a chain that has waited too long and returns the next skill's template only when cooldown, cost,
 * condition, use and slot checks all pass. After a skill fires, an Executed method moves
 * NextSkillIndicator on and loads the next skill's weight, cost and condition, and every timing
 * test compares SkillSelectHandler.TimeMark minus LastSkillFiredTime. SkillChainCellData holds the
 * chain's progress and timing fields without the bindings, and both types are taken from and
 * returned to SimpleObjectPoolManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillChainCell : iSimpleManagedObjectInterface
{
    public SkillSelectHandler Master;
    public SkillTypeCell TypeMaster;
    public List<SkillCell> BindSkills;
    /// <summary>
    /// Index into BindSkills of the skill to fire next; the Executed methods wrap it back to 0
    /// after the last skill.
    /// </summary>
    public int NextSkillIndicator = 0;
    /// <summary>
    /// Cooldown length measured from LastSkillFiredTime, which ResetCoolDownTime shortens.
    /// </summary>
    public float CoolDownTimeLenght = 0f;
    /// <summary>
    /// Full cooldown length set when a skill fires, so percentage reductions are taken from the
    /// whole length and not from an already-shortened one.
    /// </summary>
    public float CoolDownTimeLenghtValue = 0f;
    public float SkillChainCoolDownTimeLenght = 0f;
    public SkillControllerContextConfigData.SkillConditionType ConditionType;
    public int ConditionValue;
    public SkillControllerContextConfigData.SkillCostType CostType;
    public int CostValue;
    /// <summary>
    /// Key under which CDManager tracks this chain's cooldown; it is set from the first skill
    /// added.
    /// </summary>
    public int StartSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
    public int SkillSlot = (int)-1;
    /// <summary>
    /// Starting at -MaxValue makes the elapsed time huge, so IsCoolDown is false before anything
    /// fires; InitObject and Reset set it to 0 instead.
    /// </summary>
    public float LastSkillFiredTime = -float.MaxValue;
    /// <summary>
    /// MaxValue disables the reset, because NeedResetChain needs the elapsed time to be strictly
    /// greater than this.
    /// </summary>
    public float SkillChainResetTimeLenght = float.MaxValue;
    public int ChainWeight = 100;

    /// <summary>
    /// Percent comes in millionths and time in hundredths: with 250000, 150 and a full length of
    /// 10, the cooldown goes 10 to 7.5 to 6, and CDManager is told 2.5 + 1.5 = 4.
    /// </summary>
    public void ResetCoolDownTime(float _reduceTime, float _reducePercent)
    {
        // If only one argument is positive, the other is clamped to 0 below, so it adds no
        // reduction.
        if (_reduceTime <= 0 && _reducePercent <= 0)
            return;

        _reducePercent = Mathf.Clamp(_reducePercent / 1000000f, 0f, 1f);
        _reduceTime = Mathf.Clamp(_reduceTime / 100f, 0f, float.MaxValue);
        CoolDownTimeLenght = Mathf.Clamp(CoolDownTimeLenght - (CoolDownTimeLenghtValue * _reducePercent), 0, float.MaxValue);
        CoolDownTimeLenght = Mathf.Clamp(CoolDownTimeLenght - _reduceTime, 0, float.MaxValue);
        // CDManager gets the same total that was taken from the local length, before clamping,
        // keyed by the chain's start skill, as the cooldown was registered.
        CDManager.Instance.ReduceCD(Master.MasterID, (uint)StartSkillTemplate, ((CoolDownTimeLenghtValue * _reducePercent) + _reduceTime));
    }

    public bool IsMultiSkillsChain
    {
        get
        {
            if (BindSkills == null) return false;

            return BindSkills.Count > 1;
        }
    }

    public bool IsSingleSkillsChain
    {
        get
        {
            if (BindSkills == null) return false;

            return BindSkills.Count == 1;
        }
    }

    public bool IsNormalSkillType
    {
        get
        {
            if (TypeMaster == null) return false;

            return (TypeMaster.SkillChainType == SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL);
        }
    }

    public bool IsAoYiSkillType
    {
        get
        {
            if (TypeMaster == null) return false;

            return (TypeMaster.SkillChainType == SkillControllerContextConfigData.SkillType.SKILLTYPE_AOYISKILL);
        }
    }

    public bool NotNormalSkillType
    {
        get
        {
            if (TypeMaster == null) return false;

            return !(TypeMaster.SkillChainType == SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL);
        }
    }
    /// <summary>
    /// Reads the next template with no reset or readiness check, so it throws while BindSkills is
    /// null or empty.
    /// </summary>
    public int Skill
    {
        get
        {
            var cell = BindSkills[NextSkillIndicator];

            return cell.SkillTemplate;
        }
    }

    /// <summary>
    /// This getter changes state: it may rewind the chain before checking readiness, and it returns
    /// ErrorSkillTemplateID when the chain cannot fire.
    /// </summary>
    public int DirectSkill
    {
        get
        {
            if (NeedResetChain)
            {
                ResetSkillChain();

                if (NotNormalSkillType)
                {
                    // A non-normal chain that expired is given its chain cooldown as its normal
                    // cooldown, still counted from LastSkillFiredTime.
                    CoolDownTimeLenght = SkillChainCoolDownTimeLenght;
                    CoolDownTimeLenghtValue = CoolDownTimeLenght;
                }
            }

            if (SkillChainIsReadyExecute)
            {
                var cell = BindSkills[NextSkillIndicator];

                return cell.SkillTemplate;
            }

            return SkillControllerContextManager.ErrorSkillTemplateID;
        }
    }

    /// <summary>
    /// Rewinds to the first slot but takes weight, condition and cost from the given cell, and
    /// turns off the reset timer.
    /// </summary>
    public void LockSkill(SkillCell _ownerCell)
    {
        NextSkillIndicator = 0;
        ChainWeight = _ownerCell.SkillWeight;
        ConditionType = _ownerCell.SkillConfigData.ConditionType;
        ConditionValue = _ownerCell.SkillConfigData.ConditionValue;
        CostType = _ownerCell.SkillConfigData.CostType;
        CostValue = _ownerCell.SkillConfigData.CostValue;
        SkillChainResetTimeLenght = float.MaxValue;
    }

    /// <summary>
    /// Advances the chain like SkillChainIsExecuted but does not register a wait with CDManager.
    /// </summary>
    public void LockedSkillChainIsExecuted(SkillCell _ownerCell)
    {
        LastSkillFiredTime = SkillSelectHandler.TimeMark;
        Master.ReportEntitySkillExecuteTime(_ownerCell.SkillTemplate, LastSkillFiredTime);
        CoolDownTimeLenght = _ownerCell.CoolDownLenght;
        CoolDownTimeLenghtValue = CoolDownTimeLenght;
        SkillChainCoolDownTimeLenght = _ownerCell.SkillChainCoolDownLenght;
        // Example: with 3 skills and the indicator at 2, it becomes 3 % 3 = 0, which starts the
        // chain over.
        NextSkillIndicator = (++NextSkillIndicator) % BindSkills.Count;
        // After the last skill the reset timer is off; otherwise the next skill must be used
        // within the fired skill's reset time.
        SkillChainResetTimeLenght = (NextSkillIndicator == 0) ? float.MaxValue : _ownerCell.SkillChainResetTimeLenght;
        ChainWeight = BindSkills[NextSkillIndicator].SkillWeight;
        ConditionType = BindSkills[NextSkillIndicator].SkillConfigData.ConditionType;
        ConditionValue = BindSkills[NextSkillIndicator].SkillConfigData.ConditionValue;
        CostType = BindSkills[NextSkillIndicator].SkillConfigData.CostType;
        CostValue = BindSkills[NextSkillIndicator].SkillConfigData.CostValue;
    }

    public void SkillChainIsExecuted(SkillCell _ownerCell)
    {
        LastSkillFiredTime = SkillSelectHandler.TimeMark;
        Master.ReportEntitySkillExecuteTime(_ownerCell.SkillTemplate, LastSkillFiredTime);
        // The wait is keyed by the chain's start template, which ResetCoolDownTime later uses to
        // shorten the same entry.
        CDManager.Instance.ExecWait(Master.MasterID,
            (uint)_ownerCell.HostChain.StartSkillTemplate,
            (uint)_ownerCell.SkillTemplate,
                _ownerCell.CoolDownLenght,
                _ownerCell.SkillChainResetTimeLenght,
                _ownerCell.SkillChainCoolDownLenght);
        CoolDownTimeLenght = _ownerCell.CoolDownLenght;
        CoolDownTimeLenghtValue = CoolDownTimeLenght;
        SkillChainCoolDownTimeLenght = _ownerCell.SkillChainCoolDownLenght;
        NextSkillIndicator = (++NextSkillIndicator) % BindSkills.Count;
        SkillChainResetTimeLenght = (NextSkillIndicator == 0) ? float.MaxValue : _ownerCell.SkillChainResetTimeLenght;
        ChainWeight = BindSkills[NextSkillIndicator].SkillWeight;
        ConditionType = BindSkills[NextSkillIndicator].SkillConfigData.ConditionType;
        ConditionValue = BindSkills[NextSkillIndicator].SkillConfigData.ConditionValue;
        CostType = BindSkills[NextSkillIndicator].SkillConfigData.CostType;
        CostValue = BindSkills[NextSkillIndicator].SkillConfigData.CostValue;
    }

    /// <summary>
    /// Loads the first skill's weight, condition and cost, so it needs at least one bound skill.
    /// </summary>
    public void ResetSkillChain()
    {
        NextSkillIndicator = 0;
        ChainWeight = BindSkills[0].SkillWeight;
        ConditionType = BindSkills[0].SkillConfigData.ConditionType;
        ConditionValue = BindSkills[0].SkillConfigData.ConditionValue;
        CostType = BindSkills[0].SkillConfigData.CostType;
        CostValue = BindSkills[0].SkillConfigData.CostValue;
        SkillChainResetTimeLenght = float.MaxValue;
    }

    /// <summary>
    /// Checks run in order and stop at the first that fails, so Master's cost, condition and use
    /// checks are skipped while cooling down.
    /// </summary>
    public bool SkillChainIsReadyExecute
    {
        get
        {
            if (this.IsCoolDown) return false;
            if (!Master._CostEnough(CostType, CostValue)) return false;
            if (!Master._ConditionMeet(ConditionType, ConditionValue)) return false;
            if (!Master._CanUse(this)) return false;
            if (Master.SkillSlotIsValid(SkillSlot)) return true;
            return false;
        }
    }

    public bool IsCoolDown
    {
        get
        {
            // The test is strict: if the skill fired at 10 with length 3, this is true at 12.9 and
            // false at 13.
            return (SkillSelectHandler.TimeMark - LastSkillFiredTime) < CoolDownTimeLenght;
        }
    }

    public bool IsSkillChainCoolDown
    {
        get
        {
            return (SkillSelectHandler.TimeMark - LastSkillFiredTime) < SkillChainCoolDownTimeLenght;
        }
    }

    public bool NeedResetChain
    {
        get
        {
            // Strictly greater, so a reset length of float.MaxValue can never trigger.
            return (SkillSelectHandler.TimeMark - LastSkillFiredTime) > SkillChainResetTimeLenght;
        }
    }

    /// <summary>
    /// Adds skills in array order and stops at the first one whose config lookup fails, so later
    /// skills in the array are dropped.
    /// </summary>
    public void AddSkillToChain(int[] _skills, int _skillSlot, bool _traceMessageMode)
    {
        float coolDownLenght = 0;
        float skillChainCoolDown = 0;
        float skillChainResetTime = 0;
        int skillWeight = 100;
        SkillControllerContextConfigData skillConfig = null;
        for (int index = 0; index < _skills.Length; ++index)
        {
            var skill = _skills[index];
            if (SkillControllerContextManager.GetSkillConfigData(
                skill,
                ref skillConfig,
                ref coolDownLenght,
                ref skillChainCoolDown,
                ref skillChainResetTime,
                ref skillWeight))
            {
                SkillCell cell = SkillCell.GetInstance();

                cell.CoolDownLenght = coolDownLenght;
                cell.SkillChainCoolDownLenght = skillChainCoolDown;
                cell.SkillChainResetTimeLenght = skillChainResetTime;
                cell.SkillWeight = skillWeight;
                cell.HostChain = this;
                cell.Master = Master;
                cell.TypeMaster = TypeMaster;
                cell.SkillTemplate = skill;
                cell.SkillConfigData = skillConfig;

                // Only the first cell added to an empty chain sets up its state,
                // StartSkillTemplate and SkillSlot; later calls only append.
                if (BindSkills == null)
                {
                    BindSkills = new List<SkillCell>();
                    NextSkillIndicator = 0;
                    LastSkillFiredTime = 0;
                    CoolDownTimeLenght = 0;
                    CoolDownTimeLenghtValue = CoolDownTimeLenght;
                    SkillChainCoolDownTimeLenght = 0;
                    ChainWeight = cell.SkillWeight;
                    SkillChainResetTimeLenght = float.MaxValue;
                    ConditionType = skillConfig.ConditionType;
                    ConditionValue = skillConfig.ConditionValue;
                    CostType = skillConfig.CostType;
                    CostValue = skillConfig.CostValue;
                    StartSkillTemplate = skill;
                    SkillSlot = _skillSlot;
                }

                BindSkills.Add(cell);
                // Master also records each cell, so the cell is reachable both from this chain and
                // from Master.
                Master.BindSkillCellToMaster(cell);

                // Passive skill analysis runs only for NPC entities, and only when Master.Master
                // reports a valid handler.
                if (Master.Entity != null && Master.Entity.IsNPC && Master.Master.PassiveSkillHandlerValid)
                    Master.Master.PassiveSkillHandler.AnalysisPassiveSkill(skillConfig);
            }
            else
                break;
        }
    }

    /// <summary>
    /// Clears all bindings and puts timing, cost and condition back to their defaults so a pooled
    /// object starts empty.
    /// </summary>
    public override void InitObject()
    {
        base.InitObject();
        Master = null;
        TypeMaster = null;
        BindSkills = null;
        StartSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        SkillSlot = (int)-1;
        NextSkillIndicator = 0;
        LastSkillFiredTime = 0;
        CoolDownTimeLenght = 0;
        CoolDownTimeLenghtValue = CoolDownTimeLenght;
        SkillChainCoolDownTimeLenght = 0;
        SkillChainResetTimeLenght = float.MaxValue;
        ConditionType = SkillControllerContextConfigData.SkillConditionType.ConditionType_NoCondition;
        ConditionValue = 0;
        CostType = SkillControllerContextConfigData.SkillCostType.CostType_NoCost;
        CostValue = 0;
    }

    public override void Reset()
    {
        base.Reset();
        // Empties and drops the list; the SkillCell objects in it are not passed to any Discard
        // method here.
        if (BindSkills != null && BindSkills.Count > 0) BindSkills.Clear();
        BindSkills = null;
        StartSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        SkillSlot = (int)-1;
        Master = null;
        TypeMaster = null;
        NextSkillIndicator = 0;
        LastSkillFiredTime = 0;
        CoolDownTimeLenght = 0;
        CoolDownTimeLenghtValue = CoolDownTimeLenght;
        SkillChainCoolDownTimeLenght = 0;
        SkillChainResetTimeLenght = float.MaxValue;
        ConditionType = SkillControllerContextConfigData.SkillConditionType.ConditionType_NoCondition;
        ConditionValue = 0;
        CostType = SkillControllerContextConfigData.SkillCostType.CostType_NoCost;
        CostValue = 0;
    }

    public static readonly float TimeOutFactor = 2f;

    public static SkillChainCell GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<SkillChainCell>(16, 16, 0);
    }
    /// <summary>
    /// A null argument is ignored.
    /// </summary>
    public static void Discard(SkillChainCell _cell)
    {
        if (_cell == null) return;
        SimpleObjectPoolManager.Instance.Discard<SkillChainCell>(_cell);
    }
}

/// <summary>
/// Holds a chain's progress and cooldown timing without the skill bindings, pooled like
/// SkillChainCell, with Reset restoring the same timing defaults.
/// </summary>
public class SkillChainCellData : iSimpleManagedObjectInterface
{
    public int NextSkillIndicator = 0;
    public int StartSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
    public float CoolDownTimeLenght = 0f;
    public float CoolDownTimeLenghtValue = 0f;
    /// <summary>
    /// Starts at -MaxValue, but Reset sets it to 0, so a reused instance counts from time zero.
    /// </summary>
    public float LastSkillFiredTime = -float.MaxValue;
    public float SkillChainCoolDownTimeLenght = 0f;
    public float SkillChainResetTimeLenght = float.MaxValue;
    
    public override void Reset()
    {
        base.Reset();
        StartSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
        NextSkillIndicator = 0;
        LastSkillFiredTime = 0;
        CoolDownTimeLenght = 0;
        CoolDownTimeLenghtValue = CoolDownTimeLenght;
        SkillChainCoolDownTimeLenght = 0;
        SkillChainResetTimeLenght = float.MaxValue;
    }
    public static SkillChainCellData GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<SkillChainCellData>(16, 16, 0);
    }
    /// <summary>
    /// A null argument is ignored, the same as in SkillChainCell.Discard.
    /// </summary>
    public static void Discard(SkillChainCellData _cell)
    {
        if (_cell == null) return;
        SimpleObjectPoolManager.Instance.Discard<SkillChainCellData>(_cell);
    }
}
