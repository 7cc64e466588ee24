/*
 * Leaf command node with no links whose result step casts the host's AISkill on the host's
 * AITarget. Both are read from the host when the result runs, so the node stores no skill or
 * target of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class AIDecisionNode_Command_SkillToCharacter : AIDecisionNodeBaseInterface
{

	public override AIDecisionNodeDefine.AIDecision IDENTIFIER { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillToCharacter; } }

	public override List<AIDecisionNodeBaseInterface> Links()
	{
		return null;
	}

	public override void DecisionNodeResultProcess()
	{
		base.DecisionNodeResultProcess();
		Host.AICommand_ExecSkillCharacter(Host.AISkill, Host.AITarget);
	}


	/// <summary>
	/// The description type is checked, but nothing is read from it; a null or mismatched
	/// description simply returns.
	/// </summary>
	public override void SelfConstruction(AIDecisionNodeConstructionParameterBase _nodeDesc)
	{
		if (_nodeDesc == null) return;
		AIDecisionNodeConstructionParameter_Command_SkillToCharacter _param = _nodeDesc as AIDecisionNodeConstructionParameter_Command_SkillToCharacter;
		if (_param == null) return;
	}
}

public class AIDecisionNodeConstructionParameter_Command_SkillToCharacter : AIDecisionNodeConstructionParameterBase
{

	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_COMMAND_SkillToCharacter;
		}
	}
}
