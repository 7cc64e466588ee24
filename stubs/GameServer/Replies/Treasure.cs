// The game-server stand-in's replies for the treasure hunt (not the real server's code): a dig at a
// treasure's trigger is answered with the dig event the treasure's own data names (player.txt's
// TreasureDig line), with no random draw. The dig's fight enters and clears as the other battle modes do
// (Modes.cs, ModeSpace 102). The cooldown's clear (ClearTreasureCD), a box's opening (OpenTreasureBox),
// the last reward (GainLastTreasureReward), the friend boxes (TreasureGetFriendBoxList) and the dig's show
// to the others in the space (PlayMovment) are the server's to decide: they stay logged only.
using System;
using System.Reflection;

namespace GameServer.Replies
{
    static class Treasure
    {
        // The dig (DigTreasureTriggerItem, the player standing in the treasure's trigger) by the treasure's
        // ID: the Player call of the treasure's TreasureDig line (the treasure, the call, its arguments).
        [Reply("DigTreasure")]
        static void DigTreasure(PlayerCall call)
        {
            foreach (string line in call.Session.Entries("TreasureDig"))
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2 || words[0] != call.Arg<short>(0).ToString())
                    continue;
                ParameterInfo[] parameters = typeof(Player).GetMethod(words[1]).GetParameters();
                object[] args = new object[parameters.Length];
                for (int i = 0; i < args.Length; ++i)
                    args[i] = Wire.Convert(i + 2 < words.Length ? words[i + 2] : null, parameters[i].ParameterType);
                call.Session.Log("  -> " + words[1] + "(" + string.Join(", ", words, 2, words.Length - 2) + ")");
                call.Exec(words[1], args);
                return;
            }
        }
    }
}
