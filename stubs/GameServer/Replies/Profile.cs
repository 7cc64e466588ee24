// The game-server stand-in's replies for the player's profile (not the real server's code): what
// the person chooses there is stored as asked and sent back as the property the client reads.
namespace GameServer.Replies
{
    static class Profile
    {
        // WND_ChangePlayerName's confirm (UIChangePlayerNameCpt): the new name.
        [Reply("UpdatePlayerName")]
        static void UpdatePlayerName(PlayerCall call)
        {
            call.Store("PlayerName", call.Arg<string>(0));
        }

        // The signature editor's confirm (UICreateTeamComponent, opened by the profile's sign button): the
        // new signature.
        [Reply("SetSelfDesc")]
        static void SetSelfDesc(PlayerCall call)
        {
            call.Store("PlayerDesc", call.Arg<string>(0));
        }
    }
}
