/// <summary>
/// Two damage kinds, where TOTAL equals 2, the number of kinds.
/// </summary>
public enum DamageType
{
	DAMAGE_TYPE0,
	DAMAGE_TYPE1,
	TOTAL
}
