/*
 * Writes LingZhenBase as ID, Type, BeginTime, PointNum, DefenceBeginTime, SpaceID and Pos in that
 * order, and reads the fields back in the same sequence. Lists are a count followed by each
 * element. The ViIStream readers give no failure signal and range-check only the list count. The
 * ViStringIStream readers return false as soon as any of the seven fields or any element fails.
 */
using System;
using System.Collections.Generic;
public static class LingZhenBaseSerializer
{
public static void Append(ViOStream OS, LingZhenBase value)
{
Int32Serializer.Append(OS, value.ID);
Int8Serializer.Append(OS, value.Type);
Int64Serializer.Append(OS, value.BeginTime);
Int16Serializer.Append(OS, value.PointNum);
Int64Serializer.Append(OS, value.DefenceBeginTime);
Int32Serializer.Append(OS, value.SpaceID);
// Pos goes through ViVector3Serializer, so its layout is defined there.
ViVector3Serializer.Append(OS, value.Pos);
}
public static void Append(ViOStream OS, List < LingZhenBase > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
/// <summary>
/// Reading through out field arguments assigns the whole struct, so every field of LingZhenBase has
/// to appear in this list.
/// </summary>
public static void Read(ViIStream IS, out LingZhenBase value)
{
Int32Serializer.Read(IS, out value.ID);
Int8Serializer.Read(IS, out value.Type);
Int64Serializer.Read(IS, out value.BeginTime);
Int16Serializer.Read(IS, out value.PointNum);
Int64Serializer.Read(IS, out value.DefenceBeginTime);
Int32Serializer.Read(IS, out value.SpaceID);
ViVector3Serializer.Read(IS, out value.Pos);
}
public static void Read(ViIStream IS, out List<LingZhenBase> list)
{
int count;
IS.Read(out count);
// Counts that are negative or larger than IS.RemainLength give an empty list and skip the loop.
if (count < 0 || count > IS.RemainLength)
{
list = new List<LingZhenBase>();
return;
}
list = new List<LingZhenBase>(count);
for (int i = 0; i < count; i++)
{
LingZhenBase var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out LingZhenBase value)
{
// Starting from default means a failure on, say, SpaceID returns false with ID through
// DefenceBeginTime filled in and SpaceID and Pos left at their defaults.
value = default(LingZhenBase);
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
if (!Int16Serializer.Read(IS, out value.PointNum))
{
return false;
}
if (!Int64Serializer.Read(IS, out value.DefenceBeginTime))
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
public static bool Read(ViStringIStream IS, out List<LingZhenBase> list)
{
// On failure list is null if the count was bad; otherwise it holds the elements read before the
// failing one.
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
list = new List<LingZhenBase>();
for (int i = 0; i < count; i++)
{
LingZhenBase var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
