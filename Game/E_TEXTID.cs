/// <summary>
/// 界面文字表(UITextStruct)的编号: eTextIdN 即第N条文字.
/// </summary>
public enum E_TEXTID
{
    /// <summary>
    /// Members need not be contiguous or sorted. Only each numeric value matters when a text row is
    /// looked up.
    /// </summary>
    eTextId15231 = 15231,
    eTextId15256 = 15256,
    eTextId15258 = 15258,
    eTextId15390 = 15390,
    eTextId15619 = 15619,
    eTextId15646 = 15646,
    eTextId15647 = 15647,
    eTextId15648 = 15648,
    eTextId15649 = 15649,
    eTextId636 = 636,
    eTextId77266 = 77266,
}
