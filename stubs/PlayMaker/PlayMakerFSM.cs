// Stand-in for the PlayMaker state-machine runtime: the component that holds an FSM and drives it each frame.
// In a prefab the repo doesn't hold, its FSM is read from the text beside the prefab's layout (FsmText).
using UnityEngine;
using HutongGames.PlayMaker;

public class PlayMakerFSM : MonoBehaviour, IPrefabData
{
    public Fsm Fsm { get; set; } = new Fsm();
    public string FsmName { get { return Fsm.Name; } set { Fsm.Name = value; } }
    public FsmVariables FsmVariables { get { return Fsm.Variables; } }
    public string ActiveStateName { get { return Fsm.ActiveStateName; } }

    // Where the prefab's FSM asset is: the FSM text file, the child path and which PlayMakerFSM there
    // (copied to each instance, which builds its own FSM from it).
    [SerializeField] string fsmFile;
    [SerializeField] string fsmChild;
    [SerializeField] int fsmIndex;

    bool started;

    void IPrefabData.OnPrefabLoaded(string prefabPath, string childPath)
    {
        string file = FsmText.FileOf(prefabPath);
        int index = System.Array.IndexOf(GetComponents<PlayMakerFSM>(), this);
        if (file == null || !FsmText.Has(file, childPath, index))
            return;
        fsmFile = file;
        fsmChild = childPath;
        fsmIndex = index;
        Fsm = FsmText.Load(file, childPath, index, PrefabRoot());
    }

    // The object standing for the prefab's root: up from this one by the child path.
    GameObject PrefabRoot()
    {
        Transform root = transform;
        if (fsmChild != ".")
            foreach (string part in fsmChild.Split('/'))
                root = root.parent;
        return root.gameObject;
    }

    // An instance of a prefab builds its FSM from the asset's text, before the game sets its variables.
    void Awake()
    {
        if (!string.IsNullOrEmpty(fsmFile))
            Fsm = FsmText.Load(fsmFile, fsmChild, fsmIndex, PrefabRoot());
    }

    void Start()
    {
        started = true;
        Fsm.Init(this);
        Fsm.Start();
    }

    // Disabling the component stops the FSM; enabling it again starts it over from its start state.
    // An FSM from an asset starts as soon as it is enabled: the game sends its controllers their start
    // event right after activating them.
    void OnEnable()
    {
        if (!started && string.IsNullOrEmpty(fsmFile))
            return;
        Fsm.Init(this);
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
