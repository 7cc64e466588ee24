/// <summary>
/// Melee and range attack kinds, where TOTAL equals 2, the count of kinds before it.
/// </summary>
public enum AttackType
{
	MELEE,
	RANGE,
	TOTAL
}
