/// <summary>
/// Names of the events sent to a buff's PlayMaker state machine, fourteen in all, each value
/// exactly equal to its field name. They cover the buff's lifecycle (start, restart into idle,
/// self-finish and error exit to release, entering death and resuming from it), the owning
/// character losing and regaining control, and the end of an owned skill. They also cover the
/// host's computed damage, cure and HP-absorb results from skills or buffs. PlayMaker matches
/// events by their text, so each string must equal the event name defined in the FSM and the two
/// must change together.
/// </summary>
public class FSM_Buff_Event_Name
{
	//buff事件

    /// <summary>
    /// 开始buff事件,buff FSM要立马跳转到 Buff_Start状态
    /// </summary>
    public static readonly string BuffEvent_Buff_Start = "BuffEvent_Buff_Start";

    /// <summary>
    ///      BuffEvent_Buff_ReStart
    ///      触发条件：     
    ///         1：连续行动的Buff，玩家那些可以行动的Buff；
    ///      作用：
    ///          在buff的_start中如果检测到有这个标志，则buff生命周期依然继续，buff从_start状态跳转到_idle状态，重新开始;
    /// </summary>
    public static readonly string BuffEvent_Buff_ReStart = "BuffEvent_Buff_ReStart";

    /// <summary>
    ///  Buff自身主动结束，FSM跳转到 _Release状态
    /// </summary>
    public static readonly string BuffEvent_Buff_Finished = "BuffEvent_Buff_Finished";


    /// <summary>
    /// Dead中使用的FSM跳转消息---进入Dead图的跳转消息
    /// </summary>
    public static readonly string BuffEvent_BufferIsDead = "BuffEvent_BufferIsDead";

    /// <summary>
    /// Dead中使用的FSM跳转消息---尸体需要复活，进入loop状态
    /// </summary>
    public static readonly string BuffEvent_ResumeBuffAction = "BuffEvent_ResumeBuffAction";

	//技能结束事件
	public static readonly string BuffEvent_OwnedSkill_Finished = "BuffEvent_OwnedSkill_Finished";

	//主角强制释放控制权事件
	public static readonly string BuffEvent_ForcedRelease_Character_Control = "BuffEvent_ForcedRelease_Character_Control";
	//重新控制角色事件
	public static readonly string BuffEvent_ReControl_Character = "BuffEvent_ReControl_Character";
    //外部不作管理，buff自己管理跳转到_Release状态
    public static readonly string BuffEvent_Buff_Has_Error = "BuffEvent_Buff_Has_Error";

	//主机端接受到技能对目标的伤害结算计算结果
	public static readonly string BuffEvent_HostReceiveSkillExportEvent_Damage = "BuffEvent_HostReceiveSkillExportEvent_Damage";
	//主机端接受到技能对目标的治疗结算计算结果
	public static readonly string BuffEvent_HostReceiveSkillExportEvent_Cure = "BuffEvent_HostReceiveSkillExportEvent_Cure";
	//主机端接受到由BUFF发出的对目标伤害的结算计算结果
	public static readonly string BuffEvent_HostReceiveBuffExportEvent_Damage = "BuffEvent_HostReceiveBuffExportEvent_Damage";
	//主机端接受到由BUFF发出的对目标治疗的结算计算结果
	public static readonly string BuffEvent_HostReceiveBuffExportEvent_Cure = "BuffEvent_HostReceiveBuffExportEvent_Cure";

	//吸血事件
	public static readonly string BuffEvent_AbosorbHPEvent = "BuffEvent_AbosorbHPEvent";
}
