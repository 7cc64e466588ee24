/// <summary>
/// Aura kinds from NONE at 0, where TOTAL is 18, one past the last kind.
/// </summary>
public enum AuraType
{
	NONE,
	CURSE,
	SLOWDOWN,
	POISONING,
	SWOON,
	BLESS,
	SPEEDUP,
	HERMIT,
	CUSS,
	SLEEP,
	DURATION,
	TIMESTOP,
	SNEERAT,
	SUMMON,
	JUMP,
	UNABLETOMOVE,
	CONTROL,
	XX_FANGZHU,
	TOTAL
}
