/*
 * Ready resets all per-use state, so a reused pooled object carries nothing over from its last
 * use. When a trigger fires, the hit is forwarded to the owner character: to its SkillExecModule
 * when a skill context is bound, or else to its HitedReceiverAgent when a buff context is bound.
 * Discarding goes through the attack-object manager, or it is delayed first while a trail effect
 * shuts down.
 */
using System;
using UnityEngine;

/// <summary>
/// Pooled skill attack object (a flying or placed hit volume). Its trigger hits go to the skill or
/// buff context it is bound to; it can be limited to one special target, switched on and off, and
/// set to destroy itself a while after its first confirmed hit.
/// </summary>
public class DynamicAttackObjectController : EffectInstanceController
{
    /// <summary>
    /// This holds the manager's error ID until a real ID is assigned. It is passed along with every
    /// forwarded hit.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public int mDynamicGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;

    /// <summary>
    /// The special-target fields are set together by SetHitSpecialID and cleared by Ready.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public bool EnableHitSpecialEntityID;
    [NonSerialized]
    [HideInInspector]
    public UInt64 SpecialEntityID;
    [NonSerialized]
    [HideInInspector]
    public bool SpecialEntityIsHited;

    /// <summary>
    /// The auto-destroy settings are one-shot: ComfirmHited consumes them, and Ready clears them.
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    private bool mAutoDestoryWithHited;
    [NonSerialized]
    [HideInInspector]
    private float mAutoDestoryDelayTime;

    public string Tag
    {
        get { return gameObject.tag; }
        set { gameObject.tag = value; }
    }

    public int Layer
    {
        get { return gameObject.layer; }
        set { gameObject.layer = value; }
    }

    public override void Ready()
    {
        base.Ready();
        // Without this reset, a pooled object would keep the previous use's special target and
        // auto-destroy delay.
        EnableHitSpecialEntityID = false;
        SpecialEntityID = 0;
        SpecialEntityIsHited = false;
        mAutoDestoryWithHited = false;
        mAutoDestoryDelayTime = 0.0f;
    }

    public void SetHitSpecialID(UInt64 _specialID)
    {
        EnableHitSpecialEntityID = true;
        SpecialEntityID = _specialID;
        // Retargeting also clears the hit flag, so the new target counts as not yet hit.
        SpecialEntityIsHited = false;
    }

    public void SwitchOn()
    {
        // The collider is looked up on every call, and the call does nothing when the object has
        // none.
        Collider _collider = GetComponent<Collider>();
        if (_collider != null)
            _collider.enabled = true;
    }

    public void SwitchOff()
    {
        Collider _collider = GetComponent<Collider>();
        if (_collider != null)
            _collider.enabled = false;
    }

    public void SetAutoDestoryWithHited(float _delayTime)
    {
        mAutoDestoryWithHited = true;
        mAutoDestoryDelayTime = _delayTime;
    }

    // 击中确认 : 设置了击中后自动销毁的，开始延迟销毁
    public void ComfirmHited()
    {
        // The flag is cleared before the delay is set, so later confirmed hits do not restart the
        // countdown.
        if (!mAutoDestoryWithHited)
            return;
        mAutoDestoryWithHited = false;
        SetDestoryTimeDelay(mAutoDestoryDelayTime);
    }

    void OnTriggerEnter(Collider other)
    {
        // Hits are ignored before Ready, after discard, or when no owner is set, and also when the
        // owner is no longer found.
        if (!IsReady || IsDiscarded || OwnerID == 0)
            return;

        iCharacterControllerBaseInterface _character = cCharacterManager.GetCharacterInAllGroup(OwnerID);
        if (_character == null)
            return;

        // Int32.MinValue marks an unbound context. The skill context is checked first, so it wins
        // when both are bound.
        if (BundingGlobalSkillControllerContextUniqueID != Int32.MinValue)
        {
            _character.SkillExecModule.AttackTarget(other, mDynamicGlobalAttackObjectUniqueID,
                BundingGlobalSkillControllerContextUniqueID, this, null);
        }
        else if (BundingGlobalBuffControllerContextUniqueID != Int32.MinValue)
        {
            _character.HitedReceiverAgent.AttackTarget(other, mDynamicGlobalAttackObjectUniqueID,
                BundingGlobalBuffControllerContextUniqueID, gameObject);
        }
    }

    // 回收走技能攻击对象管理器，使其登记表同步移除
    protected override void ProcessDiscard()
    {
        // A trail-effect delay above zero registers a delayed discard instead of discarding at
        // once.
        uint _delayTime = DelayDiscardWaitForShutdownTrailEffect;
        if (_delayTime > 0)
        {
            AutoSystemDelayDiscardIsTurnOn = true;
            RegisterDelayDiscard(_delayTime);
        }
        else
        {
            DynamicSkillAttackObjectManager.Instance.Discard(this);
        }
    }
}
