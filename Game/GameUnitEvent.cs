/// <summary>
/// Unit events numbered from REVIVE = 2, so TOTAL is 7.
/// </summary>
public enum GameUnitEvent
{
	REVIVE = 2,
	DIE,
	HITED,
	ENTER_AUTOATTACK,
	EXIT_AUTOATTACK,
	TOTAL
}
