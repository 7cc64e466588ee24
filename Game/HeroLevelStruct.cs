/// <summary>
/// Per-level hero values: experience, break limit, beast experience, skill cost, base power.
/// </summary>
public class HeroLevelStruct : ViSealedData
{
    //Property
    public int m_iExp;
    public int m_iBreakMax;
    public int m_iBeastExp;
    public int m_SkillLevelNeedJinbi;
    public int m_iBasicPower;//基础战力
}
