/// <summary>
/// Material (reward entry) types as the int Type of a reward Item and of UICommon.GetConsumeItems.
/// </summary>
public static class E_MaterialType
{
	/// Same value as BaseCommonItemEnum.Item.
	public const int Item = 1;
	/// The treasure map's consume type, as GetConsumeItems reads it (ItemStruct.GetItemIdByType).
	public const int Treasure = (int)ResValueType.RES_VALUE_TREASURE;
}
