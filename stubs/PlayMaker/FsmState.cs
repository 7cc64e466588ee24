// Stand-in for the PlayMaker state-machine runtime: a state, its actions in order and its transitions.
namespace HutongGames.PlayMaker
{
    public class FsmState
    {
        public string Name { get; set; }
        public Fsm Fsm { get; internal set; }
        public FsmStateAction[] Actions { get; set; } = new FsmStateAction[0];
        public FsmTransition[] Transitions { get; set; } = new FsmTransition[0];

        /// <summary>True while the state is active: its actions have been entered and not exited.</summary>
        internal bool Active;
        internal bool FinishedSent;

        internal FsmTransition FindTransition(string eventName)
        {
            foreach (FsmTransition transition in Transitions)
                if (transition.FsmEvent != null && transition.FsmEvent.Name == eventName)
                    return transition;
            return null;
        }

        /// <summary>Runs OnEnter on each enabled action in order, stopping once an event has been sent or the FSM stopped.</summary>
        internal void Enter()
        {
            Active = true;
            FinishedSent = false;
            foreach (FsmStateAction action in Actions)
            {
                action.Entered = false;
                action.Finished = false;
            }
            foreach (FsmStateAction action in Actions)
            {
                if (!action.Enabled)
                    continue;
                action.Entered = true;
                action.OnEnter();
                if (Fsm.HasPendingTransition || !Active)
                    return;
            }
        }

        internal void Update()
        {
            foreach (FsmStateAction action in Actions)
            {
                if (!action.Enabled || !action.Entered || action.Finished)
                    continue;
                action.OnUpdate();
                if (Fsm.HasPendingTransition || !Active)
                    return;
            }
        }

        internal void LateUpdate()
        {
            foreach (FsmStateAction action in Actions)
            {
                if (!action.Enabled || !action.Entered || action.Finished)
                    continue;
                action.OnLateUpdate();
                if (Fsm.HasPendingTransition || !Active)
                    return;
            }
        }

        internal void FixedUpdate()
        {
            foreach (FsmStateAction action in Actions)
            {
                if (!action.Enabled || !action.Entered || action.Finished)
                    continue;
                action.OnFixedUpdate();
                if (Fsm.HasPendingTransition || !Active)
                    return;
            }
        }

        /// <summary>Runs OnExit on every action that was entered.</summary>
        internal void Exit()
        {
            Active = false;
            foreach (FsmStateAction action in Actions)
            {
                if (!action.Entered)
                    continue;
                action.Entered = false;
                action.OnExit();
            }
        }

        /// <summary>True when every entered action has called Finish.</summary>
        internal bool AllFinished
        {
            get
            {
                foreach (FsmStateAction action in Actions)
                    if (action.Entered && !action.Finished)
                        return false;
                return true;
            }
        }
    }
}
