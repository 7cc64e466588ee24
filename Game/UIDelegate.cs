/*
 * Holds only nested delegate types. The generic forms take one or two arguments, and the Bool
 * forms return a decision.
 */
using System;

/// <summary>
/// UI回调委托定义: 窗口/组件之间的通知(无返回值的Dele, 返回判定结果的BoolDele)
/// </summary>
public class UIDelegate
{
    public delegate void Dele();
    public delegate void Dele<T>(T arg);
    public delegate void Dele<T0, T1>(T0 arg0, T1 arg1);

    public delegate bool BoolDele();
    public delegate bool BoolDele<T>(T arg);
}
