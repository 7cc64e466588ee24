/// <summary>
/// 技能事件变量
/// </summary>
public class FSM_Skill_Event_Name
{
    /// <summary>
    /// Empty constructor; every field is static, so read them as FSM_Skill_Event_Name.Field.
    /// Several values do not match their field names. SkillEvent_UnderHited holds
    /// SkillEvent_BeHited, SkillEvent_TargetHited holds SkillEvent_HitTarget, and the
    /// character-only group uses SkillEvent_Skill_ in place of SkillEvent_Character_. Search by
    /// value when tracing where an event is matched.
    /// </summary>
    public FSM_Skill_Event_Name()
    {

    }

    //技能开始预备事件
    public static readonly string SkillEvent_Skill_StartReadyFired = "SkillEvent_Skill_StartReadyFired";
    //技能实际发动（实施攻击）事件
    public static readonly string SkillEvent_Skill_Fired = "SkillEvent_Skill_Fired";
    //技能完整全部流程结束事件
    public static readonly string SkillEvent_Skill_Finished = "SkillEvent_Skill_Finished";
    //技能资源释放事件
    public static readonly string SkillEvent_Skill_ReleaseAttacker = "SkillEvent_Skill_ReleaseAttacker";
    //技能被破坏事件
    public static readonly string SkillEvent_Skill_Destoryed = "SkillEvent_Skill_Destoryed";
    //技能.释放过程中因自己MP消耗殆尽产生的事件
    public static readonly string SkillEvent_Skill_MP_Exhausted = "SkillEvent_Skill_MP_Exhausted";

    //技能定时器事件
    public static readonly string SkillEvent_Skill_Timer = "SkillEvent_Skill_Timer";
    //被击事件
    public static readonly string SkillEvent_UnderHited = "SkillEvent_BeHited";
    //被击倒事件
    public static readonly string SkillEvent_UnderHitDown = "SkillEvent_BeHitDown";
    //命中目标事件
    public static readonly string SkillEvent_TargetHited = "SkillEvent_HitTarget";
    //命中目标事件(并确认技能需继续发出后续Buff)
    public static readonly string SkillEvent_TargetHited_ConfirmSkillExport = "SkillEvent_HitTarget_ConfirmSkillExport";
    //未命中目标事件
    public static readonly string SkillEvent_NoneTargetHited = "SkillEvent_NoneTargetHited";
    //命中目标发起者死亡事件
    public static readonly string SkillEvent_AttackerIsDead = "SkillEvent_AttackerIsDead";
    //命中目标受击者死亡事件
    public static readonly string SkillEvent_TargetIsDead = "SkillEvent_TargetIsDead";
    //玩家选择到地面目标
    public static readonly string SkillEvent_Player_SelectGround = "SkillEvent_Player_SelectGround";
    //玩家选择到可攻击目标
    public static readonly string SkillEvent_Player_SelectAttackableTarget = "SkillEvent_Player_SelectAttackableTarget";
    //技能逻辑Action开始
    public static readonly string SkillEvent_SkillAction_Start = "SkillEvent_SkillAction_Start";
    //技能逻辑Action结束
    public static readonly string SkillEvent_SkillAction_Stop = "SkillEvent_SkillAction_Stop";
    //技能逻辑Effect开始
    public static readonly string SkillEvent_SkillDamage_Start = "SkillEvent_SkillDamage_Start";
    //技能逻辑Effect结束
    public static readonly string SkillEvent_SkillDamage_Stop = "SkillEvent_SkillDamage_Stop";
    //技能逻辑发射时
    public static readonly string SkillEvent_SkillAction_Shoot = "SkillEvent_Skill_Shoot";
    //技能逻辑检查时
    public static readonly string SkillEvent_SkillAction_Check = "SkillEvent_Skill_Check";

