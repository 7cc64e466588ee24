
/// <summary>
/// Account messages numbered 0 to 5. INF and SUP also equal 0, so they cannot be told apart from
/// METHOD_0_OnCreateStart.
/// </summary>
public enum AccountCellClientMethod
{
	INF = 0,
	METHOD_0_OnCreateStart = 0,
	METHOD_1_OnRandomName,
	METHOD_2_OnCreateResult,
	METHOD_3_ResponseTime,
	METHOD_4_OnPing,
	METHOD_5_OnPacketFlag,
	SUP = 0
}
