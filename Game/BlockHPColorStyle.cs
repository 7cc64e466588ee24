/// <summary>
/// Three HP bar color styles valued 0 to 2, where Green is the default value.
/// </summary>
public enum BlockHPColorStyle
{
	Green,
	Blue,
	Red
}
