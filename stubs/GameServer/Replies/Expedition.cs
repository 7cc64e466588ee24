// The game-server stand-in's replies for the expedition (not the real server's code): the activity card asks
// for the player's expedition, answered with the gates player.txt's ExpeditionNode lines hold; a gate's fight
// (the formation's StartBattleSpace of BATTLE_EXPEDITION, Modes.cs) enters the expedition's space with the
// line-up stored as the player's expedition line-up, and its finish is answered with the client's result, the
// heroes' HP as the player's data holds them and no reward. The gates' rewards, the level-up, the reset and
// the jump are the server's by its rules: logged, unanswered.
using System.Collections.Generic;
using TLProtocol.Data;

namespace GameServer.Replies
{
    static class Expedition
    {
        // The activity card's request (ExpeditionModel.ReqExpeditionInfo): the player's gates in order.
        [Reply("ReqExpeditionInfo")]
        static void ReqExpeditionInfo(PlayerCall call)
        {
            var detail = new ExpeditionDetail { NodeList = new List<ExpeditionNodeClient>() };
            foreach (string line in call.Session.Entries("ExpeditionNode"))
                detail.NodeList.Add(Modes.Parse<ExpeditionNodeClient>(line));
            call.Exec("OnExpeditionInfo", detail);
        }

        /// <summary>
        /// A gate's fight entered: the line-up stored as asked (the player's SpaceServantPropertyList entry of
        /// the expedition, which the formation and the result window read); the heroes' HP left (HeroHP, in HP
        /// points) is the server's to carry from gate to gate, and the player's data holds none (every hero
        /// full), so the list is empty; no start energy.
        /// </summary>
        internal static void Enter(PlayerCall call, BattleSpaceProperty property, BattleForm form)
        {
            Modes.StoreForm(call, (short)IntercationType.BATTLE_EXPEDITION, form);
            call.Exec("OnEnterExpeditionSpace", property, new List<HeroHP>(), 0);
        }

        /// <summary>
        /// A gate's fight finished: the client's win, and for each hero of the line-up its HP in percent as the
        /// player's ExpeditionHeroHP holds it (100 where it holds none, as the client reads a missing one).
        /// </summary>
        internal static void Finish(PlayerCall call, FinishSpaceResult result)
        {
            var hp = new List<sbyte>();
            Dictionary<string, string> form = call.Session.Entry("SpaceServantPropertyList", (int)IntercationType.BATTLE_EXPEDITION);
            for (int i = 0; form != null && form.ContainsKey("Servants." + i); ++i)
                hp.Add(_HP(call.Session, form["Servants." + i]));
            call.Exec("OnExpeditionClearSpace", new ExpeditionFinishSpaceResult { IsWin = (sbyte)(result.Star > 0 ? 1 : 0), SelfHeroHP = hp });
        }

        static sbyte _HP(Session session, string hero)
        {
            return (sbyte)session.EntryInt("ExpeditionHeroHP", hero, "Value", 100);
        }
    }
}
