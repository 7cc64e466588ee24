/// <summary>
/// Two button actions, rotating a texture or showing and hiding. ELMBAT_Max equals 2, their count.
/// </summary>
public enum ELessMoreButtonActionType
{
	ELMBAT_RotateTexture,
	ELMBAT_ShowHide,
	ELMBAT_Max
}
