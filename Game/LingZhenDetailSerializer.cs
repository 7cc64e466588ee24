/*
 * Serializes LingZhenDetail as ID, Type and BeginTime, followed by PointList, which is handled by
 * ZhenPointDetailSerializer. Every reader mirrors that order. Lists are a count plus the elements.
 * Only the ViStringIStream readers report failure, by returning false and stopping at the first
 * step that fails.
 */
using System;
using System.Collections.Generic;
public static class LingZhenDetailSerializer
{
public static void Append(ViOStream OS, LingZhenDetail value)
{
Int32Serializer.Append(OS, value.ID);
Int8Serializer.Append(OS, value.Type);
Int64Serializer.Append(OS, value.BeginTime);
// PointList's bytes come from ZhenPointDetailSerializer, so this layout changes whenever that one
// does.
ZhenPointDetailSerializer.Append(OS, value.PointList);
}
public static void Append(ViOStream OS, List < LingZhenDetail > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out LingZhenDetail value)
{
Int32Serializer.Read(IS, out value.ID);
Int8Serializer.Read(IS, out value.Type);
Int64Serializer.Read(IS, out value.BeginTime);
ZhenPointDetailSerializer.Read(IS, out value.PointList);
}
public static void Read(ViIStream IS, out List<LingZhenDetail> list)
{
int count;
IS.Read(out count);
// A negative count, or one above IS.RemainLength, returns an empty list; for example, count 50
// with 10 remaining gives none.
if (count < 0 || count > IS.RemainLength)
{
list = new List<LingZhenDetail>();
return;
}
list = new List<LingZhenDetail>(count);
for (int i = 0; i < count; i++)
{
LingZhenDetail var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out LingZhenDetail value)
{
value = default(LingZhenDetail);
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
// A failure inside ZhenPointDetailSerializer makes this whole value read return false.
if (!ZhenPointDetailSerializer.Read(IS, out value.PointList))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<LingZhenDetail> list)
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
list = new List<LingZhenDetail>();
for (int i = 0; i < count; i++)
{
LingZhenDetail var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
