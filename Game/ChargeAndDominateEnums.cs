/// <summary>
/// 首充档位, 即UIChargeData.ChargeDatas的ID. ID 1 is the first tier, whose claim bit is
/// DIAMOND_RECHARGE_FLAG.DIAMOND_RECHARGE_TYPE_FIRST (1); the code names no other value here.
/// </summary>
public enum CHARGE_TYPE
{
    CHARGE_TYPE_DIAMOND = 1,
}

/// <summary>
/// 主宰装备槽(DominateEquipSoltInfo.State)的植入状态. CornerMaskManager notes that the client
/// takes a slot as implanted by default, and a state not yet sent is 0.
/// </summary>
public enum DominateEquipState
{
    DOMINATEEQUIP_HAVE_EQUIP = 0,
}
