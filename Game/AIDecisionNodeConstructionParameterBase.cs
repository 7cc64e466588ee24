// 依赖于数据结构的概念

public abstract class AIDecisionNodeConstructionParameterBase
{
	/// <summary>
	/// Handed to AIDecisionNodeCreater.CreateNode along with Self.
	/// </summary>
	public bool GlobalShareNode = false;


	public abstract AIDecisionNodeDefine.AIDecision Self
	{
		get;
	}
}
