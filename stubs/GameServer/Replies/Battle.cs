// The game-server stand-in's replies for the PvE stage (not the real server's code). The client runs the
// battle itself (its heroes, the level's monsters, damage and the win); the stand-in only lets it in and out:
// entering a stage answers with the stage asked for and the player's heroes (those of the request's
// formation, or all of them), with no monster of its own and no attributes, which the client works out from
// its tables; the finished battle is answered with the star the client sent and no reward; a sweep with no
// reward for each round asked; leaving for space 0 enters the main space.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using TLProtocol.Data;

namespace GameServer.Replies
{
    static class Battle
    {
        // The stage each session is in, and its battle type, as its entry was asked.
        static readonly ConditionalWeakTable<Session, BattleSpaceProperty[]> _entered = new ConditionalWeakTable<Session, BattleSpaceProperty[]>();

        // The chapter window without heroes: the stage's ID; the result window's button: 0, the main space.
        [Reply("GotoSpace")]
        static void GotoSpace(PlayerCall call)
        {
            uint space = call.Arg<uint>(0);
            if (space == 0)
            {
                MainSpaceProperty main = new MainSpaceProperty();
                main.SpaceID = int.Parse(call.Session.Value("MainSpaceID", "0"), CultureInfo.InvariantCulture);
                main.NPCList = new List<NPCProperty>();
                call.Exec("OnEnterMainSpace", main);
                return;
            }
            call.Exec("OnEnterBattleSpace", Enter(call, (int)space, 0, 0, null));
        }

        // The formation's go button: the battle type, the formation (hero templates), the stage (Param1).
        [Reply("StartBattleSpace")]
        static void StartBattleSpace(PlayerCall call)
        {
            if (Modes.StartBattleSpace(call))
                return;
            BattleForm form = call.Arg<BattleForm>(1);
            int param = call.Arg<int>(3);
            call.Exec("OnEnterBattleSpace", Enter(call, param, call.Arg<short>(0), param, form.HeroList));
        }

        // The client's own settle data, sent until answered: its star comes back, with no reward.
        [Reply("FinishBattle")]
        static void FinishBattle(PlayerCall call)
        {
            CheckBattleResult check = call.Arg<CheckBattleResult>(0);
            BattleSpaceProperty[] entered;
            _entered.TryGetValue(call.Session, out entered);
            FinishSpaceResult result = new FinishSpaceResult();
            result.SpaceID = entered != null ? (uint)entered[0].SpaceID : 0;
            result.SpaceType = entered != null ? entered[0].BattleType : (short)0;
            result.Star = check.Star;
            result.Rewards.RewardList = new List<ConsumeItems>();
            result.HeroBattleResult = new List<HeroBattleRecord>();
            if (entered != null && Modes.FinishBattle(call, entered[0], result))
                return;
            call.Exec("OnClearSpace", result);
        }

        // The sweep window's buttons: the battle type, the mission, the rounds; each round brings nothing.
        // The reply is logged, as the window shows a row a round.
        [Reply("SweepBattleSpace")]
        static void SweepBattleSpace(PlayerCall call)
        {
            var rounds = new List<RewardProperty>();
            for (int i = 0; i < call.Arg<ushort>(2); ++i)
                rounds.Add(new RewardProperty { RewardList = new List<ConsumeItems>() });
            var append = new RewardProperty { RewardList = new List<ConsumeItems>() };
            call.Session.Log("  -> OnSweepMission(" + call.Arg<uint>(1) + ", " + Wire.Format(rounds) + ", " + Wire.Format(append) + ")");
            call.Exec("OnSweepMission", call.Arg<uint>(1), rounds, append);
        }

        // The stage entered as asked (the game modes' too, Modes.cs), kept for its finish.
        internal static BattleSpaceProperty Enter(PlayerCall call, int space, short battleType, int param, List<int> templates)
        {
            BattleGroupStruct group = new BattleGroupStruct();
            group.PlayerID = (long)call.Session.PlayerID;
            group.HeroInfo.HeroList = new List<HeroProperty>();
            foreach (string entry in call.Session.Entries("HeroPropertyList"))
            {
                HeroProperty hero = _Hero(entry);
                if (templates == null || templates.Contains(hero.TemplateId))
                    group.HeroInfo.HeroList.Add(hero);
            }
            group.HeroInfo.HeroAttr = new List<BattleAttrList>();
            group.HeroInfo.BuffPercent = new List<short>();
            group.HeroInfo.DominateAttr.List = new List<BattleAttr>();
            group.HeroInfo.BeastSkill = new List<BattleBeast>();
            group.HeroInfo.TrumpSkillList = new List<TrumpSkill>();
            group.MonsterList = new List<BattleMonster>();

            BattleSpaceProperty property = new BattleSpaceProperty();
            property.SpaceID = space;
            property.BattleType = battleType;
            property.Param = param;
            property.HeroGroupList = new List<BattleGroupStruct> { group };
            _entered.AddOrUpdate(call.Session, new[] { property });
            return property;
        }

        // The stage the session last entered, if any.
        internal static bool Entered(Session session, out BattleSpaceProperty property)
        {
            BattleSpaceProperty[] entered;
            property = _entered.TryGetValue(session, out entered) ? entered[0] : default(BattleSpaceProperty);
            return entered != null;
        }

        // A HeroPropertyList entry as player.txt writes it: its key, then Field=value of the hero's own fields
        // (a fixed list's element as Field.N=value, e.g. the learned skill slots SpellList.0=1).
        internal static HeroProperty _Hero(string entry)
        {
            object hero = new HeroProperty();
            foreach (string word in entry.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = word.IndexOf('=');
                if (eq <= 0)
                    continue;
                string[] path = word.Substring(0, eq).Split('.');
                var field = typeof(HeroProperty).GetField(path[0]);
                if (field == null)
                    continue;
                if (path.Length == 1 && field.FieldType.IsPrimitive)
                    field.SetValue(hero, Wire.Convert(word.Substring(eq + 1), field.FieldType));
                else if (path.Length == 2 && field.FieldType.GetField("Element" + path[1]) != null)
                {
                    object list = field.GetValue(hero);
                    var element = field.FieldType.GetField("Element" + path[1]);
                    element.SetValue(list, Wire.Convert(word.Substring(eq + 1), element.FieldType));
                    field.SetValue(hero, list);
                }
            }
            return (HeroProperty)hero;
        }
    }
}
