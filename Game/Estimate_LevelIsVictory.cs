/*
 * Simplest star condition: it reports LE_GET once the level is won and LE_CANGET until then.
 */
using UnityEngine;

public class Estimate_LevelIsVictory : Estimate 
{
    private bool _estimateOver;

	public Estimate_LevelIsVictory()
	{
	}

    public override LevelEstimateType EstimateType
    {
        get { return LevelEstimateType.LE_LEVELISVICTORY; }
    }

    /// <summary>
    /// 三星条件状态
    /// </summary>
    public override LevelEstimateState EstimateState
    {
        get
        {
            // 简单条件，关卡胜利就给结果
            if (LevelConditionManager.LevelIsVictory)
                return LevelEstimateState.LE_GET;
            else
                return LevelEstimateState.LE_CANGET;
        }
    }

    /// <summary>
    /// 星级判断是否已经结束
    /// </summary>
    public override bool EstimateOver
    {
        get { return _estimateOver; }
        set { _estimateOver = value; }
    }
}
