/// <summary>
/// Four kinds, valued 0 to 3 in declaration order.
/// </summary>
public enum GongMingType
{
	Type_Strength,
	Type_Star,
	Type_Quality,
	Type_Plate
}
