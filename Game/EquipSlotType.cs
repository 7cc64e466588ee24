/// <summary>
/// Equip slots with EMPTY at 0 and the other slots at 1 to 11. TOTAL is 12.
/// </summary>
public enum EquipSlotType
{
	EMPTY,
	WEAPON,
	CLOTH,
	HELMET,
	CUFF,
	BELT,
	BOOT,
	NECKLACE,
	RING,
	RESERVE1,
	RESERVE2,
	RESERVE3,
	TOTAL
}
