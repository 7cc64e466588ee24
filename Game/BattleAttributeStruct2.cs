/*
 * Holds one unit's battle stats as flat integer fields and turns them into AttributeList objects
 * keyed by PropertyIndex. GetBaseAttr copies every non-growth field, and GetGrownAttr copies the
 * seven growth fields, so each field lands in exactly one of the two lists. Both methods build a
 * new list on each call and never write back to the fields. The growth list reuses the base keys
 * (MaxHP, PhyAttack and so on), so each growth value sits under the same key as the base value it
 * belongs to.
 */
using UnityEngine;

public class BattleAttributeStruct2
{
    public int HPMax;           // 血量上限
    public int HPMaxGrowth;           // 血量上限成长
    public int PhyAttack;       // 物理攻击
    public int PhyAttackGrowth;       // 物理攻击成长
    public int PhyDefence;      // 物理防御	
    public int PhyDefenceGrowth;      // 物理防御	成长
    public int MagAttack;       // 魔法攻击	
    public int MagAttackGrowth;       // 魔法攻击	成长
    public int MagDefence;      // 魔法防御	
    public int MagDefenceGrowth;      // 魔法防御	成长
    public int AttackDistance;  // 攻击距离	
    public int MoveSpeed;       // 移动速度	
    public int AttackSpeed;     // 攻击速度
    public int Hit;             // 命中值
    public int HitRate;         // 命中率 100%	
    public int Dodge;           // 闪避值
    public int DodgeRate;       // 闪避率
    public int CritVal;         // 暴击数值
    public int CritRate;        // 暴击率
    public int CritDefence;     // 暴击防御值
    public int CritDefenceRate; // 暴击防御率
    public int PhyDefenceDec;     //降低的物理防御值
    public int PhyDefenceDecScale;//降低的物理防御比例
    public int MagDefenceDec;     //降低的法术防御值
    public int MagDefenceDecScale;//降低的法术防御比例

    public int Break;	        // 破防值
    public int BreakGrowth;	    // 破防值 成长

    public int BreakDefence;	// 破防防御值
    public int BreakDefenseGrowth;	// 破防防御值 成长

    /// <summary>
    /// GetBaseAttr passes this value on unscaled under PropertyIndex.HPResume, so the division
    /// falls to whoever reads that entry.
    /// </summary>
    public int HPResume; // HP自动恢复 使用时需先除以SECOND_UP_TIMES

    public int EarthScale;
    public int WindScale;
    public int WaterScale;
    public int FireScale;

    public int EarthDefenceScale; // 地防御比例百分比
    public int WindDefenceScale;  // 风防御比例百分比
    public int WaterDefenceScale; // 水防御比例百分比
    public int FireDefenceScale;  // 火防御比例百分比

    public int CritHurtAdd; //暴击伤害

	public int PhyAtkTelent;    //物理攻击的天赋
	public int PhyDefTelent;    //物理防御的天赋
	public int MagAtkTelent;    //魔法攻击的天赋
	public int MagDefTelent;    //魔法防御的天赋
	public int MaxHPTelent;     //最大生命的天赋
    public int HurtDec;         //伤害减少，激战角色必有的防御属性

    /// <summary>
    /// Builds the base list in field order. The field HPMax goes under PropertyIndex.MaxHP, and the
    /// talent fields go under their own keys, apart from the stats they are named after. A new
    /// field needs a matching Set call here, or its value never leaves this object.
    /// </summary>
    public AttributeList GetBaseAttr()
    {
        AttributeList attr = new AttributeList();
        attr.Set(PropertyIndex.MaxHP, HPMax);
        attr.Set(PropertyIndex.PhyAttack, PhyAttack);
        attr.Set(PropertyIndex.PhyDefence, PhyDefence);
        attr.Set(PropertyIndex.MagAttack, MagAttack);
        attr.Set(PropertyIndex.MagDefence, MagDefence);
        attr.Set(PropertyIndex.AttackDistance, AttackDistance);
        attr.Set(PropertyIndex.MoveSpeed, MoveSpeed);
        attr.Set(PropertyIndex.AttackSpeed, AttackSpeed);
        attr.Set(PropertyIndex.Hit, Hit);
        attr.Set(PropertyIndex.HitRate, HitRate);
        attr.Set(PropertyIndex.Dodge, Dodge);
        attr.Set(PropertyIndex.DodgeRate, DodgeRate);
        attr.Set(PropertyIndex.CritVal, CritVal);
        attr.Set(PropertyIndex.CritRate, CritRate);
        attr.Set(PropertyIndex.CritDefence, CritDefence);
        attr.Set(PropertyIndex.CritDefenceRate, CritDefenceRate);
        attr.Set(PropertyIndex.PhyDefenceDec, PhyDefenceDec);
        attr.Set(PropertyIndex.PhyDefenceDecScale, PhyDefenceDecScale);
        attr.Set(PropertyIndex.MagDefenceDec, MagDefenceDec);
        attr.Set(PropertyIndex.MagDefenceDecScale, MagDefenceDecScale);
        attr.Set(PropertyIndex.Break, Break);
        attr.Set(PropertyIndex.BreakDefence, BreakDefence);
        attr.Set(PropertyIndex.HPResume, HPResume);
        attr.Set(PropertyIndex.EarthScale, EarthScale);
        attr.Set(PropertyIndex.WindScale, WindScale);
        attr.Set(PropertyIndex.WaterScale, WaterScale);
        attr.Set(PropertyIndex.FireScale, FireScale);
        attr.Set(PropertyIndex.EarthDefenceScale, EarthDefenceScale);
        attr.Set(PropertyIndex.WindDefenceScale, WindDefenceScale);
        attr.Set(PropertyIndex.WaterDefenceScale, WaterDefenceScale);
        attr.Set(PropertyIndex.FireDefenceScale, FireDefenceScale);
        attr.Set(PropertyIndex.CritHurtAdd, CritHurtAdd);

		attr.Set(PropertyIndex.PhyAtkTelent, PhyAtkTelent);
		attr.Set(PropertyIndex.PhyDefTelent, PhyDefTelent);
		attr.Set(PropertyIndex.MagAtkTelent, MagAtkTelent);
		attr.Set(PropertyIndex.MagDefTelent, MagDefTelent);
		attr.Set(PropertyIndex.MaxHPTelent,  MaxHPTelent);

        attr.Set(PropertyIndex.HurtDec, HurtDec);

        return attr;
    }

    // 获得基础的成长值属性
    public AttributeList GetGrownAttr()
    {
        // Only seven keys are set here. Base keys such as AttackDistance or the element scales get
        // no Set call, so this list carries no growth for them. Example: with PhyAttack 100 and
        // PhyAttackGrowth 5, GetBaseAttr holds 100 and this list holds 5, both under
        // PropertyIndex.PhyAttack.
        AttributeList attr = new AttributeList();
        attr.Set(PropertyIndex.MaxHP, HPMaxGrowth);
        attr.Set(PropertyIndex.PhyAttack, PhyAttackGrowth);
        attr.Set(PropertyIndex.PhyDefence, PhyDefenceGrowth);
        attr.Set(PropertyIndex.MagAttack, MagAttackGrowth);
        attr.Set(PropertyIndex.MagDefence, MagDefenceGrowth);
        attr.Set(PropertyIndex.Break, BreakGrowth);
        // BreakDefenseGrowth pairs with the base field BreakDefence, and both go under
        // PropertyIndex.BreakDefence.
        attr.Set(PropertyIndex.BreakDefence, BreakDefenseGrowth);

        return attr;
    }
}
