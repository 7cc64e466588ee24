/// <summary>
/// AI actions 1 to 8 follow NONE at zero; TOTAL, at 9, counts every entry including NONE.
/// </summary>
public enum NPCAIActionType
{
	NONE,
	PATROL,
	CHASE,
	HOMING,
	TALK,
	FLEE,
	CURE,
	FIREWALL,
	Demonstrate,
	TOTAL
}
