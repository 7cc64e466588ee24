public enum CloseWndType
{
	None,
	WaitControlList,
	WaitVipLevel,
	WaitResValueList,
	WaitMissionList,
	WaitItemList,
	WaitTrumpItemList,
	/// <summary>
	/// Max is 7, one past WaitTrumpItemList, and the count includes None.
	/// </summary>
	Max,
	/// <summary>
	/// The tip closes itself as soon as OK is clicked, without waiting for a server update.
	/// </summary>
	Critical
}
