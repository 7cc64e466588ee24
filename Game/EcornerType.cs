/// <summary>
/// Corner kinds valued 0 to 4, where eNone is the default value.
/// </summary>
public enum EcornerType
{
	eNone,
	eNormal,
	eGreenArrow,
	eBlueArrow,
	eCanChange
}
