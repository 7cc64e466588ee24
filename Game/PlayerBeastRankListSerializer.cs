/*
 * Writes PlayerBeastRankList as RankType, AllRank and Begin, then the List field via
 * PlayerBeastRankSerializer, then SelfRank and SelfValue. Both readers follow that exact order.
 * Lists of the type are a count followed by each element. The ViStringIStream readers stop with
 * false at the first failure, including one inside the nested serializer.
 */
using System.Collections.Generic;
public static class PlayerBeastRankListSerializer
{
public static void Append(ViOStream OS, PlayerBeastRankList value)
{
Int8Serializer.Append(OS, value.RankType);
Int16Serializer.Append(OS, value.AllRank);
Int16Serializer.Append(OS, value.Begin);
// The nested PlayerBeastRankSerializer output comes before SelfRank and SelfValue, so its size
// determines where those two are read.
PlayerBeastRankSerializer.Append(OS, value.List);
Int16Serializer.Append(OS, value.SelfRank);
Int32Serializer.Append(OS, value.SelfValue);
}
public static void Append(ViOStream OS, List < PlayerBeastRankList > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out PlayerBeastRankList value)
{
Int8Serializer.Read(IS, out value.RankType);
Int16Serializer.Read(IS, out value.AllRank);
Int16Serializer.Read(IS, out value.Begin);
PlayerBeastRankSerializer.Read(IS, out value.List);
Int16Serializer.Read(IS, out value.SelfRank);
Int32Serializer.Read(IS, out value.SelfValue);
}
public static void Read(ViIStream IS, out List<PlayerBeastRankList> list)
{
int count;
IS.Read(out count);
// A negative count, or one greater than IS.RemainLength, results in an empty list and no element
// reads.
if (count < 0 || count > IS.RemainLength)
{
list = new List<PlayerBeastRankList>();
return;
}
list = new List<PlayerBeastRankList>(count);
for (int i = 0; i < count; i++)
{
PlayerBeastRankList var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out PlayerBeastRankList value)
{
value = default(PlayerBeastRankList);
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
// If the nested read fails, SelfRank and SelfValue stay at their defaults and false is returned.
if (!PlayerBeastRankSerializer.Read(IS, out value.List))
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
public static bool Read(ViStringIStream IS, out List<PlayerBeastRankList> list)
{
// A missing or negative count returns false with list null; count 0 returns an empty list and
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
list = new List<PlayerBeastRankList>();
for (int i = 0; i < count; i++)
{
PlayerBeastRankList var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
