/// <summary>
/// Five attribute kinds valued 0 to 4: life first, then physical and magic attack and defense.
/// </summary>
public enum AttType
{
	Life,
	PhyAttack,
	MagAttack,
	PhyDefense,
	MagDefense
}
