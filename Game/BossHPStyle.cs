/// <summary>
/// Three boss HP bar colors, where the default value 0 is RED.
/// </summary>
public enum BossHPStyle
{
	RED,
	ORANGE,
	YELLOW
}
