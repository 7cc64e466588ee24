/// <summary>
/// Story and Battle, at 1 and 2, lie between Inf at 0 and Sup at 3.
/// </summary>
public enum GuideEventType
{
	Inf,
	Story,
	Battle,
	Sup
}
