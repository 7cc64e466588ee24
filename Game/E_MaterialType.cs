/// <summary>
/// Material (reward entry) types as the int Type of a reward Item and of UICommon.GetConsumeItems.
/// </summary>
public static class E_MaterialType
{
	/// An item's reward type (a RewardDatalist row's Item Type="101"), its ID an ItemStruct row.
	public const int Item = (int)ResValueType.RES_VALUE_ITEM;
	/// The treasure map's consume type, as GetConsumeItems reads it (ItemStruct.GetItemIdByType).
	public const int Treasure = (int)ResValueType.RES_VALUE_TREASURE;
}
