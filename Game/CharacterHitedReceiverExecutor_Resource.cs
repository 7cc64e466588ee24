/*
 * Hit responder for entities that only react visually. Each of the seven Respond overrides ignores
 * the attacker position, knock-up and knock-back amounts, speeds, attacker and look-at flag.
 * Instead it plays the avatar's configured hit effect once, at the root position and with the
 * root's local rotation. No movement, knock or facing change happens here, so a push or heavy hit
 * on this entity looks the same as a plain hit. The shared guard means an entity whose config
 * lacks an effect name, or has a duration of zero or less, shows nothing at all.
 */
using UnityEngine;

/// <summary>
/// 一个游戏实体，可以被各种技能命中
/// 恶意扣血，移动，动态效果，特效，声音命中响应
/// 技能命中系统
/// 有关命中处理的单元都在此处执行
/// </summary>
public class CharacterHitedReceiverExecutor_Resource : iCharacterHitedReceiverExecutorInterface
{

    /// <summary>
    /// Adds no state of its own. Every override reads Master's avatar config at call time, so
    /// config changes take effect on the next hit.
    /// </summary>
    public CharacterHitedReceiverExecutor_Resource(iCharacterControllerBaseInterface CharacterController, CharacterHitedReceiverAgent agent) :
        base(CharacterController, agent)
    {
    }
    /// <summary>
    /// knockUpHeight and knockBackDistance are not applied: the entity stays where it is and only
    /// the effect plays.
    /// </summary>
    public override void RespondSkillPushEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        // Both conditions must hold. A null or empty name, or a duration of 0 or less, skips the
        // effect, so no zero-length effect is requested.
        if (!string.IsNullOrEmpty(Master.AvatarConfig.HitedEffectName) &&
            Master.AvatarConfig.HitedEffectTiemLenght > 0.0f)
        {
            // The rotation is the root's local rotation, which matches its world rotation only
            // when the root has no rotated parent.
            DynamicEffectManager.Instance.PlayEffectOnce(
                Master.RootPosition, Master.AvatarConfig.HitedEffectName, Master.Root.transform.localRotation, Master.AvatarConfig.HitedEffectTiemLenght);
        }
    }
    /// <summary>
    /// The speed variant likewise drops upSpeed and forwardSpeed; it differs from
    /// RespondSkillPushEvent only in its parameter list.
    /// </summary>
    public override void RespondSkillPushEventSpeed(Vector3 attackerPosition, float upSpeed, float forwardSpeed, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        if (!string.IsNullOrEmpty(Master.AvatarConfig.HitedEffectName) &&
            Master.AvatarConfig.HitedEffectTiemLenght > 0.0f)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(
                Master.RootPosition, Master.AvatarConfig.HitedEffectName, Master.Root.transform.localRotation, Master.AvatarConfig.HitedEffectTiemLenght);
        }
    }
    public override void RespondSkillHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        if (!string.IsNullOrEmpty(Master.AvatarConfig.HitedEffectName) &&
            Master.AvatarConfig.HitedEffectTiemLenght > 0.0f)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(
                Master.RootPosition, Master.AvatarConfig.HitedEffectName, Master.Root.transform.localRotation, Master.AvatarConfig.HitedEffectTiemLenght);
        }
    }
    public override void RespondSkillHitDownEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        if (!string.IsNullOrEmpty(Master.AvatarConfig.HitedEffectName) &&
            Master.AvatarConfig.HitedEffectTiemLenght > 0.0f)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(
                Master.RootPosition, Master.AvatarConfig.HitedEffectName, Master.Root.transform.localRotation, Master.AvatarConfig.HitedEffectTiemLenght);
        }
    }
    public override void RespondSkillIdleHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        if (!string.IsNullOrEmpty(Master.AvatarConfig.HitedEffectName) &&
            Master.AvatarConfig.HitedEffectTiemLenght > 0.0f)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(
                Master.RootPosition, Master.AvatarConfig.HitedEffectName, Master.Root.transform.localRotation, Master.AvatarConfig.HitedEffectTiemLenght);
        }
    }
    /// <summary>
    /// Heavy hits get no stronger reaction than light ones here: same guard, same effect, same
    /// duration.
    /// </summary>
    public override void RespondSkillHeavyHitEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        if (!string.IsNullOrEmpty(Master.AvatarConfig.HitedEffectName) &&
            Master.AvatarConfig.HitedEffectTiemLenght > 0.0f)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(
                Master.RootPosition, Master.AvatarConfig.HitedEffectName, Master.Root.transform.localRotation, Master.AvatarConfig.HitedEffectTiemLenght);
        }
    }
    public override void RespondSkillHeavyHitEventSpeed(Vector3 attackerPosition, float upSpeed, float forwardSpeed, iCharacterControllerBaseInterface attacker, bool _execLookAt)
    {
        if (!string.IsNullOrEmpty(Master.AvatarConfig.HitedEffectName) &&
            Master.AvatarConfig.HitedEffectTiemLenght > 0.0f)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(
                Master.RootPosition, Master.AvatarConfig.HitedEffectName, Master.Root.transform.localRotation, Master.AvatarConfig.HitedEffectTiemLenght);
        }
    }
}
