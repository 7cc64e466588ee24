/// <summary>
/// Aura template ids starting at DAMAGE = 9, so MOUNT is 18 and SUP is 19.
/// </summary>
public enum AuraTemplate
{
	DAMAGE = 9,
	DIS_DAMAGE,
	MOUNT_VISUAL,
	AVATAR,
	TICK_VALUE_NOTIFY,
	TICK_THREAT,
	MOD_THREAT,
	CONTROLLED,
	VIP_XP,
	MOUNT,
	SUP
}
