/// <summary>
/// Four bar colors valued 0 to 3, where a default value is Red.
/// </summary>
public enum BloodColor
{
	Red,
	Orange,
	Green,
	Blue
}
