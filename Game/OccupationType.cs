/// <summary>
/// Occupations 1 to 4 sit between OCCUPATION_NULL at 0 and OCCUPATION_MAX at 5.
/// </summary>
public enum OccupationType
{
	OCCUPATION_NULL,
	OCCUPATION_FIGHTER,
	OCCUPATION_ENCHANTER,
	OCCUPATION_MELEE_FIGHTER,
	OCCUPATION_BOWMAN,
	OCCUPATION_MAX
}
