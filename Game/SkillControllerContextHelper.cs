using UnityEngine;

/// <summary>
/// The component on the SkillControllerContextManager helper object (the parent of the pooled
/// skill controllers); it drives the manager's per-frame Update and LateUpdate.
/// </summary>
public class SkillControllerContextHelper : MonoBehaviour
{
    public SkillControllerContextManager mSkillExecutorManagerRef = null;

    void Update()
    {
        if (mSkillExecutorManagerRef != null) mSkillExecutorManagerRef.Update();
    }

    void LateUpdate()
    {
        if (mSkillExecutorManagerRef != null) mSkillExecutorManagerRef.LateUpdate();
    }
}
