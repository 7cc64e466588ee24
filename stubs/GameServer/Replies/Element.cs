// The game-server stand-in's replies for the element contest (not the real server's code): the contest as
// the server holds it (player.txt's ElementBattle line) for a running type-108 entry, and its fight's clear
// with the client's own score. The tasks' refresh, accept and claim, the challenges' buy, the ranks, the
// sweep and the rewards are the server's to decide: RefreshElementTask, AcceptElementTask, GainElementTask,
// GetElementRank ... stay logged only.
using System.Collections.Generic;
using TLProtocol.Data;

namespace GameServer.Replies
{
    static class Element
    {
        // The element window (UIMasterElementComponent) asks for its detail by the entry's index
        // (GetOperateActivityInfo, Modes.cs): the contest's element, heroes, rule and rewards.
        internal static void Detail(PlayerCall call)
        {
            call.Exec("OnElementBattleDetail", Modes.Parse<ElementBattleDetail>(call.Session.Value("ElementBattle", string.Empty)));
        }

        // The element fight's finish (FinishBattle, Battle.cs): the score the client counted (its kills'
        // score, sent as LeftEnergy under the space's TransKey), the player's best as it holds it
        // (ActivityRankValue 105, RANK_ELEMENT_KILLNUM) and no gold.
        internal static void ClearSpace(PlayerCall call, BattleSpaceProperty entered)
        {
            CheckBattleResult check = call.Arg<CheckBattleResult>(0);
            Dictionary<string, string> fields = call.Session.Entry("ActivityRankValue", 105);
            string value;
            int best = fields != null && fields.TryGetValue("Value", out value) ? int.Parse(value) : 0;
            call.Exec("OnElementClearSpace", new ElementSpaceResult { Score = check.LeftEnergy ^ entered.TransKey, MaxScore = best, Gold = 0 });
        }
    }
}
