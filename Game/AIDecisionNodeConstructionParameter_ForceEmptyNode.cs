/// <summary>
/// A description whose Self makes ConstructionLinkNode clear a link instead of building a child.
/// </summary>
public class AIDecisionNodeConstructionParameter_ForceEmptyNode : AIDecisionNodeConstructionParameterBase
{
	public override AIDecisionNodeDefine.AIDecision Self
	{
		get
		{
			return AIDecisionNodeDefine.AIDecision.AIDECISION_FORCEEMPTYNODE;
		}
	}
}
