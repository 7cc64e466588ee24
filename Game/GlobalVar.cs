/// <summary>
/// 全局数据的枚举: 竞技场战报的挑战方式, 掉落物品的类型
/// </summary>
public class GlobalVar
{
    /// <summary>
    /// GlobalPVPReportProperty.PKWay: 0是自己发起的挑战, 其余是被挑战后的反击
    /// </summary>
    public enum GlobalPVPReportProperty_PKWay
    {
        PVP_CHALLENGE = 0,
        PVP_STRIKEBACK = 1,
    }

    /// <summary>
    /// 排名奖励按元宝(ResValueType.RES_VALUE_YUANBAO)发放
    /// </summary>
    public enum GlobalItemDropType
    {
        TITLE_RANK = (int)ResValueType.RES_VALUE_YUANBAO,
    }
}
