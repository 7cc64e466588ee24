/*
 * Entry node of a decision graph. Its process step clears the host's runtime data and locked AI
 * target. Its result step hands control to its single child and does nothing when that child is
 * null.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIDecisionNode_Start : AIDecisionNodeBaseInterface
{
	public AIDecisionNodeBaseInterface NextNode;

	public override List<AIDecisionNodeBaseInterface> Links()
	{
		// Cached one-element list, possibly holding null, rebuilt only after Reset clears it.
		if (_linkNodes == null)
		{
			_linkNodes = new List<AIDecisionNodeBaseInterface>();
			_linkNodes.Add(this.NextNode);
		}
		return _linkNodes;
	}

	public override void DecisionNodeProcess()
	{
		base.DecisionNodeProcess();
		Host.ResetRuntimeData();
		Host.ResetAILockedTarget();
	}

	public override void Reset()
	{
		NextNode = null;
		if (_linkNodes != null)
		{
			_linkNodes.Clear();
			_linkNodes = null;
		}
		base.Reset();
	}

	public override void DecisionNodeResultProcess()
	{
		if (this.NextNode != null)
		{
			this.Host.ExecAIDecisionNode(NextNode);
		}
	}

	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_START; } }

	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_Start _param = _nodeDesc as AIDecisionNodeConstructionParameter_Start;
		if (_param == null) return;

		// The child is built only when NextNode is still null; a force-empty description clears it
		// instead.
		this.ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref NextNode, _param.NextNode, _param);
	}
}

public class AIDecisionNodeConstructionParameter_Start : AIDecisionNodeConstructionParameterBase
{
	public AIDecisionNodeConstructionParameterBase NextNode;

	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_START;
		}
	}
}
