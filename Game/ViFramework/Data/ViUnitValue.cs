/// <summary>
/// 数值表达式选项树
/// </summary>
public class ViUnitValue
{
}

/// <summary>
/// 数值引用表达式选项树
/// </summary>
public class ViUnitRefValue
{
}

/// <summary>
/// 状态条件
/// </summary>
public struct ViStateConditionStruct
{
}
