/// <summary>
/// Action indexes starting at 1, so INDEX_MAX is 3, one past the last index.
/// </summary>
public enum GameBattleEntityActionIndex
{
	INDEX_DIS_CAST_NORMAL_SPELL = 1,
	INDEX_DIS_CAST_BIG_SPELL,
	INDEX_MAX
}
