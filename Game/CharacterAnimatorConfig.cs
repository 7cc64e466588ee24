/*
 * Copies the controller stored on this component onto the same object's Animator when
 * ManualInitAimationClip is called. If either one is missing, nothing happens.
 */
using UnityEngine;

/// <summary>
/// 角色(坐骑)预制体上的动画配置: 预制体里配好的动画控制器, 在从池中取出或创建后手动装到Animator上.
/// </summary>
public class CharacterAnimatorConfig : MonoBehaviour
{
    public RuntimeAnimatorController AnimatorController;

    public void ManualInitAimationClip()
    {
        Animator animator = GetComponent<Animator>();
        if (animator != null && AnimatorController != null)
        {
            animator.runtimeAnimatorController = AnimatorController;
        }
    }
}
