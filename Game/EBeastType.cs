/// <summary>
/// Beast kind filter with eAll at 0, ahead of three specific kinds.
/// </summary>
public enum EBeastType
{
	eAll,
	eHuman,
	eLand,
	eGod
}
