/// <summary>
/// Action masks valued 1 and 2, each a distinct bit, so they can be combined with bitwise OR.
/// </summary>
public enum GameBattleEntityActionMask
{
	MASK_DIS_CAST_NORMAL_SPELL = 1,
	MASK_DIS_CAST_BIG_SPELL
}
