// The game-server stand-in's replies for the 7v7 contest (not the real server's code): the contest's
// detail as the server holds it (player.txt's SevenBattle line: the week's topic, its begin and end, the
// player's rank and score), and a board's player's groups as it holds them. Before a match it holds no
// opponent and no groups: the match, its opponent and groups, the battles' scores and the score rewards
// are the server's to decide, so SevenBattleMatch and SevenBattleScoreReward stay logged only.
using System.Collections.Generic;

namespace GameServer.Replies
{
    static class Seven
    {
        // The activity card (UISevenVSSevenData.TryOpenSevenVSSevenWnd) asks for the detail; the client
        // opens the 7v7 window on it.
        [Reply("ReqSevenBattleDetail")]
        static void ReqSevenBattleDetail(PlayerCall call)
        {
            call.Exec("OnSevenBattleDetail", Modes.Parse<SevenBattleDetail>(call.Session.Value("SevenBattle", string.Empty)));
        }

        // A 7v7 board row's View (UISkyRankComponent._CheckBtnOnClick): the groups of the account the request
        // names among those the stand-in knows, as its SevenBattle line holds them (none before a match); the
        // client opens the check window on it with the row's name and level.
        [Reply("SevenBattleRankInfo")]
        static void SevenBattleRankInfo(PlayerCall call)
        {
            long id = call.Arg<long>(0);
            Session target = call.Session.Known().Find(s => (long)s.PlayerID == id);
            if (target == null)
                return;
            var groups = new List<SevenBattleRankDetail>();
            foreach (SevenBattleGroup group in Modes.Parse<SevenBattleDetail>(target.Value("SevenBattle", string.Empty)).GroupList)
                groups.Add(new SevenBattleRankDetail { FightPower = group.FightPower, HeroList = group.HeroList });
            call.Exec("OnSevenBattleRankInfo", id, groups);
        }
    }
}
