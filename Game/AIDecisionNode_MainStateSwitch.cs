/*
 * Branching node whose result step runs the city child when the global main state is MAINCITYSTATE
 * and the challenge child when it is CHALLENGEMODESTATE. Any other state, or a null child for the
 * current state, runs nothing. Both children are built from the parameter's two descriptions.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIDecisionNode_MainStateSwitch : AIDecisionNodeBaseInterface
{
	public AIDecisionNodeBaseInterface NextNodeCity;
	public AIDecisionNodeBaseInterface NextNodeChallenge;

	public override void DecisionNodeProcess()
	{
		base.DecisionNodeProcess();
	}

	public override List<AIDecisionNodeBaseInterface> Links()
	{
		// Built once and cached, in city-then-challenge order, with null entries kept. Later
		// changes to the child fields are not seen until Reset drops the cache.
		if (_linkNodes == null)
		{
			_linkNodes = new List<AIDecisionNodeBaseInterface>();
			_linkNodes.Add(this.NextNodeCity);
			_linkNodes.Add(this.NextNodeChallenge);
		}
		return _linkNodes;
	}


	public override void Reset()
	{
		// Children and the cached list are cleared before base.Reset unbinds the host.
		NextNodeCity = null;
		NextNodeChallenge = null;
		if (_linkNodes != null)
		{
			_linkNodes.Clear();
			_linkNodes = null;
		}
		base.Reset();
	}

	public override void DecisionNodeResultProcess()
	{
		if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYSTATE)
		{
			if (this.NextNodeCity != null)
			{
				this.Host.ExecAIDecisionNode(this.NextNodeCity);
			}
		}
		else if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
		{
			if (this.NextNodeChallenge != null)
			{
				this.Host.ExecAIDecisionNode(this.NextNodeChallenge);
			}
		}
	}

	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainStateSwitch; } }

	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_MainStateSwitch _param = _nodeDesc as AIDecisionNodeConstructionParameter_MainStateSwitch;
		if (_param == null) return;

		// Each child is created only if its field is still null, so constructing again keeps
		// existing children. A force-empty description clears the field.
		this.ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref NextNodeCity, _param.NextNodeCity, _param);
		this.ConstructionLinkNode<AIDecisionNodeBaseInterface, AIDecisionNodeConstructionParameterBase>(ref NextNodeChallenge, _param.NextNodeChallenge, _param);
	}
}

public class AIDecisionNodeConstructionParameter_MainStateSwitch : AIDecisionNodeConstructionParameterBase
{
	public AIDecisionNodeConstructionParameterBase NextNodeCity;
	public AIDecisionNodeConstructionParameterBase NextNodeChallenge;
	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_MainStateSwitch;
		}
	}
}
