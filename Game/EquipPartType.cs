/// <summary>
/// Eight equipment parts valued 0 to 7, where Type_Count is 8, their number.
/// </summary>
public enum EquipPartType
{
	Type_Head,
	Type_Body,
	Type_Pants,
	Type_Shoes,
	Type_MainArm,
	Type_AssiArm,
	Type_Ring,
	Type_Necklace,
	Type_Count
}
