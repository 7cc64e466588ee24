 

/// <summary>
/// Describes one passive-skill row whose OpenType, ActiveType and TriggerType are raw int codes
/// from data, each paired with a condition int, plus a trigger rate, cooldowns and a foreign key to
/// the SpellStruct3 it refers to. GetOpenType, GetActiveType and GetTriggerType turn those codes
/// into the nested enumerations. Any unrecognised code goes to a fallback member rather than to an
/// unnamed cast value. The fallbacks differ: open and active codes fall to their UNKOWN member,
/// trigger codes to TTF_EMPTY_TRIIGEREVENT. So callers get different results from the getters than
/// from a direct cast.
/// </summary>
public class PassiveSkillStruct : ViSealedData
{
    public enum OpenTypeEnum
    {
        OTE_NO_CONDITION = 0,
        OTE_ENTITYL_EVEL = 1,
        OTE_TUPO_LEVEL = 2,
        OTE_OWN_BEAST = 3,
        OTE_OWN_EQUIP = 4,
        /// <summary>
        /// Implicitly 5, one past OTE_OWN_EQUIP; GetOpenType returns it for every code outside 0 to
        /// 4, including negatives.
        /// </summary>
        OTE_UNKOWN,
    };

    public enum ActiveTypeEnum
    {
        ATE_NO_CONDITION = 0,
        ATE_HIGHER_HP_PERCENT = 1,
        ATE_LESS_HP_PERCENT = 2,
        ATE_OWN_BUFF = 3,
        ATE_OWN_BUFFGROUP = 4,
        /// <summary>
        /// Implicitly 5, one past ATE_OWN_BUFFGROUP; GetActiveType returns it for every code
        /// outside 0 to 4.
        /// </summary>
        ATE_UNKOWN,
    };

    public enum TriggerTypeEnum
    {
        /// <summary>
        /// Value 0, and the members after it count up by one. So TTE_SELF_EXECUTE_ANYSPELL is 1 and
        /// TTF_SELF_AUTOTRIGGER_ACTIVED is 16, the same numbers as the data codes GetTriggerType
        /// maps to them.
        /// </summary>
        TTF_EMPTY_TRIIGEREVENT = 0,
        TTE_SELF_EXECUTE_ANYSPELL,                      //自己释放任意技能
        TTE_SELF_EXECUTE_NORMALSPELL,                   //自己释放普通技能
        TTE_SELF_EXECUTE_SPECIALSPELL,                  //自己释放特殊技能（替身）
        TTE_SELF_RECV_SKILL_DAMAGEEXPORT,               //自己接收技能攻击
        TTE_SELF_RECV_ANY_DAMAGE,                       //自己接收任意伤害
        TTE_SELF_SKILL_CRITICAL_DAMAGEEXPORT,           //自己释放技能暴击
        TTE_ENEMY_DEAD_SELF_KILL,                       //敌人死亡，致死者为自己（含召唤师召唤对象）
        TTE_ENEMY_DEAD_ANY,                             //任意敌人死亡
        TTE_SELF_RECV_SKILL_DEAD_DAMAGE,                //自己受击到死亡，会触发复活被动技能
        TTE_SELF_RECV_CONTROLTPYE_DEBUFF,               //新加的buff 是中控制技能
        TTE_SELF_RECV_SPECIALBUFF,                      //收到某个特定的buff
        TTE_SELF_RECV_SPECIALBUFFGROUP,                 //受到特定的buff组
        TTE_SELF_SKILLDAMAGEEXPORT_SUCCESS,             //技能效果伤害释放成功
        TTF_SELF_EXCUTE_BIGSPELL,                       //触发技能类型：自己释放大招
        TTF_SELF_BIGSKILL_SUCCESS_EXPORTENEMY,          //触发技能类型：自己大招命中
        TTF_SELF_AUTOTRIGGER_ACTIVED,                   //触发技能类型：自动触发技能
        // The three members below are named by BattleDamageHelper's damage-export triggers; their
        // values (17-19) are chosen here, after the existing ones, and no data code maps to them yet.
        TTE_SELF_SKILLDAMAGEEXPORT_BEHITRETURNHURT,     //技能伤害输出被反伤
        TTE_SELF_SKILLDAMAGEEXPORT_CIRTICAL,            //技能伤害输出暴击
        TTE_SELF_SKILLDAMAGEEXPORT_KILLTARGET,          //技能伤害输出击杀目标
        /// <summary>
        /// Implicitly 20, which equals the number of members declared before it (values 0 to 19).
        /// </summary>
        TTF_TRIGGERTYPE_MAX,
    };

    /// <summary>
    /// Declared static readonly rather than const, so its value is read at run time instead of
    /// being copied into calling code at compile time.
    /// </summary>
    public static readonly float MAXPERCENT = 10000.0f;
    public static readonly int AUTOTRIGGER_EXEC_TIEMTICKER = 10;

