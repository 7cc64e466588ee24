/*
 * Ties a pooled object to a parent's lifetime. It adds a PoolGameObjectParentController to the
 * parent when the parent lacks one, then registers the pooled object with that controller.
 */
using UnityEngine;


public class PoolGameObjectLinkManager : iMemoryEventInterface
{

    /*
     *   attack to the object,
     *   when the parent is destroy the link need destroy.
     */
    public static void LinkObject(GameObject parent , GameObjectPoolIndication poolObject)
    {
        if (parent == null || 
            poolObject == null)
        {
            return;
        }

        PoolGameObjectParentController p = parent.GetComponent<PoolGameObjectParentController>();
        if (p == null)
        {
            p = parent.AddComponent<PoolGameObjectParentController>();
        }

        p.AttackChild(poolObject);
        // A controller found disabled is switched back on after the child has been added.
        if (!p.enabled)
        {
            p.enabled = true;
        }
    }
}
