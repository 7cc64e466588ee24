// Stand-in for the PlayMaker state-machine runtime: the variables every FSM shares.
using HutongGames.PlayMaker;

public class PlayMakerGlobals
{
    static PlayMakerGlobals instance;

    public static PlayMakerGlobals Instance { get { return instance ?? (instance = new PlayMakerGlobals()); } }

    public FsmVariables Variables { get; set; } = new FsmVariables();
}
