/// <summary>
/// Level controller commands stay local (1) or need a server sync (2); zero has no name.
/// </summary>
public enum LocalLevelControllerCommandSyncMode
{
	LLCCSM_ONLYLOCAL = 1,
	LLCCSM_NEEDSYNCSERVER = 2
}
