using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

/// <summary>
/// 按字段读一行XML数据：属性名为字段名，数组(ViStaticArray)的元素用空格分开，外键(ViForeignKey32)、
/// 枚举包装(ViEnum32/ViMask32)的值为整数。没有属性的字段保持默认。
/// 元素为类的数组(如技能的伤害效果 Effects)写成行的子元素，元素名为字段名，按次序读入数组的各个元素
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
                continue;
            }
            object value = Parse(field.FieldType, attribute.Value);
            if (value != null)
            {
                field.SetValue(data, value);
            }
        }
        int[] next = new int[fields.Length];
        foreach (XmlNode node in element.ChildNodes)
        {
            // 类字段(如英雄的战斗属性 BattleAtt)写成名为字段名的子元素，子元素的属性为它的各字段
            FieldInfo record = Array.Find(fields, f => f.Name == node.Name && f.FieldType.IsClass && f.FieldType != typeof(string) && !ViArrayParser.IsArray(f.FieldType));
            if (node is XmlElement && record != null && record.GetValue(data) != null)
            {
                Read((XmlElement)node, record.FieldType.GetFields(BindingFlags.Public | BindingFlags.Instance), record.GetValue(data));
                continue;
            }
            XmlElement item = node as XmlElement;
            int index = item == null ? -1 : Array.FindIndex(fields, f => f.Name == item.Name);
            object array = index < 0 ? null : fields[index].GetValue(data);
            if (array == null || !ViArrayParser.IsArray(array.GetType()) || next[index] >= ViArrayParser.GetLength(array))
            {
                continue;
            }
            object entry = ViArrayParser.GetObject(array, next[index]++);
            Read(item, entry.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance), entry);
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
            return Enum.Parse(type, text);
        }
        if (type.IsPrimitive)
        {
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        object obj = Activator.CreateInstance(type);
        if (ViArrayParser.IsArray(type))
        {
            // 数组只读简单元素
            Type elementType = type.GetGenericArguments()[0];
            if (!elementType.IsPrimitive && !elementType.IsEnum && elementType != typeof(string))
            {
                return null;
            }
            string[] parts = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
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
        valueField.SetValue(obj, Parse(valueField.FieldType, text));
        return obj;
    }
}
