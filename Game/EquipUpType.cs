/// <summary>
/// Three equipment upgrade kinds (quality, strength and star), valued 0 to 2.
/// </summary>
public enum EquipUpType
{
	Type_QualityUp,
	Type_StrengthUp,
	Type_StarUp
}
