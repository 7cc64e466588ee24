/// <summary>
/// Three elite HP bar colors, where 0, the default value, is GReen.
/// </summary>
public enum EliteHPStyle
{
	GReen,
	BLUE,
	RED
}
