// Gm 的属性.
public class GameUnitAttributes
{
    public GameUnitAttributes()
    {
    }

    public int m_iHPMax;                        // 血量
    public int m_iPhyAttack;                             // 物理攻击
    public int m_iPhyDefence;                            // 物理防御
    public int m_iPhyReduce;
    public int m_iMagicAttack;                       // 魔法攻击
    public int m_iMagicDefence;                      // 魔法防御
    public int m_iMagicReduce;

    public int m_iHit;  //命中
    public int m_iHitRate;  //命中百分比
    public int m_iHitDefense;  //闪避
    public int m_iHitDefenseRate;  //闪避百分比
    public int m_iPhyDefenseBroken;  //物理穿透
    public int m_iPhyDefenseBrokenPercent;  //物理穿透百分比
    public int m_iMagicDefenseBroken;  //魔法穿透
    public int m_iMagicDefenseBrokenPercent;  //魔法穿透百分比
    public int m_iCritical;  //暴击
    public int m_iCriticalRate;  //暴击百分比
    public int m_iCriticalDefense;  //爆抗
    public int m_iCriticalDefenseRate;  //爆抗百分比
    public int m_iHPStealLevel;  //生命汲取数值
    public int m_iBloodRate;    //生命汲取百分比
    public int m_iHPRevert;//生命恢复
}
