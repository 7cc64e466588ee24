// Stand-in for the PlayMaker state-machine runtime: the state machine that runs states, actions and events.
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        /// <summary>The last fault an FSM met (an event or SetState naming a state it does not have).</summary>
        public static string LastError { get; private set; } = string.Empty;

        public string Name { get; set; } = "FSM";
        /// <summary>The component that runs this FSM.</summary>
        public MonoBehaviour Owner { get; private set; }
        public GameObject GameObject { get { return Owner == null ? null : Owner.gameObject; } }
        public FsmVariables Variables { get; set; } = new FsmVariables();
        public FsmState[] States { get; set; } = new FsmState[0];
        /// <summary>Transitions taken from any state.</summary>
        public FsmTransition[] GlobalTransitions { get; set; } = new FsmTransition[0];
        /// <summary>The state entered on Start; the first state when not set.</summary>
        public string StartState { get; set; }
        public FsmState ActiveState { get; private set; }
        public string ActiveStateName { get { return ActiveState == null ? string.Empty : ActiveState.Name; } }
        public bool Started { get; private set; }

        bool initialized;
        // Set while actions run: an event they send is taken after the action returns.
        bool running;
        bool exiting;
        FsmState pendingState;

        internal bool HasPendingTransition { get { return pendingState != null; } }

        /// <summary>
        /// Binds the states and actions to this FSM and its owner, points each action variable that names
        /// a variable at the FSM's (or the globals') variable of that name, and wakes the actions.
        /// </summary>
        public void Init(MonoBehaviour owner)
        {
            Owner = owner;
            if (initialized)
                return;
            initialized = true;
            foreach (FsmState state in States)
            {
                state.Fsm = this;
                foreach (FsmStateAction action in state.Actions)
                {
                    action.Fsm = this;
                    action.State = state;
                    BindVariables(action);
                }
            }
            foreach (FsmState state in States)
                foreach (FsmStateAction action in state.Actions)
                    action.Awake();
        }

        void BindVariables(FsmStateAction action)
        {
            foreach (FieldInfo field in action.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!typeof(NamedVariable).IsAssignableFrom(field.FieldType))
                    continue;
                NamedVariable variable = (NamedVariable)field.GetValue(action);
                if (variable == null || !variable.UseVariable || variable.Name.Length == 0)
                    continue;
                NamedVariable bound = Variables.Find(field.FieldType, variable.Name)
                    ?? PlayMakerGlobals.Instance.Variables.Find(field.FieldType, variable.Name);
                if (bound != null)
                    field.SetValue(action, bound);
            }
        }

        /// <summary>Enters the start state.</summary>
        public void Start()
        {
            if (Started || States.Length == 0)
                return;
            Started = true;
            FsmState start = StartState == null ? States[0] : GetState(StartState);
            if (start == null)
            {
                LastError = "FSM " + Name + " has no start state " + StartState;
                return;
            }
            pendingState = start;
            Run(null);
        }

        /// <summary>Leaves the active state (its actions get OnExit) and stops until started again.</summary>
        public void Stop()
        {
            if (!Started)
                return;
            pendingState = null;
            ExitActiveState();
            ActiveState = null;
            Started = false;
        }

        // Events sent from OnExit are dropped.
        void ExitActiveState()
        {
            if (ActiveState == null || !ActiveState.Active)
                return;
            exiting = true;
            try { ActiveState.Exit(); }
            finally { exiting = false; }
        }

        public void Update() { Run(s => s.Update()); }
        public void LateUpdate() { Run(s => s.LateUpdate()); }
        public void FixedUpdate() { Run(s => s.FixedUpdate()); }

        /// <summary>
        /// Runs one pass of the active state's actions, then takes the transition an action's event asked
        /// for, or FINISHED once all its actions have finished, entering states until one stays active.
        /// </summary>
        void Run(System.Action<FsmState> pass)
        {
            if (!Started || running)
                return;
            running = true;
            try
            {
                if (pass != null && ActiveState != null && pendingState == null)
                    pass(ActiveState);
                while (true)
                {
                    // FINISHED is sent once per visit; with no transition for it the state stays active.
                    if (pendingState == null && ActiveState != null && ActiveState.Active && !ActiveState.FinishedSent
                        && ActiveState.AllFinished)
                    {
                        ActiveState.FinishedSent = true;
                        Take(FsmEvent.Finished);
                    }
                    if (pendingState == null)
                        break;
                    FsmState next = pendingState;
                    pendingState = null;
                    ExitActiveState();
                    ActiveState = next;
                    next.Enter();
                }
            }
            finally
            {
                running = false;
            }
        }

        FsmState GetState(string name)
        {
            foreach (FsmState state in States)
                if (state.Name == name)
                    return state;
            return null;
        }

        /// <summary>Finds the active state's transition for the event, else a global one, and makes it pending.</summary>
        bool Take(FsmEvent fsmEvent)
        {
            FsmTransition transition = ActiveState == null ? null : ActiveState.FindTransition(fsmEvent.Name);
            if (transition == null)
                foreach (FsmTransition global in GlobalTransitions)
                    if (global.FsmEvent != null && global.FsmEvent.Name == fsmEvent.Name)
                        transition = global;
            if (transition == null)
                return false;
            FsmState to = GetState(transition.ToState);
            if (to == null)
            {
                LastError = "FSM " + Name + ": state " + ActiveStateName + " goes to missing state " + transition.ToState;
                return false;
            }
            if (pendingState == null)
                pendingState = to;
            return true;
        }

        /// <summary>
        /// Sends an event to this FSM. Sent from an action, it takes effect after that action returns and
        /// the state's remaining actions are not run; sent from outside, the transition happens now.
        /// </summary>
        public void Event(FsmEvent fsmEvent)
        {
            if (FsmEvent.IsNullOrEmpty(fsmEvent) || !Started || exiting)
                return;
            if (Take(fsmEvent) && !running)
                Run(null);
        }

        public void Event(string eventName)
        {
            Event(new FsmEvent(eventName));
        }

        /// <summary>Leaves the active state and enters the named one.</summary>
        public void SetState(string stateName)
        {
            FsmState state = GetState(stateName);
            if (state == null)
            {
                LastError = "FSM " + Name + " has no state " + stateName;
                return;
            }
            if (pendingState == null)
                pendingState = state;
            if (!running)
                Run(null);
        }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            if (ownerDefault == null)
                return null;
            return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? GameObject : ownerDefault.GameObject.Value;
        }
    }
}
