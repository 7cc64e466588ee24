// The game-server stand-in's replies for the game modes (not the real server's code): the activity
// windows' details from the player's operate-activity entries, the choices the person makes stored as
// asked, and each battle mode's enter and clear calls from the request with the client's own result.
// Spins, rewards, costs, sweeps and ranks are decided by the server's rules: they stay logged only.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameServer.Replies
{
    static class Modes
    {
        /// <summary>
        /// A protocol struct with every list empty and every string and nested struct blank: what the
        /// stand-in sends where the server's own configuration would fill it and it holds none.
        /// </summary>
        static T Blank<T>() { return Parse<T>(string.Empty); }

        /// <summary>
        /// A protocol struct from a line of player.txt's server data: its fields as Field=value, a
        /// nested struct's as Field.Sub=value, a list's elements as Field.0=value or Field.0.Sub=value
        /// (Wire.ParseEntry's pairs); what the line leaves out is blank.
        /// </summary>
        static T Parse<T>(string line)
        {
            Dictionary<string, string> fields;
            Wire.ParseEntry(line, false, out fields);
            return (T)_Parse(typeof(T), fields, string.Empty);
        }

        static object _Parse(Type type, Dictionary<string, string> fields, string path)
        {
            string text;
            if (type == typeof(string) || type.IsPrimitive || type.IsEnum)
                return Wire.Convert(fields.TryGetValue(path, out text) ? text : null, type);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                for (int i = 0; _Has(fields, path + "." + i); ++i)
                    list.Add(_Parse(type.GetGenericArguments()[0], fields, path + "." + i));
                return list;
            }
            object value = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                field.SetValue(value, _Parse(field.FieldType, fields, path.Length == 0 ? field.Name : path + "." + field.Name));
            return value;
        }

        static bool _Has(Dictionary<string, string> fields, string path)
        {
            foreach (string key in fields.Keys)
                if (key == path || key.StartsWith(path + "."))
                    return true;
            return false;
        }

        /// <summary>
        /// The type (OperateActivityType) of the player's operate-activity entry of that index, or 0.
        /// </summary>
        static int _ActivityType(PlayerCall call, int index)
        {
            foreach (string line in call.Session.Entries("OperateActivityList"))
            {
                Dictionary<string, string> fields;
                if (Wire.ParseEntry(line, true, out fields) == index.ToString())
                {
                    string type;
                    return fields.TryGetValue("Type", out type) ? int.Parse(type) : 0;
                }
            }
            return 0;
        }

        // A running activity's window asks for its details by the entry's index (LuckyWheelMng,
        // UIMasterSupremacyComponent, UIMasterElementComponent): the detail of the entry's type, the
        // supremacy contest's day as player.txt holds it (ZhuZaiZhengBaDaily).
        [Reply("GetOperateActivityInfo")]
        static void GetOperateActivityInfo(PlayerCall call)
        {
            switch (_ActivityType(call, call.Arg<int>(0)))
            {
                case 106: call.Exec("OnLuckyWheelDetail", Blank<LuckyWheelDetail>()); break;
                case 103: call.Exec("OnZhuZaiZhengBaDetail", Parse<ZhuZaiZhengBaDailyInfo>(call.Session.Value("ZhuZaiZhengBaDaily", string.Empty))); break;
                case 108: call.Exec("OnElementBattleDetail", Blank<ElementBattleDetail>()); break;
            }
        }

        // The eight-day window's button (UIMainComponent.OnEightDayActivity) asks for the festival by
        // the player's EightDayVersionTime: the festival the server holds (player.txt's EightDayFestival
        // days and EightDayChest chests).
        [Reply("FesttivalEightDay")]
        static void FesttivalEightDay(PlayerCall call)
        {
            var festival = new EightDayInfoPropertyList { EightDayDataList = new List<EightDayInfoProperty>(), ChestList = new List<EightDayChestDataInfoProperty>() };
            foreach (string line in call.Session.Entries("EightDayFestival"))
                festival.EightDayDataList.Add(Parse<EightDayInfoProperty>(line));
            foreach (string line in call.Session.Entries("EightDayChest"))
                festival.ChestList.Add(Parse<EightDayChestDataInfoProperty>(line));
            call.Exec("OnFesttivalEightDay", festival);
        }
    }
}
