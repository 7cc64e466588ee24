/*
 * Defines two config records built on ViSealedData: one holds a buff's display, stacking, control
 * and damage settings, and the other describes a summoned monster. It also has static helpers that
 * place points on the XZ plane around a centre. The buff record stores most enum-like settings as
 * plain ints, with nested enums giving their meanings, and DmgType turns its string damage field
 * into a number when read. The helpers convert between Unity yaw in radians and a 0 to 360 degree
 * angle, spread points on a circle, and pick random spots in a ring that NavigationCommon accepts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuffStruct3 : ViSealedData {
	// 编号
	public int NameID;
	// 状态图标名
	public string IconName;
	// 存储特效Prefab名称
	public string PrefabName;
	// 状态持续效果:1.不会死 2.不消失 3.对话框
	public int Break;
	// buff归组
	public int BuffGroup;
	// buff覆盖类型
	public enum BuffCoverEnum
	{
		BUFF_COVER_COEXIST = 0,//共存
		BUFF_COVER_COVER =1,//覆盖
		BUFF_COVER_OVERLAY =2,//叠加
		BUFF_COVER_REJECT=3,//拒绝
		BUFF_COVER_UNIQEEFFECT=4,//共存，但是标示效果唯一
	}
	/// <summary>
	/// Holds a BuffCoverEnum value as a plain int; nothing here converts or range-checks it.
	/// </summary>
	public int Cover;
	// 同组Buff的覆盖权重
	public int CoverPriority;
	// 作用范围
	public int AuraRadius;
	// 状态控制类型
	public int Control;
	// 同组状态控制类型的相互覆盖关系
	public int ControlPriority;
	// 状态控制备用字段
	public int ControlReserve;
	// 状态击退
	public int KnockDec;
	// buff类型，正面0， 1负面
	public int Fragile;
	// buff作用类型
	public int BuffType;
	// 增益/减益
	public int DeBuff;
	// 增益/减益 效果类型——HP,属性增加，属性减少
    public enum BuffEffectEnum
    {
        BUFF_EFFECT_NULL = 0,		//没有效果
		BUFF_EFFECT_DAMAGE = 1,		//造成伤害
        BUFF_EFFECT_CURE = 2,		//治疗
        BUFF_EFFECT_SWOON = 3,		//眩晕
		BUFF_EFFECT_SILENCE = 4,	//沉默
		BUFF_EFFECT_ABSORB_HP_SHIELD = 5,	//吸收伤害盾
		BUFF_EFFECT_CHANGE_DISPLAY = 6,		//变形
		BUFF_EFFECT_SPELL_IMMUME = 7,  //技能免疫
		BUFF_EFFECT_STRONGEST = 8,  //无敌
		BUFF_EFFECT_INCREASE_ATTR = 9,  //增益属性
		BUFF_EFFECT_DECREASE_ATTR = 10,  //减益属性
		BUFF_EFFECT_MOCK = 11,  //嘲讽
        BUFF_EFFECT_UNMOVEABLE = 13,//定身
        BUFF_EFFECT_FEAR = 14,//恐惧，怪物跑的行为
        BUFF_EFFECT_SLEEP = 15,//睡眠，不会睡着处理
        BUFF_EFFECT_CONDITIONMOCK = 16,//Conditon嘲讽，范围嘲讽
        BUFF_EFFECT_STRONGMOCK = 17,//强力嘲讽，玩家）
        BUFF_EFFECT_BLIND = 18,//致盲
        BUFF_EFFECT_CHARM = 19,//魅惑
		BUFF_EFFECT_FULLABSORB_DAMAGED=20,//全吸收伤害
        BUFF_EFFECT_MAX = 21,
    }
	/// <summary>
	/// Holds a BuffEffectEnum value as a plain int; DmgType reads it to decide how DmgStr is
	/// parsed.
	/// </summary>
	public int EffectType;
	// 伤害类型:None-无；Mag-技能伤害；Phy-物理伤害
    public enum BuffDamageTypeEnum
    {
        BUFF_DAMAGE_TYPE_NULL = 0,
        BUFF_DAMAGE_TYPE_PHY = 1,
        BUFF_DAMAGE_TYPE_MAGIC = 2,
    }
	public int DmgTgt;
	// 值系数
	public string DmgStr;
	// 值固定值
	public int DmgValue;
	public int DmgVA;
	// power基础影响系数
	public int DmgAddType;
	// 附加基础值
	public int DmgAddValue;
    // 附加影响系数
	public int DmgAddVA;
	public int DmgTime; // 伤害时间间隔
    public int LifeTime;
	// 持续时间
	public int LifeTimeAdd;
    // 死亡触发逻辑
	public int DeathType;
	// 命中时施加的BUFF
	public int InfectedBuff;
    // 混乱状态设定
	public int ChaosInstruct;
	// 伤害监听标志
	public int DamageMonitor;
	public int ModleScale;
	public int DamageTransitions;

    /// <summary>
    /// How DmgStr is read depends on EffectType. For damage (1) it must be a decimal integer,
    /// because int.Parse throws on empty or non-numeric text. For attribute increase or decrease
    /// (9, 10) it goes to AttributeList.GetType and the result is cast to int. Every other effect
    /// returns 0 without reading DmgStr. For example, EffectType 1 with DmgStr "2" gives 2.
    /// </summary>
    public int DmgType
    {
        get
        {
            if (EffectType == 1)
            {
                return int.Parse(DmgStr);
            }
            else if (EffectType == 9 || EffectType == 10)
            {
                return (int)AttributeList.GetType(DmgStr);
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Debug label for an effect code; 12 has no case and, like any value outside 0 to 20, returns
    /// the ERROR label.
    /// </summary>
    public static string BuffEffectEnumDebugText(int _indicator)
    {
        switch (_indicator)
        {
            case 0:
                return " * N/A * ";
            case 1:
                return " * 伤害 * ";
            case 2:
                return " * 治疗 * ";
            case 3:
                return " * 昏迷 * ";
            case 4:
                return " * 沉默 * ";
            case 5:
                return " * 护盾--吸收伤害 * ";
            case 6:
                return " * 变形 * ";
            case 7:
                return " * 技能免疫 * ";
            case 8:
                return " * 无敌 * ";
            case 9:
                return " * 增加属性 * ";
            case 10:
                return " * 降低属性 * ";
            case 11:
                return " * 嘲讽 * ";
            case 13:
                return " * 禁止移动 * ";
            case 14:
                return " * 恐惧 * ";
            case 15:
                return " * 催眠 * ";
            case 16:
                return " * Condition嘲讽 * ";
            case 17:
                return " * 强力嘲讽 * ";
            case 18:
                return " * 致盲 * ";
            case 19:
                return " * 魅惑 * ";
            case 20:
                return " * 护盾--全吸收伤害 * ";
            default:
                return " * ERROR * ";
        }
    }
	// 死亡触发技能
	public int KeepAlive;
	// 变身含义，换个怪物外形
	public int ChangeMonster;
	// 重设技能CD
	public int ResetSkillCD;
	// buff获取到时的特效
	public string EffectForChangeIn;
	// buff获取到时的特效播放时长
	public int EffectTimeIn;
	// buff失效时的特效
	public string EffectForChangeOut;
	// buff失效时的特效播放时长
	public int EffectTimeOut;
}

/// <summary>
/// MonsterID and DestorySkill refer to other records by a 32-bit key, and each stat comes as a
/// source string paired with an integer scale.
/// </summary>
public class SummonMonsterStruct : ViSealedData
{
	public ViForeignKey32<MonsterBasic> MonsterID;
	public int LifeTime;
	public ViForeignKey32<SpellStruct3> DestorySkill;
	public string HPSource;
	public int HPScale;//HP scale /100
    public string PhyAttackSource;
    public int PhyAttackScale;
    public string MagAttackSource;
    public int MagAttackScale;
    public string PhyDefenceSource;
    public int PhyDefenceScale;
    public string MagDefenceSource;
    public int MagDefenceScale;
    public string PhyDefenceDecSource;
    public int PhyDefenceDecScale;
    public string MagDefenceDecSource;
    public int MagDefenceDecScale;
    public string HitSource;
    public int HitScale;
    public string DodgeSource;
    public int DodgeScale;
    public string CritValSource;
    public int CritValScale;
    public string CritDefenceSource;
    public int CritDefenceScale;
	public int IsDead;
	public int EnableBeLocked;
	// 召唤怪物击杀给予玩家积分的加成，HP越高，给的越多。不填默认为100%
	public int KillScoreScale;
}

public static class ArpgUtility
{
	///<summary>
	///通过Unity的rotation.Y获取以度为单位的夹角，
	///对应高数坐标系里的表示，0~360度
	///方法确认了物体x，y，z轴对应unity的x,z,y轴。
	///高数坐标系对应x,y,z，右手坐标系
	///Unity的x,z,y是左手坐标系
	///</summary>
	public static double Yaw2Angle(double yaw)
	{
		// Maps yaw in -π..π linearly onto 360..0 degrees, so direction is reversed: yaw 0 gives
		// 180, yaw -π gives 360, and yaw π gives 0.
		return 360.0 - 180.0 * (yaw + Math.PI) / Math.PI;
	}
	
	public static double Angle2Yaw(double angle)
	{
		// Exact inverse of Yaw2Angle: angle 180 gives 0, angle 360 gives -π, and angle 0 gives π.
		return Math.PI * (360.0 - angle) / 180.0 - Math.PI;
	}
    /// <summary>
    /// Returns icount points evenly spaced on a circle of radius r in the XZ plane, keeping pos.y.
    /// The first point lies on +x and the angles grow toward +z, so icount 4 gives offsets (r,0),
    /// (0,r), (-r,0), (0,-r). Zero or a negative icount returns an empty list. An int third
    /// argument selects this overload over the float angle one.
    /// </summary>
    public static List<Vector3> GetPostionOnCicle(Vector3 pos, float r, int icount)
    {
        List<Vector3> vec3List = new List<Vector3>();
        for (int index = 0; index < icount; index++)
        {
            Vector3 newPos = pos;
            double angle = index * 2 * Math.PI * 1 / icount;
            newPos.x += (float)Math.Cos(angle) * r;
            newPos.z += (float)Math.Sin(angle) * r;

            vec3List.Add(newPos);
        }
        return vec3List;
    }
    public static Vector3 GetPostionOnCicle(Vector3 pos, float r,float angle)
    {
        GetRadomPostionInCicle(pos, r, angle);
		// angle is in degrees, measured from +x toward +z; 90 gives pos plus (0, 0, r), with y
		// unchanged.
		double myAngle = Math.PI * angle/180;
		Vector3 goalPos = pos;
		goalPos.x += (float)Math.Cos(myAngle) * r;
		goalPos.z += (float)Math.Sin(myAngle) * r;
		
		return goalPos;
    }


    public static Vector3 GetRadomPostionInCicle(Vector3 pos, float r, float angle)
    {
        double myAngle = Math.PI * angle / 180;
        // r is truncated to int before ViRandom.Value, so the random radius is a whole number, and
        // any r below 1 passes a bound of 0.
        r = 1 * ViRandom.Value(0, (int)r);
        Vector3 goalPos = pos;
        goalPos.x += (float)Math.Cos(myAngle) * r;
        goalPos.z += (float)Math.Sin(myAngle) * r;

        return goalPos;
    }


    /// <summary>
    /// Tries up to 20 random ring points, and the first one that NavigationCommon.IsValidGrid
    /// accepts gets its y set to the ground height there. If all 20 fail, pos itself is returned
    /// unchanged, so callers may get the centre instead of a ring point.
    /// </summary>
    public static Vector3 GetUnBlockPositionOnannular(Vector3 pos, float MinR, float MaxR)
    {
        for (int index = 0; index < 20; index++)   //循环20次，总有可用的坐标
        {
            Vector3 goalPos = GetPositionOnannular(pos, MinR, MaxR);
            if (NavigationCommon.IsValidGrid(goalPos.x, goalPos.z))
            {
                goalPos.y = NavigationCommon.GetGroundHeight(goalPos.x, goalPos.z);
                return goalPos;
            }
        }
        return pos;
    }
    

    public static Vector3 GetPositionOnannular(Vector3 pos, float MinR, float MaxR)
    {
        // The angle is a whole number of degrees drawn from ViRandom.Value(1, 360).
        int angle = ViRandom.Value(1, 360);
        // The radius is drawn in hundredths: MinR 1.5 and MaxR 3 give Value(150, 300) times 0.01.
        // The casts truncate, so a MinR of 1.555 becomes a bound of 155, which is 1.55.
        float r = (ViRandom.Value((int)(MinR * 100), (int)(MaxR * 100))) * 0.01f;
        double myAngle = Math.PI * angle / 180;
        // y is set to 0 rather than copied from pos; GetUnBlockPositionOnannular replaces it with
        // the ground height.
        Vector3 goalPos = new Vector3(pos.x + (float)Math.Cos(myAngle) * r, 0f, pos.z + (float)Math.Sin(myAngle) * r);

        return goalPos;
    }
}
