/// <summary>
/// 指向一张XML哈希数据表(ViSealedXMLHashDB)一行的外键；
/// Value 由 ViBinaryReader.InitForeignKey 取紧挨在它前面的整数字段填入。
/// </summary>
public class ViForeignKeyXMLHashDB<DataT, DataCollectT> where DataT : ViSealedXMLDataKey, new() where DataCollectT : ViSealedXMLDataCollectBase<DataT>, new()
{
    /// <summary>
    /// Row ID of the target row. ToString prints only this number, and Data looks the row up on
    /// every read instead of caching it.
    /// </summary>
    public int Value;

    //指向的行(读它时表才载入)，找不到时为表的默认行
    public DataT Data { get { return ViSealedXMLHashDB<DataT, DataCollectT>.Data(Value); } }

    public override string ToString() { return Value.ToString(); }
}
