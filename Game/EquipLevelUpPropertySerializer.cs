/*
 * Serializes EquipLevelUpProperty as ID followed by ChangeLevel, and lists of it as a count and
 * then each element, with matching readers for ViIStream and ViStringIStream. Only the
 * ViStringIStream path reports failure, through its bool result.
 */
using System.Collections.Generic;
public static class EquipLevelUpPropertySerializer
{
public static void Append(ViOStream OS, EquipLevelUpProperty value)
{
Int32Serializer.Append(OS, value.ID);
Int16Serializer.Append(OS, value.ChangeLevel);
}
public static void Append(ViOStream OS, List < EquipLevelUpProperty > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out EquipLevelUpProperty value)
{
Int32Serializer.Read(IS, out value.ID);
Int16Serializer.Read(IS, out value.ChangeLevel);
}
public static void Read(ViIStream IS, out List<EquipLevelUpProperty> list)
{
int count;
IS.Read(out count);
// Counts below 0 or above IS.RemainLength fall back to an empty list without consuming elements;
// count 0 also yields an empty list.
if (count < 0 || count > IS.RemainLength)
{
list = new List<EquipLevelUpProperty>();
return;
}
list = new List<EquipLevelUpProperty>(count);
for (int i = 0; i < count; i++)
{
EquipLevelUpProperty var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out EquipLevelUpProperty value)
{
value = default(EquipLevelUpProperty);
if (!Int32Serializer.Read(IS, out value.ID))
{
return false;
}
if (!Int16Serializer.Read(IS, out value.ChangeLevel))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<EquipLevelUpProperty> list)
{
// list stays null when the count is unreadable or negative; a count of 0 yields an empty list and
// true.
list = null;
int count;
if (!IS.Read(out count))
{
return false;
}
if (count < 0)
{
return false;
}
list = new List<EquipLevelUpProperty>();
for (int i = 0; i < count; i++)
{
EquipLevelUpProperty var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
