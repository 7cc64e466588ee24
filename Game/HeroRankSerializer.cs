/*
 * Serializes HeroRank by chaining three writers: PlayerBasePorpertySerializer for PlayerInfo,
 * HeroBasePropertySerializer for Info, then Power. The readers call the same serializers in the
 * same order, so the layout depends on those two classes. Lists are a count followed by the
 * elements.
 */
using System.Collections.Generic;
public static class HeroRankSerializer
{
public static void Append(ViOStream OS, HeroRank value)
{
PlayerBasePorpertySerializer.Append(OS, value.PlayerInfo);
HeroBasePropertySerializer.Append(OS, value.Info);
Int32Serializer.Append(OS, value.Power);
}
public static void Append(ViOStream OS, List < HeroRank > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
/// <summary>
/// Each field is assigned through its own out argument. That only works for a struct whose fields
/// are all assigned here, so a field added to HeroRank must also be read here.
/// </summary>
public static void Read(ViIStream IS, out HeroRank value)
{
PlayerBasePorpertySerializer.Read(IS, out value.PlayerInfo);
HeroBasePropertySerializer.Read(IS, out value.Info);
Int32Serializer.Read(IS, out value.Power);
}
public static void Read(ViIStream IS, out List<HeroRank> list)
{
int count;
IS.Read(out count);
// Invalid counts (negative, or more than IS.RemainLength) produce an empty list instead of
// elements.
if (count < 0 || count > IS.RemainLength)
{
list = new List<HeroRank>();
return;
}
list = new List<HeroRank>(count);
for (int i = 0; i < count; i++)
{
HeroRank var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out HeroRank value)
{
value = default(HeroRank);
if (!PlayerBasePorpertySerializer.Read(IS, out value.PlayerInfo))
{
return false;
}
if (!HeroBasePropertySerializer.Read(IS, out value.Info))
{
return false;
}
if (!Int32Serializer.Read(IS, out value.Power))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<HeroRank> list)
{
// null is returned on an unreadable or negative count. After that, a failed element returns false
// with a partly filled list.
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
list = new List<HeroRank>();
for (int i = 0; i < count; i++)
{
HeroRank var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
