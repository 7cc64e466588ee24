// Stand-in for the PlayMaker state-machine runtime: the component that holds an FSM and drives it each frame.
using UnityEngine;
using HutongGames.PlayMaker;

public class PlayMakerFSM : MonoBehaviour
{
    public Fsm Fsm { get; set; } = new Fsm();
    public string FsmName { get { return Fsm.Name; } set { Fsm.Name = value; } }
    public FsmVariables FsmVariables { get { return Fsm.Variables; } }
    public string ActiveStateName { get { return Fsm.ActiveStateName; } }

    bool started;

    void Start()
    {
        started = true;
        Fsm.Init(this);
        Fsm.Start();
    }

    // Disabling the component stops the FSM; enabling it again starts it over from its start state.
    void OnEnable()
    {
        if (started)
            Fsm.Start();
    }

    void OnDisable()
    {
        Fsm.Stop();
    }

    void Update()
    {
        if (Fsm.Started)
            Fsm.Update();
    }

    void LateUpdate()
    {
        if (Fsm.Started)
            Fsm.LateUpdate();
    }

    void FixedUpdate()
    {
        if (Fsm.Started)
            Fsm.FixedUpdate();
    }

    /// <summary>Sends the named event to this FSM.</summary>
    public void SendEvent(string eventName)
    {
        Fsm.Event(eventName);
    }
}
