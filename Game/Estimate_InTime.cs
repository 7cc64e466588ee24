/*
 * Star condition requiring the level to finish within a time limit. The limit comes from Init's
 * first parameter and is divided by 100 before being compared with LevelTimeModule.LevelTimeCost.
 */
using UnityEngine;

public class Estimate_InTime : Estimate
{
    private bool _estimateOver;
    private float _time;

    public Estimate_InTime()
    {
    }

    public override LevelEstimateType EstimateType
    {
        get { return LevelEstimateType.LE_INTIME; }
    }

    /// <summary>
    /// 三星条件状态
    /// </summary>
    public override LevelEstimateState EstimateState
    {
        get
        {
            // 时间判断
            if (LevelTimeModule.LevelTimeCost <= _time / 100.0f)
            {
                if (LevelConditionManager.LevelIsVictory)
                    return LevelEstimateState.LE_GET;
                else 
                    return LevelEstimateState.LE_CANGET;
            }
            else
                return LevelEstimateState.LE_CANNOTGET;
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

    public override void Init(int _conditionPar1, int _conditionPar2)
    {
        base.Init(_conditionPar1, _conditionPar2);
        _time = _conditionPar1;
    }
}
