/*
 * Holds one monster's configuration row as a ViSealedData record: display and asset names, combat
 * and defence stats, hit and death presentation settings, and a fixed block of skill IDs. Its only
 * behaviour is _Name, which chooses between the inherited Name and Name1 according to the global
 * ConstValue.GameIPFlag. The nested enumerations are declared alongside the data, but nothing in
 * this class converts the int fields to them.
 */
using UnityEngine;
using System.Runtime;


public class MonsterBasic : ViSealedData
{
    public enum MonsterDefinition
    {
        DEFENCE = 1,
        ATTACK = 2,
        ASSIST = 3,
    };
    /// <summary>
    /// MonsterTypeEnum starts at 1, so casting a zero-initialised int to it gives a value with no
    /// named member.
    /// </summary>
    public enum MonsterTypeEnum
    {
        COMMON = 1,
        ELITE = 2,
        BOSS = 3,
        TALK_NPC = 4,
    };
    /// <summary>
    /// MonsterSex starts at 0, so a default int of 0 corresponds to MEN.
    /// </summary>
    public enum MonsterSex
    {
        MEN = 0,
        WOMEN = 1,
    };
    /// <summary>
    /// Sets the length SkillID is constructed with, so changing it changes how many skill slots
    /// every record holds.
    /// </summary>
    public const uint SKILLID_MAX = 5;

    public string Title;
    public string Name1;
    public string Local;
    public string IconName;
    public string PrefabName;
    /// <summary>
    /// Stores a ViForeignKey32 reference to a UITextStruct row rather than the text itself.
    /// </summary>
    public ViForeignKey32<UITextStruct> MonsterInfo;
    public int Scale;
    public int EffectScale;
    public string DeathEffect1;
    public string DeathSound1;
    public string DeathEffect2;
    public string DeathSound2;
    public string HurtEffectName;
    /// <summary>
    /// Stored as a plain int; no member of this class casts it to MonsterTypeEnum.
    /// </summary>
    public int MonsterType;
    public int Gender;
    public int ATKType;
    public int DistanceType;
    public int Element;
    public int HiAndRun;
    public int SafeRand;
    public int DodgeRang;
    public int Radius;
    public int Level;
    public int MaxHP;
    public int PhyAttack;
    public int PhyDefence;
    public int MagAttack;
    public int MagDefence;
    public int MoveType;
    public int MoveSpeed;
    public int AttackSpeed;
    public int HitRate;
    public int DodgeRate;
    public int CritRate;
    public int CritDefenceRate;
    public int BloodRate;
    public int PhyDefenceDec;
    public int PhyDefenceDecScale;
    public int MagDefenceDec;
    public int MagDefenceDecScale;
    public int DebuffTimeDecRate;
    public int KnockBack;
    public int Break;
    public int BreakDefence;
    /// <summary>
    /// Stores a ViForeignKey32 reference to a MonsterAction row, not the action data.
    /// </summary>
    public ViForeignKey32<MonsterAction> ActionID;
    public int BornSkill;
    public int HPNum;
    public int HideUI;
    public int Rank;
    public int Star;
    public int HitTurn;              //受击转身
    public int HitWhiteLight;        //受击白光
    public int DeathTime;            //死亡持续时间
    public int IdleHit;              //设置可以呼吸 同时可以受击
    public int DeadSkill;
    public int AttackDistance;       //攻击距离 如果不配置，那么走全身大小
    public int MoveSpeedScale;       //移动速度倍率
    public int Hit;	                 //命中
    public int CritVal;	             //暴击
    public int CritHurtAdd;	         //暴击伤害
    public int AttackSpeedScale;     //攻击速度倍率
    public int CDDec;	             //CD缩减
    public int CureAdd;	             //治疗强度
    public int RealHurt;	         //真实伤害
    public int CommAttackAdd;	     //普攻伤害
    public int SkillAdd;	         //技能伤害
    public int PhyAttackAdd;	     //物理伤害
    public int MagAttackAdd;	     //法术伤害
    public int HurtAdd;	             //伤害
    public int Dodge;	             //闪避
    public int CritDefence;	         //暴击减免
    public int CritHurtDec;	         //暴击伤害减免
    public int ReturnHurtRate;	     //反弹伤害
    public int HPResume;	         //生命回复
    public int DodgeRate2;	         //免伤
    public int MaxHPScale;	         //生命倍率
    public int PhyDefenceScale;	     //物理抗性倍率
    public int MagDefenceScale;	     //法术抗性倍率
    public int RealHurtDec;	         //真实抗性
    public int CommAttackDec;	     //普攻减伤
	public int SkillDec;	         //技能减伤
	public int PhyAttackDec;	     //物理减伤
	public int MagAttackDec;	     //法术减伤
	public int HurtDec;              //伤害减伤
    public int EarthScale;	         //地攻击加成
    public int WindScale;	         //风攻击加成
    public int WaterScale;	         //水攻击加成
    public int FireScale;	         //火攻击加成
    public int EarthDefenceScale;	 //地抗性加成
    public int WindDefenceScale;	 //风抗性加成
    public int WaterDefenceScale;	 //水抗性加成
    public int FireDefenceScale;	 //火抗性加成
    public int Angle;                //扇形角度
    public int DeathType;            //怪物死亡类型
    public int TrendsType;           //怪物阵营类型
    public int TurnAction;           //转身动作，如果没有配置，那么和移动动作一样
    public int Palstance;            //速度角速度 度每秒
    public int DeathFallSpeed;       //死亡下坠速度
    public int DeathFallDis;         //死亡下坠距离
    public int KillScore;            //击杀分数
    /// <summary>
    /// Each instance allocates its own array with SKILLID_MAX (5) slots, indices 0 to 4.
    /// </summary>
    public ViStaticArray<int> SkillID = new ViStaticArray<int>(SKILLID_MAX);
    

    /// <summary>
    /// Returns the inherited Name when ConstValue.GameIPFlag.Value is 0, and Name1 for any other
    /// value; for example, a flag of 1 yields Name1. The check runs on every read, so a change to
    /// the flag shows on the next access.
    /// </summary>
    public string _Name 
    {
        get {
        return (ConstValue.GameIPFlag.Value == 0 ? Name : Name1);
    	}
	}
}
