/// <summary>
/// Entry switch of an algorithm block: the two-way branch of the skill flow, with the block itself
/// on the true side and the skip branch on the false side. When Skip holds, the skip branch runs.
/// </summary>
public abstract class AIDecisionNode_AlgorithmBlockSwitch_Base : AIDecisionNode_SkillExecConditionBranch_Base
{
    protected AIDecisionNode_AlgorithmBlockSwitch_Base() { }

    public abstract bool Skip { get; }

    public override bool Condition { get { return !Skip; } }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base;
        if (null == ConstructionParam)
            return;

        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsFalse, ConstructionParam.NextNode_SkipAlgorithmBlock, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsTrue, ConstructionParam.NextNode_ExecAlgorithmBlock, ConstructionParam);
    }
}

public abstract class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_SkipAlgorithmBlock;
    public AIDecisionNodeConstructionParameterBase NextNode_ExecAlgorithmBlock;
}
