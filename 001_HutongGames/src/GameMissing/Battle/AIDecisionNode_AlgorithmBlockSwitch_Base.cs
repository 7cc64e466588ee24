using System.Collections.Generic;

/// <summary>
/// Entry switch of an algorithm block: when Skip holds, the skip branch runs, otherwise the block
/// itself runs.
/// </summary>
public abstract class AIDecisionNode_AlgorithmBlockSwitch_Base : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_SkipAlgorithmBlock;
    public AIDecisionNodeBaseInterface NextNode_ExecAlgorithmBlock;

    protected AIDecisionNode_AlgorithmBlockSwitch_Base() { }

    public abstract bool Skip { get; }

    public override void Reset()
    {
        NextNode_SkipAlgorithmBlock = null;
        NextNode_ExecAlgorithmBlock = null;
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
            _linkNodes.Add(NextNode_SkipAlgorithmBlock);
            _linkNodes.Add(NextNode_ExecAlgorithmBlock);
        }
        return _linkNodes;
    }

    public override void DecisionNodeResultProcess()
    {
        AIDecisionNodeBaseInterface _next = Skip ? NextNode_SkipAlgorithmBlock : NextNode_ExecAlgorithmBlock;
        if (null != _next)
        {
            Host.ExecAIDecisionNode(_next);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base;
        if (null == ConstructionParam)
            return;

        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkipAlgorithmBlock, ConstructionParam.NextNode_SkipAlgorithmBlock, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_ExecAlgorithmBlock, ConstructionParam.NextNode_ExecAlgorithmBlock, ConstructionParam);
    }
}

public abstract class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_SkipAlgorithmBlock;
    public AIDecisionNodeConstructionParameterBase NextNode_ExecAlgorithmBlock;
}
