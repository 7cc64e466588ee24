/// <summary>
/// Network kinds numbered 0 to 6, with Unknown first and WiFi last.
/// </summary>
public enum NetworkType
{
	Unknown,
	Wap,
	TwoG,
	ThreeG,
	FourG,
	FiveG,
	WiFi
}
