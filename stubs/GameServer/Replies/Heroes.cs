// The game-server stand-in's replies for heroes, beasts, master gear, inscriptions and the bag (not the
// real server's code). Only what the person chooses is stored as asked and sent back as the entry the
// client reads: a hero's mounted wing, an inscription put on or taken off. Everything these windows ask
// that the server decides by its rules (LevelUpHero, LevelUpServantStar, CombineServant, SaleItem,
// UseItem, DominateBeastLevelUp, SkyBlesslevelUp, ...) has no reply here: it stays logged with its
// decoded arguments and unanswered.
using System.Collections.Generic;

namespace GameServer.Replies
{
    static class Heroes
    {
        // UIHeroWingComp's show-wing box: the hero (HeroPropertyList's key, its template) and the wing look.
        [Reply("HeroMountWing")]
        static void HeroMountWing(PlayerCall call)
        {
            _StoreEntryFields(call, "HeroPropertyList", call.Arg<int>(0), "Wing.MountWing=" + call.Arg<sbyte>(1));
        }

        // UISelfPlateComponent's put-on button: the inscription, its column (NameplateType) and 1-based slot.
        [Reply("InscriptionPutOn")]
        static void InscriptionPutOn(PlayerCall call)
        {
            _StoreEntryFields(call, "InscriptionItemList", call.Arg<int>(0),
                "PutOnType=" + call.Arg<sbyte>(1) + " PutOnSlot=" + call.Arg<sbyte>(2));
        }

        // UINameplateCpt's take-off: the inscription goes back to the bag.
        [Reply("InscriptionPutOff")]
        static void InscriptionPutOff(PlayerCall call)
        {
            _StoreEntryFields(call, "InscriptionItemList", call.Arg<int>(0), "PutOnType=0 PutOnSlot=0");
        }

        // Keeps the named fields in the entry's start line (when the player holds the entry) and sends
        // them back as a MOD of that entry.
        static void _StoreEntryFields(PlayerCall call, string field, int key, string fields)
        {
            List<string> lines;
            if (!call.Session.Values.TryGetValue(field, out lines))
                return;
            int index = lines.FindIndex(line => line.Split(' ')[0] == key.ToString());
            if (index < 0)
                return;
            foreach (string pair in fields.Split(' '))
            {
                string name = pair.Substring(0, pair.IndexOf('=') + 1);
                List<string> parts = new List<string>(lines[index].Split(' '));
                int at = parts.FindIndex(part => part.StartsWith(name));
                if (at < 0)
                    parts.Add(pair);
                else
                    parts[at] = pair;
                lines[index] = string.Join(" ", parts);
            }
            call.UpdateEntry(field, ViDataArrayOperator.MOD, key, fields);
        }
    }
}
