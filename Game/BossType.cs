/// <summary>
/// Boss element kinds with None at 0. Their order differs from ElementTypeEnum's, so a cast between
/// the two does not match elements.
/// </summary>
public enum BossType
{
	None,
	Earth,
	Wind,
	Water,
	Fire
}
