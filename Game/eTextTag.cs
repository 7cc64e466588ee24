/// <summary>
/// 时间格式文字的编号: "{0}分钟" / "{0}秒".
/// The numbers are not known: they are numbered in order here.
/// </summary>
public enum eTextTag
{
    E_MIN,
    E_SEC,
}
