/// <summary>
/// Fate states 0 to 2, where EFS_Max is 3, the count of states before it.
/// </summary>
public enum EFateState
{
	EFS_NotEnough,
	EFS_Enough,
	EFS_Actived,
	EFS_Max
}
