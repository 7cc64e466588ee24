/// <summary>
/// 灵气带来的属性加成
/// </summary>
public enum eLingQiPropertyType
{
	None,

	MaxHP,
	MagAttack,
	PhyAttack,
	MagDefence,
	PhyDefence,
	/// <summary>
	/// Max is 6; the five stats take 1 to 5 after None.
	/// </summary>
	Max
}
