// The game-server stand-in's replies for the element contest (not the real server's code): the contest as
// the server holds it (player.txt's ElementBattle line) for a running type-108 entry, its fight's clear
// with the client's own score, and its boards and the supremacy contest's from the accounts the stand-in
// knows. The tasks' refresh, accept and claim, the challenges' buy, the sweep and the rewards are the
// server's to decide: RefreshElementTask, AcceptElementTask, GainElementTask, GainElementScoreReward ...
// stay logged only.
using System;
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
            int best = _RankValue(call.Session, (int)RankType.RANK_ELEMENT_KILLNUM);
            call.Exec("OnElementClearSpace", new ElementSpaceResult { Score = check.LeftEnergy ^ entered.TransKey, MaxScore = best, Gold = 0 });
        }

        /// <summary>
        /// The player's value on a contest's board (RankType) as the stand-in holds it (its ActivityRankValue
        /// entry), or 0.
        /// </summary>
        static int _RankValue(Session session, int type)
        {
            return session.EntryInt("ActivityRankValue", type, "Value", 0);
        }

        // The supremacy window's boards: its day's (101, RANK_ZHENGBA_DAILY) and its round's (102, the
        // treasure tab's).
        [Reply("ZhuZaiZhengBaRank")]
        static void ZhuZaiZhengBaRank(PlayerCall call)
        {
            _Rank(call);
        }

        // The element window's boards: its day's (104) and kills' (105) rank tabs, its round's (106, the
        // treasure page's).
        [Reply("GetElementRank")]
        static void GetElementRank(PlayerCall call)
        {
            _Rank(call);
        }

        // A contest's board of the type asked: the accounts the stand-in knows by their value on it, through
        // Player.OnZhuZaiZhengBaRank, where the client reads every contest board.
        static void _Rank(PlayerCall call)
        {
            sbyte type = call.Arg<sbyte>(0);
            Func<Session, int> value = s => _RankValue(s, type);
            call.Exec("OnZhuZaiZhengBaRank", type, Social.Ranks(Social.Ranked(call.Session, value), value));
        }
    }
}
