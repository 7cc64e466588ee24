using UnityEngine;

/// <summary>
/// 道具生效效果实施结构
/// </summary>
public class ItemUseEffect
{
    /// <summary>
    /// Four raw effect parameters read from the table. Only Value1 has a label.
    /// </summary>
    public int Value1;	// 效果参数
    public int Value2;
    public int Value3;
    public int Value4;
}
