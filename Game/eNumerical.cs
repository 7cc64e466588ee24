/// <summary>
/// 数组下标用的数字.
/// </summary>
public enum eNumerical
{
    ZERO = 0,
    ONE = 1,
    TWO = 2,
}
