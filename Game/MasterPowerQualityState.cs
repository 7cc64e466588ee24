/// <summary>
/// 皇器品阶强化的提示状态 (MasterData.DominateEquipCanQualityUp 的 state):
/// 1不能, 2经验足够1次, 3经验足够两次.
/// </summary>
public enum MasterPowerQualityState
{
    MASTERPOWER_QUALITY_LEFT_COLOR = 2,
    MASTERPOWER_QUALITY_RIGHT_COLOR = 3,
}
