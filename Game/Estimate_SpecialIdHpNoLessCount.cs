/*
 * Star condition requiring the hero with a given template id to keep at least a set HP percentage,
 * read live from the battle window's HUD. Init takes the id and the threshold from its two
 * parameters.
 */
using UnityEngine;

public class Estimate_SpecialIdHpNoLessCount : Estimate
{
    private bool _estimateOver;
    private uint _id;
    private uint _count;

    public Estimate_SpecialIdHpNoLessCount()
    {
    }

    public override LevelEstimateType EstimateType
    {
        get { return LevelEstimateType.LE_SPECIALIDHPNOLESSCOUNT; }
    }

    /// <summary>
    /// 三星条件状态
    /// </summary>
    public override LevelEstimateState EstimateState
    {
        get
        {
            // 指定的模型ID没有出现
            if (_id == 0)
                return LevelEstimateState.LE_CANNOTGET;

            // While the battle window is closed the HUD is not read, so the state stays LE_CANGET.
            if (AllWndInstance.Instance.BattleWndInstance.IsOpen())
            {
                // 角色血量低于要求就无法获得
                if (AllWndInstance.Instance.BattleWndInstance.HudComp.GetHeroHpPercentageByTempleteId((int)_id) < _count)
                    return LevelEstimateState.LE_CANNOTGET;

                // 关卡胜利了
                if (LevelConditionManager.LevelIsVictory)
                    return LevelEstimateState.LE_GET;
                else
                    return LevelEstimateState.LE_CANGET;
            }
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

    public override void Init(int _conditionPar1, int _conditionPar2)
    {
        base.Init(_conditionPar1, _conditionPar2);
        _id = (uint)_conditionPar1;
        _count = (uint)_conditionPar2;
    }
}
