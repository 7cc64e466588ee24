public partial class MasterData
{
	/// <summary>
	/// 能不能领取新奖励 (the eNewReward corner mark under 林露寄站 and 万宝楼).
	/// The client's code names no activity or table that backs this reward, so there is none to
	/// check, and the mark stays off.
	/// </summary>
	public bool CanGetNewReward()
	{
		return false;
	}
}
