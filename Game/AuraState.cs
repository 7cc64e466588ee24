/// <summary>
/// Eight aura states, valued 0 to 7 in declaration order.
/// </summary>
public enum AuraState
{
	LOSE_CONTROL,
	SLEEP,
	SWOON,
	UNABLETOMOVE,
	HERMIT,
	SUSPEND,
	PHYSICS_HURTLESS,
	MAGIC_HURTLESS
}
