// 日常任务战利品表.
public class NPCTaskStruct : ViSealedData
{
    public ViEnum32<NPCTaskWinData> NPCTaskID;     //奖励ID.
    /// <summary>
    /// Key of the MonsterBasic row for the NPC tied to this reward.
    /// </summary>
    public ViForeignKey32<MonsterBasic> NPC = new ViForeignKey32<MonsterBasic>();     //NPC.
}
