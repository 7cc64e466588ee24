/// <summary>
/// 活动表(FestivalData.Type)的类型常量
/// </summary>
public class XianXiaConstants
{
    /// <summary>
    /// 累计在线时长奖励(OnLineRewardComp也按99查找)
    /// </summary>
    public const int FESTIVAL_ACCTIMEREWARD = 99;
}
