/// <summary>
/// 玩家FirstRechargeFlag的位: 首次钻石充值, 首次双倍(人民币)充值.
/// </summary>
public enum DIAMOND_RECHARGE_FLAG
{
    DIAMOND_RECHARGE_TYPE_FIRST = 0x1,
    DIAMOND_RECHARGE_TYPE_MONEY = 0x2,
}
