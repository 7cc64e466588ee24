/*
 * Serializes PlayerBeastRank from three parts in order: Info through PlayerBasePorpertySerializer,
 * Value, then BeastList through DominateBeastPropertySerializer. The readers call the same
 * serializers in the same order. Lists are a count plus each element. Only the ViStringIStream
 * readers signal failure, by returning false.
 */
using System.Collections.Generic;
public static class PlayerBeastRankSerializer
{
public static void Append(ViOStream OS, PlayerBeastRank value)
{
PlayerBasePorpertySerializer.Append(OS, value.Info);
Int32Serializer.Append(OS, value.Value);
// BeastList is written last through DominateBeastPropertySerializer, so its format is whatever
// that serializer defines.
DominateBeastPropertySerializer.Append(OS, value.BeastList);
}
public static void Append(ViOStream OS, List < PlayerBeastRank > list)
{
int count = list.Count;
OS.Append(count);
foreach (var i in list)
{
Append(OS, i);
}
}
public static void Read(ViIStream IS, out PlayerBeastRank value)
{
PlayerBasePorpertySerializer.Read(IS, out value.Info);
Int32Serializer.Read(IS, out value.Value);
DominateBeastPropertySerializer.Read(IS, out value.BeastList);
}
public static void Read(ViIStream IS, out List<PlayerBeastRank> list)
{
int count;
IS.Read(out count);
// Out-of-range counts (below 0, or above IS.RemainLength) give an empty list.
if (count < 0 || count > IS.RemainLength)
{
list = new List<PlayerBeastRank>();
return;
}
list = new List<PlayerBeastRank>(count);
for (int i = 0; i < count; i++)
{
PlayerBeastRank var;
Read(IS, out var);
list.Add(var);
}
}
public static bool Read(ViStringIStream IS, out PlayerBeastRank value)
{
// value starts at default so the out parameter is always assigned; a failed Info read returns
// false before Value or BeastList are touched.
value = default(PlayerBeastRank);
if (!PlayerBasePorpertySerializer.Read(IS, out value.Info))
{
return false;
}
if (!Int32Serializer.Read(IS, out value.Value))
{
return false;
}
if (!DominateBeastPropertySerializer.Read(IS, out value.BeastList))
{
return false;
}
return true;
}
public static bool Read(ViStringIStream IS, out List<PlayerBeastRank> list)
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
list = new List<PlayerBeastRank>();
for (int i = 0; i < count; i++)
{
PlayerBeastRank var;
if (!Read(IS, out var))
{
return false;
}
list.Add(var);
}
return true;
}
}
