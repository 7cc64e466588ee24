using UnityEngine;

/// <summary>
/// The component on a buff controller prefab's root that names its state machines; the buff
/// context reads the four references when it binds the prefab (BuffControllerContext.GetBuffController).
/// </summary>
public class BuffControllerDescData : MonoBehaviour
{
    public PlayMakerFSM mFsmMainControllerRef;
    public PlayMakerFSM mFsmActionControllerRef;
    public PlayMakerFSM mFsmCharacterPositionControllerRef;
    public PlayMakerFSM mFsmSpecialEventHandlerRef;
}
