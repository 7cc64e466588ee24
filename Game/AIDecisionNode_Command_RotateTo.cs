/*
 * Leaf command node with no links whose result step rotates toward the host's Rotate value through
 * AICommand_RotateTo. Its parameter class carries no data, so construction only checks the
 * description type.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class AIDecisionNode_Command_RotateTo : AIDecisionNodeBaseInterface
{
	public override void DecisionNodeResultProcess()
	{
		base.DecisionNodeResultProcess();
		// The 30.0f is fixed here, so it is the same for every rotate-to node, and nothing in the
		// description can change it.
		this.Host.AICommand_RotateTo(this.Host.Rotate, 30.0f);
	}

	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_RotateTo; } }

	public override List<AIDecisionNodeBaseInterface> Links()
	{
		return null;
	}

	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_Command_RotateTo _param = _nodeDesc as AIDecisionNodeConstructionParameter_Command_RotateTo;
		if (_param == null) return;
	}
}

public class AIDecisionNodeConstructionParameter_Command_RotateTo : AIDecisionNodeConstructionParameterBase
{

	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_RotateTo;
		}
	}
}
