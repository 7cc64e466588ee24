// Stand-in for the PlayMaker state-machine runtime: events, which fire a state's transitions by name.
namespace HutongGames.PlayMaker
{
    public class FsmEvent
    {
        /// <summary>Sent by the FSM when every action of the active state has finished.</summary>
        public static readonly FsmEvent Finished = new FsmEvent("FINISHED");

        public string Name { get; set; }

        public FsmEvent(string name) { Name = name; }

        public static bool IsNullOrEmpty(FsmEvent fsmEvent)
        {
            return fsmEvent == null || string.IsNullOrEmpty(fsmEvent.Name);
        }
    }

    /// <summary>Goes to ToState when FsmEvent fires (matched by the event's name).</summary>
    public class FsmTransition
    {
        public FsmEvent FsmEvent { get; set; }
        public string ToState { get; set; }
    }
}
