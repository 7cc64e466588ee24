/// <summary>
/// AI events numbered 0 to 7; TOTAL, at 8, counts them.
/// </summary>
public enum NPCAIEvent
{
	START_AUTO_ATTACK, 
	END_AUTO_ATTACK, 
	ATTACK, 
	ATTACKED, 
	KILL, 
	KILLED, 
	DIE, 
	REVIVAL, 
	TOTAL
}
