/*
 * Leaf command node with no links. Its result step tells the host to sync directly to the host's
 * current MovePosition. Its parameter class carries no data, so SelfConstruction only checks the
 * description's type and stores nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class AIDecisionNode_Command_DirectSyncPosition : AIDecisionNodeBaseInterface
{
	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_DirectSyncPosition; } }

	public override List<AIDecisionNodeBaseInterface> Links()
	{
		return null;
	}

	public override void DecisionNodeResultProcess()
	{

		base.DecisionNodeResultProcess();
		Host.AICommand_DirectSyncPosition(this.Host.MovePosition);
	}


	/// <summary>
	/// A null or mismatched description returns early, and a matching one also leaves the node
	/// unchanged.
	/// </summary>
	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_Command_DirectSyncPosition _param = _nodeDesc as AIDecisionNodeConstructionParameter_Command_DirectSyncPosition;
		if (_param == null) return;
	}
}

public class AIDecisionNodeConstructionParameter_Command_DirectSyncPosition : AIDecisionNodeConstructionParameterBase
{
	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_DirectSyncPosition;
		}
	}
}
