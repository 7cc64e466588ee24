/// <summary>
/// Chat channels valued 0 to 6, with eAll last at 7.
/// </summary>
public enum EChatChannel
{
	eSystem,
	eWorld,
	eScene,
	eArmy,
	eFaction,
	ePrivate,
	eTeam,
	eAll
}
