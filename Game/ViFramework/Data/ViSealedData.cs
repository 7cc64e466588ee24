/// <summary>
/// 数据表的一行。基类的四个字段在ViSealedDataAssisstant.GetFeilds中排在最前
/// </summary>
public class ViSealedData
{
    /// <summary>
    /// Must be positive and unique per table for ViSealedDB to index the row.
    /// </summary>
    public int ID;
    public string Name;
    public string Note;
    public ViSealDataState State;
}
