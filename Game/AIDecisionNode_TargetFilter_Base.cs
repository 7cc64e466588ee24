/*
 * Picks the AI skill's target before the branch decides, trying the host's top-priority filter and
 * then its sub-priority filter. Each filter pass either marks a self skill, marks a multi-target
 * skill, or sets a single target that passes SkillValidCharacter. Condition is true once any of
 * these holds. When nothing matches for a locked manual skill, a forced one goes straight to the
 * direct local-skill link; otherwise a NOMATCHTARGET failure is reported. All other outcomes go
 * through the base branch's result step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//filter target.
public abstract class AIDecisionNode_TargetFilter_Base : AIDecisionNode_SkillExecConditionBranch_Base
{
    public AIDecisionNodeBaseInterface NextNode_DirectExecSkillLocal;


    bool ExecLocalSkillFlag;

    protected AIDecisionNode_TargetFilter_Base() { }

    public override void Reset()
    {
        this.NextNode_DirectExecSkillLocal = null;
        base.Reset();
    }

    /// <summary>
    /// Relies on base.Links having created _linkNodes. The Contains check stops repeated calls from
    /// appending the local link again.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        base.Links();

        if (false == _linkNodes.Contains(NextNode_DirectExecSkillLocal))
        {
            _linkNodes.Add(NextNode_DirectExecSkillLocal);
        }

        return _linkNodes;
    }

    public void TargetFilter(SkillControllerContextConfigData.TargetFilterType _filter)
    {
        ulong TargetID = 0;
        bool UsedInSelf = false;
        bool UsedInMulti = false;
        // The filter fills the ID and the two flags by reference. Self takes priority over multi,
        // and a target ID is used only when neither flag is set.
        SkillControllerContextConfigData.TargetFilter(Host, _filter, Host.TargetFilterAffix, Host.AISkillMaxDistance, ref TargetID, ref UsedInSelf, ref UsedInMulti);
        if (true == UsedInSelf)
        {
            Host.SelfSkill = UsedInSelf;
            SetAITarget(Host.MasterID);
        }
        else if (true == UsedInMulti)
        {
            Host.ValidMultiSkill = UsedInMulti;
        }
        else
        {
            if (0 != TargetID)
            {
                SetAITarget(TargetID);
            }
        }
    }

    void SetAITarget(ulong _targetID)
    {
        // Zero IDs and characters that fail SkillValidCharacter are ignored, leaving the host's
        // target as it was.
        if (0 != _targetID && cCharacterManager.SkillValidCharacter(Host.Master, _targetID, true))
        {
            Host.SetAITarget(_targetID);
        }
    }

    public override bool Condition
    {
        get
        {
            return Host.AITargetIsValid || Host.SelfSkill || Host.ValidMultiSkill;
        }
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();
        // The AI target is cleared first, so a target left from an earlier pass cannot satisfy
        // Condition.
        Host.ClearAITarget();
        ExecLocalSkillFlag = false;
        TargetFilter(Host.TopPriority);
        // upgrade : double filter.
        if (false == Condition)
        {
            // Sub-priority filtering runs only when the top-priority pass matched nothing.
            TargetFilter(Host.SubPriority);
        }

        // No match for a locked manual skill: ManualForceExec sends it to the direct local link.
        // Otherwise the failure is reported and the base result step runs.
        if (false == Condition && Host.Master.IsLockedManualSkill(Host.AISkill))
        {
            if (true == Host.ManualForceExec)
            {
                ExecLocalSkillFlag = true;
                return;
            }
            Host.Master.ExecLockedSkillFailed(Host.AISkill, SkillControllerContextConfigData.SkillExecFailType.NOMATCHTARGET);
        }
    }

    public override void DecisionNodeResultProcess()
    {
        if (true == ExecLocalSkillFlag)
        {
            if (null != NextNode_DirectExecSkillLocal)
            {
                Host.ExecAIDecisionNode(NextNode_DirectExecSkillLocal);
            }
        }
        else
        {
            base.DecisionNodeResultProcess();
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_TargetFilter_Base ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_TargetFilter_Base;
        if (null == ConstructionParam)
            return;

        // Builds its own link before the base links, from the same parameter. A null or wrong-type
        // parameter skips both.
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_DirectExecSkillLocal, ConstructionParam.NextNode_DirectExecSkillLocal, ConstructionParam);
        base.SelfConstruction(ConstructionParam);
    }
}

public abstract class AIDecisionNodeConstructionParameter_TargetFilter_Base : AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base
{
    public AIDecisionNodeConstructionParameterBase NextNode_DirectExecSkillLocal;
}
