/// <summary>
/// Plain data holders: a spell id with its level, and a set of combat stat values with a float
/// lifetime.
/// </summary>
public class OwnSpells
{
	public uint SpellId;
	public int Level;
}
public class SummonSpecialAttribute
{
	public int		MaxHP;
	public int		PhyAttack;
	public int		MagAttack;
	public int		PhyDefence;
	public int		MagDefence;
	public int		PhyDefenceDec;
	public int		MagDefenceDec;
	public int		Hit;
	public int		Dodge;
	public int		CritVal;
	public int		CritDefence;

	public float	LifeTime;
}
