/*
 * Walks the row's fields in the order GetFeilds returns and pairs each field with the one before
 * it. When an int field is followed by a generic type whose name starts with ViForeignKey and
 * which has an int Value field, the int is copied into that key's Value, creating the key object
 * if the field is null. For example, fields SkillID (int) then Skill (ViForeignKey32<T>) give
 * Skill.Value equal to SkillID.
 */
using System.Reflection;

/// <summary>
/// 数据行的外键初始化
/// </summary>
public static class ViBinaryReader
{
    /// <summary>
    /// 外键字段取紧挨在它前面的整数字段(XML里读到的ID)为值
    /// </summary>
    public static void InitForeignKey(object data)
    {
        FieldInfo[] fields = ViSealedDataAssisstant.GetFeilds(data.GetType());
        for (int i = 1; i < fields.Length; ++i)
        {
            FieldInfo field = fields[i];
            FieldInfo keyField = fields[i - 1];
            if (keyField.FieldType != typeof(int) || !field.FieldType.IsGenericType)
            {
                continue;
            }
            FieldInfo valueField = field.FieldType.GetField("Value");
            if (valueField == null || valueField.FieldType != typeof(int) || !field.FieldType.Name.StartsWith("ViForeignKey"))
            {
                continue;
            }
            object foreignKey = field.GetValue(data) ?? System.Activator.CreateInstance(field.FieldType);
            valueField.SetValue(foreignKey, keyField.GetValue(data));
            field.SetValue(data, foreignKey);
        }
    }
}
