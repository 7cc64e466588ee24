/// <summary>
/// 单位数值表达式选项树(物品修正值、技能消耗的数值部分); 目前没有调用方读写它的内容
/// </summary>
public class ViUnitValue
{
}

/// <summary>
/// 单位数值引用表达式选项树(引用另一单位属性的数值部分)
/// </summary>
public class ViUnitRefValue
{
}
