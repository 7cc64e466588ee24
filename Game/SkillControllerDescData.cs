using UnityEngine;

/// <summary>
/// The component on a skill controller prefab's root that names its state machines; the skill
/// context reads the six references when it binds the prefab (SkillControllerContext.GetSkillControllerFsm).
/// </summary>
public class SkillControllerDescData : MonoBehaviour
{
    public PlayMakerFSM mFsmMainControllerRef;
    public PlayMakerFSM mFsmHitEventHandlerRef;
    public PlayMakerFSM mFsmActionControllerRef;
    public PlayMakerFSM mFsmSkillEffectHandlerRef;
    public PlayMakerFSM mFsmSkillAttributeHandlerRef;
    public PlayMakerFSM mFsmCharacterPositionControllerRef;
}
