/// <summary>
/// Holds one skill's configuration row: names and assets, targeting and casting limits, sing and
/// leading timings, cooldown and cooldown-reduction settings, summoning and dispel settings, three
/// passive-skill foreign keys, and a fixed array of DamageEffect entries. Most fields are raw ints
/// read from data; the nested enumerations name values for several of them, but no member here
/// converts between the two. Behaviour is limited to three emptiness checks, on sing rigidity,
/// leading rigidity and a damage effect's knock values, and to _Name, which picks the inherited
/// Name or Name1 by ConstValue.GameIPFlag.
/// </summary>
public class SpellStruct3 : ViSealedData
{
    public enum DmgType
    {
        /// <summary>
        /// Implicit numbering makes PHY 1 and MAGIC 2.
        /// </summary>
        DAMAGE_TYPE_NULL = 0,
        DAMAGE_TYPE_PHY,
        DAMAGE_TYPE_MAGIC,
    }

    public enum DmgEffect
    {
        /// <summary>
        /// Implicit numbering gives PHY 1, MAGIC 2, CURE 3, ADD_BUFF 4 and DEL_BUFF 5, matching the
        /// codes listed on DamageEffect.DmgEffect.
        /// </summary>
        DAMAGE_EFFECT_NULL = 0,
        DAMAGE_EFFECT_PHY,
        DAMAGE_EFFECT_MAGIC,
        DAMAGE_EFFECT_CURE,
        DAMAGE_EFFECT_ADD_BUFF,
        DAMAGE_EFFECT_DEL_BUFF,
    }
    public enum DmgAddType
    {
        /// <summary>
        /// Members are numbered implicitly from 0, so SKYBLESSINGLEVEL ends up as 14; inserting a
        /// member in the middle would shift every later value.
        /// </summary>
        DAMAGE_ADD_TYPE_NULL = 0,
        DAMAGE_ADD_TYPE_PHY,                   //物攻
        DAMAGE_ADD_TYPE_MAGIC,                 //法功
        DAMAGE_ADD_TYPE_SELF_HP_TOTAL,        //自身最大HP
        DAMAGE_ADD_TYPE_SELF_HP_CURRENT,      //自身当前HP
        DAMAGE_ADD_TYPE_TARGET_CURRENT_HP,    //目标的当前HP
        DAMAGE_ADD_TYPE_TARGET_TOTAL_HP,      //目标的总HP
        DAMAGE_ADD_TYPE_TARGET_LOST_HP,       //目标损失的HP(目标总HP-目标当前HP)
        DAMAGE_ADD_TYPE_TARGET_PHY_ADD,       //目标身上由于物攻而增加的伤害值
        DAMAGE_ADD_TYPE_TARGET_MAGIC_ADD,     //目标身上由于法功而增加的伤害值
        DAMAGE_ADD_TYPE_PHY_DEFENCE,            //技能释放者的物防
        DAMAGE_ADD_TYPE_MAGIC_DEFENCE,          //技能释放者的法防
        DAMAGE_ADD_TYPE_TARGET_PHY_DEFENCE,     //技能释放者的目标的物防
        DAMAGE_ADD_TYPE_TARGET_MAGIC_DEFENCE,   //技能释放者的目标的法防
        DAMAGE_ADD_TYPE_SKYBLESSINGLEVEL, //技能释放者身上的神谕等级
    }
    public enum EffectType
    {
        EFFECT_TYPE_NULL = 0,
        EFFECT_TYPE_HPMAX,
        EFFECT_TYPE_PHY_ATTACK,
        EFFECT_TYPE_PHY_DEFENCE,
        EFFECT_TYPE_MAGIC_ATTACK,
        EFFECT_TYPE_MAGIC_DEFENCE,
        EFFECT_TYPE_ATTACK_SPEED,
        EFFECT_TYPE_HIT,
        EFFECT_TYPE_DODGE,
        EFFECT_TYPE_KNOCK,
        EFFECT_TYPE_CRITICAL_DEFENSE,
        EFFECT_TYPE_HEMOPHAGIA, //此buff增加HP
        EFFECT_TYPE_PHY_PEN,
        EFFECT_TYPE_MAGIC_PEN,
        EFFECT_TYPE_RESISTANCE,  // 状态抵抗 [不好维护，暂时废弃]//SubValue1调整登场时间的1/1000(BTPropertyResistance)
        EFFECT_TYPE_REGIDITY,   // 硬直减少，用的时候需要注意硬直减少不能让英雄逃跑起来 
        // [不好维护，暂时废弃]//SubValue1调整Buff持续时间的1/1000(BTPropertyRegidity)
        EFFECT_TYPE_BREAK,  // 破防 [废弃]//SubValue1调整破防的1/1000(BTPropertyBreak)
        /// <summary>
        /// Numbering is implicit, so the members marked as retired still occupy 14 to 16 and
        /// MOVE_SPEED stays 17; removing one would renumber every member after it.
        /// </summary>
        EFFECT_TYPE_MOVE_SPEED,
        EFFECT_TYPE_EARTH_ADD,
        EFFECT_TYPE_WATER_ADD,
        EFFECT_TYPE_FIRE_ADD,
        EFFECT_TYPE_WIND_ADD,
    }

