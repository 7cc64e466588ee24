/// <summary>
/// 统计事件类型
/// </summary>
public enum UmengAssistEventType : int
{
	/// <summary>
	/// Codes go up in steps of 10; the 101xx range runs from startup to the main UI.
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

	/// <summary>
	/// The guide chapter events fill 10120 to 10180.
	/// </summary>
	ChaptersBegin = 10120,
	JoystickMoveForGuide = 10130,
	SwitchToMuFengForGuide = 10140,
	UseSkillForGuide = 10150,
	LuoLiAppearTheScene = 10160,
	AoYiUseForGuide = 10170,
	ChaptersEnd = 10180,

	EnterUIMain = 10190,

	/// <summary>
	/// Button click events begin a separate series at 20010.
	/// </summary>
	ClickNoticeButton = 20010,
	ClickSelectServerButton = 20020,
	ConfirmSelectServer = 20030,
	ThrowDiceSelectRole = 20040,
}
