/*
 * Models one passive skill slot on an entity, owned by a PassiveSkillHandler (Master) and recycled
 * through a shared object pool. When an event reaches the handler, it calls GetReadyPassvieSkill
 * on each cell. The cell returns its skill data only if every gate passes: it is off cooldown, the
 * event matches its configured trigger, a random roll succeeds and the entity meets the activation
 * condition. After the skill runs, the caller is expected to call PassiveSkillIsExecuted. That
 * call stamps the fire time, which drives the per-skill cooldown.
 */
using UnityEngine;

public class PassiveSkillCell : iSimpleManagedObjectInterface
{
    public PassiveSkillHandler Master = null;
    public int PassiveSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID;
    public PassiveSkillStruct PassiveSkillInfo = null;
    public float SkillCD = 0.0f;
    public float SkillStartCD = 0.0f;
    /// <summary>
    /// Starting at float.MinValue makes the elapsed time since the last fire huge, so the per-skill
    /// cooldown is never active before the first fire.
    /// </summary>
    public float PassiveSkillLastFiredTime = float.MinValue;

    public void ResetPassiveSkillCell()
    {
        PassiveSkillLastFiredTime = float.MinValue;
    }

    public PassiveSkillStruct GetReadyPassvieSkill(PassiveSkillStruct.TriggerTypeEnum _TriggerType , SpellStruct3 _SpellInfo)
    {
        return GetReadyPassvieSkill(_TriggerType, _SpellInfo, null);
    }

    public PassiveSkillStruct GetReadyPassvieSkill(PassiveSkillStruct.TriggerTypeEnum _TriggerType, BuffStruct3 _BuffInfo)
    {
        return GetReadyPassvieSkill(_TriggerType, null, _BuffInfo);
    }

    /// <summary>
    /// Gates run in a fixed order and stop at the first failure. The random roll happens only after
    /// cooldown and trigger match pass, and before the activation check, so a successful roll can
    /// still yield null.
    /// </summary>
    public PassiveSkillStruct GetReadyPassvieSkill(PassiveSkillStruct.TriggerTypeEnum _TriggerType ,SpellStruct3 _SpellInfo , BuffStruct3 _BuffInfo)
    {
        if (_TriggerType == PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT)
            return null;
        if (IsCoolDown )
            return null;                
        if (!TriggerConditionMatch(_TriggerType ,_SpellInfo, _BuffInfo))
            return null;
        if (!Probability)
            return null;
        if (PassiveSkillIsActived)
            return PassiveSkillInfo;
        return null;
    }

    public void PassiveSkillIsExecuted()
    {
        // Sets the cooldown start and reports the template's fire time back to the owning handler.
        PassiveSkillLastFiredTime = PassiveSkillHandler.TimeMark;
        Master.ReportEntitySkillExecuteTime(PassiveSkillTemplate, PassiveSkillLastFiredTime);
    }

    public bool VerifyPassiveSkill
    {
        get
        {
            return PassiveSkillInfo != null;
        }
    }

    public bool IsCoolDown
    {
        get
        {
            return IsCD || IsStartCD;
        }
    }

    bool IsCD
    {
        get
        {
            // Example: TimeMark 10, last fired at 8, SkillCD 3 gives 2 < 3, so the skill is still
            // cooling down.
            return PassiveSkillHandler.TimeMark - PassiveSkillLastFiredTime < SkillCD;
        }
    }

    bool IsStartCD
    {
        get
        {
            // This is a delay counted from the handler's start mark rather than from this skill's
            // last fire, so every cell under one handler shares the same starting point.
            return PassiveSkillHandler.TimeMark - Master.PassiveSkillStartTimeMark < SkillStartCD;
        }
    }

    public bool Probability
    {
        get
        {
            if (PassiveSkillInfo.TriggerRate <= 0)
                return false;
            if (PassiveSkillInfo.TriggerRate >= PassiveSkillStruct.MAXPERCENT)
                return true;
            // Random.Range with int arguments excludes the upper bound, so the roll is 0 to 9999.
            // A rate of 2500 passes on 2501 of the 10000 outcomes.
            return Random.Range(0, 10000) <= PassiveSkillInfo.TriggerRate ? true : false;
        }
    }

