/*
 * Keeps three registries keyed by the exact runtime type of an array wrapper: length, element read
 * and element write functions. IsArray checks only the length registry, while the Get and Set
 * calls look up obj.GetType(). A type must therefore register all three, and a derived type does
 * not match its base type's entries. ViSealedDataReader uses these functions to fill array fields.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 数组类型的解析登记。每种数组类型(如ViStaticArray&lt;T&gt;)在静态构造时登记自己的长度、取值、设值函数
/// </summary>
public static class ViArrayParser
{
    public delegate int LengthParser(object obj);
    public delegate object GetObjectParser(object obj, int index);
    public delegate bool SetObjectParser(object obj, int index, object newValue);

    /// <summary>
    /// A later Register for the same type replaces the earlier function.
    /// </summary>
    public static void Register(Type type, LengthParser parser) { _lengthParsers[type] = parser; }
    public static void Register(Type type, GetObjectParser parser) { _getParsers[type] = parser; }
    public static void Register(Type type, SetObjectParser parser) { _setParsers[type] = parser; }

    //是否为登记过的数组类型
    public static bool IsArray(Type type) { return _lengthParsers.ContainsKey(type); }

    public static int GetLength(object obj) { return _lengthParsers[obj.GetType()](obj); }
    public static object GetObject(object obj, int index) { return _getParsers[obj.GetType()](obj, index); }
    public static bool SetObject(object obj, int index, object newValue) { return _setParsers[obj.GetType()](obj, index, newValue); }

    private static Dictionary<Type, LengthParser> _lengthParsers = new Dictionary<Type, LengthParser>();
    private static Dictionary<Type, GetObjectParser> _getParsers = new Dictionary<Type, GetObjectParser>();
    private static Dictionary<Type, SetObjectParser> _setParsers = new Dictionary<Type, SetObjectParser>();
}
