/// <summary>
/// 数据统计项
/// </summary>
public enum eSendStatisticDataType : int
{
	/// <summary>
	/// These codes match UmengAssistEventType's values for the same names; the guide chapter codes
	/// 10120–10180 are absent.
	/// </summary>
	Startup = 10010,
	StartLoading = 10020,
	ConfirmHotUpdate = 10030,
	StartHotUpdate = 10040,

	SdkLogined = 10050,
	NoticeShow = 10060,
	NoticeClose = 10070,
	EnterGame = 10080,

	CreateNameUI = 10090,
	CreateNameButtonForEnterGame = 10100,
	LoadingForEnterGame = 10110,

	EnterUIMain = 10190,
}
