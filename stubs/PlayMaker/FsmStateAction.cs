// Stand-in for the PlayMaker state-machine runtime: the base of every action a state runs.
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class FsmStateAction
    {
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public Fsm Fsm { get; internal set; }
        public FsmState State { get; internal set; }
        /// <summary>The GameObject that owns the FSM.</summary>
        public GameObject Owner { get { return Fsm == null ? null : Fsm.GameObject; } }
        /// <summary>Set by Finish; a finished action gets no more updates in this visit of its state.</summary>
        public bool Finished { get; internal set; }
        internal bool Entered;

        protected FsmStateAction() { Name = GetType().Name; }

        public virtual void Reset() { }
        public virtual void Awake() { }
        public virtual void OnPreprocess() { }
        public virtual void OnEnter() { }
        public virtual void OnUpdate() { }
        public virtual void OnLateUpdate() { }
        public virtual void OnFixedUpdate() { }
        public virtual void OnGUI() { }
        public virtual void OnExit() { }
        public virtual string ErrorCheck() { return string.Empty; }

        /// <summary>Marks the action finished; once all of the state's actions are, the FSM sends FINISHED.</summary>
        public void Finish()
        {
            Finished = true;
        }
    }
}
