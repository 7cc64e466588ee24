/// <summary>
/// Five asynchronous load states, from WAITING at 0 through CANCELED at 4.
/// </summary>
public enum AsynLoadState
{
	WAITING,
	PROCESSING,
	ISDONE,
	REQUESTCANCELED,
	CANCELED
}
