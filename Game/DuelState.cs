/// <summary>
/// Eight duel states valued 0 to 7, where STATE_REQUEST is the default value.
/// </summary>
public enum DuelState
{
	STATE_REQUEST,
	STATE_WAIT,
	STATE_READY,
	STATE_CANCEL,
	STATE_TIMEOUT,
	STATE_CANCEL_APPLY,
	STATE_FINISH,
	STATE_BUSY
}
