// The game-server stand-in's replies for the main city (not the real server's code). The map's teleport
// (TransSpace with the trigger of the chosen area) leaves the space the player is in and enters the one
// the trigger names (its ID's ten-thousands, as the client reads trigger IDs), where the player stands
// at the space's origin with no dynamic NPC. A task the client reports finished (a Talk task's movie,
// FinishMovie, carries the task's ID as its Param2; FinishLookTask the task's) is stored as reported:
// out of the player's TaskList, into FinishTask, and the task player.txt's TaskNext names after it is
// given. The daily tasks' claims (FestivalGetDailyMainTaskReward, FestivalActiveReward) are rewards by
// the server's rules: logged by the registry, unanswered.
using System.Collections.Generic;
using TLProtocol.Data;

namespace GameServer.Replies
{
    static class City
    {
        [Reply("TransSpace")]
        static void TransSpace(PlayerCall call)
        {
            uint trigger = call.Arg<uint>(0);
            call.Exec("OnExitSpace", uint.Parse(call.Session.Value("MainSpaceID", "0")));
            int space = (int)(trigger / 10000);
            call.Session.Values["MainSpaceID"] = new List<string> { space.ToString() };
            call.Exec("OnEnterMainSpace", new MainSpaceProperty { SpaceID = space, EnterPos = ViVector3.ZERO, NPCList = new List<NPCProperty>() });
            call.Session.Log("  -> OnExitSpace, OnEnterMainSpace(" + space + ")");
        }

        [Reply("FinishMovie")]
        static void FinishMovie(PlayerCall call)
        {
            _Finish(call, call.Arg<uint>(0).ToString());
        }

        [Reply("FinishLookTask")]
        static void FinishLookTask(PlayerCall call)
        {
            _Finish(call, call.Arg<int>(0).ToString());
        }

        static void _Finish(PlayerCall call, string task)
        {
            Session session = call.Session;
            _Add(session, "FinishTask", task);
            call.UpdateEntry("FinishTask", ViDataArrayOperator.ADD_BACK, task, string.Empty);
            if (_Remove(session, "TaskList", task))
                call.UpdateEntry("TaskList", ViDataArrayOperator.DEL, task, null);
            foreach (string line in session.Entries("TaskNext"))
            {
                string[] pair = line.Split(' ');
                if (pair[0] == task && !_Has(session, "TaskList", pair[1]))
                {
                    _Add(session, "TaskList", pair[1] + " Value=0");
                    call.UpdateEntry("TaskList", ViDataArrayOperator.ADD_BACK, pair[1], "Value=0");
                }
            }
        }

        static void _Add(Session session, string field, string line)
        {
            if (!session.Values.ContainsKey(field))
                session.Values[field] = new List<string>();
            session.Values[field].Add(line);
        }

        static bool _Has(Session session, string field, string key)
        {
            return new List<string>(session.Entries(field)).Exists(line => line.Split(' ')[0] == key);
        }

        // Drops the key's entry line; true when there was one.
        static bool _Remove(Session session, string field, string key)
        {
            List<string> lines;
            return session.Values.TryGetValue(field, out lines) && lines.RemoveAll(line => line.Split(' ')[0] == key) > 0;
        }
    }
}
