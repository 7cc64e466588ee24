using UnityEngine;

/// <summary>
/// A star goal evaluated each tick. EstimateOver is set by the manager once a final result has been
/// shown, so the goal is not reported twice.
/// </summary>
public abstract class Estimate : EstimateInterface
{
    protected Estimate()
    {
    }

    /// <summary>
    /// 条件类型
    /// </summary>
    public abstract LevelEstimateType EstimateType { get; }

    /// <summary>
    /// 三星条件状态
    /// </summary>
    public abstract LevelEstimateState EstimateState { get; }

    /// <summary>
    /// 判断是否该条件就此结束
    /// </summary>
    public abstract bool EstimateOver
    {
        get;
        set;
    }
}
