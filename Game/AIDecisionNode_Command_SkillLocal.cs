/*
 * Leaf command node with no links whose result step executes the host's current AISkill as a local
 * skill. It derives from the base node directly rather than from
 * AIDecisionNode_Command_SkillBasic, and construction only checks the description type.
 */
using System.Collections.Generic;

public class AIDecisionNode_Command_SkillLocal : AIDecisionNodeBaseInterface
{

	public override void DecisionNodeResultProcess()
	{

		base.DecisionNodeResultProcess();
		// The skill is read from the host when the result runs; the node stores none of its own.
		Host.AICommand_ExecSkillLocal(Host.AISkill);
	}

	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillLocal; } }

	public override List<AIDecisionNodeBaseInterface> Links()
	{
		return null;
	}

	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_Command_SkillLocal _param = _nodeDesc as AIDecisionNodeConstructionParameter_Command_SkillLocal;
		if (_param == null) return;
	}
}

public class AIDecisionNodeConstructionParameter_Command_SkillLocal : AIDecisionNodeConstructionParameterBase
{

	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillLocal;
		}
	}
}
