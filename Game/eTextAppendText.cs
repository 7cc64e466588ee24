/// <summary>
/// 天兽战难度未解锁时的提示文字的编号(普通/精英).
/// The numbers are not known: they are numbered in order here.
/// </summary>
public enum eTextAppendText
{
    EN_NORMAL_LOCKED_TEXT,
    EN_ELIT_LOCKED_TEXT,
}