    //技能逻辑中装载的动作触发事件
    public static readonly string SkillEvent_Action_CommonEvent01 = "SkillEvent_Action_CommonEvent01";
    /// <summary>
    /// The CommonEvent series runs from 01 to 39, 39 names in all, and each value is identical to
    /// its field name. The numbers are only slots; nothing in this class ties a slot to a
    /// particular action.
    /// </summary>
    public static readonly string SkillEvent_Action_CommonEvent02 = "SkillEvent_Action_CommonEvent02";
    /// <summary>
    /// Numbers are zero-padded to two digits, so slot 3 is CommonEvent03. A name built from the
    /// number 3 must be padded the same way, or it reads CommonEvent3 and matches no key here.
    /// </summary>
    public static readonly string SkillEvent_Action_CommonEvent03 = "SkillEvent_Action_CommonEvent03";
    public static readonly string SkillEvent_Action_CommonEvent04 = "SkillEvent_Action_CommonEvent04";
    public static readonly string SkillEvent_Action_CommonEvent05 = "SkillEvent_Action_CommonEvent05";
    public static readonly string SkillEvent_Action_CommonEvent06 = "SkillEvent_Action_CommonEvent06";
    public static readonly string SkillEvent_Action_CommonEvent07 = "SkillEvent_Action_CommonEvent07";
    /// <summary>
    /// Every value in the series is distinct, so two slots never share an event. Adding a slot
    /// means adding a field whose name and value both follow the two-digit pattern.
    /// </summary>
    public static readonly string SkillEvent_Action_CommonEvent08 = "SkillEvent_Action_CommonEvent08";
    public static readonly string SkillEvent_Action_CommonEvent09 = "SkillEvent_Action_CommonEvent09";
    public static readonly string SkillEvent_Action_CommonEvent10 = "SkillEvent_Action_CommonEvent10";
    /// <summary>
    /// The padding keeps the series in order when the names are sorted as text. CommonEvent10 sorts
    /// after CommonEvent09, whereas an unpadded CommonEvent10 would sort before CommonEvent9.
    /// </summary>
    public static readonly string SkillEvent_Action_CommonEvent11 = "SkillEvent_Action_CommonEvent11";
    public static readonly string SkillEvent_Action_CommonEvent12 = "SkillEvent_Action_CommonEvent12";
    public static readonly string SkillEvent_Action_CommonEvent13 = "SkillEvent_Action_CommonEvent13";
    public static readonly string SkillEvent_Action_CommonEvent14 = "SkillEvent_Action_CommonEvent14";
    public static readonly string SkillEvent_Action_CommonEvent15 = "SkillEvent_Action_CommonEvent15";
    public static readonly string SkillEvent_Action_CommonEvent16 = "SkillEvent_Action_CommonEvent16";
    public static readonly string SkillEvent_Action_CommonEvent17 = "SkillEvent_Action_CommonEvent17";
    public static readonly string SkillEvent_Action_CommonEvent18 = "SkillEvent_Action_CommonEvent18";
    public static readonly string SkillEvent_Action_CommonEvent19 = "SkillEvent_Action_CommonEvent19";
    /// <summary>
    /// No other field in this class has a value starting with SkillEvent_Action_, so that prefix
    /// alone picks out exactly these 39 slots. SkillEvent_SkillAction_ and SkillEvent_SkillEvent_
    /// are different prefixes.
    /// </summary>
    public static readonly string SkillEvent_Action_CommonEvent20 = "SkillEvent_Action_CommonEvent20";
    public static readonly string SkillEvent_Action_CommonEvent21 = "SkillEvent_Action_CommonEvent21";
    public static readonly string SkillEvent_Action_CommonEvent22 = "SkillEvent_Action_CommonEvent22";
    public static readonly string SkillEvent_Action_CommonEvent23 = "SkillEvent_Action_CommonEvent23";
    public static readonly string SkillEvent_Action_CommonEvent24 = "SkillEvent_Action_CommonEvent24";
    public static readonly string SkillEvent_Action_CommonEvent25 = "SkillEvent_Action_CommonEvent25";
    public static readonly string SkillEvent_Action_CommonEvent26 = "SkillEvent_Action_CommonEvent26";
    public static readonly string SkillEvent_Action_CommonEvent27 = "SkillEvent_Action_CommonEvent27";
    public static readonly string SkillEvent_Action_CommonEvent28 = "SkillEvent_Action_CommonEvent28";
    /// <summary>
    /// The animation-driven skill events above drop parts of their field names, for example
    /// SkillEvent_SkillAction_Shoot holds SkillEvent_Skill_Shoot. Within this series the field name
    /// and value never differ.
    /// </summary>
    public static readonly string SkillEvent_Action_CommonEvent29 = "SkillEvent_Action_CommonEvent29";
    public static readonly string SkillEvent_Action_CommonEvent30 = "SkillEvent_Action_CommonEvent30";
    public static readonly string SkillEvent_Action_CommonEvent31 = "SkillEvent_Action_CommonEvent31";
    public static readonly string SkillEvent_Action_CommonEvent32 = "SkillEvent_Action_CommonEvent32";
    public static readonly string SkillEvent_Action_CommonEvent33 = "SkillEvent_Action_CommonEvent33";
    public static readonly string SkillEvent_Action_CommonEvent34 = "SkillEvent_Action_CommonEvent34";
    public static readonly string SkillEvent_Action_CommonEvent35 = "SkillEvent_Action_CommonEvent35";
    public static readonly string SkillEvent_Action_CommonEvent36 = "SkillEvent_Action_CommonEvent36";
    public static readonly string SkillEvent_Action_CommonEvent37 = "SkillEvent_Action_CommonEvent37";
    public static readonly string SkillEvent_Action_CommonEvent38 = "SkillEvent_Action_CommonEvent38";
    /// <summary>
    /// Slot 39 is the last. A fortieth slot would need a field named
    /// SkillEvent_Action_CommonEvent40 with that same text as its value, and the two-digit pattern
    /// holds up to 99.
    /// </summary>
    public static readonly string SkillEvent_Action_CommonEvent39 = "SkillEvent_Action_CommonEvent39";

