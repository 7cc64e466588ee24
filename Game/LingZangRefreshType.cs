/// <summary>
/// Three refresh modes numbered 0 to 2 in declaration order.
/// </summary>
public enum LingZangRefreshType
{
	suiJi,
	ShuaZi,
	ShuaCheng
}