    public enum BuffDispelTgaTypeEnum
    {
        /// <summary>
        /// Values run from 0 for All to 4 for ExcludeBuffGroup.
        /// </summary>
        BuffDispelTgaTypeEnum_All = 0,
        BuffDispelTgaTypeEnum_Buff,
        BuffDispelTgaTypeEnum_DeBuff,
        BuffDispelTgaTypeEnum_BuffGroup,
        BuffDispelTgaTypeEnum_ExcludeBuffGroup,
    }

    public enum SkillTypeEnum
    {
        /// <summary>
        /// Born is first and has no initialiser, so it is 0. Blast follows SpaceHalo = 8 and is 9.
        /// The members are listed out of numeric order, so their order in the source does not show
        /// their values.
        /// </summary>
        Born,//出生技能
        Roll = 100,//下滚技能
        Show = 200,//出场技能
        Normal = 1,//普通攻击(多个),普通攻击包含入场攻击
        Damage = 2,//伤害技能
        Treatment = 3,//治疗,回复技能,对自身
        FriendGain = 4,          //去目标
        EnemyGain = 5,
        FriendDispel = 6,        //去除目标
        EnemyDispel = 7,
        SpaceHalo = 8,//光环技能,原地发出后,有一段延时作用
        Blast, //爆炸技能
    }

    public enum CDTriggerType
    {
        CDTRIGGER_TYPE_None = 0,
        CDTRIGGER_TYPE_SkillExecuted = 1,//技能触发后
        CDTRIGGER_TYPE_FirstHit = 2,//第一次伤害
        CDTRIGGER_TYPE_Killed = 2,//击杀
    }

    public enum CDEffectTarget
    {
        CDEFFECTTARGET_ALL = 0,
        CDEFFECTTARGET_SLOT1 = 1,
        CDEFFECTTARGET_SLOT2 = 2,
        CDEFFECTTARGET_SLOT3 = 3,
        CDEFFECTTARGET_SLOT4 = 4,
        /// <summary>
        /// Set apart at 10, so no member of this enumeration has a value from 5 to 9.
        /// </summary>
        CDEFFECTTARGET_EXCLUSIVESELF = 10,//专属技能(技能必须自己释放）
    }

