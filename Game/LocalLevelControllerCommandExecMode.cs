/// <summary>
/// Level commands are executed locally (1), by the server (2) or by both (3), and 3 equals 1|2.
/// </summary>
public enum LocalLevelControllerCommandExecMode
{
	LLCCEM_EXECLOCALCOMMAND = 1,
	LLCCEM_EXECSERVERCOMMAND = 2,
	LLCCEM_EXECBOTH = 3
}
