/*
 * Writes and reads EquipAchieveProperty as ID, Flag, then IsDone, and lists as a count followed by
 * that many elements. The ViIStream readers return nothing, while the ViStringIStream readers stop
 * with false at the first field or element that fails. Append and both readers must keep one field
 * order.
 */
using System.Collections.Generic;
public static class EquipAchievePropertySerializer
{
public static void Append(ViOStream OS, EquipAchieveProperty value)
{
Int32Serializer.Append(OS, value.ID);
Int32Serializer.Append(OS, value.Flag);
Int8Serializer.Append(OS, value.IsDone);
}
public static void Append(ViOStream OS, List < EquipAchieveProperty > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out EquipAchieveProperty value)
{
Int32Serializer.Read(IS, out value.ID);
Int32Serializer.Read(IS, out value.Flag);
Int8Serializer.Read(IS, out value.IsDone);
}
public static void Read(ViIStream IS, out List<EquipAchieveProperty> list)
{
int count;
IS.Read(out count);
if (count < 0 || count > IS.RemainLength)
{
list = new List<EquipAchieveProperty>();
return;
}
list = new List<EquipAchieveProperty>(count);
for (int i = 0; i < count; i++)
{
EquipAchieveProperty var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out EquipAchieveProperty value)
{
// value is cleared first so the out parameter is assigned even on an early return; fields read
// before a failure keep their values.
value = default(EquipAchieveProperty);
if (!Int32Serializer.Read(IS, out value.ID))
{
return false;
}
if (!Int32Serializer.Read(IS, out value.Flag))
{
return false;
}
if (!Int8Serializer.Read(IS, out value.IsDone))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<EquipAchieveProperty> list)
{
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
list = new List<EquipAchieveProperty>();
for (int i = 0; i < count; i++)
{
EquipAchieveProperty var;
// A failing element returns false while list still holds the elements already read. For example,
// count 3 failing on the second element leaves one element.
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
