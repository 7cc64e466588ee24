/*
 * Encodes HeroRankList as RankType, AllRank and Begin, then the List field through
 * HeroRankSerializer, then SelfRank. Lists of HeroRankList are a count plus each element. The
 * ViStringIStream readers return false on the first failed step, including a failure inside
 * HeroRankSerializer, while the ViIStream readers return nothing.
 */
using System.Collections.Generic;
public static class HeroRankListSerializer
{
public static void Append(ViOStream OS, HeroRankList value)
{
Int8Serializer.Append(OS, value.RankType);
Int16Serializer.Append(OS, value.AllRank);
Int16Serializer.Append(OS, value.Begin);
// HeroRankSerializer's output sits between Begin and SelfRank. Any change to its layout shifts
// where SelfRank is read, so both readers depend on it staying in step.
HeroRankSerializer.Append(OS, value.List);
Int16Serializer.Append(OS, value.SelfRank);
}
public static void Append(ViOStream OS, List < HeroRankList > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out HeroRankList value)
{
Int8Serializer.Read(IS, out value.RankType);
Int16Serializer.Read(IS, out value.AllRank);
Int16Serializer.Read(IS, out value.Begin);
HeroRankSerializer.Read(IS, out value.List);
Int16Serializer.Read(IS, out value.SelfRank);
}
public static void Read(ViIStream IS, out List<HeroRankList> list)
{
int count;
IS.Read(out count);
// A count below 0 or above IS.RemainLength returns an empty list before any element is read.
if (count < 0 || count > IS.RemainLength)
{
list = new List<HeroRankList>();
return;
}
list = new List<HeroRankList>(count);
for (int i = 0; i < count; i++)
{
HeroRankList var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out HeroRankList value)
{
value = default(HeroRankList);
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
// A failure inside the nested reader ends this read too, and SelfRank is left at its default.
if (!HeroRankSerializer.Read(IS, out value.List))
{
return false;
}
if (!Int16Serializer.Read(IS, out value.SelfRank))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<HeroRankList> list)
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
list = new List<HeroRankList>();
for (int i = 0; i < count; i++)
{
HeroRankList var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
