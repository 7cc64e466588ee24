/*
 * Serializes ZhenPointDetail as Slot, PlayerInfo via PlayerBasePorpertySerializer, BeginTime, and
 * GuardName via StringSerializer, in that order for writer and readers. Lists are a count followed
 * by each element. The ViStringIStream readers return false at the first step that fails.
 */
using System.Collections.Generic;
public static class ZhenPointDetailSerializer
{
public static void Append(ViOStream OS, ZhenPointDetail value)
{
Int8Serializer.Append(OS, value.Slot);
PlayerBasePorpertySerializer.Append(OS, value.PlayerInfo);
Int64Serializer.Append(OS, value.BeginTime);
// GuardName is the last field, and its encoding comes from StringSerializer.
StringSerializer.Append(OS, value.GuardName);
}
public static void Append(ViOStream OS, List < ZhenPointDetail > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out ZhenPointDetail value)
{
Int8Serializer.Read(IS, out value.Slot);
PlayerBasePorpertySerializer.Read(IS, out value.PlayerInfo);
Int64Serializer.Read(IS, out value.BeginTime);
StringSerializer.Read(IS, out value.GuardName);
}
public static void Read(ViIStream IS, out List<ZhenPointDetail> list)
{
int count;
IS.Read(out count);
// Counts below 0 or above IS.RemainLength give an empty list with no elements read.
if (count < 0 || count > IS.RemainLength)
{
list = new List<ZhenPointDetail>();
return;
}
list = new List<ZhenPointDetail>(count);
for (int i = 0; i < count; i++)
{
ZhenPointDetail var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out ZhenPointDetail value)
{
// Cleared first so every return path leaves value assigned; a failure at BeginTime, for example,
// leaves BeginTime and GuardName at their defaults.
value = default(ZhenPointDetail);
if (!Int8Serializer.Read(IS, out value.Slot))
{
return false;
}
if (!PlayerBasePorpertySerializer.Read(IS, out value.PlayerInfo))
{
return false;
}
if (!Int64Serializer.Read(IS, out value.BeginTime))
{
return false;
}
if (!StringSerializer.Read(IS, out value.GuardName))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<ZhenPointDetail> list)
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
list = new List<ZhenPointDetail>();
for (int i = 0; i < count; i++)
{
ZhenPointDetail var;
// Stops on the first bad element; list keeps the elements read before it and false is returned.
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
