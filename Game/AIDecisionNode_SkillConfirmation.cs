using System.Collections.Generic;

/// <summary>
/// First step of a skill block (EnemyBlock1-5, FriendBlock1-5): rolls the block's skill from the
/// character's skill slots by the block's skill type (AIConfig SkillTypeFilter), unless AI skill
/// rolling is off (AIConfigDataDefine.GlobalDisableAIRollSkill), and decides how it goes on. An enemy close inside the dodge range sends the character to dodge; no usable skill
/// skips the block; a self skill that may run now is cast on the character itself; a skill with no
/// target filter is cast in place; every other skill goes to the block's target checks.
/// </summary>
public class AIDecisionNode_SkillConfirmation : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_SkipBlock;
    public AIDecisionNodeBaseInterface NextNode_DirectExecSelfSkill;
    public AIDecisionNodeBaseInterface NextNode_DirectExecLocalSkill;
    public AIDecisionNodeBaseInterface NextNode_ExecDodge;
    public AIDecisionNodeBaseInterface NextNode_ExecSkillTargetFilter;

    private AIDecisionNodeDefine.AIDecision mSelf = AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock1;
    private AIDecisionNodeBaseInterface mNext;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return mSelf; } }

    public override void Reset()
    {
        NextNode_SkipBlock = null;
        NextNode_DirectExecSelfSkill = null;
        NextNode_DirectExecLocalSkill = null;
        NextNode_ExecDodge = null;
        NextNode_ExecSkillTargetFilter = null;
        mNext = null;
        if (null != _linkNodes)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (null == _linkNodes)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_SkipBlock);
            _linkNodes.Add(NextNode_DirectExecSelfSkill);
            _linkNodes.Add(NextNode_DirectExecLocalSkill);
            _linkNodes.Add(NextNode_ExecDodge);
            _linkNodes.Add(NextNode_ExecSkillTargetFilter);
        }
        return _linkNodes;
    }

    public override void DecisionNodeProcess()
    {
        base.DecisionNodeProcess();

        // The skill and target of an earlier block must not leak into this one.
        Host.ClearSkill();
        Host.ClearAITarget();
        mNext = NextNode_SkipBlock;

        if (null != AIDecisionNode_AIDodgeProcess.DodgeEnemy(Host))
        {
            mNext = NextNode_ExecDodge;
            return;
        }

        if (false == Host.MasterCanAISkill || AIConfigDataDefine.GlobalDisableAIRollSkill)
            return;

        int Index = AIDecisionNodeSkillBlock.Index(mSelf, AIDecisionNodeDefine.AIDecision.AIDECISION_SkillConfirmation_EnemyBlock1);
        Host.SetAISkill(Host.Master.Skill(AIDecisionNodeSkillBlock.SkillTypeFilter(Host.Config, Index)));
        if (false == Host.SkillIsValid)
            return;

        if (SkillControllerContextConfigData.SelfSkillExecIsValid(Host.MasterID, Host.TopPriority))
        {
            Host.SetAITarget(Host.MasterID);
            mNext = NextNode_DirectExecSelfSkill;
            return;
        }

        if (Host.TopPriority == SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_NOTARGET)
        {
            mNext = NextNode_DirectExecLocalSkill;
            return;
        }

        mNext = NextNode_ExecSkillTargetFilter;
    }

    public override void DecisionNodeResultProcess()
    {
        if (null != mNext)
        {
            Host.ExecAIDecisionNode(mNext);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_SkillConfirmation_Base ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_SkillConfirmation_Base;
        if (null == ConstructionParam)
            return;
        mSelf = ConstructionParam.Self;

        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkipBlock, ConstructionParam.NextNode_SkipBlock, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_DirectExecSelfSkill, ConstructionParam.NextNode_DirectExecSelfSkill, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_DirectExecLocalSkill, ConstructionParam.NextNode_DirectExecLocalSkill, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_ExecDodge, ConstructionParam.NextNode_ExecDodge, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_ExecSkillTargetFilter, ConstructionParam.NextNode_ExecSkillTargetFilter, ConstructionParam);
    }
}
