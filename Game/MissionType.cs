/// <summary>
/// Mission kinds 1 to 6 follow Inf at zero, and Sup comes after them at 7.
/// </summary>
public enum MissionType
{
	Inf = 0,
	Story,
	Battle,
	Task,
	Item,
	UseItem,
	Send,
	Sup
}
