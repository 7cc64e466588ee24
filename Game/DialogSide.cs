/// <summary>
/// Dialog side with Left = 1 and Right = 2, so 0 names neither side.
/// </summary>
public enum DialogSide
{
	Left = 1,
	Right
}
