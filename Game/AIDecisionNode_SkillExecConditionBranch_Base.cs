/*
 * Gives skill-flow nodes a two-way exit. Subclasses compute their state in DecisionNodeProcess and
 * expose it through Condition, and the result step reads Condition and runs either the true child
 * or the false child. The base SelfConstruction wires the two links from the matching base
 * descriptor, while subclasses override it to wire them from their own descriptor fields.
 */
using System.Collections.Generic;

/// <summary>
/// Two-way branch of the skill flow: the true branch runs when Condition holds after processing,
/// the false branch otherwise.
/// </summary>
public abstract class AIDecisionNode_SkillExecConditionBranch_Base : AIDecisionNodeBaseInterface
{
    public AIDecisionNodeBaseInterface NextNode_SkillExecConditionIsTrue;
    public AIDecisionNodeBaseInterface NextNode_SkillExecConditionIsFalse;

    protected AIDecisionNode_SkillExecConditionBranch_Base() { }

    public abstract bool Condition { get; }

    public override void Reset()
    {
        NextNode_SkillExecConditionIsTrue = null;
        NextNode_SkillExecConditionIsFalse = null;
        if (null != _linkNodes)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    /// <summary>
    /// The order is true then false; the list is built once and cached until Reset.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (null == _linkNodes)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_SkillExecConditionIsTrue);
            _linkNodes.Add(NextNode_SkillExecConditionIsFalse);
        }
        return _linkNodes;
    }

    public override void DecisionNodeResultProcess()
    {
        // Condition is read here, after processing, so subclasses must set its state in
        // DecisionNodeProcess; a null link on the chosen side runs nothing.
        AIDecisionNodeBaseInterface _next = Condition ? NextNode_SkillExecConditionIsTrue : NextNode_SkillExecConditionIsFalse;
        if (null != _next)
        {
            Host.ExecAIDecisionNode(_next);
        }
    }

    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base;
        if (null == ConstructionParam)
            return;

        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsTrue, ConstructionParam.NextNode_SkillExecConditionIsTrue, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_SkillExecConditionIsFalse, ConstructionParam.NextNode_SkillExecConditionIsFalse, ConstructionParam);
    }
}

/// <summary>
/// Descriptor that holds the child descriptors for the true and false links.
/// </summary>
public abstract class AIDecisionNodeConstructionParameter_SkillExecConditionBranch_Base : AIDecisionNodeConstructionParameterBase
{
    public AIDecisionNodeConstructionParameterBase NextNode_SkillExecConditionIsTrue;
    public AIDecisionNodeConstructionParameterBase NextNode_SkillExecConditionIsFalse;
}
