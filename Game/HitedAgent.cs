/*
 * Holds the references a hittable part exposes to damage handling: the receiver agent, transforms
 * for hit effects and shot aiming, its collider, and two damage-agent ids. The lifecycle hooks do
 * no setup. OnDestroy clears every reference including the owner, and Destory clears only the
 * receiver before base teardown.
 */
using UnityEngine;
using System;

public class HitedAgent : iAgentBaseInterface
{
    //used to analize in skill component
    [System.NonSerialized]
    [HideInInspector]
    public int mDamageAgentID = 0;

    [System.NonSerialized]
    [HideInInspector]
    public CharacterHitedReceiverAgent mCharacterHitedReceiverAgentRef;

    //同一技能经可能不同子弹，所以这个ID是子弹agent的id
    [System.NonSerialized]
    [HideInInspector]
    public int mDamageAgentUniqueID = 0;



    [HideInInspector]
    [SerializeField]
    public Transform mHitedEffectPositionTransformAgentRef;

    [SerializeField]
    [HideInInspector]
    public Transform mShootTargetPositionTransformAgentRef;

    [HideInInspector]
    [SerializeField]
    public Collider mColliderRef;


    void OnDestroy()
    {
        mCharacterHitedReceiverAgentRef = null;

        mHitedEffectPositionTransformAgentRef = null;
        mShootTargetPositionTransformAgentRef = null;

        mColliderRef = null;
        Owner = null;
    }


    #region iAgentBaseInterface Members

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
        mCharacterHitedReceiverAgentRef = null;

        base.Destory();
    }

    #endregion
}
