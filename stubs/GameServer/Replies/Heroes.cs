// The game-server stand-in's replies for heroes, beasts, master gear, inscriptions and the bag (not the
// real server's code). Only what the person chooses is stored as asked and sent back as the entry or
// field the client reads: a hero's mounted wing and activated fates, the beast ridden and the beasts sent
// to fight, an inscription put on or taken off. Everything these windows ask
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

        // UIBloodItem's activate button: the hero (HeroPropertyList's key, its template) and the fate's place in
        // the hero's fate list, kept as that bit of the hero's FateFlag (the client has checked the heroes).
        [Reply("ActiveHeroFate")]
        static void ActiveHeroFate(PlayerCall call)
        {
            int hero = call.Arg<int>(0);
            int fateFlag = call.Session.EntryInt("HeroPropertyList", hero, "FateFlag", 0);
            _StoreEntryFields(call, "HeroPropertyList", hero, "FateFlag=" + (sbyte)(fateFlag | 1 << call.Arg<sbyte>(1)));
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

        // UIBeastMainComp's ride button: the beast ridden (the type argument is always 0).
        [Reply("DominateBeastMount")]
        static void DominateBeastMount(PlayerCall call)
        {
            _StoreRecordField(call, "DominateCommonProperty", "BeastMount", call.Arg<int>(0));
        }

        // UIBeastSkillSetting's save: the beasts sent to fight, in their three places (0: none).
        [Reply("DominateBeastFight")]
        static void DominateBeastFight(PlayerCall call)
        {
            List<int> beasts = call.Arg<List<int>>(0);
            for (int i = 0; i < 3; ++i)
                _StoreRecordField(call, "DominateCommonProperty", "BeastFightList.Element" + i, i < beasts.Count ? beasts[i] : 0);
        }

        // Keeps a field of one of the player's records (player.txt's Record.Field line) and sends it
        // back: the record's property index, the field's slot in the record, its value.
        static void _StoreRecordField(PlayerCall call, string record, string field, object value)
        {
            Session session = call.Session;
            session.Values[record + "." + field] = new List<string> { Wire.Format(value) };
            var node = (ViReceiveDataNode)typeof(PlayerReceiveProperty).GetField(record).GetValue(new PlayerReceiveProperty());
            System.Type valueType;
            ushort slot = Wire.Slot(node.GetType(), field, out valueType);
            ViOStream OS = session.Begin(ViRPCMessage.PROPERTY_UPDATE);
            OS.Append(session.PlayerID);
            OS.Append((byte)node.PropertyIndex);
            OS.Append(slot);
            Wire.AppendValue(OS, valueType, value);
            session.Client.Send();
            session.Log("  -> update " + record + "." + field + " " + Wire.Format(value));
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
