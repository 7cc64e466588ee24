// Stand-in for the PlayMaker state-machine runtime: the component that draws state labels in the
// editor's game view. It draws nothing; Instance is the one in the scene, if any.
using UnityEngine;

public class PlayMakerGUI : MonoBehaviour
{
    public static PlayMakerGUI Instance { get; private set; }

    void Awake() { Instance = this; }

    void OnDestroy() { if (Instance == this) Instance = null; }
}
