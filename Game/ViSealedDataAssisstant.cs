/*
 * Returns a type's public and non-public instance fields; for subclasses of ViSealedData it
 * rotates the array so the last four fields come first, e.g. a,b,c,d,e,f becomes c,d,e,f,a,b.
 */
using System;
using System.Reflection;

public static class ViSealedDataAssisstant
{
	public static readonly BindingFlags BindingFlag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	public static FieldInfo[] GetFeilds(Type type)
	{
		if (type.IsSubclassOf(typeof(ViSealedData)))
		{
			FieldInfo[] fields = type.GetFields(BindingFlag);
			FieldInfo[] array = new FieldInfo[fields.Length];
			int count = 4;
			for (int i = count; i < fields.Length; i++)
			{
				array[i] = fields[i - count];
			}
			for (int j = 0; j < count; j++)
			{
				array[j] = fields[fields.Length - count + j];
			}
			return array;
		}
		return type.GetFields(BindingFlag);
	}
}
