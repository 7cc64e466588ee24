/// <summary>
/// Buff kinds running from BUFF_TYPE_NULL at 0 to BUFF_TYPE_ABSORB_DAMAGE at 4.
/// </summary>
public enum BuffType
{
	BUFF_TYPE_NULL,
	BUFF_TYPE_VALUE_MOD,
	BUFF_TYPE_VALUE_TICK,
	BUFF_TYPE_CONTROL,
	BUFF_TYPE_ABSORB_DAMAGE
}