    //技能定时器带过来的参数
    //SkillEvent_Skill_TimerEvent_IntPar
    public static readonly string SkillEvent_Skill_TimerEvent_IntPar = "SkillEvent_Skill_TimerEvent_IntPar";
    //SkillEvent_Skill_TimerEvent_StringPar
    public static readonly string SkillEvent_Skill_TimerEvent_StringPar = "SkillEvent_Skill_TimerEvent_StringPar";

    //角色FSM专用事件--------------------------------------------------
    //角色发动命令
    public static readonly string SkillEvent_Character_FiredSkill = "SkillEvent_Character_FiredSkill";
    //指向类技能要求必须有对象目标，若没有就默认结束技能发动
    public static readonly string SkillEvent_Character_Need_LockTarget = "SkillEvent_Skill_Need_LockTarget";
    //非指向类技能直接发动不需要目标，若没有就默认结束技能发动
    public static readonly string SkillEvent_Character_Fired_Direct = "SkillEvent_Skill_Fired_Direct";
    //释放资源事件
    public static readonly string SkillEvent_Character_Release_Attacker = "SkillEvent_Skill_Release_Attacker";
    //主CHaracterMainLogicModuleFsm强制请指定技能资源释放事件
    public static readonly string SkillEvent_Character_MasterForceRelease_Attacker = "SkillEvent_Skill_MasterForceRelease_Attacker";
    //技能发生错误
    public static readonly string SkillEvent_Skill_Has_Error = "SkillEvent_Skill_Has_Error";
    //再发技能造成的伤害对象是对方友军时抛出事件
    //命中目标事件
    public static readonly string SkillEvent_SkillToFriend_Hited = "SkillEvent_SkillToFriend_Hited";
    //命中目标事件(并确认技能需继续发出后续Buff)
    public static readonly string SkillEvent_SkillToFriend_Hited_ConfirmSkillExport = "SkillEvent_SkillToFriend_Hited_ConfirmSkillExport";

    //处理技能行进过程中下达了移动位置
    public static readonly string SkillEvent_Skill_CommandMoveTo = "SkillEvent_Skill_CommandMoveTo";
    //BUFF自然结束
    public static readonly string SkillEvent_OwnedBuff_Finished = "SkillEvent_OwnedBuff_Finished";
    //发技能有额外Buff需要角色进行控制
    public static readonly string SkillEvent_OwnedBuff_HasCharacterControl = "SkillEvent_OwnedBuff_HasCharacterControl";

    //------------------------
    //检查技能的Action事件
    public static readonly string SkillEvent_SkillEvent_ActionCheck = "SkillEvent_SkillEvent_ActionCheck";
    //技能吟唱动作段结束事件
    public static readonly string SkillEvent_SkillChantIsEnd = "SkillEvent_SkillChantIsEnd";
    //技能前导动作段结束事件
    public static readonly string SkillEvent_SkillLeadingIsEnd = "SkillEvent_SkillLeadingIsEnd";
}
