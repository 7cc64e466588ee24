/*
 * Description for the local battle entity AI control type switch node. It holds one child
 * description for the local master entity type and one for the remote entity type.
 */
using UnityEngine;

// For Local Entity AI Control Type Switch

public class AIDecisionNodeConstructionParameter_LocalBattleEntityAIControlType_Switch : AIDecisionNodeConstructionParameterBase
{

	public AIDecisionNodeConstructionParameterBase NextNode_LocalMasterBattleEntityType;

	public AIDecisionNodeConstructionParameterBase NextNode_LocalRemoteBattleEntityType;



	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_LocalBattleEntityControlAIType_Switch;
		}
	}
}
