
/// <summary>
/// Account messages numbered 0 to 6. INF and SUP also equal 0, so they cannot be told apart from
/// METHOD_0_RandomName.
/// </summary>
public enum AccountClientCellMethod
{
	INF = 0,
	METHOD_0_RandomName = 0,
	METHOD_1_CreateRole,
	METHOD_2_CreateRoleS,
	METHOD_3_Ping,
	METHOD_4_PingStat,
	METHOD_5_LogOut,
	METHOD_6_EnterGame,
	SUP = 0
}