    public bool PassiveSkillIsActived
    {
        get 
        {
            if (!VerifyPassiveSkill)
                return false;
            // Any active type not listed falls through to false.
            switch (PassiveSkillInfo.GetActiveType())
            {
                case PassiveSkillStruct.ActiveTypeEnum.ATE_NO_CONDITION:
                    return true;
                case PassiveSkillStruct.ActiveTypeEnum.ATE_HIGHER_HP_PERCENT:
                    return Master.Entity.HPPercent >= ((PassiveSkillInfo.ActiveCondition / 100));
                case PassiveSkillStruct.ActiveTypeEnum.ATE_LESS_HP_PERCENT:                    
                    return Master.Entity.HPPercent <= ((PassiveSkillInfo.ActiveCondition/100));
                case PassiveSkillStruct.ActiveTypeEnum.ATE_OWN_BUFF:
                    // Case ATE_OWN_BUFF passes ActiveCondition to a template-group lookup, while
                    // ATE_OWN_BUFFGROUP uses a buff-group lookup.
                    return Master.Entity.HasBuffTemplateGroup(PassiveSkillInfo.ActiveCondition);                        
                case PassiveSkillStruct.ActiveTypeEnum.ATE_OWN_BUFFGROUP:     
                    return Master.Entity.HasBuffGroup(PassiveSkillInfo.ActiveCondition);            
            }
            return false;
        }
    }
    
    /// <summary>
    /// The switch uses the cell's own configured trigger type, not the _TriggerType argument. The
    /// argument only matters for the empty-trigger check in GetReadyPassvieSkill, so matching rests
    /// on which spell or buff info was supplied.
    /// </summary>
    public bool TriggerConditionMatch(PassiveSkillStruct.TriggerTypeEnum _TriggerType ,SpellStruct3 _SpellInfo = null , BuffStruct3 _BuffInfo = null)
    {
        switch (PassiveSkillInfo.GetTriggerType())
        {
            case PassiveSkillStruct.TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT:
                return false;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_ANYSPELL:
                return _SpellInfo != null;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_NORMALSPELL:
                return _SpellInfo == null ? false : SkillControllerContextConfigData.IsNormalSpellType(_SpellInfo.SkillType) ;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_EXECUTE_SPECIALSPELL:
                return _SpellInfo == null ? false :_SpellInfo.ID == PassiveSkillInfo.TriggerCondition;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_SKILL_DAMAGEEXPORT:
                return _SpellInfo != null;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_ANY_DAMAGE:
                return _SpellInfo != null || _BuffInfo != null;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_SKILL_CRITICAL_DAMAGEEXPORT:
                return _SpellInfo!= null;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_ENEMY_DEAD_SELF_KILL:
                return _SpellInfo != null || _BuffInfo != null ;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_ENEMY_DEAD_ANY:
                return _SpellInfo != null ;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_SKILL_DEAD_DAMAGE:
                return _SpellInfo != null ;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_CONTROLTPYE_DEBUFF:
                // Matches only when the buff is flagged both as control (1) and as debuff (1).
                return _BuffInfo == null ? false :_BuffInfo.Control == 1 && _BuffInfo.DeBuff ==1 ;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_SPECIALBUFF:
                return _BuffInfo == null ? false : _BuffInfo.ID == PassiveSkillInfo.TriggerCondition;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_RECV_SPECIALBUFFGROUP:
                return _BuffInfo == null ? false : _BuffInfo.BuffGroup == PassiveSkillInfo.TriggerCondition;
            case PassiveSkillStruct.TriggerTypeEnum.TTE_SELF_SKILLDAMAGEEXPORT_SUCCESS:
                return _SpellInfo != null;
            case PassiveSkillStruct.TriggerTypeEnum.TTF_SELF_EXCUTE_BIGSPELL:
            case PassiveSkillStruct.TriggerTypeEnum.TTF_SELF_BIGSKILL_SUCCESS_EXPORTENEMY:
                return _SpellInfo == null ? false : SkillControllerContextConfigData.IsBigSpellType(_SpellInfo.SkillType) ;
            // Matches regardless of the spell or buff info, so only cooldown, chance and
            // activation gate it.
            case PassiveSkillStruct.TriggerTypeEnum.TTF_SELF_AUTOTRIGGER_ACTIVED:
                return true;
        }
        return false;
    }

    /// <summary>
    /// SkillCD and SkillStartCD are not cleared here, so whoever reuses a pooled cell must set them
    /// again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        Master = null;
        PassiveSkillTemplate = SkillControllerContextManager.ErrorSkillTemplateID ;
        PassiveSkillInfo = null;
        PassiveSkillLastFiredTime = float.MinValue;
    }

    public static PassiveSkillCell GetInstance()
    {
        // Pair each cell taken here with a call to Discard so it returns to the same pool.
        return SimpleObjectPoolManager.Instance.GetObject<PassiveSkillCell>(16, 16, DEFINE.PoolType.FREE);
    }

    public static void Discard(PassiveSkillCell _cell)
    {
        if (_cell == null)
            return;
        SimpleObjectPoolManager.Instance.Discard<PassiveSkillCell>(_cell);
    }
}
