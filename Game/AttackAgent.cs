/*
 * Sits on a weapon node and forwards trigger hits to a skill execution agent. OnTriggerEnter
 * ignores contacts while the owner is dead or inactive, or until both binding IDs have left their
 * int.MinValue default. It then passes the collider, the attack object ID, the context ID and
 * itself to AttackTarget. SetHitSpecialID arms a special ID, and OnDisable clears it again.
 * BindCollider lazily finds or creates the node's collider and leaves it disabled.
 */
using HayUtil;
using System;
using UnityEngine;

public class AttackAgent : iAgentBaseInterface
{
    [NonSerialized]
    [HideInInspector]
    public int mAttackAgentInnerID = 0;

    [NonSerialized]
    [HideInInspector]
    public SkillExecModuleAgent mSkillExecModuleAgentRef = null;

    [NonSerialized]
    [HideInInspector]
    public int mGlobalAttackObjectUniqueID;
    [NonSerialized]
    [HideInInspector]
    public bool EnableHitSpecialID;
    [NonSerialized]
    [HideInInspector]
    public UInt64 SpecialID;

    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public Collider mBindCollider;

    [NonSerialized]
    [HideInInspector]
    public int mStaticCharacterAttackAgentUniqueID = int.MinValue;
    [NonSerialized]
    [HideInInspector]
    public int mBundingGlobalSkillControllerContextUniqueID = int.MinValue;

    public override void InitObject()
    {

    }

    public override void BindToCharacter()
    {

    }

    public override void UnbindCharacter()
    {
    }

    public override void Destory()
    {
        mSkillExecModuleAgentRef = null;
        base.Destory();
    }

    void OnTriggerEnter(Collider other)
    {
        if (Owner.IsDead || !Owner.IsActived)
            return;

        // mSkillExecModuleAgentRef is used without a null check, so it must be assigned whenever
        // both IDs are set.
        if (mBundingGlobalSkillControllerContextUniqueID != int.MinValue &&
            mStaticCharacterAttackAgentUniqueID != int.MinValue)
        {
            mSkillExecModuleAgentRef.AttackTarget(other, mGlobalAttackObjectUniqueID,
                mBundingGlobalSkillControllerContextUniqueID, null, this);
        }
    }

    public void OnDisable()
    {
        // Every disable drops the special ID, so SetHitSpecialID must be called again after each
        // re-enable.
        EnableHitSpecialID = false;
        SpecialID = 0;
    }

    public void SetHitSpecialID(UInt64 _specialID)
    {
        EnableHitSpecialID = true;
        SpecialID = _specialID;
    }

    /// <summary>
    /// Clears both references and then calls base.Destory directly, not this class's Destory
    /// override.
    /// </summary>
    private void OnDestroy()
    {
        mBindCollider = null;
        mSkillExecModuleAgentRef = null;
        base.Destory();
    }

    public Collider BindCollider
    {
        get
        {
            // Only the first fetch looks up, logs, creates and disables. A missing collider is
            // replaced by a trigger sphere of radius 0.05 at the node's origin. A serialized or
            // cached collider is returned as is, without touching its enabled flag.
            if (mBindCollider == null)
            {
                mBindCollider = gameObject.GetComponent<Collider>() as Collider;
                if (mBindCollider == null)
                {
                    HayUtil.Debug.LogError("[严重错误][角色PREFAB Weapon节点缺少Collider组件][PREFAB: " + Owner.PrefabName + " ][Node: " + this.gameObject.name + " ]");
                    SphereCollider mBindCollider_SphereCollider = gameObject.AddComponent<SphereCollider>() as SphereCollider;
                    mBindCollider_SphereCollider.center = Vector3.zero;
                    mBindCollider_SphereCollider.radius = 0.05f;
                    mBindCollider_SphereCollider.isTrigger = true;
                    mBindCollider = mBindCollider_SphereCollider;
                }
                mBindCollider.enabled = false;
            }
            return mBindCollider;
        }
    }
}
