/*
 * Fills an object from one XML element by reflection. Each field whose name matches an attribute
 * is first parsed from text through Parse. Then child elements named after fields are read
 * recursively into nested objects, or into successive entries of array wrappers. Parse turns text
 * into strings, enums, primitives, space-separated primitive arrays or Value wrappers. It returns
 * null for anything it cannot build, which leaves the field untouched.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

/// <summary>
/// 按字段读一行XML数据：属性名为字段名，数组(ViStaticArray)的元素用空格分开，外键(ViForeignKey32)、
/// 枚举包装(ViEnum32/ViMask32)的值为整数。没有属性的字段保持默认。
/// 复合字段写成行的子元素，元素名为字段名：结构(如触发器的坐标 Pos)读入其属性，元素为类的数组(如技能的伤害效果
/// Effects)按次序读入数组的各个元素
/// </summary>
public static class ViSealedDataReader
{
    public static void Read(XmlElement element, FieldInfo[] fields, object data)
    {
        foreach (FieldInfo field in fields)
        {
            XmlAttribute attribute = element.Attributes[field.Name];
            if (attribute == null)
            {
                // 二进制表的行每列都有: 没有属性的外键、枚举包装同样有, 值为0
                if (field.GetValue(data) == null && !field.FieldType.IsArray && field.FieldType.GetField("Value", ViSealedDataAssisstant.BindingFlag) != null)
                {
                    field.SetValue(data, Activator.CreateInstance(field.FieldType));
                }
                continue;
            }
            object value = Parse(field.FieldType, attribute.Value);
            if (value != null)
            {
                field.SetValue(data, value);
            }
        }
        // next[i] counts how many child elements have already filled array field i: the first
        // Effects element goes to entry 0, the second to entry 1, and extras beyond the array
        // length are ignored.
        int[] next = new int[fields.Length];
        foreach (XmlNode node in element.ChildNodes)
        {
            XmlElement item = node as XmlElement;
            int index = item == null ? -1 : Array.FindIndex(fields, f => f.Name == item.Name);
            if (index < 0)
            {
                continue;
            }
            // A null field gets a new instance. For a struct the boxed copy is edited and then
            // stored back with SetValue after Read.
            object value = fields[index].GetValue(data) ?? Activator.CreateInstance(fields[index].FieldType);
            if (ViArrayParser.IsArray(value.GetType()))
            {
                if (next[index] < ViArrayParser.GetLength(value))
                {
                    object entry = ViArrayParser.GetObject(value, next[index]++);
                    // Entries are changed in place through the returned object, with no
                    // write-back.
                    Read(item, entry.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance), entry);
                }
                continue;
            }
            Read(item, value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance), value);
            fields[index].SetValue(data, value);
        }
    }

    public static object Parse(Type type, string text)
    {
        if (type == typeof(string))
        {
            return text;
        }
        if (type.IsEnum)
        {
            // Enum.Parse accepts member names or numbers and throws on unknown text; Convert below
            // throws on bad numbers.
            return Enum.Parse(type, text);
        }
        if (type.IsPrimitive)
        {
            // The invariant culture makes "1.5" parse the same whatever the machine locale.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        // The instance is created before the array and wrapper checks, so those types need a
        // parameterless constructor.
        object obj = Activator.CreateInstance(type);
        if (ViArrayParser.IsArray(type))
        {
            // 数组只读简单元素
            Type elementType = type.GetGenericArguments()[0];
            if (!elementType.IsPrimitive && !elementType.IsEnum && elementType != typeof(string))
            {
                return null;
            }
            // RemoveEmptyEntries collapses repeated spaces: "1  2 3" gives three elements, and an
            // empty string gives a zero-length array.
            string[] parts = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The wrapper's backing array is replaced through its _values field, then filled entry
            // by entry with SetObject.
            type.GetField("_values", ViSealedDataAssisstant.BindingFlag).SetValue(obj, Array.CreateInstance(elementType, parts.Length));
            for (int i = 0; i < parts.Length; ++i)
            {
                ViArrayParser.SetObject(obj, i, Parse(elementType, parts[i]));
            }
            return obj;
        }
        // 外键与枚举包装：值放在Value字段
        FieldInfo valueField = type.GetField("Value", ViSealedDataAssisstant.BindingFlag);
        if (valueField == null)
        {
            return null;
        }
        // The text is parsed as the Value field's own type, so "7" for a ViForeignKey32 sets Value
        // to 7.
        valueField.SetValue(obj, Parse(valueField.FieldType, text));
        return obj;
    }
}
