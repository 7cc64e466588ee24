/*
 * Encodes LingZhenProperty as ID, Type, BeginTime, FinishTime, PointList, SpaceID and Pos, with
 * PointList going through StringSerializer and Pos through ViVector3Serializer. Lists are a count
 * and then each element. The ViIStream readers read blindly apart from the count range check. The
 * ViStringIStream readers return false on the first failed field.
 */
using System;
using System.Collections.Generic;
public static class LingZhenPropertySerializer
{
public static void Append(ViOStream OS, LingZhenProperty value)
{
Int32Serializer.Append(OS, value.ID);
Int8Serializer.Append(OS, value.Type);
Int64Serializer.Append(OS, value.BeginTime);
Int64Serializer.Append(OS, value.FinishTime);
// PointList goes through StringSerializer here, so the fields after it are located by wherever
// that serializer stops.
StringSerializer.Append(OS, value.PointList);
Int32Serializer.Append(OS, value.SpaceID);
ViVector3Serializer.Append(OS, value.Pos);
}
public static void Append(ViOStream OS, List < LingZhenProperty > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out LingZhenProperty value)
{
Int32Serializer.Read(IS, out value.ID);
Int8Serializer.Read(IS, out value.Type);
Int64Serializer.Read(IS, out value.BeginTime);
Int64Serializer.Read(IS, out value.FinishTime);
StringSerializer.Read(IS, out value.PointList);
Int32Serializer.Read(IS, out value.SpaceID);
ViVector3Serializer.Read(IS, out value.Pos);
}
public static void Read(ViIStream IS, out List<LingZhenProperty> list)
{
int count;
IS.Read(out count);
// Counts outside 0..IS.RemainLength give an empty list without reading elements.
if (count < 0 || count > IS.RemainLength)
{
list = new List<LingZhenProperty>();
return;
}
list = new List<LingZhenProperty>(count);
for (int i = 0; i < count; i++)
{
LingZhenProperty var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out LingZhenProperty value)
{
// Cleared first so the out value is assigned on every return path; a failure at FinishTime, for
// instance, leaves PointList, SpaceID and Pos at their defaults.
value = default(LingZhenProperty);
if (!Int32Serializer.Read(IS, out value.ID))
{
return false;
}
if (!Int8Serializer.Read(IS, out value.Type))
{
return false;
}
if (!Int64Serializer.Read(IS, out value.BeginTime))
{
return false;
}
if (!Int64Serializer.Read(IS, out value.FinishTime))
{
return false;
}
if (!StringSerializer.Read(IS, out value.PointList))
{
return false;
}
if (!Int32Serializer.Read(IS, out value.SpaceID))
{
return false;
}
if (!ViVector3Serializer.Read(IS, out value.Pos))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<LingZhenProperty> list)
{
// list is null if no valid count was read.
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
list = new List<LingZhenProperty>();
for (int i = 0; i < count; i++)
{
LingZhenProperty var;
// A failed element returns false with the earlier elements kept in list; for example, count 2
// failing on the second returns one element.
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
