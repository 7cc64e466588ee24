/// <summary>
/// Per-player-level values: experience to level up, strength gain and cap, hero level cap, fate
/// values and upgrade cost.
/// </summary>
public class PlayerLevelStruct : ViSealedData
{
    //Property
    public int m_iExp;                        // 升级点
    public int m_iAddStrength;
    public int m_iStrengthMax;
    public int m_iHeroLevelMax;
    public int m_iFateLevel;                  //预留天命，
    public int m_iFateNum;                    //预留天命，
    public int m_iEuipCost;                   //强化消耗所有级的祭坛
}
