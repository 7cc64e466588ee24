/*
 * Converts DBHeroRank values and lists to and from streams. Append writes HeroID, Power and
 * UpdateTime in that order, and both Read overloads consume the same order. The ViIStream reader
 * has no failure result, while the ViStringIStream reader returns false at the first field it
 * cannot read. A list is written as its count followed by each element.
 */
using System.Collections.Generic;
public static class DBHeroRankSerializer
{
public static void Append(ViOStream OS, DBHeroRank value)
{
Int32Serializer.Append(OS, value.HeroID);
Int32Serializer.Append(OS, value.Power);
Int64Serializer.Append(OS, value.UpdateTime);
}
public static void Append(ViOStream OS, List < DBHeroRank > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out DBHeroRank value)
{
Int32Serializer.Read(IS, out value.HeroID);
Int32Serializer.Read(IS, out value.Power);
Int64Serializer.Read(IS, out value.UpdateTime);
}
public static void Read(ViIStream IS, out List<DBHeroRank> list)
{
int count;
IS.Read(out count);
// A negative count, or one above IS.RemainLength, gives an empty list and no elements are read.
// For example, count 8 with 3 remaining gives an empty list, and this also keeps the capacity on
// the next line bounded.
if (count < 0 || count > IS.RemainLength)
{
list = new List<DBHeroRank>();
return;
}
list = new List<DBHeroRank>(count);
for (int i = 0; i < count; i++)
{
DBHeroRank var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out DBHeroRank value)
{
value = default(DBHeroRank);
if (!Int32Serializer.Read(IS, out value.HeroID))
{
return false;
}
if (!Int32Serializer.Read(IS, out value.Power))
{
return false;
}
if (!Int64Serializer.Read(IS, out value.UpdateTime))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<DBHeroRank> list)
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
list = new List<DBHeroRank>();
for (int i = 0; i < count; i++)
{
DBHeroRank var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
