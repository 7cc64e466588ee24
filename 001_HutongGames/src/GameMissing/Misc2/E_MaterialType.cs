/// <summary>
/// Material (reward entry) types as the int Type of a reward Item and of UICommon.GetConsumeItems.
/// </summary>
public static class E_MaterialType
{
	/// Same value as BaseCommonItemEnum.Item.
	public const int Item = 1;
	/// No table or enum in the client names the treasure-map type's value; the first value after
	/// BaseCommonItemEnum's last one (Equip = 12) is used.
	public const int Treasure = 13;
}
