/*
 * Routes a battle character down one of two subtrees, depending on whether the host is a local
 * master or a remote slave. SelfConstruction fills both links from its construction parameter.
 * Links lists them lazily, Reset clears both, and DecisionNodeResultProcess hands the chosen node
 * to the host.
 */
using System.Collections.Generic;

/// <summary>
/// Battle split by who drives the character: a local master runs the AI chain, a remote slave
/// replays the data synced for it.
/// </summary>
public class AIDecisionNode_LocalBattleEntityAIControlType_Switch : AIDecisionNodeBaseInterface
{
    /// <summary>
    /// This is the subtree used when the host is a local master.
    /// </summary>
    public AIDecisionNodeBaseInterface NextNode_LocalMasterBattleEntityType;
    public AIDecisionNodeBaseInterface NextNode_LocalRemoteBattleEntityType;

    public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_LocalBattleEntityControlAIType_Switch; } }

    /// <summary>
    /// Dropping the cached list makes Links rebuild it from the fields the next time it is called.
    /// </summary>
    public override void Reset()
    {
        NextNode_LocalMasterBattleEntityType = null;
        NextNode_LocalRemoteBattleEntityType = null;
        if (null != _linkNodes)
        {
            _linkNodes.Clear();
            _linkNodes = null;
        }
        base.Reset();
    }

    /// <summary>
    /// The list is built once, from the fields as they are at that moment. A call made before
    /// SelfConstruction caches nulls until Reset runs.
    /// </summary>
    public override List<AIDecisionNodeBaseInterface> Links()
    {
        if (null == _linkNodes)
        {
            _linkNodes = new List<AIDecisionNodeBaseInterface>();
            _linkNodes.Add(NextNode_LocalMasterBattleEntityType);
            _linkNodes.Add(NextNode_LocalRemoteBattleEntityType);
        }
        return _linkNodes;
    }

    public override void DecisionNodeResultProcess()
    {
        AIDecisionNodeBaseInterface _next = null;
        // The master check comes first, so it wins if both flags are set. If neither is set, no
        // node runs.
        if (Host.IsLocalMaster)
        {
            _next = NextNode_LocalMasterBattleEntityType;
        }
        else if (Host.IsRemoteSlave)
        {
            _next = NextNode_LocalRemoteBattleEntityType;
        }
        if (null != _next)
        {
            Host.ExecAIDecisionNode(_next);
        }
    }

    /// <summary>
    /// A null parameter, or one of another type, returns silently and leaves both links unset.
    /// </summary>
    public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
    {
        if (null == _nodeDesc)
            return;
        AIDecisionNodeConstructionParameter_LocalBattleEntityAIControlType_Switch ConstructionParam = _nodeDesc as AIDecisionNodeConstructionParameter_LocalBattleEntityAIControlType_Switch;
        if (null == ConstructionParam)
            return;

        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_LocalMasterBattleEntityType, ConstructionParam.NextNode_LocalMasterBattleEntityType, ConstructionParam);
        ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref this.NextNode_LocalRemoteBattleEntityType, ConstructionParam.NextNode_LocalRemoteBattleEntityType, ConstructionParam);
    }
}
