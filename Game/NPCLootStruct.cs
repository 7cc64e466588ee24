// NPC 掉落信息 
public class NPCLootStruct
  {
  	/// <summary>
  	/// Unlike the other records, this is a plain class holding only integers.
  	/// </summary>
  	public int Exp;  //随机经验
    public int Loots;  //掉落道具
    public int Reserve_2;
    public int Reserve_3;
    public int Reserve_4;
    public int Reserve_5;
    public int Reserve_6;  
}
