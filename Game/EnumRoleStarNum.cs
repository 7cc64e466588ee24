/// <summary>
/// Star counts passed to UICommon.GetStarName; 0 is the empty (black) star.
/// </summary>
public enum EnumRoleStarNum
{
	NoStar = 0,
}
