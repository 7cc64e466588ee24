/*
 * Bundles a ViUnitValue and a ViUnitRefValue, both created with the instance, so neither starts as
 * null.
 */
using UnityEngine;

public class ItemModValue
{
    /// 数值表达式选项树
    public ViUnitValue Value = new ViUnitValue();
    /// 数值引用表达式选项树
    public ViUnitRefValue RefValue = new ViUnitRefValue();
}
