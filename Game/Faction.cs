/// <summary>
/// Faction kinds valued 0 to 4, where TOTAL is 5, one past Unkown.
/// </summary>
public enum Faction
{
	LocalHero,
	LocalEnemy,
	LocalPlayer,
	LocalNeutral,
	Unkown,
	TOTAL
}