    public int OpenType;
    public int OpenCondition;
    public int ActiveType;
    public int ActiveCondition;
    public int TriggerType;
    public int TriggerCondition;
    public int TriggerRate;
    /// <summary>
    /// ViForeignKey32 reference to a SpellStruct3 row; SpellStruct3 in turn holds three foreign
    /// keys back to PassiveSkillStruct rows.
    /// </summary>
    public ViForeignKey32<SpellStruct3> Skill;
    public int CD;
    public int TargetInherit;
    public int SkillInherit;
    public int BuffInherit;
    public int StartCD;
    public string DmgStr;
    /// <summary>
    /// Maps data codes 0 to 4 one-to-one onto OpenTypeEnum; for example, OpenType 3 gives
    /// OTE_OWN_BEAST, while 9 or -1 give OTE_UNKOWN.
    /// </summary>
    public OpenTypeEnum GetOpenType()
    {
        switch (OpenType)
        {
            case 0:
                return OpenTypeEnum.OTE_NO_CONDITION;
            case 1:
                return OpenTypeEnum.OTE_ENTITYL_EVEL;
            case 2:
                return OpenTypeEnum.OTE_TUPO_LEVEL;
            case 3:
                return OpenTypeEnum.OTE_OWN_BEAST;
            case 4:
                return OpenTypeEnum.OTE_OWN_EQUIP;
            default:
                return OpenTypeEnum.OTE_UNKOWN;
        }
    }
    /// <summary>
    /// Uses the same scheme as GetOpenType: codes 0 to 4 map directly, and any other code, such as
    /// 5 or -2, returns ATE_UNKOWN.
    /// </summary>
    public ActiveTypeEnum GetActiveType()
    {
        switch(ActiveType)
        {
            case 0:
                return ActiveTypeEnum.ATE_NO_CONDITION;
            case 1:
                return ActiveTypeEnum.ATE_HIGHER_HP_PERCENT;
            case 2:
                return ActiveTypeEnum.ATE_LESS_HP_PERCENT;
            case 3:
                return ActiveTypeEnum.ATE_OWN_BUFF;
            case 4:
                return ActiveTypeEnum.ATE_OWN_BUFFGROUP;
            default:
                return ActiveTypeEnum.ATE_UNKOWN;
        }
    }



	/// <summary>
	/// Codes 1 to 16 map to the member with the same numeric value. Zero, negatives and anything
	/// above 16, including 17 to 19, return TTF_EMPTY_TRIIGEREVENT, so this method never yields the
	/// three damage-export members or TTF_TRIGGERTYPE_MAX.
	/// </summary>
	public TriggerTypeEnum GetTriggerType(){
	  switch(TriggerType)
	  {
	     // 触发类型(1:自己释放任意，2:自己释放普通，3:自己释放特殊，4:自己接到技能攻击时，5:自己接任意伤害时，6:自己释放技能暴击时，7:敌人死亡自己为凶手，8:任意敌人死亡, 9:触发复活盾（备用）)
            case 1:
                return TriggerTypeEnum.TTE_SELF_EXECUTE_ANYSPELL;
            case 2:
                return TriggerTypeEnum.TTE_SELF_EXECUTE_NORMALSPELL;
            case 3:
                return TriggerTypeEnum.TTE_SELF_EXECUTE_SPECIALSPELL;
            case 4:
                return TriggerTypeEnum.TTE_SELF_RECV_SKILL_DAMAGEEXPORT;
            case 5:
                return TriggerTypeEnum.TTE_SELF_RECV_ANY_DAMAGE;
            case 6:
                return TriggerTypeEnum.TTE_SELF_SKILL_CRITICAL_DAMAGEEXPORT;
            case 7:
                return TriggerTypeEnum.TTE_ENEMY_DEAD_SELF_KILL;
            case 8:
                return TriggerTypeEnum.TTE_ENEMY_DEAD_ANY;
            case 9:
                return TriggerTypeEnum.TTE_SELF_RECV_SKILL_DEAD_DAMAGE;
            case 10:
                return TriggerTypeEnum.TTE_SELF_RECV_CONTROLTPYE_DEBUFF;
            case 11:
                return TriggerTypeEnum.TTE_SELF_RECV_SPECIALBUFF;
            case 12:
                return TriggerTypeEnum.TTE_SELF_RECV_SPECIALBUFFGROUP;
            case 13:
                return TriggerTypeEnum.TTE_SELF_SKILLDAMAGEEXPORT_SUCCESS;
            case 14:
                return TriggerTypeEnum.TTF_SELF_EXCUTE_BIGSPELL;
            case 15:
                return TriggerTypeEnum.TTF_SELF_BIGSKILL_SUCCESS_EXPORTENEMY;
            case 16:
                return TriggerTypeEnum.TTF_SELF_AUTOTRIGGER_ACTIVED;
            default:
                return TriggerTypeEnum.TTF_EMPTY_TRIIGEREVENT;
        }
	}
}
