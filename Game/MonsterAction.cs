/// <summary>
/// Sealed data record for monster behavior: five sections, each an action type, an action parameter
/// and eleven SpellStruct3Node skill slots.
/// </summary>
public class MonsterAction : ViSealedData
{
    public static readonly uint MAX_SKILL = 11;
    public static readonly uint MAX_SECTION = 5;

    public class MonsterActionNode
    {
        public int ActionType;
        public int ActionPar;
        /// <summary>
        /// Each section node builds its own MAX_SKILL-slot skill array.
        /// </summary>
        public ViStaticArray<SpellStruct3Node> Skills = new ViStaticArray<SpellStruct3Node>(MAX_SKILL);
    }

    public ViStaticArray<MonsterActionNode> Sections = new ViStaticArray<MonsterActionNode>(MAX_SECTION);

}
