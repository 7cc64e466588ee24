/// <summary>
/// Four chat item kinds, valued 0 to 3 in declaration order.
/// </summary>
public enum EChatItemType
{
	eOthers,
	eOwn,
	eMsg,
	eBody
}
