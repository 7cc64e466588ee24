/// <summary>
/// Item container kinds, where TOTAL is 3, the count of containers before it.
/// </summary>
public enum ContainerType
{
	BAG,
	EQUIP_PANEL,
	JEWELRY_PANEL,
	TOTAL
}
