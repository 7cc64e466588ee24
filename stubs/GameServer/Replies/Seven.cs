// The game-server stand-in's replies for the 7v7 contest (not the real server's code): the contest's
// detail as the server holds it (player.txt's SevenBattle line: the week's topic, its begin and end, the
// player's rank and score). Before a match it holds no opponent and no groups: the match, its opponent
// and groups, the battles' scores and the score rewards are the server's to decide, so SevenBattleMatch
// and SevenBattleScoreReward stay logged only.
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
    }
}
