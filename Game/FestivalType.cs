/// <summary>
/// 活动配置表的编号(ViSealedXMLDB 的 GetData 键)。
/// The key of the share table is not known from the code; every other reader of a sealed XML table
/// reads key 0, so that is the value here.
/// </summary>
public enum FestivalType
{
    ShareType = 0,
}
