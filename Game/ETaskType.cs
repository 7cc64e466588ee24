/// <summary>
/// Task kinds: daily at 0, main at 1, and eNull last at 2.
/// </summary>
public enum ETaskType
{
	eDaily,
	eMain,
	eNull
}
