// The game-server stand-in's replies for the game modes (not the real server's code): the activity
// windows' details from the player's operate-activity entries, the choices the person makes stored as
// asked, and each battle mode's enter and clear calls from the request with the client's own result.
// Spins, rewards, costs, sweeps and ranks are decided by the server's rules: they stay logged only.
using System;
using System.Collections.Generic;
using System.Reflection;
using TLProtocol.Data;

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
        internal static T Parse<T>(string line)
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
            return call.Session.EntryInt("OperateActivityList", index, "Type", 0);
        }

        // A running activity's window asks for its details by the entry's index (LuckyWheelMng,
        // UIMasterSupremacyComponent, UIMasterElementComponent): the detail of the entry's type, the
        // supremacy contest's day as player.txt holds it (ZhuZaiZhengBaDaily).
        [Reply("GetOperateActivityInfo")]
        static void GetOperateActivityInfo(PlayerCall call)
        {
            switch (_ActivityType(call, call.Arg<int>(0)))
            {
                case (int)OperateActivityType.LUCKY_WHEEL: call.Exec("OnLuckyWheelDetail", Blank<LuckyWheelDetail>()); break;
                case (int)OperateActivityType.ZHUZAIZHENGBA: call.Exec("OnZhuZaiZhengBaDetail", Parse<ZhuZaiZhengBaDailyInfo>(call.Session.Value("ZhuZaiZhengBaDaily", string.Empty))); break;
                case (int)OperateActivityType.ELEMENT_BATTLE: Element.Detail(call); break;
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

        #region battle modes

        /// <summary>
        /// The space a battle mode is fought in, by its battle type (IntercationType): player.txt's
        /// ModeSpace lines (the type, then the space); 0 where the server holds none.
        /// </summary>
        static int _ModeSpace(Session session, int battleType)
        {
            foreach (string line in session.Entries("ModeSpace"))
            {
                string[] pair = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (pair.Length == 2 && pair[0] == battleType.ToString())
                    return int.Parse(pair[1]);
            }
            return 0;
        }

        // The arena's opponents (ArenaData.RequestArenaBaseInfo): the accounts the stand-in knows, the
        // player among them, ranked in the order they came; their power is the server's to work out.
        [Reply("SelectPvpTargets")]
        static void SelectPvpTargets(PlayerCall call)
        {
            var targets = new List<AckPvpTargetProperty>();
            foreach (Session s in call.Session.Known())
            {
                var heroes = new List<HeroBaseProperty>();
                foreach (string entry in s.Entries("HeroPropertyList"))
                    heroes.Add(Parse<HeroBaseProperty>(entry));
                var info = new PlayerBasePorperty
                {
                    PlayerID = (long)s.PlayerID,
                    ShowID = s.Int("Avartar"),
                    PlayerName = s.Value("PlayerName", string.Empty),
                    Level = s.Int("Level"),
                    VipLv = (short)s.Int("VIPLevel"),
                    GuildName = string.Empty,
                    HeroList = heroes.GetRange(0, Math.Min(4, heroes.Count)),
                };
                targets.Add(new AckPvpTargetProperty { Info = info, PvpRank = (uint)targets.Count + 1 });
            }
            call.Exec("OnSelectPvpTargets", targets.Find(t => t.Info.PlayerID == (long)call.Session.PlayerID), targets);
        }

        // A defence line-up (the formation's save for the arena's defence, the ladder ...): stored as
        // asked under its form type, as the player's SpaceServantPropertyList entry the client reads.
        [Reply("SaveDefenceForm")]
        static void SaveDefenceForm(PlayerCall call)
        {
            StoreForm(call, call.Arg<short>(0), call.Arg<BattleForm>(1));
        }

        // A line-up stored as asked under its form type (the defence's, the expedition's fight, Expedition.cs).
        internal static void StoreForm(PlayerCall call, short type, BattleForm form)
        {
            string fields = "TemplateId=" + type + " BeastID=" + form.BeastID;
            for (int i = 0; i < form.HeroList.Count; ++i)
                fields += " Servants." + i + "=" + form.HeroList[i];
            List<string> lines;
            if (!call.Session.Values.TryGetValue("SpaceServantPropertyList", out lines))
                call.Session.Values["SpaceServantPropertyList"] = lines = new List<string>();
            lines.RemoveAll(line => line.StartsWith(type + " "));
            lines.Add(type + " " + fields);
            call.UpdateEntry("SpaceServantPropertyList", ViDataArrayOperator.ADD_BACK, (int)type, fields);
        }

        // A player's details (the arena's opponent, UIArenaMainCpt.OnClickShowInfo): the account the request
        // names among those the stand-in knows, as it holds it (name, level, VIP, avatar, heroes, saved line-ups
        // with their heroes; power and ranks are the server's to work out), for the window the request names.
        [Reply("ShowOtherDetail")]
        static void ShowOtherDetail(PlayerCall call)
        {
            Session target = call.Session.Known().Find(s => s.PlayerID == call.Arg<ulong>(0));
            if (target == null)
                return;
            var heroes = new List<HeroProperty>();
            foreach (string entry in target.Entries("HeroPropertyList"))
                heroes.Add(Battle._Hero(entry));
            var forms = new List<BaseFormation>();
            foreach (string line in target.Entries("SpaceServantPropertyList"))
            {
                Dictionary<string, string> fields;
                var form = new BaseFormation { Type = int.Parse(Wire.ParseEntry(line, true, out fields)), HeroList = new List<HeroBaseProperty>() };
                foreach (KeyValuePair<string, string> field in fields)
                    if (field.Key.StartsWith("Servants."))
                        foreach (string entry in target.Entries("HeroPropertyList"))
                            if (Battle._Hero(entry).TemplateId == int.Parse(field.Value))
                                form.HeroList.Add(Parse<HeroBaseProperty>(entry));
                forms.Add(form);
            }
            BattleHeroInfo info = Blank<BattleHeroInfo>();
            info.HeroList = heroes;
            call.Exec("OnShowOtherDetail", call.Arg<short>(1), new OtherDetailProperty
            {
                PlayerID = (long)target.PlayerID, Name = target.Value("PlayerName", string.Empty), Level = target.Int("Level"),
                VipLevel = (short)target.Int("VIPLevel"), GuildName = string.Empty, PlayerDesc = string.Empty,
                Avartar = target.Int("Avartar"), HeroInfo = info, FormationList = forms, RankList = new List<int>(),
            });
        }

        // The formation's go button of a battle mode (its battle type, the formation, the mode's
        // parameter: the arena's rank, the trial's level, the hunt's campaign ...): the mode's space
        // (ModeSpace) with the player's heroes of the formation. Other types are the PvE stage's.
        internal static bool StartBattleSpace(PlayerCall call)
        {
            short type = call.Arg<short>(0);
            int space = _ModeSpace(call.Session, type);
            if (space == 0)
                return false;
            BattleSpaceProperty property = Battle.Enter(call, space, type, call.Arg<int>(3), call.Arg<BattleForm>(1).HeroList);
            if (type == (short)IntercationType.BATTLE_ARENA)
                property.HeroGroupList.Add(_Defence(call.Session, call.Arg<int>(3)));
            if (type == (short)IntercationType.BATTLE_EXPEDITION)
                Expedition.Enter(call, property, call.Arg<BattleForm>(1));
            else
                call.Exec("OnEnterBattleSpace", property);
            return true;
        }

        /// <summary>
        /// The arena opponent of that rank (SelectPvpTargets' order) as the battle's NPC group (no
        /// player ID): the heroes of its defence line-up (form 202), else its first four; their IDs
        /// the opponent's own, under its player ID, so they are not the player's.
        /// </summary>
        static BattleGroupStruct _Defence(Session session, int rank)
        {
            List<Session> known = session.Known();
            Session target = rank >= 1 && rank <= known.Count ? known[rank - 1] : session;
            var defence = new List<int>();
            Dictionary<string, string> form = target.Entry("SpaceServantPropertyList", (int)IntercationType.BATTLE_ARENA_DEFENCE);
            if (form != null)
                foreach (KeyValuePair<string, string> field in form)
                    if (field.Key.StartsWith("Servants."))
                        defence.Add(int.Parse(field.Value));
            BattleGroupStruct group = Blank<BattleGroupStruct>();
            foreach (string entry in target.Entries("HeroPropertyList"))
            {
                HeroProperty hero = Battle._Hero(entry);
                hero.ID += (long)target.PlayerID * 100;
                if (defence.Count > 0 ? defence.Contains(hero.TemplateId) : group.HeroInfo.HeroList.Count < 4)
                    group.HeroInfo.HeroList.Add(hero);
            }
            return group;
        }

        // The ladder's challenge (UILadderReadyComponent): the next floor of the player's TowerInfo, in
        // the ladder's space, with the heroes of the formation.
        [Reply("StartTower")]
        static void StartTower(PlayerCall call)
        {
            _EnterTower(call, call.Session.Int("TowerInfo.TodayFloor") + 1, call.Arg<BattleForm>(0).HeroList);
        }

        // The next floor, asked after a won floor (the result window's button, the buff and pass
        // windows): the floor after the one just fought, with the same heroes.
        [Reply("TowerNextFloor")]
        static void TowerNextFloor(PlayerCall call)
        {
            BattleSpaceProperty entered;
            if (Battle.Entered(call.Session, out entered) && entered.BattleType == (short)IntercationType.BATTLE_TOWER)
                _EnterTower(call, entered.Param + 1, entered.HeroGroupList[0].HeroInfo.HeroList.ConvertAll(hero => hero.TemplateId));
        }

        static void _EnterTower(PlayerCall call, int floor, List<int> templates)
        {
            short type = (short)IntercationType.BATTLE_TOWER;
            BattleSpaceProperty property = Battle.Enter(call, _ModeSpace(call.Session, type), type, floor, templates);
            call.Session.Log("  -> OnEnterTowerSpace({SpaceID=" + property.SpaceID + ", BattleType=" + type + ", Param=" + floor + ", ...}, {Floor=" + floor + ", ...})");
            call.Exec("OnEnterTowerSpace", property, new TowerSpaceInfo { Floor = (short)floor, HeroHPList = new List<HeroHP>(), BuffPercent = new List<short>() });
        }

        // A battle mode's finish (FinishBattle, Battle.cs): the mode's own clear call with the client's
        // result and no reward; ranks, scores and floors stay as they were (the server's rules move them).
        internal static bool FinishBattle(PlayerCall call, BattleSpaceProperty entered, FinishSpaceResult result)
        {
            switch ((IntercationType)entered.BattleType)
            {
                case IntercationType.BATTLE_ARENA:
                    uint rank = (uint)Math.Max(0, call.Session.Known().FindIndex(s => s.Account == call.Session.Account) + 1);
                    call.Exec("OnArenaClearSpace", new ArenaFinishSpaceResult
                    {
                        SpaceResult = result, MyOldRank = rank, MyNewRank = rank,
                        TargetOldRank = (uint)entered.Param, TargetNewRank = (uint)entered.Param, HistoryNewRankReward = Blank<ConsumeItems>(),
                    });
                    return true;
                case IntercationType.BATTLE_TOWER:
                    // A won floor (IsWin as the client reads it) goes on to the next; a lost one ends
                    // the run at the floor reached, not the top, with no floor rewarded for each of
                    // the three resources (gold, diamonds, tower coins) the result window sums.
                    if (call.Arg<CheckBattleResult>(0).IsWin != 0)
                        call.Exec("OnFinishTowerSpace", (short)entered.Param, 0, (sbyte)0, new List<sbyte>(), (int)result.Star);
                    else
                        call.Exec("OnTowerFinal", 0, (short)entered.Param, (sbyte)0, new List<int> { 0, 0, 0 });
                    return true;
                case IntercationType.BATTLE_EXPEDITION:
                    Expedition.Finish(call, result);
                    return true;
                case IntercationType.BATTLE_ELEMENT_BATTLE:
                    Element.ClearSpace(call, entered);
                    return true;
            }
            return false;
        }

        #endregion
    }
}
