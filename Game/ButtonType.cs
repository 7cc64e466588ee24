/// <summary>
/// Two button looks: Gray is 0, which is also the default, and Normal is 1.
/// </summary>
public enum ButtonType
{
	Gray,
	Normal
}
