/*
 * Holds buff modifiers as flat integer fields and converts them in GetAttr into a new
 * AttributeList keyed by PropertyIndex. All 28 fields are copied one-for-one, each under the
 * PropertyIndex of the same name, and nothing is computed or scaled along the way. Several keys,
 * HurtDec and the four element defence scales, are the same ones
 * BattleAttributeStruct2.GetBaseAttr sets. A buff list and a base list therefore carry values for
 * those stats under matching keys.
 */
using UnityEngine;

public class TestBuffAttr
{
    public int MoveSpeedScale;         // 移动速度比		
    public int AttackSpeedScale;       // 攻速加成%
    public int CDDec;      			   // 技能冷却缩减%

    /// <summary>
    /// CureAdd and the later CuredAdd are separate fields with separate keys, so a value set on one
    /// is not seen through the other.
    /// </summary>
    public int CureAdd;     		  // 受治疗加成量
    public int RealHurt;        	  // 真实伤害加成量
    public int CommAttackAdd;         // 普攻伤害加成量
    public int SkillAdd;      	      // 技能伤害加成量
    public int PhyAttackAdd;          // 物理攻击力加成量
    public int MagAttackAdd;          // 魔法攻击力加成量

    public int HurtAdd;         	  // 最终伤害加成量
    public int CritHurtDec;        	  // 暴击伤害减免量
    public int BloodRate;        	  // 吸血比例
    public int ReturnHurtRate;        // 反弹伤害比例
    public int DebuffTimeDecRate;     // debuff时间减少比
    public int CuredAdd;              // 对象加血量
    public int MaxHPScale;            // 最大血量加成
    public int PhyDefenceScale;       // 物防加成比
    public int MagDefenceScale;       // 法防加成比

    public int RealHurtDec;       	  // 真实伤害降低数值
    public int CommAttackDec;         // 普通伤害降低数值
    public int SkillDec;              // 技能伤害降低数值
    public int PhyAttackDec;          // 物理伤害降低数值
    public int MagAttackDec;          // 法术伤害降低数值
    public int HurtDec;         	  // 最终伤害降低数值

    public int EarthDefenceScale; // 地系防御比例
    public int WindDefenceScale;  // 风系防御比例
    public int WaterDefenceScale; // 水系防御比例
    public int FireDefenceScale;  // 火系防御比例

    /// <summary>
    /// Builds a new list on each call. A new field needs its own Set call here, or it never reaches
    /// the AttributeList.
    /// </summary>
    public AttributeList GetAttr()
    {
        AttributeList attr = new AttributeList();

        attr.Set(PropertyIndex.MoveSpeedScale, MoveSpeedScale);
        attr.Set(PropertyIndex.AttackSpeedScale, AttackSpeedScale);
        attr.Set(PropertyIndex.CDDec, CDDec);

        attr.Set(PropertyIndex.CureAdd, CureAdd);
        attr.Set(PropertyIndex.RealHurt, RealHurt);
        attr.Set(PropertyIndex.CommAttackAdd, CommAttackAdd);
        attr.Set(PropertyIndex.SkillAdd, SkillAdd);
        attr.Set(PropertyIndex.PhyAttackAdd, PhyAttackAdd);
        attr.Set(PropertyIndex.MagAttackAdd, MagAttackAdd);

        attr.Set(PropertyIndex.HurtAdd, HurtAdd);
        attr.Set(PropertyIndex.CritHurtDec, CritHurtDec);
        attr.Set(PropertyIndex.BloodRate, BloodRate);
        attr.Set(PropertyIndex.ReturnHurtRate, ReturnHurtRate);
        attr.Set(PropertyIndex.DebuffTimeDecRate, DebuffTimeDecRate);
        attr.Set(PropertyIndex.CuredAdd, CuredAdd);
        attr.Set(PropertyIndex.MaxHPScale, MaxHPScale);
        attr.Set(PropertyIndex.PhyDefenceScale, PhyDefenceScale);
        attr.Set(PropertyIndex.MagDefenceScale, MagDefenceScale);

        attr.Set(PropertyIndex.RealHurtDec, RealHurtDec);
        attr.Set(PropertyIndex.CommAttackDec, CommAttackDec);
        attr.Set(PropertyIndex.SkillDec, SkillDec);
        attr.Set(PropertyIndex.PhyAttackDec, PhyAttackDec);
        attr.Set(PropertyIndex.MagAttackDec, MagAttackDec);
        attr.Set(PropertyIndex.HurtDec, HurtDec);

        attr.Set(PropertyIndex.EarthDefenceScale, EarthDefenceScale);
        attr.Set(PropertyIndex.WindDefenceScale, WindDefenceScale);
        attr.Set(PropertyIndex.WaterDefenceScale, WaterDefenceScale);
        attr.Set(PropertyIndex.FireDefenceScale, FireDefenceScale);

        return attr;
    }
}
