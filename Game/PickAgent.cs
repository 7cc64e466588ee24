/*
 * Links a pickable object to a hit object and that object's HitedAgent. Both serialized references
 * are cleared in OnDestroy, and again in Destory before base teardown.
 */
using UnityEngine;

public class PickAgent : iAgentBaseInterface
{
    [SerializeField]
    [HideInInspector]
    public GameObject mBindingHitedObjectRef;

    [SerializeField]
    [HideInInspector]
    public HitedAgent mBindingHitedAgentComponent;



    void OnDestroy()
    {
        mBindingHitedObjectRef = null;
        mBindingHitedAgentComponent = null;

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
        mBindingHitedObjectRef = null;
        mBindingHitedAgentComponent = null;

        base.Destory();
    }

    #endregion
}
