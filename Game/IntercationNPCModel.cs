/// <summary>
/// 场景里一个可交互NPC的数据 (服务器下发的NPC信息, 由交互NPC管理按ID保存).
/// </summary>
public class IntercationNPCModel
{
    /// NPC编号 (NPCIndex).
    public int ID;
    public IntercationType Type;
    /// 所在触发区 (触发组ID, 除以10000得到组).
    public int TriggerID;
    /// 服务器动态添加的NPC.
    public bool IsDynamic;
    public int Level;
    /// 开启需要的玩家等级.
    public int NeedLevel;
    /// 藏宝精英怪ID.
    public int TreasureEliteID;
}
