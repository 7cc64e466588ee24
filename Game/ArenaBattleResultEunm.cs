/// <summary>
/// Four arena outcomes, each pairing a win or a loss with rank kept, risen or fallen.
/// </summary>
public enum ArenaBattleResultEunm
{
	SUCCESS_RANK_EQUAL,
	SUCCESS_RANK_RISE,
	FAILED_RANK_EQUAL,
	FAILED_RANK_FALL
}