    /// <summary>
    /// One damage entry of a skill; each SpellStruct3 holds MAX_EFFECT of these in Effects, and
    /// every field is a raw int from data.
    /// </summary>
    public class DamageEffect
    {
        public int Interrupt;               //打断效果类型，0:无　1:击飞　2:倒地　3:浮空
        public int Decision;
        public int Break;                   //破防
        public int BreakAdd;                //破防值
        public int DmgType;                 //DAMAGE_TYPE_**    类型值
        public int DmgEffect;               //DAMAGE_EFFECT_**    伤害效果类型值         3:0:无效果 1:物理伤害2:法术伤害 3:治疗4:增加BUFF/5:删除BUFF
        public int DmgValue;                //当HPNum=3时, 增加HP固定值
        public int DmgVA;		            //增幅公式参数
        public int DmgAddType;              //DAMAGE_ADD_TYPE_**      增幅值类型
        public int DmgAddValue;             //增幅值
        public int DmgAddVA;                //增幅公式参数
        public int KnockType;               //击飞类型
        public int KnockUpHeight;           //击飞高度
        public int KnockTime;               //击飞上升时间/1000
        public int KnockBackDis;            //击飞水平距离
        public int KnockBackSpd;            //击飞速度
        public int BuffDecision;
        public int BuffID;
        public int LifeSteal;
        public int IdleHit;

		/// <summary>
		/// True only when KnockUpHeight and KnockBackDis are both 0. KnockType, KnockTime and
		/// KnockBackSpd are not checked, so an effect with a knock type but zero height and
		/// distance counts as empty.
		/// </summary>
		public bool IsKnockEmpty()
		{
			return this.KnockUpHeight == 0 && this.KnockBackDis == 0;
		}
    }

    /// <summary>
    /// Length of the Effects array; the three PassiveSkillID fields are separate fields and do not
    /// depend on this constant.
    /// </summary>
    public const int MAX_EFFECT = 3;
    public const sbyte IsControlMode = 1;
    public const sbyte NotControlMode = 0;
    public string Name1;
    public string NameID;
    public string LocalID;
    public string EffectLocalID;
    public string IconName;
    public string PrefabName;
    public int NextSkill; // 技能起手动作
    public int Interval;	    // 技能动作和上一个技能动作间隔
	// 武器类型武器权
	public int SwordWeight;    //武士权重
	public int SkillType; //技能类型 1-普通攻击 2-伤害技能 3-治疗技能 4-支持技能(去目标) 5-干扰技能(去目标) 6-支持技能(去除目标) 7-干扰技能(去除目标) 8-光环技能 9-爆炸技能 100-出场技能 200-(特殊)出现技能
	public int Weight; // 权重==42时候 该技能为攻击姿态推送(已废弃)
	public int TgtLock; // 是否锁定目标
	public int TgtSelect;    //选择目标类型  0：没有目标也可施法   1：需要选择目标   2：选择方向，需要方向为前方  3：选择方向不能为前方（*已废弃  对应编辑器 英雄技能 释放目标中 释放方向）
	public int SelectValue;  // 选择目标条件(去掉)
	public int TgtSelectMP;  // 选择目标条件(怪兽技能有怒气值限制)
	public int MultiHit; // 多重打击
	public int Movement; // 跨场景移动技能
	public int ConditionType; // 释放技能需要满足破招技能条件类型
	public int ConditionValue; // 释放技能需要满足的破招技能条件值
	public int Cost;              //消耗类型
	public int CostValue;      // 消耗值(26/27 血量消耗技能 消耗玩家HP%，消耗怪物HP值)
	public int Manually;      //dmg 非手型技能，自动追踪 0/1 （手动  自动）
	public int CastLimitRang; // 施法距离限制 （超过该距离无法施法）
	public int CastRang;      // 施法距离（最近施法点）
	public int Move;	   //移动类型
	public int Oriented; // 是否调整站位朝向
	public int DmgTime;
	public int DmgLifeTime;
    public int EffectType1;
    public int EffectPar1;
    public int EffectPar2;
    public int EffectPar3;
    public int LifeTime;
    public int CD;
    public int Break;
    public int SingTime; // 吟唱时间
    public int SingRigidity; // 吟唱硬直
    public int SRAdd; // 吟唱硬直加成
    public int LeadingTime; // 前摇时间
    public int LeadingRigidity; // 前摇硬直
    public int LRAdd; // 前摇硬直加成
    public int DeathType; // 死亡方式
	public int AutoAim; // 自动吸附
	public int TauntResist;	//嘲讽抵抗
	public int CertainlyHit; // 释放必中
	public int CertainlyCritical; // 释放必暴
	public int CDReduce;// 减少冷却时间表 GlobalCDReduceTable.lua
	public int CDReduceTarget;// 减少冷却时间设置目标
	public int CDReduceTime;// 减少冷却时间时间
	public int CDReducePercent; // 减少冷却时间放技能
	/// <summary>
	/// ViForeignKey32 reference to a SummonMonsterStruct row rather than the summon data itself.
	/// </summary>
	public ViForeignKey32<SummonMonsterStruct> SummonMonsterTemplateID;// 召唤师召唤子类型
	public int SummonMonsterAmount;// 召唤师召唤数量
	public int SummonMonsterLifeTime;// 召唤师召唤时间(0:无限时间,>0时间长,召唤怪生命消失:hate=0时胜利,hate=max时失败)
	public int BuffDispelBreak;// 打断类Buff归属被动技能id(弃用,只有9吕布有效)
	public int BuffDispelTgaType;// 启用打断类Buff归属被动技能宝典Id(0没有被动技能宝典Id)
	public int BuffDispelTga;// 0-所有Buff  1-Buff组
	public int BuffDispelNum;// 0-所有debuff 1-Debuff组    这两个值其中之一可用
	public int NoControlSkiller;//是否无视控制技能类型 目前用于 蒙恬二技能
	public int Release; //是否可编辑



