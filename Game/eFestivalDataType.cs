/// <summary>
/// 活动中奖历史数据种类
/// </summary>
public enum eFestivalDataType
{
    /// <summary>
    /// Starts at 35 and has no zero member, so default(eFestivalDataType) is an unnamed 0.
    /// </summary>
    DiamondGive = 35, //幸运钻石物品获得
    WeiXinShare = 36, //微信分享记录
    BindCellphone = 37, //手机绑定
}
