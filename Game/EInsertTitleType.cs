/// <summary>
/// Kinds valued 0 to 7, with eNone last at 8 rather than 0, so the default value is eFace.
/// </summary>
public enum EInsertTitleType
{
	eFace,
	eTextFace,
	eProp,
	eInputHistory,
	eHero,
	eBeast,
	eEquip,
	eMagic,
	eNone
}
