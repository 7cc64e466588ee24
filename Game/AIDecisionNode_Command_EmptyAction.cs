/*
 * Leaf command node with no links whose result step issues the host's AICommand_Empty. Its
 * parameter class carries only the AIDECISION_COMMAND_EMPTY identifier, so construction just
 * checks the description type.
 */
using System.Collections.Generic;

public class AIDecisionNode_Command_Empty : AIDecisionNodeBaseInterface
{
	public override void DecisionNodeResultProcess()
	{
		base.DecisionNodeResultProcess();
		Host.AICommand_Empty();
	}

	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_EMPTY; } }

	public override List<AIDecisionNodeBaseInterface> Links()
	{
		return null;
	}

	/// <summary>
	/// Any description, null or matching, leaves the node unchanged.
	/// </summary>
	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_Command_Empty _param = _nodeDesc as AIDecisionNodeConstructionParameter_Command_Empty;
		if (_param == null) return;
	}
}

public class AIDecisionNodeConstructionParameter_Command_Empty : AIDecisionNodeConstructionParameterBase
{

	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_EMPTY;
		}
	}
}
