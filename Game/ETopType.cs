/// <summary>
/// Top display kinds: E_None at 0, then nine combinations valued 1 to 9.
/// </summary>
public enum ETopType
{
	E_None,
	E_Diamond,
	E_Diamond_Gold,
	E_Diamond_Gold_Tili,
	E_Diamond_Gold_Daqian,
	E_Diamond_Gold_LingLu,
	E_Diamond_Gold_Tower,
	E_Diamond_Gold_SoulStone,
	E_Diamond_Gold_TelvarelLi,
	E_Diamond_Gold_Element
}
