using UnityEngine;

/// <summary>
/// Star goal met when the level is won with no local hero dead; it is lost for good at the first
/// hero death.
/// </summary>
public class Estimate_AllHeroAlive : Estimate
{
    private bool _estimateOver;

    public Estimate_AllHeroAlive()
    {
    }

    public override LevelEstimateType EstimateType
    {
        get { return LevelEstimateType.LE_ALLHEROALIVE; }
    }

    /// <summary>
    /// 三星条件状态
    /// </summary>
    public override LevelEstimateState EstimateState
    {
        get
        {
            if (0 != LevelConditionManager.LocalHeroDeadCount)
                return LevelEstimateState.LE_CANNOTGET;
            return LevelConditionManager.LevelIsVictory ? LevelEstimateState.LE_GET : LevelEstimateState.LE_CANGET;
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
