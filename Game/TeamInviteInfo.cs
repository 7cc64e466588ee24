/// <summary>
/// A team invite record holding ID, name, arena, team type and time.
/// </summary>
public struct TeamInviteInfo
{
    public long ID;
    public string Name;
    public sbyte Arena;
    public TeamTypeStruct TeamType;
    public long Time;
}
