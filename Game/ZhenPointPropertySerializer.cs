/*
 * Writes ZhenPointProperty as Type, OwnerID and GuardID, and reads them back in that order. Lists
 * are a count followed by each element. Only the ViStringIStream readers report failure, returning
 * false on the first field or element they cannot read.
 */
using System;
using System.Collections.Generic;
public static class ZhenPointPropertySerializer
{
public static void Append(ViOStream OS, ZhenPointProperty value)
{
Int8Serializer.Append(OS, value.Type);
Int64Serializer.Append(OS, value.OwnerID);
Int64Serializer.Append(OS, value.GuardID);
}
public static void Append(ViOStream OS, List < ZhenPointProperty > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out ZhenPointProperty value)
{
Int8Serializer.Read(IS, out value.Type);
Int64Serializer.Read(IS, out value.OwnerID);
Int64Serializer.Read(IS, out value.GuardID);
}
public static void Read(ViIStream IS, out List<ZhenPointProperty> list)
{
int count;
IS.Read(out count);
// A count that is negative or larger than IS.RemainLength returns an empty list; for example,
// count 20 with 6 remaining gives an empty list.
if (count < 0 || count > IS.RemainLength)
{
list = new List<ZhenPointProperty>();
return;
}
list = new List<ZhenPointProperty>(count);
for (int i = 0; i < count; i++)
{
ZhenPointProperty var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out ZhenPointProperty value)
{
value = default(ZhenPointProperty);
if (!Int8Serializer.Read(IS, out value.Type))
{
return false;
}
if (!Int64Serializer.Read(IS, out value.OwnerID))
{
return false;
}
if (!Int64Serializer.Read(IS, out value.GuardID))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<ZhenPointProperty> list)
{
// null stays in list when the count cannot be read or is negative; a count of 0 gives an empty
// list and true.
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
list = new List<ZhenPointProperty>();
for (int i = 0; i < count; i++)
{
ZhenPointProperty var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
