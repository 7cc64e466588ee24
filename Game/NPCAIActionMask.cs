/// <summary>
/// Each action bit equals 1 shifted left by the matching NPCAIActionType value: CHASE is type 2 and
/// mask 4, and Demonstrate is type 8 and mask 256.
/// </summary>
public enum NPCAIActionMask
{
	PATROL = 2,
	CHASE = 4,
	HOMING = 8,
	TALK = 16,
	FLEE = 32,
	CURE = 64,
	FIREWALL = 128,
	Demonstrate = 256
}