    /// <summary>
    /// Three separate foreign keys rather than an array, each pointing to a PassiveSkillStruct row.
    /// </summary>
    public ViForeignKey32<PassiveSkillStruct> PassiveSkillID1;
    
    public ViForeignKey32<PassiveSkillStruct> PassiveSkillID2;
    
    public ViForeignKey32<PassiveSkillStruct> PassiveSkillID3;
    public int StartCD; 

    public int EnergyReserve;  //怪物默认红色和黄色能量块的数量
	public int MainSkill;//主动技能(逻辑下有吟唱时间的技能为主动技能)!(废弃)
	public int CloseSkillName;// 关闭名字(废弃)
	public int DisableBuffGroupDispel;// **手机版驱散衍生黑名单buffGroup
	public int ChangeLock;        //可转移优先级锁
	public int ChangePriority;   //是否可转移优先级，与TagSelect的可转移切换无关；仅用于吕布英雄
	public int AlwaysLookAt;	// 软锁方向一直朝向锁定目标(没有太见过的测试表) 

    /// <summary>
    /// Each instance allocates its own array with MAX_EFFECT (3) slots, indices 0 to 2.
    /// </summary>
    public ViStaticArray<DamageEffect> Effects = new ViStaticArray<DamageEffect>(MAX_EFFECT);

    /// <summary>
    /// True only when SingRigidity and SRAdd are both 0; a zero base with an SRAdd of 50 counts as
    /// not empty.
    /// </summary>
    public bool IsSingRigidityEmpty()
    {
        return SingRigidity == 0 && SRAdd == 0;
    }

    /// <summary>
    /// True only when LeadingRigidity and LRAdd are both 0; a zero base with any nonzero LRAdd
    /// counts as not empty.
    /// </summary>
    public bool IsLeadingRigidityEmpty()
    {
        return LeadingRigidity == 0 && LRAdd == 0;
    }

    /// <summary>
    /// Uses the same rule as MonsterBasic._Name: a GameIPFlag value of 0 returns the inherited
    /// Name, and any other value returns Name1, checked on every read.
    /// </summary>
    public string _Name
    {
		get {
			return (ConstValue.GameIPFlag.Value == 0 ? Name : Name1);
		}
	}
}
