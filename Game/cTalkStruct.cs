// 语言文字表格.
public class TalkLocalStruct : ViSealedData
{
    public string Name1;// 单机版本的文字表
    /// <summary>
    /// Returns the inherited Name when ConstValue.GameIPFlag.Value is 0, and Name1 for any other
    /// value.
    /// </summary>
    public string _Name
    {
        get
        {
            return ConstValue.GameIPFlag.Value == 0 ? Name : Name1;
        }
    }
}
public class TalkBasicStruct : ViSealedData
{
    public int TalkType;
    /// <summary>
    /// Both keys point at TalkLocalStruct rows.
    /// </summary>
    public ViForeignKey32<TalkLocalStruct> NameID = new ViForeignKey32<TalkLocalStruct>();
    public ViForeignKey32<TalkLocalStruct> TalkID = new ViForeignKey32<TalkLocalStruct>();
    public int NextID;
    public int HeroType;
    public int HeroTemplete;
    public int Scale;
    public int Side;
    public int DelayTime;
    public int LifeTime;
}
