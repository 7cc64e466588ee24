/*
 * Encodes PlayerRankList as RankType, AllRank and Begin, then the List field through
 * PlayerRankSerializer, then SelfRank and SelfValue. Lists of it are a count and the elements. The
 * ViIStream readers return nothing and guard only the list count. The ViStringIStream readers
 * return false at the first unreadable field or element.
 */
using System.Collections.Generic;
public static class PlayerRankListSerializer
{
public static void Append(ViOStream OS, PlayerRankList value)
{
Int8Serializer.Append(OS, value.RankType);
Int16Serializer.Append(OS, value.AllRank);
Int16Serializer.Append(OS, value.Begin);
// Everything after this call is positioned by PlayerRankSerializer's output, so its format has to
// match in both writer and readers.
PlayerRankSerializer.Append(OS, value.List);
Int16Serializer.Append(OS, value.SelfRank);
Int32Serializer.Append(OS, value.SelfValue);
}
public static void Append(ViOStream OS, List < PlayerRankList > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out PlayerRankList value)
{
Int8Serializer.Read(IS, out value.RankType);
Int16Serializer.Read(IS, out value.AllRank);
Int16Serializer.Read(IS, out value.Begin);
PlayerRankSerializer.Read(IS, out value.List);
Int16Serializer.Read(IS, out value.SelfRank);
Int32Serializer.Read(IS, out value.SelfValue);
}
public static void Read(ViIStream IS, out List<PlayerRankList> list)
{
int count;
IS.Read(out count);
// If count is negative or exceeds IS.RemainLength, an empty list is returned before the loop.
if (count < 0 || count > IS.RemainLength)
{
list = new List<PlayerRankList>();
return;
}
list = new List<PlayerRankList>(count);
for (int i = 0; i < count; i++)
{
PlayerRankList var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out PlayerRankList value)
{
value = default(PlayerRankList);
if (!Int8Serializer.Read(IS, out value.RankType))
{
return false;
}
if (!Int16Serializer.Read(IS, out value.AllRank))
{
return false;
}
if (!Int16Serializer.Read(IS, out value.Begin))
{
return false;
}
// A nested failure returns false, leaving SelfRank and SelfValue at their default values.
if (!PlayerRankSerializer.Read(IS, out value.List))
{
return false;
}
if (!Int16Serializer.Read(IS, out value.SelfRank))
{
return false;
}
if (!Int32Serializer.Read(IS, out value.SelfValue))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<PlayerRankList> list)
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
// Past the count check list is non-null, so a later failure returns false with a partial list
// rather than null.
list = new List<PlayerRankList>();
for (int i = 0; i < count; i++)
{
PlayerRankList var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
